using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// Animates a widget: relative offsets are in units of the widget's size, and off screen is a
    /// whole screen (in the UI root's units) away in the direction of travel.
    /// </summary>
    public class UIWidgetAnimationTarget : UIRectAnimationTarget, MoveOffScreenAnimation.IMoveOffScreenAnimationTarget, CALTAVIA.Game.RotateAnimation.IRotateAnimationTarget {
        protected UIWidget widget;

        public UIWidgetAnimationTarget(UIWidget widget) : base(widget) {
            this.widget = widget;
        }

        public UIWidgetAnimationTarget(GameObject go) : base(go) {
            if (go != null) widget = go.GetComponent<UIWidget>();
        }

        public override Vector2 RelativeOffsetToLocalOffset(Vector2 offset) {
            return widget != null ? new Vector2(offset.x * widget.width, offset.y * widget.height) : offset;
        }

        /// <summary>
        /// The widget's turn around Z in degrees (its transform's local Euler angle).
        /// </summary>
        public float RotateZ {
            get { return Transform != null ? Transform.localEulerAngles.z : 0f; }
            set {
                if (Transform == null) return;
                Vector3 euler = Transform.localEulerAngles;
                Transform.localEulerAngles = new Vector3(euler.x, euler.y, value);
            }
        }

        public Vector2 GetOffScreenPosition(bool moveIn, PredefinedDirection direction) {
            float w = Screen.width, h = Screen.height;
            UIRoot root = GameObject != null ? NGUITools.FindInParents<UIRoot>(GameObject) : null;
            if (root != null) {
                w *= root.pixelSizeAdjustment;
                h *= root.pixelSizeAdjustment;
            }
            Vector2 travel;
            switch (direction) {
                case PredefinedDirection.ToLeft: travel = new Vector2(-w, 0f); break;
                case PredefinedDirection.ToRight: travel = new Vector2(w, 0f); break;
                case PredefinedDirection.ToUp: travel = new Vector2(0f, h); break;
                case PredefinedDirection.ToDown: travel = new Vector2(0f, -h); break;
                default: return Vector2.zero;
            }
            // Moving in starts a screen behind the way it travels; moving out ends a screen ahead.
            return moveIn ? -travel : travel;
        }
    }
}
