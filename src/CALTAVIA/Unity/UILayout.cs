/*
 * Base for list layouts: it keeps one LayoutItem rectangle per data entry and shows only the
 * entries that fall inside the list's visible clip region. UIList passes itself to SetList, then
 * calls SetData, which builds the rectangles from the prototype each entry matches, then runs the
 * subclass's Relayout, UpdateListSize and UpdateScrollView. UpdateScrollView either takes pooled
 * item objects from the list and anchors them to the computed rectangles, or draws matching
 * prototypes onto a canvas, based on the list's render mode. Panel geometry changes and list
 * scrolling run this refresh again. Clicks and presses on the layout, or on a separate drag
 * object, are passed to the live item under the mouse or to a sub-collider inside it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CALTAVIA.Unity {
    public abstract class UILayout : UIWidget, IDataSetLayout {

        public UIDragScrollView drag;
        protected UIList list;
        protected IDataProvider data;
        protected List<LayoutItem> items = new List<LayoutItem>();

        private bool started = false;
        private bool listPanelUpdated = false;
        private int lastUpdatedFrame = 0;

        private Collider lastPressedCollider = null;
        private UIListItem lastPressedItem = null;

        protected UILayout() {
        }
        /// <summary>
        /// A rectangle in layout space: left is measured from the layout's left edge, and top runs
        /// downward from its top edge. index is the data index, which differs from the item's
        /// position in items once an entry has been skipped.
        /// </summary>
        protected class LayoutItem {
            public int index;
            public int width;
            public int height;
            public int top;
            public int left;
            public int protoIndex;
            /// <summary>
            /// The live item showing this entry; null while the entry is off screen, or after it
            /// has been returned to the pool.
            /// </summary>
            public UIListItem actualItem = null;

            public Rect ToRect() {
                return new Rect(left, top, width, height);
            }
        }

        public abstract void Relayout();

        protected override void OnStart() {
            base.OnStart();

            // OnStart may be reached more than once; the flag lets the setup run only once.
            if (started) return;
            started = true;
            UIDragScrollView ds = GetComponent<UIDragScrollView>();
            if (ds != null)
                ds.enabled = false;

            // The layout's own collider follows its size, so it takes clicks and presses across
            // the whole content area.
            autoResizeBoxCollider = true;
            ResizeCollider();

            // Click and press events from a separate drag object are passed through the same item
            // hit tests as events on the layout itself.
            if (drag != null && drag.gameObject != cachedGameObject) {
                UIEventListener dls = UIEventListener.Get(drag.gameObject);
                dls.onClick += OnLayoutClick;

                dls = UIEventListener.Get(drag.gameObject);
                dls.onPress += OnLayoutPress;
            }

        }

        protected override void OnAnchor() {
            base.OnAnchor();

            if (list != null && list.panel != null) {
                Relayout();
                UpdateListSize();
                UpdateScrollView();
            }
        }

        /// <summary>
        /// Returns every live item to its pool but keeps the rectangles, so the next
        /// UpdateScrollView allocates fresh items.
        /// </summary>
        protected override void OnDisable() {
            base.OnDisable();

            if (list != null) {
                foreach (LayoutItem i in items) {
                    if (i.actualItem != null) {
                        list.Dealloc(i.actualItem, i.protoIndex);
                        i.actualItem = null;
                    }
                }
            }
        }

        public virtual void SetList(UIList list) {
            // The panel handler is added only when the list changes, so calling SetList again with
            // the same list does not add it twice.
            bool needHook = this.list != list;
            this.list = list;
            if (list != null && list.panel != null) {
                if (needHook) {
                    list.panel.onGeometryUpdated += OnListPanelUpdated;
                }

                if (list.itemProtos != null) {
                    int maxDepth = 0;
                    foreach (UIListItem it in list.itemProtos) {
                        UIWidget w = it.GetComponent<UIWidget>();
                        if (w != null)
                            maxDepth = Math.Max(w.depth, maxDepth);
                    }
                    // Raises the layout's depth above every prototype widget's depth: prototypes
                    // at depths 3 and 5 make it at least 6.
                    depth = Math.Max(depth, maxDepth + 1);
                }
                UpdateListSize();
            }
        }

        public void SetData(IDataProvider provider) {
            if (list == null)
                return;

            // Live items go back to their pools before the rectangles are thrown away, so no
            // object is left without an owner.
            for (int i = items.Count - 1; i >= 0; --i) {
                if (items[i].actualItem != null) {
                    list.Dealloc(items[i].actualItem, items[i].protoIndex);
                }
            }

            items.Clear();

            data = provider;
            if (provider != null) {
                // Entries that match no prototype, or whose prototype has no widget, get no
                // rectangle and are skipped.
                for (int i = 0, len = data.Count; i < len; ++i) {
                    LayoutItem layoutItem = null;
                    if (!data.UseDifferentItemHight) {
                        layoutItem = CreateLayoutItem(i, data[i]);
                    } else {
                        layoutItem = CreateLayoutItemWithDifferentHeight(i, data[i], data.GetItemHeight(i));
                    }


                    if (layoutItem != null) {
                        items.Add(layoutItem);
                    }
                }

                Relayout();
                UpdateListSize();
                // Resets the frame guard so the following UpdateScrollView runs, even if a refresh
                // already happened this frame.
                lastUpdatedFrame = 0;
                UpdateScrollView();
            }
        }
        public IDataProvider GetData() {
            return data;
        }
        /// <summary>
        /// Takes a position in items, not a data index, and returns the layout-space rectangle, or
        /// an empty Rect when out of range.
        /// </summary>
        public Rect ItemRect(int index) {
            if (index >= 0 && index < items.Count) {
                return new Rect(items[index].left, items[index].top, items[index].width, items[index].height);
            }
            return default(Rect);
        }
        public UIListItem ItemAt(int index) {
            if (index >= 0 && index < items.Count) {
                return items[index].actualItem;
            }
            return null;
        }

        void OnListPanelUpdated() {
            // The flag alternates, so only every second geometry update leads to a relayout and
            // refresh.
            if (listPanelUpdated) {
                listPanelUpdated = false;
            } else {
                listPanelUpdated = true;
                Relayout();
                UpdateListSize();
                UpdateScrollView();
            }
        }

        /// <summary>
        /// Width and height come from the matched prototype's widget;
        /// CreateLayoutItemWithDifferentHeight differs only in taking the height from the data
        /// provider.
        /// </summary>
        LayoutItem CreateLayoutItem(int index, object dataItem) {
            LayoutItem item = new LayoutItem();
            item.index = index;

            int protoIdx = 0;
            UIListItem proto = list.FindItemForData(dataItem, out protoIdx);
            if (proto == null)
                return null;
            UIWidget w = proto.Widget;

            if (w == null)
                return null;
            item.width = w.width;
            item.height = w.height;
            item.protoIndex = protoIdx;
            return item;
        }

        LayoutItem CreateLayoutItemWithDifferentHeight(int index, object dataItem, int itemHeight) {
            LayoutItem item = new LayoutItem();
            item.index = index;

            int protoIdx = 0;
            UIListItem proto = list.FindItemForData(dataItem, out protoIdx);
            if (proto == null)
                return null;
            UIWidget w = proto.Widget;

            if (w == null)
                return null;
            item.width = w.width;
            item.height = itemHeight;
            item.protoIndex = protoIdx;
            return item;
        }

        /// <summary>
        /// Fits the layout to the panel on each axis the list cannot scroll: it is pinned to the
        /// panel's size there and can grow along the scroll axis.
        /// </summary>
        public virtual void UpdateListSize() {
            if (list == null)
                return;

            UIPanel panel = list.panel;
            Vector4 clipRegion = panel.baseClipRegion;

            // For a vertical list: the pivot is set to the top edge of the clip region, the width
            // matches the panel, and the height is at least the panel height.
            if (!list.canMoveHorizontally) {
                pivot = Pivot.Top;
                cachedTransform.localPosition = new Vector3(clipRegion.x, clipRegion.y + list.panel.height / 2, 0);
                width = Mathf.RoundToInt(panel.width);
                height = Math.Max(height, Mathf.RoundToInt(panel.height));

                // Left and right anchors to the list are added only when the panel itself is
                // anchored on both sides; the vertical anchors are cleared so the height can grow.
                if (panel.leftAnchor.target != null && panel.rightAnchor.target != null) {
                    leftAnchor.target = list.transform;
                    leftAnchor.relative = 0;
                    leftAnchor.absolute = 0;

                    rightAnchor.target = list.transform;
                    rightAnchor.relative = 1;
                    rightAnchor.absolute = 0;
                }
                topAnchor.target = bottomAnchor.target = null;
            }

            if (!list.canMoveVertically) {
                pivot = Pivot.Left;
                cachedTransform.localPosition = new Vector3(clipRegion.x - list.panel.width / 2, clipRegion.y, 0);
                height = Mathf.RoundToInt(panel.height);
                width = Math.Max(width, Mathf.RoundToInt(panel.width));

                if (panel.topAnchor.target != null && panel.bottomAnchor.target != null) {
                    topAnchor.target = list.transform;
                    topAnchor.relative = 1;
                    topAnchor.absolute = 0;

                    bottomAnchor.target = list.transform;
                    bottomAnchor.relative = 0;
                    bottomAnchor.absolute = 0;
                }
                leftAnchor.target = rightAnchor.target = null;
            }
            ResizeCollider();
        }

        public void UpdateScrollView(bool force = false) {
            // Runs at most once per frame unless forced; UIList forces it after scrolling.
            if (list != null && (force || lastUpdatedFrame != Time.frameCount)) {
                lastUpdatedFrame = Time.frameCount;
                if (list.renderMode == UIList.RenderMode.Widgets) {
                    UpdateScrollViewAsWidgets();
                } else if (list.renderMode == UIList.RenderMode.Draw && list.canvas != null) {
                    UpdateScrollViewAsCanvas();
                }
            }
        }

        /// <summary>
        /// Works in two passes, so the objects freed in the first pass are back in their pools
        /// before the second pass allocates.
        /// </summary>
        protected virtual void UpdateScrollViewAsWidgets() {
            int itemCount = items.Count;
            for (int index = 0; index < itemCount; index++) {
                LayoutItem item = items[index];
                if (!IsItemVisible(item)) {
                    if (item.actualItem != null) {
                        list.Dealloc(item.actualItem, item.protoIndex);
                        item.actualItem = null;
                    }
                }
            }

            for (int index = 0; index < itemCount; index++) {
                LayoutItem item = items[index];
                if (IsItemVisible(item)) {
                    if (item.actualItem == null) {
                        UIListItem listItem = list.Alloc(item.protoIndex);
                        item.actualItem = listItem;
                        listItem.Init(this);
                        // A new item gets its data only when it is first allocated; items that
                        // stay on screen are only moved by the anchor update.
                        listItem.OnItemDataUpdated(item.index, data[item.index]);
                    }
                    UpdateLayoutAnchors(item);
                }
            }
        }

        /// <summary>
        /// In Draw mode, the prototype matching each visible entry is drawn in place, and no pooled
        /// objects are used. The canvas redraws only when an entry has entered or left the view,
        /// and the redraw covers every visible entry.
        /// </summary>
        protected virtual void UpdateScrollViewAsCanvas() {
            bool needUpdate = false;
            List<LayoutItem> visitableItems = new List<LayoutItem>();
            foreach (LayoutItem item in items) {
                bool shouldBeVisible = IsItemVisible(item);
                if (shouldBeVisible && item.actualItem == null) {
                    needUpdate = true;
                    item.actualItem = list.FindItemForData(data[item.index]);
                } else if (!shouldBeVisible && item.actualItem != null) {
                    needUpdate = true;
                    item.actualItem = null;
                }

                if (shouldBeVisible) {
                    visitableItems.Add(item);
                }
            }

            if (needUpdate) {
                UICanvas canvas = list.canvas;

                canvas.BeginIncrementalDraw(this);
                foreach (LayoutItem item in visitableItems) {
                    UpdateLayoutAnchors(item);
                    canvas.DrawGameObject(item.actualItem);
                }
                canvas.EndDraw();

            }
        }

        /// <summary>
        /// Anchors the item widget to the layout's edges: with left 10, top 50, width 100 and
        /// height 40, the left and right edges are 10 and 110 from the left edge, and the top and
        /// bottom edges are -50 and -90 from the top edge.
        /// </summary>
        protected virtual void UpdateLayoutAnchors(LayoutItem item) {
            if (item.actualItem != null) {
                UIWidget w = item.actualItem.Widget;
                if (w != null) {
                    w.leftAnchor.target = cachedTransform;
                    w.leftAnchor.relative = 0;
                    w.leftAnchor.absolute = item.left;

                    w.rightAnchor.target = cachedTransform;
                    w.rightAnchor.relative = 0;
                    w.rightAnchor.absolute = item.left + item.width;

                    w.topAnchor.target = cachedTransform;
                    w.topAnchor.relative = 1;
                    w.topAnchor.absolute = -item.top;

                    w.bottomAnchor.target = cachedTransform;
                    w.bottomAnchor.relative = 1;
                    w.bottomAnchor.absolute = -item.top - item.height;

                    w.UpdateAnchors();
                    w.Update();
                }
            }
        }

        /// <summary>
        /// With no list, every entry counts as visible. Otherwise, the visible window is the clip
        /// region's size, offset along the scroll axis by ScrollPosition; it is negated for
        /// horizontal lists to match ScrollToIndex. If the list can scroll neither way, the window
        /// stays an empty default Rect.
        /// </summary>
        protected virtual bool IsItemVisible(LayoutItem item) {
            if (list == null)
                return true;
            Rect visibleRect = default(Rect);
            Vector4 clipRegion = list.panel.baseClipRegion;

            float or = list.ScrollPosition;
            if (list.canMoveHorizontally) {
                visibleRect = new Rect(-or, 0, clipRegion.z, clipRegion.w);
            } else if (list.canMoveVertically) {
                visibleRect = new Rect(0, or, clipRegion.z, clipRegion.w);
            }
            return visibleRect.Overlaps(item.ToRect());
        }


        /// <summary>
        /// Subclasses can change the scroll correction worked out by UIList.RestrictWithinBounds;
        /// the base class returns it unchanged.
        /// </summary>
        public virtual Vector2 RestrictListPosition(Vector2 panelPos, Vector2 originalConstraint) {
            return originalConstraint;
        }

        protected virtual void OnClick() {
            OnLayoutClick(null);
        }

        /// <summary>
        /// The press goes to the list first, for scroll dragging, then to the item under the mouse.
        /// </summary>
        protected virtual void OnPress(bool pressed) {
            if (list != null)
                list.Press(pressed);

            OnLayoutPress(null, pressed);
        }

        protected virtual void OnDrag(Vector2 delta) {
            if (list != null)
                list.Drag();
        }

        protected void OnScroll(float delta) {
            if (list != null)
                list.Scroll(delta);
        }

        /// <summary>
        /// Among the live items under the mouse, the one with the highest widget depth wins. A
        /// sub-collider under the mouse inside that item takes the click by itself; otherwise the
        /// item gets OnClick, and both the OnItemClick hook and the list's click event run.
        /// </summary>
        protected virtual void OnLayoutClick(GameObject go) {
            if (list == null || !list.isActiveAndEnabled) return;
            LayoutItem targetItem = null;
            for (int i = 0; i < items.Count; ++i) {
                if (items[i] == null) continue;
                UIListItem listItem = items[i].actualItem;

                if (listItem != null && listItem.Widget != null && listItem.CheckMouse()) {
                    if (targetItem == null || targetItem.actualItem.Widget.depth < listItem.Widget.depth)
                        targetItem = items[i];
                }
            }

            if (targetItem != null) {
                Collider c = targetItem.actualItem.GetSubColliderUnderMouseInItem();
                if (c == null) {
                    targetItem.actualItem.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    OnItemClick(targetItem.actualItem.DataItem);
                    list.OnItemClick(targetItem.actualItem.DataItem);
                } else {
                    c.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        protected virtual void OnItemClick(UIList.DataItem item) {

        }

        protected virtual void OnLayoutPress(GameObject go, bool press) {

            // A press goes to the first live item, in list order, found under the mouse, with no
            // depth comparison, and its target is saved. The release is sent to that saved target
            // even if the mouse has moved, and then the saved target is cleared.
            if (press) {
                lastPressedCollider = null;
                lastPressedItem = null;
                for (int i = 0; i < items.Count; ++i) {
                    UIListItem listItem = items[i].actualItem;

                    if (listItem != null && listItem.CheckMouse()) {
                        Collider c = listItem.GetSubColliderUnderMouseInItem();
                        if (c == null) {
                            lastPressedItem = listItem;
                            listItem.SendMessage("OnPress", press, SendMessageOptions.DontRequireReceiver);
                            break;
                        } else {
                            lastPressedCollider = c;
                            c.SendMessage("OnPress", press, SendMessageOptions.DontRequireReceiver);
                            break;
                        }
                    }

                }
            } else {
                if (lastPressedCollider)
                    lastPressedCollider.SendMessage("OnPress", press, SendMessageOptions.DontRequireReceiver);
                else if (lastPressedItem)
                    lastPressedItem.SendMessage("OnPress", press, SendMessageOptions.DontRequireReceiver);
                lastPressedCollider = null;
                lastPressedItem = null;
            }
        }
    }
}
