/*
 * Lays items out in wrapped lines, like text, inside a padded rectangle. A line breaks on a column
 * count, on the available width, or on per-line limits taken from `data.GetLineLimit()`.
 * Horizontal mode runs the same vertical routine with axes, spaces and size getters swapped, then
 * transposes the result. OnRelayout runs these steps in order: line placement with alignment and
 * optional damping, size totals, optional per-row reversal, and finally the padding and scroll
 * offset with visibility. Looping wraps positions by `layoutSize` on one movable axis only.
 * SpringToItemIndex maps layout positions back into scroll coordinates.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA.Unity
{
    public class UIFlowView : UILayoutView
    {
        /// <summary>
        /// Column and row indices of the pivot grid (0 head, 1 centre, 2 tail), taken from `pivot %
        /// 3` and `pivot / 3` in OnRelayout.
        /// </summary>
        private int horizontalAlign;
        private int verticalAlign;
        /// <summary>
        /// Layout size grown to at least the view size on each axis, so that ScrollRange is never
        /// negative.
        /// </summary>
        private Vector2 scrollSize;
        private Vector2 layoutSize;

        private const int ALIGN_HEAD = 0;
        private const int ALIGN_CENTER = 1;
        private const int ALIGN_TAIL = 2;

        public int paddingTop = 0;
        public int paddingBottom = 0;
        public int paddingLeft = 0;
        public int paddingRight = 0;

        public int columnSpace = 0;
        public int rowSpace = 0;

        /// <summary>
        /// A value of 0 or less means unlimited. `columns` is used in vertical mode and `rows` in
        /// horizontal mode.
        /// </summary>
        public int columns = 0;
        public int rows = 0;

        public bool horizontal = false; 
        /// <summary>
        /// Set on each relayout; at most one of the two is true, with loopX taking precedence.
        /// </summary>
        private bool loopX;
        private bool loopY;

        #region UILayoutView override
        public override Vector2 ScrollRange
        {
            get
            {
                // scroll size smaller than view size,we should return 0
                return scrollSize - ViewSize;
            }
        }

        public override Vector2 LayoutSize
        {
            get
            {
                return layoutSize;
            }
        }

        public override Vector2 ViewSize
        {
            get
            {
                return new Vector2 (width, height);
            }
        }

        /// <summary>
        /// Gets the scroll rect.
        /// calculate scroll bound vector here ! scrollRect.min->scroll zero point.
        /// </summary>
        /// <value>The scroll rect.</value>
        protected Rect ScrollRect
        {
            get
            {
                // The scroll bounds depend on the pivot. Example: pivotOffset.x 0.5 with a range
                // of 200 allows x from -100 to 100.
                float x = -ScrollRange.x * pivotOffset.x;
                float y = -ScrollRange.y * (1 - pivotOffset.y);
                return new Rect (x, y, ScrollRange.x, ScrollRange.y);
            }
        }

        /// <summary>
        /// base on scroll offset folow direction and mouse position
        /// </summary>
        protected override void UpdateFocusedIndex()
        {
            for (int i = 0; i < itemLayouts.Length; i++)
                {
                    for (LayoutItem layoutItem = itemLayouts [i]; layoutItem != null && layoutItem.visible; layoutItem = layoutItem.nextWithSameIndex)
                        {
                            // Focused when the item, widened by half the spacing on each side,
                            // covers position 0 on every axis that can move. Each match overwrites
                            // the last, so the last one found wins.
                            bool focusX = !ListView.canMoveHorizontally || ((layoutItem.position.x - columnSpace / 2f <= 0) &&
                            (layoutItem.position.x + columnSpace / 2f + itemLayouts [i].width >= 0));
                            bool focusY = !ListView.canMoveVertically || (layoutItem.position.y + rowSpace / 2f >= 0 &&
                            (layoutItem.position.y - rowSpace / 2f - itemLayouts [i].height <= 0));

                            if (focusX && focusY)
                                {
                                    focusedIndex = layoutItem.itemIndex;
                                }
                        }
                }
        }

        public void SetLinePivot(List<UIWidget.Pivot> linePivot)
        {
            // An empty list is treated as having no line pivots.
            if (linePivot.Count == 0)
                    linePivot = null;
            this.linePivot = linePivot;
            if (linePivot != null && horizontal)
                {
                    for (int i = 0; i < linePivot.Count; i++)
                        {
                            var value = (int)(linePivot [i]);
                            // In horizontal mode the row and column of each pivot are swapped,
                            // because the layout is computed vertically and then transposed.
                            // Example: 1 becomes 3. This rewrites the caller's list in place.
                            linePivot [i] = (UIWidget.Pivot)(value % 3 * 3 + value / 3);
                        }
                }
        }

        // scroll size smaller than view size ,that move means drag;
        // scroll(0,0) -> (ScrollRange.x,ScrollRange.y);
        // scroll(-ScrollRange.x,-ScrollRange.y) -> (0,0)
        public override Vector2 CalculateConstrainOffset()
        {
            if (ListView == null)
                    return Vector2.zero;
            // How far the scroll lies outside ScrollRect on each axis; zero when it is inside.
            return new Vector2 (
                scroll.x - Mathf.Clamp (scroll.x, ScrollRect.xMin, ScrollRect.xMax),
                scroll.y - Mathf.Clamp (scroll.y, ScrollRect.yMin, ScrollRect.yMax));
        }
        #endregion UILayoutView
        #region height-limit
        private List<UIWidget.Pivot> linePivot;
        #endregion height-limit

        #region Stuff
        protected override Vector2 GetItemWorldPosition(Vector2 pos)
        {
            // Offsets pos from the pivot point inside the widget's local corners (0 bottom-left, 2
            // top-right), then converts it to world space.
            Vector3[] corners = localCorners;
            float x=pivotOffset.x * (corners [2].x - corners [0].x) + corners [0].x + pos.x;
            float y=pivotOffset.y * (corners [2].y - corners [0].y) + corners [0].y + pos.y;
            return cachedTransform.TransformPoint (new Vector2 (x, y));
        }
        #endregion
        #region Layout
        protected override void OnRelayout()
        {
            horizontalAlign = (int)pivot % 3;
            verticalAlign = (int)pivot / 3;

            //处理loop时无padding
            loopX = IsLoop () && ListView != null && ListView.canMoveHorizontally;
            // Only one axis loops. On the looping axis, the leading padding becomes the spacing
            // and the trailing padding becomes 0, so repeated copies stay evenly spaced. This
            // overwrites the public padding fields.
            loopY = IsLoop () && !loopX && ListView != null && ListView.canMoveVertically;
            if (loopX)
                {
                    paddingLeft = columnSpace;
                    paddingRight = 0;
                }
            if (loopY)
                {
                    paddingTop = rowSpace;
                    paddingBottom = 0;
                }

            float layoutWidth, layoutHeight;
            if (!horizontal)
                {
                    RelayoutVertically (width - paddingLeft - paddingRight, columns <= 0 ? int.MaxValue : columns, horizontalAlign, verticalAlign, rowSpace, columnSpace, getLayoutItemWidth, getLayoutItemHeight, out layoutWidth, out layoutHeight);
                }
            else
                {
                    // The same routine with width and height, row and column spacing, and
                    // alignments swapped. The transpose below turns its lines into columns.
                    RelayoutVertically (height - paddingTop - paddingBottom, rows <= 0 ? int.MaxValue : rows, verticalAlign, horizontalAlign, columnSpace, rowSpace, getLayoutItemHeight, getLayoutItemWidth, out layoutHeight, out layoutWidth);
                    RelayoutFromVerticalToHorizontal ();
                }

            // Padding is added around the content size. scrollSize then grows it to at least the
            // view size.
            layoutSize = new Vector2 (layoutWidth + paddingLeft + paddingRight, layoutHeight + paddingTop + paddingBottom);

            scrollSize = new Vector2 (Math.Max (width, layoutSize.x), Math.Max (height, layoutSize.y));

            ReverseLayoutIfNeed ();

            RelayoutWithPaddingAndScroll ();

        }

        private void RelayoutVertically(int maxWidth, int maxColumn, int hAlign, int vAlign, int rSpace, int cSpace, Func<LayoutData, float> getItemWidth, Func<LayoutData, float> getItemHeight, out float layoutRectWidth, out float layoutRectHeight)
        {
            // Positions start at x = 0 growing right and y = 0 growing downward as negative
            // values. Each line is aligned only once it is complete.
            layoutRectHeight = 0;
            layoutRectWidth = 0;

            float offsetX, offsetY, lineWidth, lineHeight;
            offsetX = 0;
            offsetY = 0;
            lineWidth = 0;
            lineHeight = 0;
            
            int line = 0;
            int column = 0;
            
            var rowLimitE = data.GetLineLimit ();
            // Mathf.Max with int.MaxValue is always int.MaxValue, meaning no per-line limit.
            int nextRowLimit = rowLimitE.MoveNext () ? rowLimitE.Current : Mathf.Max (int.MaxValue, itemLayouts.Length);

            // Runs one step past the end so that the final line is flushed and aligned.
            for (int i = 0; i <= itemLayouts.Length; i++)
                {

                    // Counts down for every index, inactive ones included. A line breaks when the
                    // count goes below 0, when the column count is reached, or when the next item
                    // would overflow maxWidth. The overflow rule is ignored for a line's first
                    // item, so an oversized item gets a line of its own.
                    nextRowLimit--;
                    // skip inactive item
                    if (i < itemLayouts.Length && !IsItemActive (itemLayouts [i]))
                            continue;

                    // next line
                    if (i == itemLayouts.Length || column >= maxColumn || (offsetX + getItemWidth (itemLayouts [i]) > maxWidth && column > 0) || nextRowLimit < 0)
                        {

                            
                            // align horizontal 
                            lineWidth += (column - 1) * cSpace;
                            // Walks back over this line's active items. Each is shifted left by
                            // lineWidth·hAlign/2: 0 for head, half for centre, the full width for
                            // tail. lineWidth already includes the spaces between items.
                            int lineItemIndex = i - 1;
                            int lineColumn = column;
                            while (lineItemIndex >= 0 && lineColumn > 0)
                                {
                                    if (IsItemActive (itemLayouts [lineItemIndex]))
                                        {
                                            itemLayouts [lineItemIndex].position.x -= lineWidth * hAlign / 2;
                                            if (linePivot != null)
                                                {
                                                    // The last line pivot is reused for any line beyond
                                                    // the list. Its row shifts shorter items down within
                                                    // the line by half or all of the height difference.
                                                    var linePv = linePivot [Math.Min (linePivot.Count - 1, line)];
                                                    if ((int)linePv / 3 == 1)
                                                        {
                                                            itemLayouts [lineItemIndex].position.y -= (lineHeight - getItemHeight (itemLayouts [lineItemIndex])) / 2;
                                                        }
                                                    else if ((int)linePv / 3 == 2)
                                                        {
                                                            itemLayouts [lineItemIndex].position.y -= (lineHeight - getItemHeight (itemLayouts [lineItemIndex]));
                                                        }
                                                }
                                            lineColumn--;
                                        }
                                    lineItemIndex--;
                                }
                            layoutRectWidth = Math.Max (lineWidth, layoutRectWidth);
                            // Moves down by the line height plus row spacing. The spacing is added
                            // to the content height only when another line follows.
                            offsetY -= (lineHeight + rSpace);
                            offsetX = 0;
                            layoutRectHeight = layoutRectHeight + lineHeight;

                            line++;
                            lineHeight = 0;
                            lineWidth = 0;
                            column = 0;

                            // Subtracts 1 because the item that starts the new line was already
                            // counted down. Example: a limit of 2 breaks at the third item and
                            // then starts at 1 for it.
                            nextRowLimit = rowLimitE.MoveNext () ? rowLimitE.Current - 1 : Mathf.Max (int.MaxValue, itemLayouts.Length);

                            // 循环到达结尾，退出循环
                            if (i == itemLayouts.Length)
                                    break;

                            // add row spacing
                            layoutRectHeight = layoutRectHeight + rSpace;
                        }

                    // save position
                    itemLayouts [i].calculatePosition = new Vector2 (offsetX, offsetY);
                    // Keeps calculatePosition, the raw layout position used by damping, separately
                    // from position, which receives alignment, padding and scroll.
                    itemLayouts[i].position=itemLayouts[i].calculatePosition;
                    itemLayouts [i].row = line;
                    itemLayouts [i].column = column;

                    offsetX += getItemWidth (itemLayouts [i]) + cSpace;
                    lineHeight = Math.Max (lineHeight, getItemHeight (itemLayouts [i]));

                    lineWidth += getItemWidth (itemLayouts [i]);
                    column++;
                }

            // Damping moves items toward their new y a little on each relayout. Items are
            // processed from last to first when bottom aligned, so the movement runs toward that
            // end.
            if (layoutDampingOn)
                {
                    bool animate = false;
                    float totalOffsetY = 0;
                    bool lastToFirst = vAlign == 2;
                    for (int i = 0; i < itemLayouts.Length; i++)
                        {
                            int index = vAlign == 2 ? (itemLayouts.Length - i - 1) : i;
                            if (!IsItemActive (itemLayouts [index]))
                                    continue;

                            float toY = itemLayouts [index].calculatePosition.y + totalOffsetY;
                            float fY = itemLayouts [index].lastCalculatePosition.y;
                            // Speed grows by 2% of the item height, with a floor of 100, whenever
                            // an item is more than 10% of that height from its target. Each pass
                            // moves at least 1 unit.
                            float itemHeight = Mathf.Max (100, itemLayouts [index].height);
                            //加速　的标志
                            if ((!lastToFirst && fY < toY - itemHeight * 0.1f) || (lastToFirst && fY > toY + itemHeight * 0.1f))
                                    itemLayouts [index].speed.y += itemHeight * 0.02f;

                            float newPosisiton = fY + Mathf.Max (1, itemLayouts [index].speed.y) * (lastToFirst ? -1 : 1);
                            if ((!lastToFirst && newPosisiton < toY) || (lastToFirst && newPosisiton > toY))
                                {
                                    animate = true;
                                    // How far this item still lags behind is added to the targets
                                    // of the items after it, so a following item cannot overtake
                                    // one still moving.
                                    totalOffsetY += newPosisiton - toY;
                                    toY = newPosisiton;
                                }
                            itemLayouts [index].position.y = itemLayouts [index].calculatePosition.y = toY;

                        }
                    // big interval between old pos and new pos cause a lots of animation frame. so not animating here!
                    if (!animate && !Animating)
                        {
                            // Damping ends only when no item moved this pass and nothing else is
                            // animating.
                            layoutDampingOn = false;
                            OnDampingFinished ();
                        }
                }
            for (int i = 0; i < itemLayouts.Length; i++)
                {
                    // Keeps this pass's result as the starting point of the next damping step.
                    // Speed is cleared once damping is off.
                    itemLayouts [i].lastCalculatePosition = itemLayouts [i].calculatePosition;
                    if (!layoutDampingOn)
                            itemLayouts [i].speed = Vector2.zero;
                    if (IsItemActive (itemLayouts [i])) {
                        // Vertical alignment of the whole block: 0, half or all of the content
                        // height, depending on vAlign.
                        itemLayouts [i].position.y += layoutRectHeight * vAlign / 2;
                    }

                }
        }

        protected override void OnLayoutResize(int originWidth, int originHeight)
        {
            // Only the width follows the resize policy.
            width = ResizeLayoutByPolicy (horizontalResize, originWidth, (int)layoutSize.x);
        }

        private int ResizeLayoutByPolicy(ResizePolicy policy, int origin, int calculated)
        {
            // Example: ResizeWithMaxLimit with origin 300 and calculated 450 returns 300. Any
            // other policy keeps the origin.
            if (policy == ResizePolicy.ResizeToMatch)
                    return calculated;
            else if (policy == ResizePolicy.ResizeWithMaxLimit)
                    return Math.Min (calculated, origin);
            else if (policy == ResizePolicy.ResizeWithMinLimit)
                    return Math.Max (calculated, origin);
            return origin;
        }

        private void RelayoutFromVerticalToHorizontal()
        {
            for (int i = 0; i < itemLayouts.Length; i++)
                {
                    LayoutData layoutData = itemLayouts [i];
                    // Transposes while keeping the sign conventions: (50, -120) becomes (120,
                    // -50). Row and column are swapped to match.
                    layoutData.position = new Vector2 (-layoutData.position.y, -layoutData.position.x);
                    int temp = layoutData.row;
                    layoutData.row = layoutData.column;
                    layoutData.column = temp;
                    itemLayouts [i] = layoutData;
                }
        }

        private void ReverseLayoutIfNeed()
        {
            if (data.IsFeatureEnabled (UILayoutViewOption.ReverseHorizontal))
                {
                    int lastIndex = 0;
                    int lastRow = 0;
                    for (int i = 0; i < itemLayouts.Length; i++)
                        {
                            // A row ends at the last index or when the next item's row is larger,
                            // so rows are expected to be non-decreasing in index order.
                            if (i == itemLayouts.Length - 1 || itemLayouts [i + 1].row > lastRow)
                                {
                                    float lPosition = itemLayouts [lastIndex].calculatePosition.x;
                                    float curPosition = itemLayouts [lastIndex].position.x;
                                    // Reassigns x from the row's first slot onward in reverse item
                                    // order. Example: widths a = 50 and b = 30 with spacing 10
                                    // starting at 0 place b at 0 and a at 40.
                                    for (int j=i;j>=lastIndex;j--)
                                        {
                                            itemLayouts [j].calculatePosition.x = lPosition;
                                            itemLayouts [j].position.x = curPosition;
                                            lPosition += itemLayouts [j].width + columnSpace;
                                            curPosition += itemLayouts [j].width + columnSpace;
                                        }
                                    if (i < itemLayouts.Length - 1)
                                        {
                                            lastRow = itemLayouts [i + 1].row;
                                            lastIndex = i + 1;
                                        }
                                }
                        }
                }
        }

        private void RelayoutWithPaddingAndScroll()
        {
            // Scroll moves x left and y up. Padding applies only on the aligned side: left padding
            // for head, minus right padding for tail, and none for centre.
            float x = -Scroll.x;
            if (horizontalAlign == ALIGN_HEAD)
                    x += paddingLeft;
            else if (horizontalAlign == ALIGN_TAIL)
                    x -= paddingRight;

            float y = Scroll.y;
            if (verticalAlign == ALIGN_HEAD)
                    y -= paddingTop;
            else if (verticalAlign == ALIGN_TAIL)
                    y += paddingBottom;

            for (int i = 0; i < itemLayouts.Length; i++)
                {
                    itemLayouts [i].position.x += x;
                    itemLayouts [i].position.y += y;
                    // Visibility is worked out only after the final offsets have been applied.
                    itemLayouts [i].visible = IsItemVisible (itemLayouts [i].position, itemLayouts [i].angle, itemLayouts [i]);
                }
        }

        protected override int RelocateToFirstVisiblePos(LayoutData layoutData)
        {
            int dataDelta=0;
            int mY = 0;
            Vector2 pos = layoutData.position;
            if (loopX)
                    pos.x = FirstVisiblePos (pos.x, layoutSize.x, ViewSize.x, layoutData.width, horizontalAlign, out mY);
            if (loopY)
                    pos.y = FirstVisiblePos (pos.y, layoutSize.y, ViewSize.y, -layoutData.height, 2 - verticalAlign, out dataDelta);

            layoutData.position = pos;

            return dataDelta + mY;
        }

        protected override Vector3 NextPossiblePositionAndAngle(Vector2 pos, float angle)
        {
            if (loopX) {
                pos.x += layoutSize.x;
            }
            if (loopY) {
                pos.y += layoutSize.y;
            }
            return new Vector3 (pos.x, pos.y, angle);
        }

        private float FirstVisiblePos(float pos, float layoutSize, float viewSize, float itemSize, int align, out int delta)
        {
            // Measures from the view's aligned edge, then wraps by the layout period and counts
            // the periods shifted. Example: period 500, view 300, head aligned, width 100, pos 450
            // wraps to 450; 450 - 500 > -100, so it returns -50 with delta -1.
            float newPos = viewSize * align / 2 + pos;
            delta = -Mathf.FloorToInt (newPos / layoutSize);
            //newPos base on (dataIndexBase * ItemCount)
            newPos += delta * layoutSize;
            if (newPos - layoutSize > -itemSize)
                {
                    newPos -= layoutSize;
                    delta--;
                }

            return newPos - viewSize * align / 2;
        }
        #endregion

        protected override void ApplyLayout(LayoutItem layoutItem, LayoutData layoutData)
        {
            if (layoutItem.item != null)
                {
                    //layout.pose defination:0:left->right,top->bottom;1:right->left,bottom->top
                    layoutItem.item.cachedTransform.localPosition = new Vector2
                        (layoutItem.position.x + (layoutData.pivot.x * layoutData.width),
                         layoutItem.position.y - (1 - layoutData.pivot.y) * layoutData.height);
                }
        }

        protected override void SpringToItemIndex(int itemIndex)
        {
            if (itemLayouts == null)
                    return;

            int dataIndex = ItemIndexToDataIndex (itemIndex);

            //find first index:itemLayouts[dataIndex]=null; dataIndex==itemIndex
            if (!(dataIndex >= 0 && dataIndex < itemLayouts.Length && itemLayouts [dataIndex] != null))
                {
                    //find first index;
                    for (int i = 0; i < itemLayouts.Length; i++)
                        {
                            if (itemLayouts [i] != null && itemLayouts [i].visible)
                                {
                                    dataIndex = i;
                                    break;
                                }
                        }
                }
            /*
            layout.itemIndex:index in dataprovider
            dataIndex:index in itemLayouts
            itemIndex:required itemindex
        itemLayouts[dataIndex]:pos (0,0) is lefttop
             */
            if (itemLayouts [dataIndex] != null)
                {
                    Vector2 pos = itemLayouts [dataIndex].position;
                    // transform to scroll pos
                    pos.y = -pos.y;
                    // Converts the layout position to a scroll value by negating y, adding the
                    // current scroll and adding the pivot share of the item size.
                    pos += scroll + new Vector2 (itemLayouts [dataIndex].width * pivotOffset.x, itemLayouts [dataIndex].height * (1 - pivotOffset.y));

                    if (dataIndex != itemIndex)
                        {
                            //retrieve new rect base on loop
                            int deltaIndex = (itemIndex - dataIndex) / itemLayouts.Length;
                            if (loopX) {
                                pos.x += deltaIndex * layoutSize.x;
                            }
                            if (loopY) {
                                pos.y += deltaIndex * layoutSize.y;
                            }
                        }

                    // Axes that cannot move keep their current scroll. Without looping, the target
                    // is clamped into ScrollRect.
                    if (ListView == null || !ListView.canMoveHorizontally)
                            pos.x = scroll.x;
                    if (ListView == null || !ListView.canMoveVertically)
                            pos.y = scroll.y;

                    if (!loop)
                        {
                            pos.x = Mathf.Clamp (pos.x, ScrollRect.xMin, ScrollRect.xMax);
                            pos.y = Mathf.Clamp (pos.y, ScrollRect.yMin, ScrollRect.yMax);
                        }

                    SpringTo (pos);
                }
        }

        /// <summary>
        /// Cached size getters. RelayoutVertically receives them swapped in horizontal mode.
        /// </summary>
        readonly Func<LayoutData, float> getLayoutItemWidth = item => item.width;
        readonly Func<LayoutData, float> getLayoutItemHeight = item => item.height;
    }
}
