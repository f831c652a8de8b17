// Stands in for the UI widget library (NGUI): a scroll view that moves its content and its panel's clip
// together, keeps the content inside the panel and drives its scroll bars.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public delegate void OnDragNotification ();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	/// <summary>
	/// This field is never read in this stub, so drags still move content that fits the panel.
	/// NGUI's scroll view ignores such drags when this is set.
	/// </summary>
	public bool disableDragIfFits = false;
	public float momentumAmount = 35f;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onMomentumMove;
	public OnDragNotification onStoppedMoving;

	protected Transform mTrans;
	protected UIPanel mPanel;
	protected bool mPressed = false;
	protected Vector3 mMomentum = Vector3.zero;
	protected float mScroll = 0f;
	protected Bounds mBounds;
	protected bool mCalculatedBounds = false;
	protected bool mDragStarted = false;

	public UIPanel panel { get { return mPanel; } }

	public bool isDragging { get { return mPressed && mDragStarted; } }

	/// The content's bounds in the scroll view's space.
	public virtual Bounds bounds
	{
		get
		{
			if (!mCalculatedBounds)
			{
				mCalculatedBounds = true;
				mTrans = transform;
				mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mTrans);
			}
			return mBounds;
		}
	}

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
	}

	public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; } }

	protected void Awake ()
	{
		mTrans = transform;
		mPanel = GetComponent<UIPanel>();
		if (mPanel != null && mPanel.clipping == UIDrawCall.Clipping.None) mPanel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;
	}

	public bool RestrictWithinBounds (bool instant) { return RestrictWithinBounds(instant, true, true); }

	/// Moves the content back inside the panel; springs there unless instant. False when it was inside.
	public virtual bool RestrictWithinBounds (bool instant, bool horizontal, bool vertical)
	{
		Bounds b = bounds;
		Vector3 constraint = mPanel.CalculateConstrainOffset(b.min, b.max);
		if (!horizontal) constraint.x = 0f;
		if (!vertical) constraint.y = 0f;
		if (constraint.sqrMagnitude > 0.1f)
		{
			if (!instant && dragEffect == DragEffect.MomentumAndSpring)
			{
				Vector3 pos = mTrans.localPosition + constraint;
				pos.x = Mathf.Round(pos.x);
				pos.y = Mathf.Round(pos.y);
				SpringPanel.Begin(mPanel.gameObject, pos, 13f);
			}
			else
			{
				MoveRelative(constraint);
				if (Mathf.Abs(constraint.x) > 0.01f) mMomentum.x = 0;
				if (Mathf.Abs(constraint.y) > 0.01f) mMomentum.y = 0;
				if (Mathf.Abs(constraint.z) > 0.01f) mMomentum.z = 0;
				mScroll = 0f;
			}
			return true;
		}
		return false;
	}

	public void DisableSpring ()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	public void UpdateScrollbars () { UpdateScrollbars(true); }

	/// Sets the scroll bars to where the content stands in the panel.
	public virtual void UpdateScrollbars (bool recalculateBounds)
	{
		if (mPanel == null) return;
		if (recalculateBounds) InvalidateBounds();
		if (horizontalScrollBar == null && verticalScrollBar == null) return;
		Bounds b = bounds;
		Vector4 clip = mPanel.finalClipRegion;
		// Only the bars' values are set here, and only on an axis where the content is larger than
		// the clip. NGUI also sizes a scroll bar's handle to the visible share.
		if (horizontalScrollBar != null && b.size.x > clip.z)
			horizontalScrollBar.value = (clip.x - clip.z * 0.5f - b.min.x) / (b.size.x - clip.z);
		if (verticalScrollBar != null && b.size.y > clip.w)
			verticalScrollBar.value = (b.max.y - clip.y - clip.w * 0.5f) / (b.size.y - clip.w);
	}

	/// Scrolls to a place given from 0 (left, top) to 1 (right, bottom).
	public virtual void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		DisableSpring();
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = mPanel.finalClipRegion;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		float left = b.min.x + hx;
		float right = b.max.x - hx;
		float bottom = b.min.y + hy;
		float top = b.max.y - hy;
		float ox = Mathf.Lerp(left, right, x);
		float oy = Mathf.Lerp(top, bottom, y);
		if (!updateScrollbars)
		{
			Vector3 pos = mTrans.localPosition;
			if (canMoveHorizontally) pos.x += clip.x - ox;
			if (canMoveVertically) pos.y += clip.y - oy;
			mTrans.localPosition = pos;
		}
		Vector2 co = mPanel.clipOffset;
		if (canMoveHorizontally) co.x += ox - clip.x;
		if (canMoveVertically) co.y += oy - clip.y;
		mPanel.clipOffset = co;
		if (updateScrollbars) UpdateScrollbars(false);
	}

	public void InvalidateBounds () { mCalculatedBounds = false; }

	/// Back to the start: the content's left or top edge at the panel's.
	public virtual void ResetPosition ()
	{
		// This always scrolls to amounts (0, 0). NGUI takes the starting amounts from the scroll
		// view's content pivot.
		mCalculatedBounds = false;
		SetDragAmount(0f, 0f, false);
		SetDragAmount(0f, 0f, true);
	}

	/// Moves the content to where the scroll bars stand.
	public virtual void UpdatePosition ()
	{
		if (horizontalScrollBar != null || verticalScrollBar != null)
			SetDragAmount(horizontalScrollBar != null ? horizontalScrollBar.value : 0f, verticalScrollBar != null ? verticalScrollBar.value : 0f, false);
	}

	/// Moves the content by the offset and the panel's clip the other way.
	public virtual void MoveRelative (Vector3 relative)
	{
		mTrans.localPosition += relative;
		Vector2 co = mPanel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		mPanel.clipOffset = co;
		UpdateScrollbars(false);
	}

	public void MoveAbsolute (Vector3 absolute)
	{
		Vector3 a = mTrans.InverseTransformPoint(absolute);
		Vector3 b = mTrans.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	public void Press (bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (pressed)
		{
			mPressed = true;
			mDragStarted = false;
			mMomentum = Vector3.zero;
			mScroll = 0f;
			DisableSpring();
		}
		else if (mPressed)
		{
			mPressed = false;
			if (restrictWithinPanel && mPanel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds(dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
			if (mDragStarted && onDragFinished != null) onDragFinished();
			mDragStarted = false;
		}
	}

	/// Moves the content by the current touch's delta, along the allowed axes.
	public void Drag ()
	{
		if (!mPressed || !enabled || UICamera.currentTouch == null) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		// The touch delta in screen pixels is used as the local move. NGUI projects the touch onto
		// a drag plane and moves by the world-space difference.
		Vector2 delta = UICamera.currentTouch.delta;
		Vector3 offset = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
		if (movement == Movement.Custom) offset = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
		mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
		MoveRelative(offset);
		if (restrictWithinPanel && mPanel.clipping != UIDrawCall.Clipping.None && dragEffect != DragEffect.MomentumAndSpring)
			RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
	}

	public void Scroll (float delta)
	{
		if (enabled && gameObject.activeInHierarchy)
		{
			// The 0.25 wheel factor is fixed here, and a running SpringPanel is not stopped. NGUI
			// uses its settable scrollWheelFactor and disables the spring first.
			if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0f;
			mScroll += delta * 0.25f;
		}
	}

	/// Runs the momentum left after a drag or a scroll, slowing it down.
	void LateUpdate ()
	{
		if (mPanel == null || mPressed) return;
		float delta = RealTime.deltaTime;
		if (mScroll != 0f)
		{
			mMomentum -= (canMoveVertically ? new Vector3(0f, mScroll * 0.05f, 0f) : new Vector3(mScroll * 0.05f, 0f, 0f));
			mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);
		}
		if (mMomentum.magnitude > 0.0001f)
		{
			Vector3 offset = NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
			MoveRelative(offset);
			if (restrictWithinPanel && mPanel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
			if (onMomentumMove != null) onMomentumMove();
			if (mMomentum.magnitude <= 0.0001f && onStoppedMoving != null) onStoppedMoving();
		}
		else mScroll = 0f;
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start ()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void OnPress (bool pressed)
	{
		if (scrollView && enabled && NGUITools.GetActive(gameObject)) scrollView.Press(pressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (scrollView && NGUITools.GetActive(this)) scrollView.Drag();
	}

	void OnScroll (float delta)
	{
		if (scrollView && NGUITools.GetActive(this)) scrollView.Scroll(delta);
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	public static SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;
	Transform mTrans;
	UIScrollView mDrag;

	void Start ()
	{
		mPanel = GetComponent<UIPanel>();
		mDrag = GetComponent<UIScrollView>();
		mTrans = transform;
	}

	/// Moves the panel's content a step towards the target, its clip offset with it.
	void Update ()
	{
		if (mTrans == null) Start();
		float delta = RealTime.deltaTime;
		Vector3 before = mTrans.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		mTrans.localPosition = after;
		Vector3 offset = after - before;
		Vector2 cr = mPanel.clipOffset;
		cr.x -= offset.x;
		cr.y -= offset.y;
		mPanel.clipOffset = cr;
		if (mDrag != null) mDrag.UpdateScrollbars(false);
		if (!enabled && onFinished != null)
		{
			current = this;
			onFinished();
			current = null;
		}
	}

	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
