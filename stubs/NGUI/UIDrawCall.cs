// Stands in for the UI widget library (NGUI): the draw-call registry; nothing is drawn, so the lists stay as the panels leave them.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping : int
	{
		None = 0,
		TextureMask = 1,
		SoftClip = 3,
		ConstrainButDontClip = 4,
	}

	public delegate void OnRenderCallback (Material mat);

	static BetterList<UIDrawCall> mActiveList = new BetterList<UIDrawCall>();
	static BetterList<UIDrawCall> mInactiveList = new BetterList<UIDrawCall>();

	public static BetterList<UIDrawCall> activeList { get { return mActiveList; } }
	public static BetterList<UIDrawCall> inactiveList { get { return mInactiveList; } }

	[System.NonSerialized] public Mesh DEBUG_Mesh;
	[System.NonSerialized] public int widgetCount = 0;
	[System.NonSerialized] public Shader shader;

	/// Destroys the pooled draw calls nobody uses.
	public static void ReleaseInactive ()
	{
		for (int i = mInactiveList.size; i > 0; )
		{
			UIDrawCall dc = mInactiveList[--i];
			if (dc) NGUITools.DestroyImmediate(dc.gameObject);
		}
		mInactiveList.Clear();
	}
}
