// Stands in for the UI widget library (NGUI): the panel that holds widgets, passes its alpha on and clips.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	public static List<UIPanel> list = new List<UIPanel>();

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	[System.NonSerialized] public List<UIWidget> widgets = new List<UIWidget>();
	[System.NonSerialized] public List<Component> rendererDepths = new List<Component>();

	[HideInInspector] [SerializeField] float mAlpha = 1f;
	[HideInInspector] [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[HideInInspector] [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[HideInInspector] [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[HideInInspector] [SerializeField] int mDepth = 0;
	[HideInInspector] [SerializeField] int mSortingOrder = 0;
	[HideInInspector] [SerializeField] Vector2 mClipOffset = Vector2.zero;

	/// Called after the panel's widgets were filled again.
	public System.Action onGeometryUpdated;

	bool mSortingOrderNeedUpdate = false;
	Vector3[] mCorners = new Vector3[4];

	public override float alpha
	{
		get { return mAlpha; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mAlpha != val)
			{
				mAlpha = val;
				SetDirty();
			}
		}
	}

	/// <summary>
	/// frameID is ignored here, so the alpha is worked out again through every parent on each call.
	/// NGUI's panel computes it once per frame ID and returns the stored value after that.
	/// </summary>
	public override float CalculateFinalAlpha (int frameID)
	{
		UIRect pt = parent;
		finalAlpha = (pt != null) ? pt.CalculateFinalAlpha(frameID) * mAlpha : mAlpha;
		return finalAlpha;
	}

	public int depth
	{
		get { return mDepth; }
		set
		{
			if (mDepth != value)
			{
				mDepth = value;
				list.Sort(CompareFunc);
			}
		}
	}

	public int sortingOrder
	{
		get { return mSortingOrder; }
		set
		{
			if (mSortingOrder != value)
			{
				mSortingOrder = value;
				SetSortingOrderNeedUpdate();
			}
		}
	}

	public static int CompareFunc (UIPanel a, UIPanel b)
	{
		if (a != b && a != null && b != null)
		{
			if (a.mDepth < b.mDepth) return -1;
			if (a.mDepth > b.mDepth) return 1;
		}
		// Panels of equal depth compare as 0 here, so list.Sort may leave them in any order. NGUI
		// breaks such ties by instance ID.
		return 0;
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set
		{
			if (mClipping != value)
			{
				mClipping = value;
				SetDirty();
			}
		}
	}

	public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.ConstrainButDontClip; } }

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (Mathf.Abs(mClipOffset.x - value.x) > 0.001f || Mathf.Abs(mClipOffset.y - value.y) > 0.001f)
			{
				mClipOffset = value;
				SetDirty();
			}
		}
	}

	/// Centre x, y and size of the clipped area, before the clip offset.
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set
		{
			if (mClipRange != value)
			{
				mClipRange = value;
				SetDirty();
			}
		}
	}

	/// The clipped area after the clip offset; the screen when the panel does not clip.
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping != UIDrawCall.Clipping.None)
				return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
			Vector2 size = NGUITools.screenSize;
			return new Vector4(0f, 0f, size.x, size.y);
		}
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	public float width { get { return finalClipRegion.z; } }
	public float height { get { return finalClipRegion.w; } }

	public override Vector3[] localCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - 0.5f * cr.z;
			float y0 = cr.y - 0.5f * cr.w;
			float x1 = x0 + cr.z;
			float y1 = y0 + cr.w;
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
			Vector3[] world = new Vector3[4];
			for (int i = 0; i < 4; ++i) world[i] = cachedTransform.TransformPoint(corners[i]);
			return world;
		}
	}

	/// Marks every widget of the panel as changed, so a new alpha or clip reaches them.
	public void SetDirty ()
	{
		for (int i = 0; i < widgets.Count; ++i) widgets[i].Invalidate(true);
		Invalidate(false);
	}

	public void AddWidget (UIWidget w)
	{
		if (w == null || widgets.Contains(w)) return;
		widgets.Add(w);
		SortWidgets();
	}

	public void RemoveWidget (UIWidget w)
	{
		if (w != null) widgets.Remove(w);
	}

	public void SortWidgets ()
	{
		widgets.Sort((a, b) => a.depth.CompareTo(b.depth));
	}

	public void AddRendererDepth (Component r)
	{
		if (r != null && !rendererDepths.Contains(r)) rendererDepths.Add(r);
	}

	public void RemoveRendererDepth (Component r)
	{
		rendererDepths.Remove(r);
	}

	/// True while the panel's window is shown: the panel enabled in an active hierarchy.
	public bool IsWindowActive { get { return enabled && cachedGameObject.activeInHierarchy; } }

	/// Fills every widget of the panel again.
	public void RebuildAllDrawCalls ()
	{
		int frame = Time.frameCount;
		for (int i = 0; i < widgets.Count; ++i)
		{
			widgets[i].MarkAsChanged();
			widgets[i].UpdateGeometry(frame);
		}
		if (onGeometryUpdated != null) onGeometryUpdated();
	}

	public void SetSortingOrderNeedUpdate () { mSortingOrderNeedUpdate = true; }

	public void ForceUpdateTransformMatrix () { mChanged = true; }

	/// True when any of the four world points lies inside the clipped area.
	public bool IsVisible (Vector3 a, Vector3 b, Vector3 c, Vector3 d)
	{
		if (mClipping == UIDrawCall.Clipping.None || mClipping == UIDrawCall.Clipping.ConstrainButDontClip) return true;
		Vector4 cr = finalClipRegion;
		float x0 = cr.x - 0.5f * cr.z, x1 = cr.x + 0.5f * cr.z;
		float y0 = cr.y - 0.5f * cr.w, y1 = cr.y + 0.5f * cr.w;
		Vector3 pa = cachedTransform.InverseTransformPoint(a);
		Vector3 pb = cachedTransform.InverseTransformPoint(b);
		Vector3 pc = cachedTransform.InverseTransformPoint(c);
		Vector3 pd = cachedTransform.InverseTransformPoint(d);
		if (pa.x > x1 && pb.x > x1 && pc.x > x1 && pd.x > x1) return false;
		if (pa.x < x0 && pb.x < x0 && pc.x < x0 && pd.x < x0) return false;
		if (pa.y > y1 && pb.y > y1 && pc.y > y1 && pd.y > y1) return false;
		if (pa.y < y0 && pb.y < y0 && pc.y < y0 && pd.y < y0) return false;
		return true;
	}

	public bool IsVisible (Vector3 worldPos) { return IsVisible(worldPos, worldPos, worldPos, worldPos); }

	public bool IsVisible (UIWidget w)
	{
		if (!w.enabled || !w.cachedGameObject.activeInHierarchy || w.finalAlpha < 0.001f) return false;
		Vector3[] corners = w.worldCorners;
		return IsVisible(corners[0], corners[1], corners[2], corners[3]);
	}

	/// The move that brings the content rect (min, max, in panel space) inside the clipped area.
	public Vector3 CalculateConstrainOffset (Vector2 min, Vector2 max)
	{
		Vector4 cr = finalClipRegion;
		float offsetX = cr.z * 0.5f;
		float offsetY = cr.w * 0.5f;
		Vector2 minRect = new Vector2(min.x, min.y);
		Vector2 maxRect = new Vector2(max.x, max.y);
		Vector2 minArea = new Vector2(cr.x - offsetX, cr.y - offsetY);
		Vector2 maxArea = new Vector2(cr.x + offsetX, cr.y + offsetY);
		if (mClipping == UIDrawCall.Clipping.SoftClip)
		{
			minArea.x += mClipSoftness.x;
			minArea.y += mClipSoftness.y;
			maxArea.x -= mClipSoftness.x;
			maxArea.y -= mClipSoftness.y;
		}
		return NGUIMath.ConstrainRect(minRect, maxRect, minArea, maxArea);
	}

	/// <summary>
	/// This body is empty, so anchors set on a panel never move it here. NGUI's panel fits its
	/// clipped area to its anchors.
	/// </summary>
	protected override void OnAnchor () { }

	protected override void OnEnable ()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
			list.Sort(CompareFunc);
		}
		base.OnEnable();
	}

	protected override void OnDisable ()
	{
		list.Remove(this);
		base.OnDisable();
	}

	/// The panel that draws the given transform: the nearest one at or above it.
	public static UIPanel Find (Transform trans) { return Find(trans, false, -1); }

	public static UIPanel Find (Transform trans, bool createIfMissing) { return Find(trans, createIfMissing, -1); }

	public static UIPanel Find (Transform trans, bool createIfMissing, int layer)
	{
		UIPanel panel = null;
		for (Transform t = trans; t != null && panel == null; t = t.parent)
			panel = t.GetComponent<UIPanel>();
		// The layer argument is ignored, and a bare UIPanel is added to the topmost object. NGUI
		// builds a new UI root with a camera and panel instead.
		if (panel == null && createIfMissing && trans != null)
		{
			Transform top = trans;
			while (top.parent != null) top = top.parent;
			panel = top.gameObject.AddComponent<UIPanel>();
		}
		return panel;
	}
}
