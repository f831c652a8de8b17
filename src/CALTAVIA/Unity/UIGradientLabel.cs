/*
 * A UILabel whose generated text vertices are tinted after the base fill. OnFill lets the label
 * write its geometry first, then multiplies each new vertex colour by a bilinear blend of four
 * corner colours, taken at the vertex's normalised position in drawingDimensions. The corner
 * colours are kept in a serialized GradientParams so they are saved with the label, and every
 * setter calls MarkAsChanged so the geometry is rebuilt.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Label whose text is tinted by a four-corner gradient over the label's rect, on top of its colour.
    /// </summary>
    public class UIGradientLabel : UILabel
    {
        [Serializable]
        public class GradientParams
        {
            public Color colorUpLeft = Color.white;
            public Color colorUpRight = Color.white;
            public Color colorDownLeft = Color.white;
            public Color colorDownRight = Color.white;
        }

        [SerializeField]
        private GradientParams gradient = new GradientParams();

        public GradientParams Gradient
        {
            get { return gradient; }
            // A null value is replaced by an all-white set, which leaves the label's own colours
            // unchanged.
            set { gradient = value ?? new GradientParams(); MarkAsChanged(); }
        }

        public Color colorUpLeft { get { return gradient.colorUpLeft; } set { gradient.colorUpLeft = value; MarkAsChanged(); } }
        public Color colorUpRight { get { return gradient.colorUpRight; } set { gradient.colorUpRight = value; MarkAsChanged(); } }
        public Color colorDownLeft { get { return gradient.colorDownLeft; } set { gradient.colorDownLeft = value; MarkAsChanged(); } }
        public Color colorDownRight { get { return gradient.colorDownRight; } set { gradient.colorDownRight = value; MarkAsChanged(); } }

        /// <summary>
        /// Each vertex colour is multiplied by the gradient at the vertex's place in the rect.
        /// </summary>
        public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
        {
            // Records where this label's vertices begin, because the lists may already hold
            // vertices from earlier widgets.
            int offset = verts.size;
            base.OnFill(verts, uvs, cols);
            Vector4 d = drawingDimensions;
            float w = d.z - d.x;
            float h = d.w - d.y;
            for (int i = offset; i < verts.size && i < cols.size; ++i)
            {
                // A rect of zero width or height gives 0, which selects the left or bottom
                // colours, and Clamp01 holds vertices outside the rect at the edge colour. For
                // example, a vertex halfway across at the top gets x 0.5 and y 1, which is the
                // mean of the two top colours.
                float x = w > 0f ? Mathf.Clamp01((verts.buffer[i].x - d.x) / w) : 0f;
                float y = h > 0f ? Mathf.Clamp01((verts.buffer[i].y - d.y) / h) : 0f;
                Color up = Color.Lerp(gradient.colorUpLeft, gradient.colorUpRight, x);
                Color down = Color.Lerp(gradient.colorDownLeft, gradient.colorDownRight, x);
                Color c = cols.buffer[i];
                cols.buffer[i] = c * Color.Lerp(down, up, y);
            }
        }
    }
}
