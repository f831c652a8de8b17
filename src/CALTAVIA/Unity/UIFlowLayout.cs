/*
 * Places a data list's item rectangles on a grid and sizes the layout to fit them, working from
 * the item sizes and the items list held by the UILayout base. When horizontal is true, items fill
 * rows left to right and wrap to a new row once a row is full, either by the columns count or by
 * the layout width; otherwise they fill columns top to bottom with a fixed rows count. Relayout
 * picks one of the two passes, then stretches the layout to at least the scroll panel's size along
 * the scroll axis and moves it to the panel's leading edge. ScrollToIndex reads the positions
 * found by the last Relayout.
 */
using UnityEngine;
using System;

namespace CALTAVIA.Unity {
    public class UIFlowLayout : UILayout {

        /// <summary>
        /// number of columns per row
        /// </summary>
        public int columns = 0;

        /// <summary>
        /// Picks the pass Relayout runs: true for row wrapping, false for column filling with a
        /// fixed rows count; unrelated to the Horizontal property, which reads the list's scroll
        /// direction.
        /// </summary>
        public bool horizontal = true;

        /// <summary>
        /// Rows per column for the column-filling pass, which divides by it, so it must be above
        /// zero when horizontal is false.
        /// </summary>
        public int rows = 0;

        /// <summary>
        /// width between 2 columns
        /// </summary>
        public int columnSpace;
        /// <summary>
        /// height between 2 rows
        /// </summary>
        public int rowSpace;

        /// <summary>
        /// The row-wrapping pass uses these as outer margins; the column-filling pass also adds
        /// them between cells.
        /// </summary>
        public Margin padding = new Margin();
        public HorizontalAlign horizontalAlign = HorizontalAlign.Left;

        public enum HorizontalAlign {
            Left,
            Center,
            Right
        }

        /// <summary>
        /// The computed sizes are kept only when a list is set; with no list, the passes still
        /// place the items, but width and height stay as they were.
        /// </summary>
        public override void Relayout() {
            int calculatedLayoutWidth;
            int calculatedLayoutHeight;
            if (horizontal) {
                RelayoutDownAndRight(out calculatedLayoutWidth, out calculatedLayoutHeight);
            } else {
                RelayoutVertical(out calculatedLayoutWidth, out calculatedLayoutHeight);
            }
            if (list != null) {
                if (list.movement == UIScrollView.Movement.Horizontal) {
                    width = Math.Max(calculatedLayoutWidth, Mathf.RoundToInt(list.panel.width));
                    cachedTransform.localPosition = new Vector3(-list.panel.width / 2, 0, 0);
                } else {
                    height = Math.Max(calculatedLayoutHeight, Mathf.RoundToInt(list.panel.height));
                    cachedTransform.localPosition = new Vector3(0, list.panel.height / 2, 0);
                }
            }
        }

        /// <summary>
        /// Scrolls so the item at the given position in the items list sits at the leading edge,
        /// clamped so the view stops at the end of the content; for example, height 1000, panel 400
        /// and item top 800 give a target of 600.
        /// </summary>
        public void ScrollToIndex(int index) {
            if (list == null || list.panel == null)
                return;

            // Any spring still running is stopped before the jump.
            list.ClearRestrictBounds();

            if (items.Count == 0)
                return;

            int i = Mathf.Clamp(index, 0, items.Count - 1);
            if (items[i] == null)
                return;

            int pos;
            if (list.movement == UIScrollView.Movement.Horizontal) {
                // Horizontal scroll targets are the negated left edge, so the furthest allowed
                // value is -(width - panel width).
                pos = -items[i].left;
                int lastPos = -(int)(width - list.panel.width);
                if (pos < lastPos) {
                    pos = lastPos;
                }
            } else {
                pos = items[i].top;
                int lastPos = (int)(height - list.panel.height);
                if (pos > lastPos) {
                    pos = lastPos;
                }
            }
            list.ScrollTo(pos);
        }

        /// <summary>
        /// True only when a list is set and it scrolls horizontally; the row-wrapping pass never
        /// wraps in that case, so every item goes on one row.
        /// </summary>
        protected bool Horizontal {
            get {
                return list != null && list.movement == UIScrollView.Movement.Horizontal;
            }
        }

        /// <summary>
        /// Fills columns top to bottom: item i goes to row i % rows and column i / rows, so with
        /// rows = 3, item 4 lands in row 1, column 1.
        /// </summary>
        void RelayoutVertical(out int layoutWidth, out int layoutHeight) {
            int maxHeight = padding.top;
            int maxWidth = padding.left;
            int maxItemWidth = 0;

            layoutHeight = maxHeight;
            layoutWidth = maxWidth;

            for (int i = 0; i < items.Count; ++i) {
                // Each row step uses this item's own height plus the top and bottom padding, so
                // all items are expected to share a height.
                items[i].top = maxHeight + i % rows * (items[i].height + padding.bottom + padding.top);

                items[i].left = maxWidth + i / rows * (items[i].width + padding.left + padding.right + columnSpace);
                maxItemWidth = items[i].left;

                layoutWidth = Math.Max(layoutWidth, maxItemWidth);
            }


            // The final width is the rightmost left edge plus one cell's width and spacing; the
            // height is the top padding plus rows full steps, both measured from item 0.
            if (items.Count > 0) {
                layoutWidth = layoutWidth + (items[0].width + padding.right + columnSpace);
                layoutHeight = layoutHeight + rows * (items[0].height + padding.bottom + padding.top);
            }
        }

        /// <summary>
        /// Puts items in rows left to right, wrapping when columns is reached or the next item
        /// would pass width minus the right padding. With a non-left alignment, each finished row
        /// is shifted as a block.
        /// </summary>
        void RelayoutDownAndRight(out int layoutWidth, out int layoutHeight) {
            layoutHeight = padding.top;
            layoutWidth = 0;

            int maxHeight = padding.top;
            int maxWidth = padding.left;
            int maxItemHeight = 0;

            int actualContentWidth = padding.left + padding.right;
            int itemsInRow = 0;

            for (int i = 0; i < items.Count; ++i) {

                // Wrapping is checked before the item is placed, so a row always gets at least one
                // item, even when that item is wider than the layout.
                if (!Horizontal && (
                    (columns != 0 && itemsInRow >= columns) ||
                    maxWidth + items[i].width > (width - padding.right))) {
                    // Closes the row: for example, width 300, padding 10 and 10, columnSpace 5,
                    // and two 100-wide items give 20 + 200 + 2 * 5 = 230, so centring shifts them
                    // by 150 - 115 = 35.
                    actualContentWidth += itemsInRow * columnSpace;

                    if (horizontalAlign != HorizontalAlign.Left) {
                        int xoffset = horizontalAlign == HorizontalAlign.Center ? width / 2 - (actualContentWidth / 2) : width - (actualContentWidth);

                        for (int j = 0; j < itemsInRow; ++j) {
                            // The items of the finished row are the itemsInRow entries just before
                            // i.
                            items[i - j - 1].left += xoffset;
                        }
                    }

                    maxHeight = maxHeight + maxItemHeight + rowSpace;
                    maxWidth = padding.left;
                    layoutHeight += rowSpace + maxItemHeight;

                    maxItemHeight = 0;
                    actualContentWidth = padding.left + padding.right;
                    itemsInRow = 0;
                }

                items[i].top = maxHeight;
                items[i].left = maxWidth;

                maxWidth = maxWidth + items[i].width + columnSpace;
                maxItemHeight = Math.Max(maxItemHeight, items[i].height);
                actualContentWidth += (items[i].width);
                itemsInRow++;

                // The widest row's width, padding included, becomes the layout width.
                layoutWidth = Math.Max(actualContentWidth + (itemsInRow - 1) * columnSpace, layoutWidth);
            }

            // The last row never hits the wrap check, so it is aligned here, counting back from
            // the end of the list.
            if (horizontalAlign != HorizontalAlign.Left) {
                actualContentWidth += itemsInRow * columnSpace;
                int xoffset = horizontalAlign == HorizontalAlign.Center ? width / 2 - (actualContentWidth / 2) : width - (actualContentWidth);

                for (int j = 0; j < itemsInRow; ++j) {
                    items[items.Count - j - 1].left += xoffset;
                }
            }

            // The height adds the last row's height, one more rowSpace, and the bottom padding.
            layoutHeight += rowSpace + maxItemHeight + padding.bottom;
        }

    }
}
