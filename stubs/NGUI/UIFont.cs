// Stands in for the UI widget library (NGUI): a bitmap font that may hand its work to a replacement font.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	[HideInInspector] [SerializeField] UIAtlas mAtlas;
	[HideInInspector] [SerializeField] UIFont mReplacement;

	public UIAtlas atlas
	{
		get { return (mReplacement != null) ? mReplacement.atlas : mAtlas; }
		set { mAtlas = value; }
	}

	public UIFont replacement
	{
		get { return mReplacement; }
		set
		{
			UIFont rep = value;
			if (rep == this) rep = null;
			mReplacement = rep;
		}
	}
}
