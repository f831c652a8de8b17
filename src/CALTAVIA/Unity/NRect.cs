/*
 * Rectangle described by its top-left corner with y growing upward, so bottom and center lie below
 * top. The constructor clamps width and height to zero or more.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public struct NRect
    {
        public float left;
        public float top;
        public float width;
        public float height;

        public static readonly NRect zero = new NRect(0f, 0f, 0f, 0f);

        public NRect(float left, float top, float width, float height)
        {
            this.left = left;
            this.top = top;
            // Negative sizes become 0. For example, NRect(10, 20, -5, 4) gives width 0, height 4,
            // bottom 16 and center (10, 18). The fields are public, so writing them directly skips
            // this clamp.
            this.width = width > 0f ? width : 0f;
            this.height = height > 0f ? height : 0f;
        }

        public float right
        {
            get { return left + width; }
        }

        public float bottom
        {
            get { return top - height; }
        }

        public Vector2 size
        {
            get { return new Vector2(width, height); }
        }

        public Vector2 center
        {
            get { return new Vector2(left + width / 2f, top - height / 2f); }
        }

        public override string ToString()
        {
            return string.Format("[NRect: left={0}, top={1}, width={2}, height={3}]", left, top, width, height);
        }

        public override bool Equals(object o)
        {
            return o is NRect && this == (NRect) o;
        }

        public override int GetHashCode()
        {
            // The hash comes from the formatted text of all four fields, so rects that format
            // identically hash identically.
            return ToString().GetHashCode();
        }

        public static bool operator ==(NRect lhs, NRect rhs)
        {
            // Compares all four fields as exact floats, with no tolerance.
            return lhs.left == rhs.left
                   && lhs.top == rhs.top
                   && lhs.width == rhs.width
                   && lhs.height == rhs.height;
        }

        public static bool operator !=(NRect lhs, NRect rhs)
        {
            return !(lhs.left == rhs.left
                     && lhs.top == rhs.top
                     && lhs.width == rhs.width
                     && lhs.height == rhs.height);
        }
    }
}
