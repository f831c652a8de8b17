// Stands in for the UI widget library (NGUI): a widget showing a whole texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[HideInInspector] [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);
	[HideInInspector] [SerializeField] Texture mTexture;
	[HideInInspector] [SerializeField] Shader mShader;

	public override Texture mainTexture
	{
		get
		{
			if (mTexture != null) return mTexture;
			if (mMat != null) return mMat.mainTexture;
			return null;
		}
		set
		{
			if (mTexture != value)
			{
				RemoveFromPanel();
				mTexture = value;
				MarkAsChanged();
			}
		}
	}

	public override Material material
	{
		get { return mMat; }
		set
		{
			if (mMat != value)
			{
				RemoveFromPanel();
				mShader = null;
				mMat = value;
				MarkAsChanged();
			}
		}
	}

	public override Shader shader
	{
		get
		{
			if (mMat != null) return mMat.shader;
			return mShader;
		}
		set
		{
			if (mShader != value)
			{
				RemoveFromPanel();
				mShader = value;
				mMat = null;
				MarkAsChanged();
			}
		}
	}

	public Rect uvRect
	{
		get { return mRect; }
		set
		{
			if (mRect != value)
			{
				mRect = value;
				MarkAsChanged();
			}
		}
	}

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		if (mainTexture == null) return;
		// mRect is passed as both the outer and the inner rect, so no border applies. NGUI derives
		// the inner rect from the border.
		Fill(verts, uvs, cols, mRect, mRect);
	}
}
