// Stands in for the UI widget library (NGUI): a widget showing one sprite of an atlas.
using UnityEngine;

/// <summary>
/// Shows one sprite of its atlas: GetAtlasSprite looks the sprite up by name when needed and keeps
/// it until the atlas or name changes, and OnFill turns the sprite's rectangle and borders into
/// texture coordinates for the fill.
/// </summary>
public class UISprite : UIBasicSprite
{
	[HideInInspector] [SerializeField] UIAtlas mAtlas;
	[HideInInspector] [SerializeField] string mSpriteName;

	[System.NonSerialized] protected UISpriteData mSprite;
	[System.NonSerialized] bool mSpriteSet = false;

	UITexture mSpriteReplacement;
	string mTargetAtlas;
	string mTargetSprite;

	public override Material material { get { return (mAtlas != null) ? mAtlas.spriteMaterial : null; } }

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set
		{
			if (mAtlas != value)
			{
				RemoveFromPanel();
				mAtlas = value;
				mSpriteSet = false;
				mSprite = null;
				if (string.IsNullOrEmpty(mSpriteName) && mAtlas != null && mAtlas.spriteList.Count > 0)
				{
					SetAtlasSprite(mAtlas.spriteList[0]);
					mSpriteName = mSprite.name;
				}
				if (!string.IsNullOrEmpty(mSpriteName))
				{
					string sprite = mSpriteName;
					mSpriteName = "";
					spriteName = sprite;
					MarkAsChanged();
				}
			}
		}
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set
		{
			if (string.IsNullOrEmpty(value))
			{
				if (string.IsNullOrEmpty(mSpriteName)) return;
				mSpriteName = "";
				mSprite = null;
				mChanged = true;
				mSpriteSet = false;
			}
			else if (mSpriteName != value)
			{
				mSpriteName = value;
				mSprite = null;
				mChanged = true;
				mSpriteSet = false;
			}
		}
	}

	public bool isValid { get { return GetAtlasSprite() != null; } }

	/// The texture that stands in for the atlas sprite when the atlas is split into single icons;
	/// made on first use as a child of the same size.
	public UITexture spriteReplacement
	{
		get
		{
			if (mSpriteReplacement == null)
			{
				GameObject go = NGUITools.AddChild(cachedGameObject);
				go.name = "spriteReplacement";
				mSpriteReplacement = go.AddComponent<UITexture>();
				mSpriteReplacement.pivot = pivot;
				mSpriteReplacement.depth = depth;
				mSpriteReplacement.SetDimensions(width, height);
			}
			return mSpriteReplacement;
		}
	}

	/// Records the atlas and sprite the latest request asked for.
	public void FFSetTargetAtlasAndSprite (string atlasName, string spriteName)
	{
		mTargetAtlas = atlasName;
		mTargetSprite = spriteName;
	}

	/// True when the atlas and sprite are those of the latest request.
	public bool FFIsTarget (string atlasName, string spriteName)
	{
		return mTargetAtlas == atlasName && mTargetSprite == spriteName;
	}

	public UISpriteData GetAtlasSprite ()
	{
		if (!mSpriteSet) mSprite = null;
		if (mSprite == null && mAtlas != null)
		{
			// With an empty sprite name, this stub finds nothing and returns null; NGUI instead
			// falls back to the atlas's first sprite.
			if (!string.IsNullOrEmpty(mSpriteName))
			{
				UISpriteData sp = mAtlas.GetSprite(mSpriteName);
				if (sp == null) return null;
				SetAtlasSprite(sp);
			}
		}
		return mSprite;
	}

	protected void SetAtlasSprite (UISpriteData sp)
	{
		mChanged = true;
		mSpriteSet = true;
		mSprite = sp;
		if (sp != null) mSpriteName = sp.name;
	}

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Texture tex = mainTexture;
		if (tex == null) return;
		if (mSprite == null) mSprite = GetAtlasSprite();
		if (mSprite == null) return;
		Rect outer = new Rect(mSprite.x, mSprite.y, mSprite.width, mSprite.height);
		Rect inner = new Rect(mSprite.x + mSprite.borderLeft, mSprite.y + mSprite.borderTop,
			mSprite.width - mSprite.borderLeft - mSprite.borderRight,
			mSprite.height - mSprite.borderBottom - mSprite.borderTop);
		outer = NGUIMath.ConvertToTexCoords(outer, tex.width, tex.height);
		inner = NGUIMath.ConvertToTexCoords(inner, tex.width, tex.height);
		Fill(verts, uvs, cols, outer, inner);
	}
}
