/*
 * Keeps a lever transform, the parent unless one is set, balanced against this widget: whenever
 * anchoring moves the widget, the lever moves back by half that distance.
 */
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUISpan : UIWidget {
        [SerializeField]
        private Transform leverage;
        private Vector3 leverageInitialPos;
        private Vector3 spanInitialPos;

        protected override void Awake() {
            spanInitialPos = transform.localPosition;
            if (leverage == null)
                leverage = transform.parent;

            if (leverage != null)
                leverageInitialPos = leverage.localPosition;
        }

        protected override void OnAnchor() {
            base.OnAnchor();
            // If anchoring moved the widget 40 to the right, the lever ends 20 to the left of its
            // starting position.
            Vector3 offset = cachedTransform.localPosition - spanInitialPos;
            offset /= 2f;
            if (leverage != null)
                leverage.transform.localPosition = leverageInitialPos - offset;
        }
    }
}
