// Stands in for the UI widget library (NGUI): the base of widgets and panels (alpha, anchors, corners).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;
		[System.NonSerialized] public UIRect rect;

		public AnchorPoint () { }
		public AnchorPoint (float relative) { this.relative = relative; }

		public void Set (float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}

		public void Set (Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}

		/// The target's sides (left, top, right, bottom) in relativeTo's space; null for a target without a rect.
		public Vector3[] GetSides (Transform relativeTo)
		{
			if (target == null) return null;
			if (rect == null) rect = target.GetComponent<UIRect>();
			// A target with no UIRect gives null here even when it holds a camera. NGUI returns
			// the camera's view sides for such a target.
			return rect != null ? rect.GetSides(relativeTo) : null;
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	protected GameObject mGo;
	protected Transform mTrans;
	protected UIRect mParent;
	protected bool mParentFound = false;
	protected bool mChanged = true;
	protected bool mStarted = false;
	protected Camera mCam;
	protected UIRoot mRoot;

	[System.NonSerialized] public float finalAlpha = 1f;

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public Camera anchorCamera
	{
		get
		{
			if (mCam == null) mCam = NGUITools.FindCameraForLayer(cachedGameObject.layer);
			return mCam;
		}
	}

	public bool isAnchored
	{
		get { return leftAnchor.target || rightAnchor.target || topAnchor.target || bottomAnchor.target; }
	}

	public UIRect parent
	{
		get
		{
			if (!mParentFound)
			{
				mParentFound = true;
				Transform p = cachedTransform.parent;
				mParent = p != null ? p.GetComponentInParent<UIRect>() : null;
			}
			return mParent;
		}
	}

	public UIRoot root
	{
		get
		{
			if (mRoot == null) mRoot = cachedTransform.GetComponentInParent<UIRoot>();
			return mRoot;
		}
	}

	public abstract float alpha { get; set; }

	/// Own alpha times the alphas of the rects above it.
	public abstract float CalculateFinalAlpha (int frameID);

	public abstract Vector3[] localCorners { get; }
	public abstract Vector3[] worldCorners { get; }

	public virtual void Invalidate (bool includeChildren)
	{
		mChanged = true;
		if (includeChildren)
			foreach (UIRect r in GetComponentsInChildren<UIRect>(true))
				if (r != this) r.mChanged = true;
	}

	/// Left, top, right and bottom mid-points of the rect, in relativeTo's space.
	public virtual Vector3[] GetSides (Transform relativeTo)
	{
		Vector3[] c = worldCorners;
		Vector3[] sides = new Vector3[4];
		sides[0] = Vector3.Lerp(c[0], c[1], 0.5f);
		sides[1] = Vector3.Lerp(c[1], c[2], 0.5f);
		sides[2] = Vector3.Lerp(c[2], c[3], 0.5f);
		sides[3] = Vector3.Lerp(c[3], c[0], 0.5f);
		if (relativeTo != null)
			for (int i = 0; i < 4; ++i) sides[i] = relativeTo.InverseTransformPoint(sides[i]);
		return sides;
	}

	public void UpdateAnchors ()
	{
		if (isAnchored) OnAnchor();
	}

	protected abstract void OnAnchor ();

	protected virtual void Awake ()
	{
		mGo = gameObject;
		mTrans = transform;
	}

	protected virtual void OnEnable ()
	{
		mParentFound = false;
		if (mStarted) OnInit();
	}

	protected virtual void OnInit ()
	{
		mChanged = true;
		mRoot = null;
	}

	protected virtual void OnDisable () { }

	protected void Start ()
	{
		mStarted = true;
		OnInit();
		OnStart();
	}

	protected virtual void OnStart () { }

	public void Update ()
	{
		UpdateAnchors();
		OnUpdate();
	}

	protected virtual void OnUpdate () { }
}
