/*
 * Adds up drag movement from drag start to drag end. It raises Swipe at most once per drag, when
 * the horizontal distance reaches the threshold and is at least the vertical distance. The flag
 * passed is true for a leftward drag.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Swipe detector to bypass UIScrollView momentum mechanism.
    /// </summary>
    public class GUIFactionCabinPageSwipeNavi : MonoBehaviour
    {
        public event System.Action<bool> Swipe;

        [SerializeField]
        private float threshold;

        private Vector2 delta;

        private void Awake()
        {
            // A negative inspector value is flipped, so the comparison against the absolute drag
            // distance still works.
            if (threshold < 0f)
            {
                threshold = -threshold;
            }
        }

        private void OnDragStart()
        {
            delta.x = 0f;
            delta.y = 0f;
        }

        private void OnDrag(Vector2 d)
        {
            delta += d;
        }

        private void OnDragEnd()
        {
            float horizontal = Mathf.Abs(delta.x);

            if (horizontal < threshold)
            {
                // Not enough.
                return;
            }

            if (horizontal < Mathf.Abs(delta.y))
            {
                // Vertical drag is dominant.
                return;
            }

            // Example: threshold 50 and delta (-80, 30) pass both checks and raise Swipe(true).
            OnSwipe(delta.x < 0f);
        }

        private void OnSwipe(bool toRight)
        {
            if (Swipe != null)
            {
                Swipe(toRight);
            }
        }
    }
}
