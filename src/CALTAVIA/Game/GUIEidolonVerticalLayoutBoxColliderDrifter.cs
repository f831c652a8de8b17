/*
 * Keeps a box collider's height and center matched to the height of a vertical data layout on the
 * same object.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    // ensures boxCollider.size.y is equal to the VerticalDataSetLayout's height
    [RequireComponent(typeof(BoxCollider), typeof(VerticalDataSetLayout))]
    public class GUIEidolonVerticalLayoutBoxColliderDrifter : MonoBehaviour
    {
        [SerializeField]
        BoxCollider boxCollider;
        [SerializeField]
        VerticalDataSetLayout dataLayout;

        /// <summary>
        /// Uses the serialized references when they are set, and otherwise takes the required
        /// components from the same object.
        /// </summary>
        void Awake()
        {
            if (boxCollider == null)
            {
                boxCollider = GetComponent<BoxCollider>();
            }
            if (dataLayout == null)
            {
                dataLayout = GetComponent<VerticalDataSetLayout>();
            }
        }

        public void FitBoxCollider()
        {
            var height = dataLayout.GetHeight();
            var size = boxCollider.size;
            var center = boxCollider.center;

            size.y = height;
            // A height of 200 gives size.y 200 and center.y -100, so the box spans downward from
            // the origin; an Up layout flips the center to 100 so the box spans upward.
            center.y = height / -2f;

            if (dataLayout.Orientation == VerticalDataSetLayout.LayoutOrientation.Up)
            {
                center.y = -center.y;
            }

            boxCollider.size = size;
            boxCollider.center = center;
        }
    }
}
