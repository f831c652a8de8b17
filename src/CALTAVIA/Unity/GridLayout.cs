/*
 * Places DataSetLayout items on a grid of equal cells, filled row by row with Column cells per
 * row, with rows stacked upward or downward by Orientation. Both size methods work from the
 * provider's count rather than from the generated items, and report 0 while the object is
 * inactive.
 */
using UnityEngine;
using Func = System.Func<object, object>;

namespace CALTAVIA.Unity
{
    public class GridLayout : DataSetLayout, IDynamicLayout
    {
        public enum LayoutOrientation { Up, Down }
        public LayoutOrientation Orientation;
        public int Column;
        public float CellWidth;
        public float CellHeight;

        /// <summary>
        /// The row count is the ceiling of count over Column. For example, 7 entries in 3 columns
        /// give (7+2)/3 = 3 rows, so the height is 3*CellHeight plus |InitVerticalOffset|.
        /// </summary>
        public override float GetHeight()
        {
            if (!CanRelayout()) return 0;

            var dataCount = 0;
            if (provider != null)
                dataCount = provider.Count;

            return ((dataCount + Column - 1) / Column) * CellHeight + Mathf.Abs(InitVerticalOffset);
        }

        /// <summary>
        /// The cell count of the last row is (count-1)%Column+1. For example, 7 entries in 3
        /// columns give 6%3+1 = 1. With 0 entries, C# gives -1%3 = -1, so the cell count is 0.
        /// </summary>
        public override float GetWidth()
        {
            if (!CanRelayout()) return 0;

            var dataCount = 0;
            if (provider != null)
                dataCount = provider.Count;

            return ((dataCount - 1) % Column + 1) * CellWidth + Mathf.Abs(InitVerticalOffset);
        }

        public override void Relayout()
        {
            if (!CanRelayout()) return;
            if (provider == null) return;

            // Down gives -1, so rows run toward negative y.
            var orient = Orientation == LayoutOrientation.Down ? -1 : 1;

            for (int i = 0, n = provider.Count; i < n; i++)
            {
                // Example: i=4 with Column=3 gives x = 1*CellWidth and y = 1*CellHeight*orient,
                // which is the second cell of the second row.
                items[i].ActualItem.transform.localPosition = new Vector3(i % Column * CellWidth, (i / Column) * CellHeight * orient, 0);
            }
        }
    }
}
