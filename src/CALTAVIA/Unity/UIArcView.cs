/*
 * Lays list items out along a circular arc, with scrolling measured in degrees on the x component.
 * OnSetData works out the padding and the loop period `angleRange`. OnRelayout then places each
 * active item one `gap` apart, starting from `angleFrom + actualPaddingTop - scroll.x`. It also
 * records the angular margin `itemAngle`, marks visibility and refreshes `scrollRange`.
 * ConstraintOffset, UpdateFocusedIndex and SpringToItemIndex all read these stored angles and
 * ranges. Pointer points are turned into 0–360° angles so that drags can be compared in the same
 * unit.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class UIArcView : UILayoutView
    {
        /// <summary>
        /// Degrees of overscroll left after the view span is filled; never negative, and set in
        /// UpateScrollRange.
        /// </summary>
        private float scrollRange;
        /// <summary>
        /// Loop period in degrees: both paddings plus one gap per item, set in OnSetData.
        /// </summary>
        private float angleRange;
        private float actualPaddingTop;
        private float actualPaddingBottom;

        /// <summary>
        /// Angular width of an item as seen from the arc centre, in degrees, used as a visibility
        /// margin on both ends of the arc.
        /// </summary>
        private float itemAngle;

        public float paddingTop;
        public float paddingBottom;
        public float gap;
        public float radius;

        /// <summary>
        /// When true, ApplyLayout rotates each item so that it faces the arc centre.
        /// </summary>
        public bool towardsCenter = true;
        /// <summary>
        /// Angles run clockwise from the +y axis, so 0 is the top of the circle and 90 is the
        /// right-hand side.
        /// </summary>
        public float angleFrom = 0;
        public float angleTo = 180;

        public override Vector2 ScrollRange
        {
            get
            {
                return new Vector2 (scrollRange, 0);
            }
        }

        public override Vector2 LayoutSize
        {
            get
            {
                return new Vector2 (angleRange, 0);
            }
        }

        public override Vector2 ViewSize
        {
            get
            {
                return new Vector2 (angleTo - angleFrom, 0);
            }
        }

        protected override float SpringStrength
        {
            get
            {
                return 8;
            }
        }

        protected override float SpringThreshold
        {
            get
            {
                return 1;
            }
        }

        #region override

        protected override bool IsLoop()
        {
            return loop;
        }

        protected override void Initialize()
        {
            base.Initialize ();
            pivot = UIWidget.Pivot.Center;
            if (ListView != null)
                    ListView.movement = UIListView.Movement.Unrestricted;

            // Swaps the two ends if needed so that `angleTo - angleFrom` is a non-negative span,
            // which the later span arithmetic needs.
            if (angleTo < angleFrom)
                {
                    float t = angleTo;
                    angleTo = angleFrom;
                    angleFrom = t;
                }
        }

        public override Vector2 CalculateConstrainOffset()
        {
            return new Vector2 (ConstraintOffset (), 0);
        }

        protected override void UpdateFocusedIndex()
        {
            // Half the span, measured from angleFrom. An item is focused when its angle is within
            // gap/2 of the arc midpoint. Example: 0..180 with gap 30 focuses an item lying between
            // 75 and 105.
            float angleCenter = (angleTo - angleFrom) / 2;
            for (int i = 0; i < itemLayouts.Length; i++)
                {
                    // Walks the chain of loop copies for each data index. The walk stops at the
                    // first invisible copy, and the method returns on the first match.
                    for (LayoutItem layoutItem = itemLayouts [i]; layoutItem != null && layoutItem.visible; layoutItem = layoutItem.nextWithSameIndex)
                        {
                            float delta = layoutItem.angle - angleFrom;
                            if (Mathf.Abs (delta - angleCenter) <= gap / 2)
                                {
                                    focusedIndex = layoutItem.itemIndex;
                                    return;
                                }
                        }
                }
        }

        #endregion

        #region positioning

        public override Vector2 TransformPoint(Vector2 point)
        {
            point = mTrans.InverseTransformPoint (point);
            return new Vector2 (PosToAngle (point), 0);
        }

        public override Vector2 TransformPoint(Vector2 lastPoint, Vector2 offset)
        {
            // Both points become 0–360 angles in local space. The correction below keeps a drag
            // across the 0/360 seam small: a1 = 10 with a2 = 350 gives a2 = -10.
            float a1 = PosToAngle (mTrans.InverseTransformPoint (lastPoint));
            float a2 = PosToAngle (mTrans.InverseTransformPoint (lastPoint + offset));
            //to format angle like: -179 => 181 
            if (a1 < 90 && a2 > 270)
                    a2 -= 360;
            else if (a1 > 270 && a2 < 90)
                    a2 += 360;
            return new Vector2 (a2, 0);
        }

        #endregion

        #region data&pos

        protected override void SpringToItemIndex(int itemIndex)
        {
            if (itemLayouts == null)
                    return;

            // Item angles are `angleFrom + actualPaddingTop + i*gap - scroll`. A scroll of
            // itemIndex*gap therefore puts item itemIndex at angleFrom + actualPaddingTop, which
            // is the midpoint whenever focusItem forces that padding to half the span.
            if (!IsLoop ())
                {
                    SpringTo (new Vector2 (itemIndex * gap, 0));
                    return;
                }

            int dataIndex = ItemIndexToDataIndex (itemIndex);

            // If the mapped layout is missing or hidden, the first visible layout is used as the
            // reference instead.
            if (!(dataIndex >= 0 && dataIndex < itemLayouts.Length && itemLayouts [dataIndex] != null && itemLayouts [dataIndex].visible))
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

            // Moves the scroll by the target's angle minus the arc midpoint, since a larger scroll
            // lowers every angle. Example: scroll 0, target at 120, arc 0..180 springs to 30,
            // which brings the target to 90.
            float delta = scroll.x + itemLayouts [dataIndex].angle + (itemIndex - itemLayouts [dataIndex].itemIndex) * gap - (angleTo + angleFrom) / 2;
            SpringTo (new Vector2 (delta, 0));
        }

        #endregion

        #region data&layout

        /// <summary>
        /// calculate angle range here!
        /// </summary>
        protected override void OnSetData()
        {
            if (ListView != null)
                {
                    if (IsLoop ())
                        {
                            actualPaddingTop = paddingTop;
                            actualPaddingBottom = paddingBottom;
                        }
                    else
                        {
                            // Arc space left over once the spread of the items and both paddings
                            // are taken off. Example: span 180, 3 items, gap 30 and no padding
                            // leaves 120.
                            float rest = angleTo - angleFrom - Mathf.Max (0, (itemLayouts.Length - 1) * gap) - paddingTop - paddingBottom;
                            if (focusItem)
                                {
                                    // Each padding is at least half the span, so the first and
                                    // last items can both scroll to the midpoint.
                                    actualPaddingTop = Mathf.Max (paddingTop, (angleTo - angleFrom) / 2);
                                    actualPaddingBottom = Mathf.Max (paddingBottom, (angleTo - angleFrom) / 2);
                                }
                            else if (rest > 0)
                                {
                                    // Splits the leftover evenly so that a short list sits
                                    // centred: the example above puts items at 60, 90 and 120.
                                    actualPaddingTop = paddingTop + rest / 2;
                                    actualPaddingBottom = paddingBottom + rest / 2;
                                }
                            else
                                {
                                    actualPaddingTop = paddingTop;
                                    actualPaddingBottom = paddingBottom;
                                }
                        }

                    // Unlike scrollRange, this counts a full gap per item. It is the period by
                    // which loop copies repeat.
                    angleRange = actualPaddingTop + actualPaddingBottom + itemLayouts.Length * gap;
                    ScrollTo (focusedIndex);
                }
            //no animating here!

            base.OnSetData ();
        }

        #endregion

        #region Layout

        protected override void OnRelayout()
        {
            itemAngle = 0;
            float offsetAngle = angleFrom + actualPaddingTop - scroll.x;
            // In loop mode with focusItem, the first item starts at the arc midpoint rather than
            // after the top padding.
            if (IsLoop () && focusItem)
                    offsetAngle += (angleTo - angleFrom) / 2;
            for (int i = 0; i < itemLayouts.Length; i++)
                {
                    // Inactive items are skipped and take up no gap.
                    if (!IsItemActive (itemLayouts [i]))
                            continue;

                    itemLayouts [i].position = AngleToPosition (offsetAngle);
                    itemLayouts [i].angle = offsetAngle;
                    offsetAngle += gap;

                    // Chord width converted to an angle, 2·atan(w / 2r). Example: width 100 at
                    // radius 50 gives 90°. It is overwritten on each pass, so it ends up holding
                    // the last active item's value.
                    itemAngle = Mathf.Max (0, Mathf.Atan (itemLayouts [i].width / (2 * radius)) * 2 * Mathf.Rad2Deg);
                    itemLayouts [i].visible = IsItemVisible (itemLayouts [i].position, itemLayouts [i].angle, itemLayouts [i]);
                }

            UpateScrollRange ();
        }

        private Vector2 AngleToPosition(float angle)
        {
            // Maps 0° to (0, r) and 90° to (r, 0), growing clockwise.
            return new Vector2 (radius * Mathf.Sin (angle * Mathf.Deg2Rad), radius * Mathf.Cos (angle * Mathf.Deg2Rad));
        }

        protected override int RelocateToFirstVisiblePos(LayoutData layoutData)
        {
            // Shifts the angle by whole periods into [angleFrom, angleFrom + angleRange). Example:
            // angle 725, angleFrom 0, period 360 gives dataBase -2 and angle 5.
            int dataBase = -Mathf.FloorToInt ((layoutData.angle - angleFrom) / angleRange);
            layoutData.angle = layoutData.angle + dataBase * angleRange;

            // Steps back one more period if that earlier copy would still be visible within the
            // itemAngle margin. The returned count includes this step.
            if (layoutData.angle - angleRange > angleFrom - itemAngle)
                {
                    layoutData.angle -= angleRange;
                    dataBase--;
                }
            layoutData.position = AngleToPosition (layoutData.angle);
            return dataBase;
        }

        protected override Vector3 NextPossiblePositionAndAngle(Vector2 pos, float angle)
        {
            Vector2 nextPos = AngleToPosition (angle + angleRange);
            // Packs the next copy's position into x and y and its angle into z.
            return new Vector3 (nextPos.x, nextPos.y, angle + angleRange);
        }

        #endregion

        #region stuff

        protected override Vector2 GetItemWorldPosition(Vector2 pos)
        {
            return ListView.panel.cachedTransform.TransformPoint (pos);
        }

        protected override bool IsItemVisible(Vector2 pos, float angle, LayoutData layout)
        {
            // Visible when the angle lies on the arc widened by itemAngle at each end.
            return angle >= angleFrom - itemAngle && angle <= angleTo + itemAngle;

        }

        protected override void ApplyLayout(LayoutItem layoutItem, LayoutData layoutData)
        {
            base.ApplyLayout (layoutItem, layoutData);
            if (layoutItem.item != null)
                {
                    // Rotating by 180 - angle about z points the item's up axis at the centre. At
                    // the top (0) it turns 180°, and on the right (90) it turns 90°
                    // counter-clockwise.
                    if (towardsCenter)
                        layoutItem.item.cachedTransform.localRotation = Quaternion.AngleAxis (180 - layoutItem.angle, Vector3.forward);
                    else
                        layoutItem.item.cachedTransform.localRotation = Quaternion.identity;
                }
        }

        #endregion

        private void UpateScrollRange()
        {
            // Spread from the first item to the last plus both paddings, minus the view span.
            // Example: 10 items, gap 30, no padding, span 180 gives 90.
            scrollRange = Mathf.Max (0, actualPaddingTop + Mathf.Max (0, itemLayouts.Length - 1) * gap + actualPaddingBottom - angleTo + angleFrom);
        }

        /// <summary>
        /// 0->360
        /// </summary>
        /// <returns>The to angle.</returns>
        /// <param name="pos">Position.</param>
        private float PosToAngle(Vector2 pos)
        {
            // Vector2.Angle gives 0..180 from +y. The left half is mirrored, so (-1, 0) becomes
            // 270.
            float rt = Vector2.Angle (new Vector2 (0, 1), new Vector2 (pos.x, pos.y));
            return pos.x >= 0 ? rt : 360 - rt;
        }

        private float ConstraintOffset()
        {
            // Only non-looping views are constrained. Overscroll past either end is returned, and
            // the focus is moved to the end item it belongs to.
            if (!IsLoop ())
                {
                    if (scroll.x > scrollRange)
                        {
                            focusedIndex = itemLayouts.Length - 1;
                            return scroll.x - scrollRange;
                        }
                    else if (scroll.x < 0)
                        {
                            focusedIndex = 0;
                            return scroll.x;
                        }
                }
            return 0;
        }
    }
}
