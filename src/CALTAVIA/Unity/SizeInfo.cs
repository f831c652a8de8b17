/*
 * Base for components that report a size to parent layouts. The defaults report a size of 0 and do
 * no layout, and each offset setter moves only one axis of the local position. FixedSizeLayout
 * reports its configured Width and Height. FixedWidthUILabelLayout follows the label's height plus
 * padding. Both report 0 while the object is not active itself, so hidden objects take no space in
 * layouts such as HorizontalLayout.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public abstract class DynamicLayoutBase : MonoBehaviour, IDynamicLayout
    {
        public virtual float GetHeight()
        {
            return 0;
        }

        public virtual float GetWidth()
        {
            return 0;
        }

        /// <summary>
        /// Keeps x and z, so a vertical layout and a horizontal layout can each set their own axis
        /// without undoing the other.
        /// </summary>
        public virtual void SetVerticalOffset(float v)
        {
            Vector3 localPosition = transform.localPosition;
            transform.localPosition = new Vector3(localPosition.x, v, localPosition.z);
        }

        public virtual void SetHorizontalOffset(float v)
        {
            var localPosition = transform.localPosition;
            transform.localPosition = new Vector3(v, localPosition.y, localPosition.z);
        }

        /// <summary>
        /// activeSelf checks only this object's own flag, so an object that is active under an
        /// inactive parent still counts.
        /// </summary>
        protected virtual bool CanRelayout()
        {
           return gameObject != null && gameObject.activeSelf;
        }

        public virtual void Relayout()
        {
        }
    }


    public class FixedSizeLayout : DynamicLayoutBase, IDynamicLayout
    {
        public float Height;
        public float Width;

        public override float GetHeight()
        {
            if (!CanRelayout())
                return 0;
            return Height;
        }

        public override float GetWidth()
        {
            if (!CanRelayout())
                return 0;
            return Width;
        }
    }

    public class FixedWidthUILabelLayout : DynamicLayoutBase, IDynamicLayout
    {
        public UILabel label;
        public float Width;
        public float HeightBlankOffset;

        public override float GetHeight()
        {
            if (label == null || !CanRelayout())
                return 0;
            // Example: a label height of 30 with HeightBlankOffset 10 gives 40.
            return label.height + HeightBlankOffset;
        }

        public override float GetWidth()
        {
            if (!CanRelayout())
                return 0;
            return Width;
        }
    }
}
