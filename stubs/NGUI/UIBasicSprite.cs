// Stands in for the UI widget library (NGUI): the common part of sprites and textures (type, flip, fill).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum FillDirection
	{
		Horizontal,
		Vertical,
		Radial90,
		Radial180,
		Radial360,
	}

	public enum AdvancedType
	{
		Invisible,
		Sliced,
		Tiled,
	}

	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[HideInInspector] [SerializeField] protected Type mType = Type.Simple;
	[HideInInspector] [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
	[Range(0f, 1f)] [HideInInspector] [SerializeField] protected float mFillAmount = 1.0f;
	[HideInInspector] [SerializeField] protected bool mInvert = false;
	[HideInInspector] [SerializeField] protected Flip mFlip = Flip.Nothing;

	public AdvancedType centerType = AdvancedType.Sliced;

	public virtual Type type
	{
		get { return mType; }
		set
		{
			if (mType != value)
			{
				mType = value;
				MarkAsChanged();
			}
		}
	}

	public Flip flip
	{
		get { return mFlip; }
		set
		{
			if (mFlip != value)
			{
				mFlip = value;
				MarkAsChanged();
			}
		}
	}

	public FillDirection fillDirection
	{
		get { return mFillDirection; }
		set
		{
			if (mFillDirection != value)
			{
				mFillDirection = value;
				MarkAsChanged();
			}
		}
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mFillAmount != val)
			{
				mFillAmount = val;
				MarkAsChanged();
			}
		}
	}

	public bool invert
	{
		get { return mInvert; }
		set
		{
			if (mInvert != value)
			{
				mInvert = value;
				MarkAsChanged();
			}
		}
	}

	/// Colour of the vertices: the widget colour with its final alpha.
	protected Color32 drawingColor
	{
		get
		{
			Color c = color;
			c.a = finalAlpha;
			return c;
		}
	}

	/// One quad over the drawing rect (the outer uv rect); a filled sprite is cut to its fill amount.
	protected void Fill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Rect outer, Rect inner)
	{
		Vector4 v = drawingDimensions;
		Color32 c = drawingColor;
		float x1 = v.z, y1 = v.w, u1 = outer.xMax, t1 = outer.yMax;
		// Only horizontal and vertical fills are cut. Flip, invert, the inner rect and radial
		// fills are ignored, and sliced, tiled and advanced sprites draw as one simple quad.
		// NGUI's sprite builds a mesh for each type.
		if (mType == Type.Filled && mFillDirection == FillDirection.Horizontal)
		{
			x1 = Mathf.Lerp(v.x, v.z, mFillAmount);
			u1 = Mathf.Lerp(outer.xMin, outer.xMax, mFillAmount);
		}
		else if (mType == Type.Filled && mFillDirection == FillDirection.Vertical)
		{
			y1 = Mathf.Lerp(v.y, v.w, mFillAmount);
			t1 = Mathf.Lerp(outer.yMin, outer.yMax, mFillAmount);
		}
		else if (mType == Type.Filled && mFillAmount < 0.001f) return;
		verts.Add(new Vector3(v.x, v.y));
		verts.Add(new Vector3(v.x, y1));
		verts.Add(new Vector3(x1, y1));
		verts.Add(new Vector3(x1, v.y));
		uvs.Add(new Vector2(outer.xMin, outer.yMin));
		uvs.Add(new Vector2(outer.xMin, t1));
		uvs.Add(new Vector2(u1, t1));
		uvs.Add(new Vector2(u1, outer.yMin));
		for (int i = 0; i < 4; ++i) cols.Add(c);
	}
}
