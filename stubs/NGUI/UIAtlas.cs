// Stands in for the UI widget library (NGUI): a texture atlas, a material and the sprites in it.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[HideInInspector] [SerializeField] Material material;
	[HideInInspector] [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	[HideInInspector] [SerializeField] float mPixelSize = 1f;
	[HideInInspector] [SerializeField] UIAtlas mReplacement;

	public Material spriteMaterial
	{
		get { return (mReplacement != null) ? mReplacement.spriteMaterial : material; }
		set { material = value; }
	}

	public bool premultipliedAlpha
	{
		get
		{
			Material mat = spriteMaterial;
			return mat != null && mat.shader != null && mat.shader.name.Contains("Premultiplied");
		}
	}

	public List<UISpriteData> spriteList
	{
		get { return (mReplacement != null) ? mReplacement.spriteList : mSprites; }
		set { mSprites = value; }
	}

	public Texture texture { get { Material mat = spriteMaterial; return (mat != null) ? mat.mainTexture : null; } }

	public float pixelSize
	{
		get { return (mReplacement != null) ? mReplacement.pixelSize : mPixelSize; }
		// Any value is stored as given. NGUI's atlas clamps the pixel size to 0.25–4 and marks the
		// widgets that use it as changed.
		set { mPixelSize = value; }
	}

	public UIAtlas replacement
	{
		get { return mReplacement; }
		set { mReplacement = (value == this) ? null : value; }
	}

	/// The sprite of that name, or null.
	public UISpriteData GetSprite (string name)
	{
		if (mReplacement != null) return mReplacement.GetSprite(name);
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < mSprites.Count; ++i)
			if (mSprites[i] != null && mSprites[i].name == name) return mSprites[i];
		return null;
	}
}
