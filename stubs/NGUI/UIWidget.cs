// Stands in for the UI widget library (NGUI): a rectangle with size, depth, pivot and colour; nothing draws.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public delegate void OnDimensionsChanged ();
	public delegate void OnPostFillCallback (UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols);
	public delegate bool HitCheck (Vector3 worldPos);

	[HideInInspector] [SerializeField] protected Color mColor = Color.white;
	[HideInInspector] [SerializeField] protected Pivot mPivot = Pivot.Center;
	[HideInInspector] [SerializeField] protected int mWidth = 100;
	[HideInInspector] [SerializeField] protected int mHeight = 100;
	[HideInInspector] [SerializeField] protected int mDepth = 0;
	[HideInInspector] [SerializeField] protected bool mGrayScale = false;

	public OnDimensionsChanged onChange;
	public OnPostFillCallback onPostFill;
	public HitCheck hitCheck;
	public bool autoResizeBoxCollider = false;

	[System.NonSerialized] public UIPanel panel;
	[System.NonSerialized] public UIGeometry geometry = new UIGeometry();
	[System.NonSerialized] public bool fillGeometry = true;
	[System.NonSerialized] public UIDrawCall drawCall;

	protected Material mMat;
	protected Vector3[] mCorners = new Vector3[4];
	int mUpdateFrame = -1;

	public Color color
	{
		get { return mColor; }
		set
		{
			if (mColor != value)
			{
				mColor = value;
				mChanged = true;
			}
		}
	}

	public override float alpha
	{
		get { return mColor.a; }
		set
		{
			if (mColor.a != value)
			{
				mColor.a = value;
				mChanged = true;
			}
		}
	}

	/// The widget's alpha times its panel's (and the rects above it).
	public override float CalculateFinalAlpha (int frameID)
	{
		UIRect pt = parent;
		finalAlpha = (pt != null) ? pt.CalculateFinalAlpha(frameID) * mColor.a : mColor.a;
		return finalAlpha;
	}

	/// Drawn in grey shades when set (the material picks it up).
	public bool grayScale
	{
		get { return mGrayScale; }
		set
		{
			if (mGrayScale != value)
			{
				mGrayScale = value;
				MarkAsChanged();
			}
		}
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set
		{
			if (mPivot != value)
			{
				mPivot = value;
				mChanged = true;
			}
		}
	}

	/// x from 0 (left) to 1 (right), y from 0 (bottom) to 1 (top).
	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(pivot); } }

	public int depth
	{
		get { return mDepth; }
		set
		{
			if (mDepth != value)
			{
				mDepth = value;
				if (panel != null) panel.SortWidgets();
			}
		}
	}

	public int raycastDepth
	{
		get { return (panel != null) ? mDepth + panel.depth * 1000 : mDepth; }
	}

	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }

	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value, mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetDimensions(mWidth, value); }
	}

	public void SetDimensions (int w, int h)
	{
		w = Mathf.Max(w, minWidth);
		h = Mathf.Max(h, minHeight);
		if (mWidth == w && mHeight == h) return;
		mWidth = w;
		mHeight = h;
		mChanged = true;
		if (autoResizeBoxCollider) ResizeCollider();
		if (onChange != null) onChange();
	}

	public virtual Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public Vector3 localCenter
	{
		get
		{
			Vector3[] cr = localCorners;
			return Vector3.Lerp(cr[0], cr[2], 0.5f);
		}
	}

	public Vector3 worldCenter { get { return cachedTransform.TransformPoint(localCenter); } }

	/// <summary>
	/// Checks only that the widget is enabled, active and not see-through. NGUI's widget also asks
	/// its panel whether the widget lies inside the clipping, so in this stub a clipped widget
	/// still counts as visible and is still filled in UpdateGeometry.
	/// </summary>
	public bool isVisible { get { return enabled && cachedGameObject.activeInHierarchy && finalAlpha > 0.001f; } }

	public bool visible { get { return isVisible; } }

	/// <summary>
	/// NGUI's base widget has no material: its getter gives null and its setter throws. This stub
	/// stores whatever is set, after first taking the widget out of its panel.
	/// </summary>
	public virtual Material material
	{
		get { return mMat; }
		set
		{
			if (mMat != value)
			{
				RemoveFromPanel();
				mMat = value;
				MarkAsChanged();
			}
		}
	}

	public virtual Texture mainTexture
	{
		get
		{
			Material mat = material;
			return (mat != null) ? mat.mainTexture : null;
		}
		// The texture given is ignored, and the shader setter below likewise ignores its value.
		// NGUI's UIWidget throws NotImplementedException from both setters.
		set { }
	}

	public virtual Shader shader
	{
		get
		{
			Material mat = material;
			return (mat != null) ? mat.shader : null;
		}
		set { }
	}

	/// Left, bottom, right and top edges of the widget in its own space.
	public virtual Vector4 drawingDimensions
	{
		get
		{
			Vector2 offset = pivotOffset;
			float x0 = -offset.x * mWidth;
			float y0 = -offset.y * mHeight;
			return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
		}
	}

	public override Vector3[] localCorners
	{
		get
		{
			Vector2 offset = pivotOffset;
			float x0 = -offset.x * mWidth;
			float y0 = -offset.y * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			mCorners[0] = new Vector3(x0, y0);
			mCorners[1] = new Vector3(x0, y1);
			mCorners[2] = new Vector3(x1, y1);
			mCorners[3] = new Vector3(x1, y0);
			return mCorners;
		}
	}

	public override Vector3[] worldCorners
	{
		get
		{
			Vector3[] corners = localCorners;
			Transform wt = cachedTransform;
			Vector3[] world = new Vector3[4];
			for (int i = 0; i < 4; ++i) world[i] = wt.TransformPoint(corners[i]);
			return world;
		}
	}

	public override void Invalidate (bool includeChildren)
	{
		base.Invalidate(includeChildren);
		mUpdateFrame = -1;
	}

	public virtual void MarkAsChanged ()
	{
		mChanged = true;
		mUpdateFrame = -1;
	}

	/// Asks for the widget's geometry to be rebuilt on the next fill, or joins a panel if it has none yet.
	public void SetDirty ()
	{
		if (panel != null) MarkAsChanged();
		else CreatePanel();
	}

	/// Places the widget's rect at (x, y) of its parent's space with the given size.
	public void SetRect (float x, float y, float width, float height)
	{
		Vector2 po = pivotOffset;
		float fx = Mathf.Lerp(x, x + width, po.x);
		float fy = Mathf.Lerp(y, y + height, po.y);
		int finalWidth = Mathf.FloorToInt(width + 0.5f);
		int finalHeight = Mathf.FloorToInt(height + 0.5f);
		if (po.x == 0.5f) finalWidth = ((finalWidth >> 1) << 1);
		if (po.y == 0.5f) finalHeight = ((finalHeight >> 1) << 1);
		Transform t = cachedTransform;
		Vector3 pos = t.localPosition;
		pos.x = Mathf.Floor(fx + 0.5f);
		pos.y = Mathf.Floor(fy + 0.5f);
		if (finalWidth < minWidth) finalWidth = minWidth;
		if (finalHeight < minHeight) finalHeight = minHeight;
		t.localPosition = pos;
		this.width = finalWidth;
		this.height = finalHeight;
	}

	/// Fits the widget's box collider to the widget's rect.
	public void ResizeCollider ()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector4 d = drawingDimensions;
		box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f);
		box.size = new Vector3(d.z - d.x, d.w - d.y);
	}

	/// The widget's corners in relativeParent's space.
	public Bounds CalculateBounds (Transform relativeParent)
	{
		Vector3[] corners = localCorners;
		if (relativeParent == null)
		{
			Bounds local = new Bounds(corners[0], Vector3.zero);
			for (int j = 1; j < 4; ++j) local.Encapsulate(corners[j]);
			return local;
		}
		Matrix4x4 toLocal = relativeParent.worldToLocalMatrix;
		Transform wt = cachedTransform;
		Bounds b = new Bounds(toLocal.MultiplyPoint3x4(wt.TransformPoint(corners[0])), Vector3.zero);
		for (int j = 1; j < 4; ++j) b.Encapsulate(toLocal.MultiplyPoint3x4(wt.TransformPoint(corners[j])));
		return b;
	}

	public Bounds CalculateBounds () { return CalculateBounds(null); }

	/// Finds the panel above the widget and joins it.
	public UIPanel CreatePanel ()
	{
		if (mStarted && panel == null && enabled && cachedGameObject.activeInHierarchy)
		{
			panel = UIPanel.Find(cachedTransform);
			if (panel != null)
			{
				mParentFound = false;
				panel.AddWidget(this);
				MarkAsChanged();
			}
		}
		return panel;
	}

	public void RemoveFromPanel ()
	{
		if (panel != null)
		{
			panel.RemoveWidget(this);
			panel = null;
		}
	}

	/// Refills the geometry once per frame when the widget changed.
	public bool UpdateGeometry (int frame)
	{
		if (mUpdateFrame == frame && !mChanged) return false;
		mUpdateFrame = frame;
		CalculateFinalAlpha(frame);
		if (!mChanged) return false;
		mChanged = false;
		geometry.Clear();
		if (fillGeometry && isVisible)
		{
			OnFill(geometry.verts, geometry.uvs, geometry.cols);
			if (onPostFill != null) onPostFill(this, 0, geometry.verts, geometry.uvs, geometry.cols);
		}
		return true;
	}

	public void WriteToBuffers (BetterList<Vector3> v, BetterList<Vector2> u, BetterList<Color32> c, BetterList<Vector3> n, BetterList<Vector4> t)
	{
		geometry.WriteToBuffers(v, u, c, n, t);
	}

	/// Fills the widget's quad; derived widgets fill their own geometry.
	public virtual void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
	}

	protected override void Awake ()
	{
		base.Awake();
	}

	protected override void OnInit ()
	{
		base.OnInit();
		RemoveFromPanel();
		CreatePanel();
		if (autoResizeBoxCollider) ResizeCollider();
	}

	protected override void OnDisable ()
	{
		RemoveFromPanel();
		base.OnDisable();
	}

	void OnDestroy () { RemoveFromPanel(); }

	protected override void OnAnchor ()
	{
		Transform trans = cachedTransform;
		Transform par = trans.parent;
		float lt, bt, rt, tt;
		Vector3 pos = trans.localPosition;
		Vector2 pvt = pivotOffset;
		lt = pos.x - pvt.x * mWidth;
		rt = lt + mWidth;
		bt = pos.y - pvt.y * mHeight;
		tt = bt + mHeight;
		if (leftAnchor.target) lt = AnchorValue(leftAnchor, par, true);
		if (rightAnchor.target) rt = AnchorValue(rightAnchor, par, true);
		if (bottomAnchor.target) bt = AnchorValue(bottomAnchor, par, false);
		if (topAnchor.target) tt = AnchorValue(topAnchor, par, false);
		Vector3 newPos = new Vector3(Mathf.Lerp(lt, rt, pvt.x), Mathf.Lerp(bt, tt, pvt.y), pos.z);
		int w = Mathf.FloorToInt(rt - lt + 0.5f);
		int h = Mathf.FloorToInt(tt - bt + 0.5f);
		if (trans.localPosition != newPos) trans.localPosition = newPos;
		SetDimensions(w, h);
	}

	/// The anchored edge: the lerp between the target's two sides plus the absolute offset, in par's space.
	static float AnchorValue (AnchorPoint ap, Transform par, bool horizontal)
	{
		Vector3[] sides = ap.GetSides(par);
		if (sides != null)
		{
			return horizontal ? Mathf.Lerp(sides[0].x, sides[2].x, ap.relative) + ap.absolute
				: Mathf.Lerp(sides[3].y, sides[1].y, ap.relative) + ap.absolute;
		}
		Vector3 p = ap.target.position;
		if (par != null) p = par.InverseTransformPoint(p);
		return (horizontal ? p.x : p.y) + ap.absolute;
	}
}
