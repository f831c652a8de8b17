/*
 * Stretches and centres this object so that it covers the drawn area of a reference widget. The
 * widget's corners are mapped into this object's parent space, and the result becomes its local
 * position and scale. Align does nothing when no reference is set.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionDonationProgressBarForeground : MonoBehaviour
    {
        [SerializeField]
        UIWidget reference;

        public void Align()
        {
            if (reference == null)
            {
                return;
            }

            // The local transform is reset first so that worldToLocalMatrix reflects only the
            // parent chain. The centre and scale set at the end then land in the parent's space.
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;

            // To make the relative transform to transform spaces of two widgets
            var transform_01 = reference.transform.localToWorldMatrix;
            var transform_10 = transform.worldToLocalMatrix;
            var transform_X1 = transform_10 * transform_01;

            // Calc position.
            var vec = reference.drawingDimensions;
            var vec0 = new Vector3(vec.x, vec.y);
            var vec1 = new Vector3(vec.z, vec.w);

            vec0 = transform_X1.MultiplyPoint3x4(vec0);
            vec1 = transform_X1.MultiplyPoint3x4(vec1);

            // For example, mapped corners (-50,-10) and (50,10) give width 100 and height 20. The
            // centre is then (0,0), and the scale is (100,20,0), since the z scale is left at 0.
            var width = vec1.x - vec0.x;
            var height = vec1.y - vec0.y;

            var center = vec0;
            center.x += width / 2;
            center.y += height / 2;

            var scale = new Vector3(width, height);

            transform.localPosition = center;
            transform.localScale = scale;
        }
    }
}
