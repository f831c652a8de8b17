/*
 * Adapters that let the animation classes act on NGUI and Unity objects. ComponentAnimationTarget
 * holds the GameObject and Transform through weak references, and each accessor falls back to a
 * default when a reference is empty. It supplies visibility and position, and it suspends and
 * restores UIButtonOffset. GameObjectAnimationTarget adds scale, and UIRectAnimationTarget adds
 * alpha and anchored moves for a UIRect. LayoutItemAnimationTarget follows a layout item whose
 * widget may change, and GUIWindowAnimationTarget wraps a window's panel.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity {
    public class GUIWindowAnimationTarget : UIRectAnimationTarget {
        private GUIWindow window;

        /// <summary>
        /// The UIPanel on the window's object becomes the animated UIRect.
        /// </summary>
        public GUIWindowAnimationTarget(GUIWindow window)
            : base((UIRect)window.GetComponent<UIPanel>()) {
            this.window = window;
        }

        public bool IsTempHidden {
            get {
                // False when the window or its node is missing; otherwise true while the node's
                // temporarilyHiddenCount is above zero.
                return this.window != null && window.GetNode() != null && window.GetNode().temporarilyHiddenCount > 0;
            }
        }
    }

    public class ComponentAnimationTarget : MoveAnimation.IMoveAnimationTarget, VisibilityAnimation.IVisibilityAnimationTarget {
        protected WeakReference gameObjectRef;
        protected WeakReference transformRef;
        protected bool hasButtonOffsetAndEnabled;

        public virtual object Target {
            get {
                return GameObject;
            }
        }

        /// <summary>
        /// A null GameObject still gets a gameObjectRef but leaves transformRef null. A null
        /// Component leaves both null. In both cases the getters return null.
        /// </summary>
        public ComponentAnimationTarget(GameObject go) {
            gameObjectRef = new WeakReference(go);
            if ( go != null) transformRef = new WeakReference(go.transform);
        }

        public ComponentAnimationTarget(Component com) {
            if ( com != null) {
                gameObjectRef = new WeakReference(com.gameObject);
                transformRef = new WeakReference(com.transform);
            }
        }

        public T GetComponent<T>() {
            return GameObject != null ? GameObject.GetComponent<T>() : default(T); 
        }

        public T[] GetComponentsInChildren<T>(bool includeSelf = true, bool includeInactive = false) where T : MonoBehaviour {
            return GameObject.GetComponentsInChildrenEx<T>(includeSelf, includeInactive); 
        }

        public virtual bool Visible {
            get {
                // Uses activeSelf, not activeInHierarchy, so an active object under an inactive
                // parent still reads as visible.
                return GameObject != null && GameObject.activeSelf; 
            }

            set {
                if ( GameObject != null) GameObject.SetActive(value); 
            }
        }

        public virtual Vector2 LocalPosition {
            get {
                return Transform != null ? (Vector2)Transform.localPosition : Vector2.zero; 
            }

            set {
                // Writes only x and y and keeps the current z.
                if ( Transform != null) Transform.localPosition = new Vector3(value.x, value.y, Transform.localPosition.z); 
            }
        }

        public GameObject GameObject {
            get {
                // Returns null when there is no reference or its target is not a GameObject.
                return gameObjectRef != null && gameObjectRef.Target is GameObject ? gameObjectRef.Target as GameObject : null;
            }

            // Assigning null clears the reference itself rather than wrapping null.
            protected set {
                gameObjectRef = value != null ? new WeakReference(value) : null;
            }
        }

        public Transform Transform {
            get {
                return transformRef != null && transformRef.Target is Transform ? transformRef.Target as Transform : null;
            }

            protected set {
                transformRef = value != null ? new WeakReference(value) : null;
            }
        }

        /// <summary>
        /// 将相对坐标偏移量转换为本地坐标偏移量
        /// </summary>
        public virtual Vector2 RelativeOffsetToLocalOffset(Vector2 offset) {
            // The default is the identity: relative offsets are used as local offsets unless a
            // subclass converts them.
            return offset;
        }

        public virtual void OnPrepare() {
        }

        /// <summary>
        /// Records whether an enabled UIButtonOffset was switched off here; OnFinish re-enables it
        /// only in that case.
        /// </summary>
        public void OnStart() {
            UIButtonOffset bo = this.GetComponent<UIButtonOffset>();
            if (bo != null && bo.enabled) {
                this.hasButtonOffsetAndEnabled = true;
                bo.enabled = false;
            }
        }

        public virtual void OnFinish() {
            if (this.hasButtonOffsetAndEnabled) {
                UIButtonOffset bo = this.GetComponent<UIButtonOffset>();
                if (bo != null) {
                    bo.enabled = true;
                }
            }
        }

        public virtual void OnPlay() {
        }
    }

    public class GameObjectAnimationTarget : ComponentAnimationTarget, ScaleAnimation.IScaleAnimationTarget {
        public GameObjectAnimationTarget(Component com) : base(com) {
        }

        public GameObjectAnimationTarget(GameObject go) : base(go) {
        }

        public virtual Vector2 LocalScale {
            get {
                return Transform != null ? (Vector2)Transform.localScale : Vector2.one; 
            }

            set {
                // Writes only x and y and keeps the current z scale.
                if ( Transform != null) Transform.localScale = new Vector3(value.x, value.y, Transform.localScale.z); 
            }
        }
    }

    public class LayoutItemAnimationTarget :UIWidgetAnimationTarget {
        private UILayoutView view;
        private UILayoutView.LayoutData layoutData;
        private UILayoutView.LayoutItem layoutItem;

        /// <summary>
        /// Builds from the item at itemIndex, then records the view and its layout data. The
        /// protected constructor alone leaves both null, which makes Visible read false.
        /// </summary>
        public LayoutItemAnimationTarget(UILayoutView view, int itemIndex) : this(view.GetItemByItemIndex(itemIndex)) {
            this.view = view;
            this.layoutData = view.GetLayoutDataByItemIndex(itemIndex);
        }

        /// <summary>
        /// A null layout item passes a null widget to the base.
        /// </summary>
        protected LayoutItemAnimationTarget(UILayoutView.LayoutItem layoutItem) : base(layoutItem != null ? layoutItem.item : null) {
            this.layoutItem = layoutItem;
        }

        public override object Target {
            get {
                return this.layoutItem;
            }
        }

        public override bool Visible {
            get {
                UILayoutViewDataProvider provider = this.view != null ? this.view.GetData() : null;
                // Visibility comes from the data provider's active flag for the layout index, not
                // from the GameObject. It is false if the view, the layout data or the provider is
                // missing.
                return layoutData != null && provider != null && provider.IsActive(layoutData.index); 
            }

            set {
                // Making the item visible first activates the view widget itself.
                if (value && this.view != null) {
                    ((UIWidget)this.view).SetActiveEx(true);
                }

                UILayoutViewDataProvider provider = this.view != null ? this.view.GetData() : null;
                // The item's active flag and GameObject change only when there is no provider or
                // the provider has InactivityItem enabled. Otherwise, setting the value does
                // nothing beyond activating the view.
                if ( provider == null || provider.IsFeatureEnabled(UILayoutViewOption.InactivityItem)) {
                    if ( provider != null && this.layoutData != null) {
                        provider.SetActive(this.layoutData.index, value);
                    }
                    base.Visible = value;
                } 
            }
        }

        public UILayoutView.LayoutItem LayoutItem() {
            return this.layoutItem;
        }

        public override void OnPlay() {
            UpdateItemVisibility();
        }

        public override Vector2 LocalScale {
            get {
                // Refreshes the bound widget first, since the layout item may now hold another
                // one. Without a Transform, it falls back to the layout item's stored scale, then
                // to (1,1).
                UpdateItemVisibility();
                return this.Transform != null ? (Vector2)this.Transform.localScale : (this.layoutItem != null ? this.layoutItem.scale : Vector2.one);
            }

            set {
                UpdateItemVisibility();
                if (this.Transform != null) this.Transform.localScale = new Vector3(value.x, value.y, this.Transform.localScale.z);
                // The scale is also kept on the layout item, which the getter reads when no
                // Transform is bound.
                if (this.layoutItem != null) this.layoutItem.scale = value;
            }
        }


        public void UpdateItemVisibility() {
            if ( this.layoutItem != null) {
                // Compares as UnityEngine.Object so Unity's equality rules apply. When the item
                // holds a different widget, widget, Transform and GameObject are re-pointed to it;
                // a null widget clears both references.
                if ( (UnityEngine.Object)this.layoutItem.item != (UnityEngine.Object)this.widget) {
                    this.widget = this.layoutItem.item;
                    if ( this.widget != null) {
                        Transform = this.widget.cachedTransform;
                        GameObject = this.widget.cachedGameObject;
                    } else {
                        Transform = null;
                        GameObject = null;
                    }
                }    
            }
            
        }
    }

    public class UIRectAnimationTarget : GameObjectAnimationTarget, FadeAnimation.IFadeAnimationTarget {

        protected UIRect uiRect;

        public UIRectAnimationTarget(UIRect uiRect) : base(uiRect) {
            this.uiRect = uiRect;
        }

        public UIRectAnimationTarget(GameObject go) : base(go) {
            // Takes a UIRect only from the object itself. Without one, Alpha reads 0 and writes
            // are ignored.
            if ( go != null) uiRect = go.GetComponent<UIRect>(); 
        }

        public float Alpha {
            get {
                return uiRect != null ? uiRect.alpha : 0f; 
            }

            set {
                if ( uiRect != null) uiRect.alpha = value; 
            }
        }

        public override Vector2 LocalPosition {
            set {
                // Anchored rects move through NGUIMath.MoveRect by the difference from the current
                // position. Example: from current (10,0) to (30,5), the offset is (20,5).
                // Unanchored rects use the plain localPosition write.
                if ( uiRect != null && uiRect.isAnchored) {
                    Vector2 offset = value - (Vector2)Transform.localPosition;
                    NGUIMath.MoveRect(uiRect, offset.x, offset.y); 
                } else {
                    base.LocalPosition = value;
                }
            }
        }

        public override void OnPrepare() {
            base.OnPrepare();

            if ( this.uiRect != null) {
                // Refreshes the rect's anchors during prepare, after the base hook.
                this.uiRect.UpdateAnchors();
            }
        }

        public override void OnFinish() {
            base.OnFinish();

            if ( uiRect != null) {
                // Runs after the base restores any UIButtonOffset, then invalidates the rect.
                this.uiRect.Invalidate(true);
            }
        }
    }
}
