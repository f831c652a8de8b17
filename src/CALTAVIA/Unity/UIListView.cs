/*
 * Turns input on a panel into scrolling of the UILayoutView found under it, and that layout owns
 * the content, its scroll, its range and its spring. Press and Drag move the layout by the touch
 * delta and build up momentum, and OnScroll collects wheel input. Once nothing is pressed,
 * LateUpdate spends both, damping them, keeping the content within bounds and telling the layout
 * when it stops. Every move goes through MoveRelative, which also updates the scroll bars, while
 * OnScrollBar works in the other direction. Data, item lookup, scroll-to and list events are
 * passed straight to the layout, and each of them does nothing when there is no layout.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Scroll view over a UILayoutView: presses, drags, momentum and springs move the layout's
    /// scroll, and data, selection and list events are handed to the layout.
    /// </summary>
    [RequireComponent(typeof(UIPanel))]
    public class UIListView : MonoBehaviour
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

        public enum ShowCondition
        {
            Always,
            OnlyIfNeeded,
            WhenDragging,
        }

        public delegate void OnDragNotification();

        /// <summary>
        /// Holds every enabled list; OnEnable adds a list and OnDisable removes it.
        /// </summary>
        public static BetterList<UIListView> list = new BetterList<UIListView>();

        public Movement movement = Movement.Horizontal;
        public DragEffect dragEffect = DragEffect.MomentumAndSpring;
        public bool restrictWithinPanel = true;
        public bool disableDragIfFits = false;
        public float scrollWheelFactor = 0.25f;
        public float momentumAmount = 35f;
        public UIProgressBar horizontalScrollBar;
        public UIProgressBar verticalScrollBar;
        public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
        public Vector2 customMovement = new Vector2(1f, 0f);
        public OnDragNotification onDragStarted;
        public OnDragNotification onDragFinished;
        public OnDragNotification onMomentumMove;
        public OnDragNotification onStoppedMoving;
        public bool showDragsEnd = false;

        private UILayoutView layoutView;
        private UIPanel mPanel;
        private bool mPressed = false;
        private bool mDragStarted = false;
        private Vector3 mMomentum = Vector3.zero;
        private float mScroll = 0f;

        /// <summary>
        /// The layout under the list; it is told which list drives it.
        /// </summary>
        public UILayoutView LayoutView
        {
            get
            {
                if (layoutView == null)
                {
                    layoutView = GetComponentInChildren<UILayoutView>(true);
                    // The lookup includes inactive children and is repeated on each access while
                    // it finds nothing, so a layout added later is still picked up.
                    if (layoutView != null) layoutView.ListView = this;
                }
                return layoutView;
            }
        }

        public Vector3 Scroll
        {
            get { return LayoutView != null ? (Vector3)LayoutView.Scroll : Vector3.zero; }
            set { if (LayoutView != null) LayoutView.Scroll = value; }
        }

        public UIPanel panel
        {
            get
            {
                if (mPanel == null) mPanel = GetComponent<UIPanel>();
                return mPanel;
            }
        }

        /// <summary>
        /// A press on its own is not a drag, because mDragStarted is set only by the first Drag
        /// after Press.
        /// </summary>
        public bool isDragging { get { return mPressed && mDragStarted; } }

        /// <summary>
        /// Measures the layout's widgets relative to this transform, and falls back to this
        /// transform when there is no layout.
        /// </summary>
        public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, LayoutView != null ? LayoutView.transform : transform); } }

        public bool canMoveHorizontally
        {
            get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
        }

        public bool canMoveVertically
        {
            get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
        }

        /// <summary>
        /// With disableDragIfFits the list moves along an axis only while the layout is larger
        /// than the view.
        /// </summary>
        public bool shouldMoveHorizontally
        {
            // A ScrollRange of 0 on an axis means the content fits there, so disableDragIfFits
            // locks that axis; it also locks the axis while there is no layout.
            get { return canMoveHorizontally && (!disableDragIfFits || (LayoutView != null && LayoutView.ScrollRange.x > 0f)); }
        }

        public bool shouldMoveVertically
        {
            get { return canMoveVertically && (!disableDragIfFits || (LayoutView != null && LayoutView.ScrollRange.y > 0f)); }
        }

        public Vector3 currentMomentum
        {
            get { return mMomentum; }
            set { mMomentum = value; }
        }

        void Awake()
        {
            mPanel = GetComponent<UIPanel>();
            if (LayoutView != null) layoutView.ListView = this;
        }

        void OnEnable() { list.Add(this); }

        void OnDisable() { list.Remove(this); }

        /// <summary>
        /// refreshView false leaves the data waiting while the layout's damping runs; true shows it now.
        /// </summary>
        public void SetData(UILayoutViewDataProvider data, bool scroll = true, bool refreshView = true)
        {
            if (LayoutView != null) LayoutView.SetData(data, scroll, refreshView);
        }

        public void SetData(LuaInterface.LuaTable luaTable, UILayoutViewOption option, bool scroll = true, bool stopPrevAnimation = true)
        {
            if (LayoutView != null) LayoutView.SetData(luaTable, option, scroll, stopPrevAnimation);
        }

        public UILayoutViewDataProvider GetData()
        {
            return LayoutView != null ? LayoutView.GetData() : null;
        }

        /// <summary>
        /// The view of the item at the index, or null while it has none.
        /// </summary>
        public UILayoutViewItem GetItemAtIndex(int index)
        {
            var item = LayoutView != null ? LayoutView.GetItemByItemIndex(index) : null;
            return item != null ? item.layoutViewItem : null;
        }

        public void ScrollTo(int index)
        {
            if (LayoutView != null) LayoutView.ScrollTo(index);
        }

        public void ScrollToLast()
        {
            if (LayoutView != null) LayoutView.ScrollToLast();
        }

        public void AddEventListener(ListEventListener listener)
        {
            if (LayoutView != null) LayoutView.AddEventListener(listener);
        }

        public void RemoveEventListener(ListEventListener listener)
        {
            if (LayoutView != null) LayoutView.RemoveEventListener(listener);
        }

        public bool RestrictWithinBoundsIfNotMoving(bool instant)
        {
            // The call is skipped during a press or while momentum is running, because LateUpdate
            // restricts again as the momentum moves.
            if (mPressed || mMomentum.magnitude > 0.0001f) return false;
            return RestrictWithinBounds(instant);
        }

        public bool RestrictWithinBounds(bool instant)
        {
            return RestrictWithinBounds(instant, true, true);
        }

        /// <summary>
        /// Brings the layout's scroll back inside its range: at once, or by the layout's spring.
        /// False when it was inside.
        /// </summary>
        public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
        {
            if (LayoutView == null) return false;
            Vector2 outside = LayoutView.CalculateConstrainOffset();
            if (!horizontal) outside.x = 0f;
            if (!vertical) outside.y = 0f;
            // Offsets with a squared length up to 0.1, which is about 0.32 units, count as inside,
            // so tiny overshoots don't start a spring.
            if (outside.sqrMagnitude <= 0.1f) return false;
            if (!instant && dragEffect == DragEffect.MomentumAndSpring)
            {
                // The spring aims at the scroll minus the overshoot, and unlike the instant path
                // it leaves momentum as it is.
                LayoutView.SpringTo(LayoutView.Scroll - outside);
            }
            else
            {
                MoveRelative(-outside);
                // The instant path clears momentum and pending wheel scroll, so they can't push
                // the content back out on the next frame.
                mMomentum = Vector3.zero;
                mScroll = 0f;
            }
            return true;
        }

        public void DisableSpring()
        {
            // Does nothing by itself: it tells the layout that a drag is starting, and the layout
            // handles its spring.
            if (LayoutView != null) LayoutView.OnListDragStart();
        }

        /// <summary>
        /// Sets the scroll bars to where the layout's content stands in the panel.
        /// </summary>
        public void UpdateScrollBars()
        {
            if (panel == null || (horizontalScrollBar == null && verticalScrollBar == null)) return;
            Bounds b = bounds;
            Vector4 clip = panel.finalClipRegion;
            // The value is how far the clip's left edge has moved past the content's left edge,
            // divided by the distance it can travel. For content 1000 wide starting at -500 and a
            // clip 400 wide centred at 0, that gives (0 - 200 + 500) / 600 = 0.5. An axis whose
            // content fits the clip leaves its bar unchanged.
            if (horizontalScrollBar != null && b.size.x > clip.z)
                horizontalScrollBar.value = (clip.x - clip.z * 0.5f - b.min.x) / (b.size.x - clip.z);
            // The vertical value is measured down from the content's top, so 0 means the top is
            // showing.
            if (verticalScrollBar != null && b.size.y > clip.w)
                verticalScrollBar.value = (b.max.y - clip.y - clip.w * 0.5f) / (b.size.y - clip.w);
        }

        public void InvalidateBounds()
        {
            if (LayoutView != null) LayoutView.Relayout(true, false);
        }

        /// <summary>
        /// Moves the content to where the scroll bars were dragged.
        /// </summary>
        public void OnScrollBar()
        {
            // Ignored during a press, while the drag decides the position.
            if (mPressed || panel == null) return;
            Bounds b = bounds;
            Vector4 clip = panel.finalClipRegion;
            Vector3 move = Vector3.zero;
            if (horizontalScrollBar != null && b.size.x > clip.z)
                move.x = (clip.x - clip.z * 0.5f - b.min.x) - horizontalScrollBar.value * (b.size.x - clip.z);
            if (verticalScrollBar != null && b.size.y > clip.w)
                move.y = verticalScrollBar.value * (b.size.y - clip.w) - (b.max.y - clip.y - clip.w * 0.5f);
            if (move != Vector3.zero) MoveRelative(move);
        }

        public void MoveRelative(Vector3 relative)
        {
            if (LayoutView == null) return;
            LayoutView.MoveRelative(relative);
            // The bars follow every move, whether it comes from a drag, momentum, a restriction or
            // the bars themselves.
            UpdateScrollBars();
        }

        /// <summary>
        /// Moves by the difference of two world points, taken in the list's space.
        /// </summary>
        public void MoveAbsolute(Vector3 absolute, Vector3 lastAbsolute)
        {
            // Both points are converted into this transform's space, so the move is measured in
            // the list's local units.
            Vector3 a = transform.InverseTransformPoint(absolute);
            Vector3 b = transform.InverseTransformPoint(lastAbsolute);
            MoveRelative(a - b);
        }

        public void Press(bool pressed)
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            if (pressed)
            {
                mPressed = true;
                // A new press clears momentum and wheel scroll, so the content stops under the
                // finger.
                mDragStarted = false;
                mMomentum = Vector3.zero;
                mScroll = 0f;
                DisableSpring();
            }
            else if (mPressed)
            {
                mPressed = false;
                // With DragEffect.None the content snaps back at once; otherwise it springs back.
                // onDragFinished fires only if a drag actually started.
                if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None, shouldMoveHorizontally, shouldMoveVertically);
                if (mDragStarted && onDragFinished != null) onDragFinished();
                mDragStarted = false;
            }
        }

        /// <summary>
        /// Moves the layout by the current touch's delta along the axes it may move on.
        /// </summary>
        public void Drag()
        {
            if (!mPressed || !enabled || UICamera.currentTouch == null) return;
            if (!mDragStarted)
            {
                mDragStarted = true;
                if (onDragStarted != null) onDragStarted();
            }
            Vector2 delta = UICamera.currentTouch.delta;
            // An axis that shouldn't move receives 0 here.
            Vector3 offset = new Vector3(shouldMoveHorizontally ? delta.x : 0f, shouldMoveVertically ? delta.y : 0f, 0f);
            // Custom replaces the offset completely, so disableDragIfFits doesn't lock its axes.
            if (movement == Movement.Custom) offset = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
            // Momentum gains offset × momentumAmount / 100, and the lerp keeps 0.67 of that gain.
            // With the default of 35 and a 10-unit delta, momentum grows by about 10 × 0.35 × 0.67
            // ≈ 2.35.
            mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
            MoveRelative(offset);
            // With the spring effect the content may overshoot while dragging and is pulled back
            // on release; otherwise it is clipped at every step.
            if (restrictWithinPanel && dragEffect != DragEffect.MomentumAndSpring)
                RestrictWithinBounds(true, shouldMoveHorizontally, shouldMoveVertically);
        }

        void OnScroll(float delta)
        {
            if (enabled && gameObject.activeInHierarchy && scrollWheelFactor != 0f)
            {
                // A change of wheel direction throws away the collected amount rather than
                // cancelling it gradually.
                if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0f;
                mScroll += delta * scrollWheelFactor;
            }
        }

        /// <summary>
        /// Runs the momentum left after a drag or a wheel scroll, slowing it down; the layout is
        /// told when it stops.
        /// </summary>
        void LateUpdate()
        {
            if (mPressed || LayoutView == null) return;
            float delta = RealTime.deltaTime;
            if (mScroll != 0f)
            {
                // Each frame turns 5% of the remaining wheel amount into momentum, on Y when
                // vertical movement is allowed and on X otherwise, while mScroll springs toward 0.
                mMomentum -= shouldMoveVertically ? new Vector3(0f, mScroll * 0.05f, 0f) : new Vector3(mScroll * 0.05f, 0f, 0f);
                mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);
            }
            if (mMomentum.magnitude > 0.0001f)
            {
                // SpringDampen returns this frame's step and reduces mMomentum in place.
                MoveRelative(NGUIMath.SpringDampen(ref mMomentum, 9f, delta));
                if (restrictWithinPanel) RestrictWithinBounds(false, shouldMoveHorizontally, shouldMoveVertically);
                if (onMomentumMove != null) onMomentumMove();
                // This fires on the frame when momentum falls below the threshold. When momentum
                // is already below it, the else branch drops any leftover wheel scroll.
                if (mMomentum.magnitude <= 0.0001f)
                {
                    LayoutView.OnStoppedMoving();
                    if (onStoppedMoving != null) onStoppedMoving();
                }
            }
            else mScroll = 0f;
        }
    }
}
