/*
 * A scroll view that holds item prototypes, one object pool per prototype, and a layout container,
 * and passes data, scrolling and bounds limits to that container. SetData sets up the pools, gives
 * the list and the data to the container, resets the scroll, and updates the dot scroll bars and
 * the empty-data tip. Alloc and Dealloc serve the container with pooled items and run optional
 * script hooks on each one. Scrolling calls force the container to refresh its visible items. Item
 * clicks reported by the container are sent to the registered listeners as OnClickItem events,
 * carrying a rectangle in UI-root space.
 */
using UnityEngine;
using System;
using CALTAVIA.Game;

namespace CALTAVIA.Unity {
    [RequireComponent(typeof(UIPanel))]
    public class UIList : UIScrollView {

        public UILayout container;
        private IDataProvider data;
        private int count = 0;
        public UIListItem[] itemProtos = new UIListItem[0];
        private bool started;
        private GameObjectPool[] itemPools = null;


        public enum RenderMode {
            Widgets,
            Draw,
        }
        public RenderMode renderMode;
        public UICanvas canvas;
        private EventDispatcher<ListEventListener> eventDispatcher
            = new EventDispatcher<ListEventListener>();

        public GameObject noDataTip;


        /// <summary>
        /// SetData, Alloc and Dealloc also call Start, so the pools may exist before Unity calls
        /// it; the flag lets it run once. In the editor outside play mode, no pools are made, and
        /// Alloc and Dealloc do nothing.
        /// </summary>
        private void Start() {
            if (started)
                return;
            started = true;

            if (Application.isEditor && !Application.isPlaying)
                return;

            int len = itemProtos.Length;
            itemPools = new GameObjectPool[len];
            for (int i = 0; i < len; ++i) {
                UIListItem item = itemProtos[i];
                if (item != null) {
                    itemPools[i] = new GameObjectPool(item.gameObject);
                    // The prototypes are hidden, since only their pooled copies are shown.
                    item.gameObject.SetActive(false);
                }
            }

            if (mPanel == null)
                mPanel = GetComponent<UIPanel>();
            mTrans = transform;
        }

        public void SetData(IDataProvider data, bool scroll = true) {
            if (!Application.isPlaying)
                return;
            bool needReset = data != null;
            this.data = data;
            count = needReset ? data.Count : 0;
            SendMessage("OnListSetData", count, SendMessageOptions.DontRequireReceiver);

            Start();

            var bar = horizontalScrollBar as UIDotProgressBar;
            if (bar != null)
                bar.SetSteps(count);

            var vBar = verticalScrollBar as UIDotProgressBar;
            if (vBar != null)
                vBar.SetSteps(count);

            if (container != null) {
                // SetList must come first: the container's SetData returns at once while it has no
                // list.
                container.SetList(this);
                container.SetData(data);

                if (scroll) {
                    ScrollTo(0);
                } else {
                    // With scroll false, the current position is kept, only pulled back inside the
                    // new content bounds.
                    RestrictWithinBounds(true);
                }
            }

            if (noDataTip != null)
                noDataTip.SetActive(count == 0);
        }

        /// <summary>
        /// Sends fresh data to each live item without rebuilding the layout; it relies on container
        /// being set.
        /// </summary>
        public void UpdateCurrentItems() {
            if (data == null || data.Count == 0) return;

            for (int i = 0, cnt = data.Count; i < cnt; ++i) {
                UIListItem item = container.ItemAt(i);
                if (item != null)
                    item.OnItemDataUpdated(i, data[i]);
            }
        }

        public string NoDataTipText {
            set {
                if (noDataTip != null) {
                    UILabel l = noDataTip.GetComponentInChildren<UILabel>();
                    if (l != null)
                        l.text = value;
                }

            }
        }

        public IDataProvider GetData() {
            return data;
        }

        public int Count {
            get { return count; }
        }

        public UIListItem FindItemForData(object dataItem) {
            int protoIndex = 0;
            return FindItemForData(dataItem, out protoIndex);
        }

        /// <summary>
        /// Returns the first prototype, in array order, whose IsRightItemForData accepts the entry,
        /// so an earlier, broader prototype hides later ones; with no match, it returns null and
        /// protoIndex is 0.
        /// </summary>
        public UIListItem FindItemForData(object dataItem, out int protoIndex) {
            protoIndex = 0;
            if (itemProtos != null) {
                for (int i = 0; i < itemProtos.Length; ++i) {
                    if (itemProtos[i].IsRightItemForData(dataItem)) {
                        protoIndex = i;
                        return itemProtos[i];
                    }
                }
            }
            return null;
        }

        public void Dealloc(UIListItem item, int protoIndex) {
            Start();

            if (itemPools != null && itemPools[protoIndex] != null) {
                BeforeDealloc(item);
                itemPools[protoIndex].Dealloc(item.gameObject);
            }

        }
        /// <summary>
        /// Returns null when the pools do not exist, the pool for this prototype is missing or
        /// empty, or the object has no UIListItem. Arc layouts get items under the list's parent;
        /// all other layouts get them under the container.
        /// </summary>
        public UIListItem Alloc(int protoIndex) {
            Start();

            if (itemPools != null && itemPools[protoIndex] != null) {
                GameObject go = itemPools[protoIndex].Alloc();
                if (go == null)
                    return null;

                UIListItem item = go.GetComponent<UIListItem>();
                if (item == null)
                    return null;
                if (container is UIArcLayout) {
                    go.transform.SetParent(mTrans.parent, false);
                } else {
                    go.transform.SetParent(container.cachedTransform, false);
                }
                AfterAlloc(item);

                return item;
            } else {
                return null;
            }
        }


        /// <summary>
        /// A scroll bar update may have moved the view, so the container is forced to refresh its
        /// visible items.
        /// </summary>
        public override void UpdateScrollbars(bool recalculateBounds) {
            base.UpdateScrollbars(recalculateBounds);

            if (container != null) {
                container.UpdateScrollView(true);
            }
        }

        /// <summary>
        /// The clip offset negated along the scroll axis; ScrollTo and the layouts' visibility
        /// checks use this same scale.
        /// </summary>
        public float ScrollPosition {
            get { return movement == Movement.Horizontal ? -mPanel.clipOffset.x : -mPanel.clipOffset.y; }
        }

        /// <summary>
        /// Moves by the difference from the current position: from 100 to 300, that is a move of
        /// 200 along the scroll axis.
        /// </summary>
        public void ScrollTo(float value = 0) {
            if (movement == Movement.Horizontal)
                MoveRelative(new Vector3(value - ScrollPosition, 0, 0));
            else
                MoveRelative(new Vector3(0, value - ScrollPosition, 0));
            container.UpdateScrollView(true);
        }

        public void ScrollToIndex(int index) {
            if (container is UIArcLayout) {
                (container as UIArcLayout).ScrollToIndex(index);
            } else if (container is UIFlowLayout) {
                UIFlowLayout flowLayout = container as UIFlowLayout;
                flowLayout.ScrollToIndex(index);
            }
        }

        /// <summary>
        /// Works out how far the container's bounds sit outside the panel, drops the disabled axes,
        /// and lets the container adjust the result. A non-instant call with spring drag effect
        /// eases to a whole-pixel target; otherwise the view jumps at once, and momentum is cleared
        /// on each corrected axis.
        /// </summary>
        public override bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical) {

            if (container == null) {
                return false;
            }

            Bounds b = container.CalculateBounds(mTrans);

            Vector3 constraint = mPanel.CalculateConstrainOffset(b.min, b.max);

            if (!horizontal) constraint.x = 0f;
            if (!vertical) constraint.y = 0f;

            var bc = mPanel.finalClipRegion;
            constraint = container.RestrictListPosition(new Vector2(-bc.x, -bc.y), constraint);

            // Corrections with a squared length of 0.1 or less count as none.
            if (constraint.sqrMagnitude > 0.1f) {
                if (!instant && dragEffect == DragEffect.MomentumAndSpring) {
                    Vector3 pos = mTrans.localPosition + constraint;
                    pos.x = Mathf.Round(pos.x);
                    pos.y = Mathf.Round(pos.y);
                    SpringPanel.Begin(mPanel.gameObject, pos, 25f).strength = 25f;
                } else {
                    MoveRelative(constraint);
                    if (Mathf.Abs(constraint.x) > 0.01f) mMomentum.x = 0f;
                    if (Mathf.Abs(constraint.y) > 0.01f) mMomentum.y = 0f;
                    if (Mathf.Abs(constraint.z) > 0.01f) mMomentum.z = 0f;
                    mScroll = 0f;
                }
                return true;
            }
            return false;
        }

        public void ClearRestrictBounds() {
            DisableSpring();
        }


        public Func<object, object> AllocLuaItemInstance {
            get;
            set;
        }
        public Action<object> DeallocLuaItemInstance {
            get;
            set;
        }

        public void AddEventListener(ListEventListener listener) {
            eventDispatcher.AddListener(listener);
        }

        public void RemoveEventListener(ListEventListener listener) {
            eventDispatcher.RemoveListener(listener);
        }

        public class DataItem {
            public int index;
            public object data;
        }

        public void OnItemClick(object d) {
            DataItem i = d as DataItem;
            if (i != null) {
                // The event carries the data index and the item's rectangle in UI-root space.
                ListEvent e = new ListEvent("OnClickItem", i.index, ItemRect(i.index), i.data, false);
                eventDispatcher.DispatchEvent(e);
            }
        }

        /// <summary>
        /// Turns the layout rectangle, measured down from the container's top, into a rectangle
        /// with y going up: with a container top of 500 and an item at top 50 with height 40, y is
        /// 500 - 90 = 410.
        /// </summary>
        public Rect ItemRect(int index) {
            if (container != null) {
                Rect r = container.ItemRect(index);
                Rect selfR = CALTAVIA.Game.UIUtils.WidgetRectInUIRoot(container);
                return new Rect(r.xMin + selfR.xMin, (selfR.yMax - r.yMax), r.width, r.height);
            }
            return default(Rect);
        }
        public UIListItem ItemAt(int index) {
            if (container != null) {
                return container.ItemAt(index);
            }
            return null;
        }

        public void ScrollToLast() {
            if (container != null) {
                if (movement == Movement.Horizontal)
                    ScrollTo(container.width - mPanel.width);
                else
                    ScrollTo(container.height - mPanel.height);
            }
        }

        /// <summary>
        /// Only vertical lists are checked; true within 10 units of the end, so height 1000, panel
        /// 400 and position 595 give 5, which returns true.
        /// </summary>
        public bool HasScrollToLast() {
            if (container != null) {
                if (movement == Movement.Horizontal)
                    return false;
                else {
                    int res = (int)(container.height - mPanel.height - ScrollPosition);
                    return res <= 10;
                }
            } else
                return false;
        }

        /// <summary>
        /// The script instance is attached only when scripting is available, the item is a
        /// GUIUniversalListItem, and a factory is set; BeforeDealloc releases it under the same
        /// conditions.
        /// </summary>
        public void AfterAlloc(UIListItem item) {
            if (Bean<LuaMan>.Instance.IsLuaAvailable) {
                if (item is GUIUniversalListItem && AllocLuaItemInstance != null) {
                    GUIUniversalListItem i = item as GUIUniversalListItem;
                    i.LuaInstance = AllocLuaItemInstance(i);
                }
            }
        }

        public void BeforeDealloc(UIListItem item) {
            if (Bean<LuaMan>.Instance.IsLuaAvailable) {
                if (item is GUIUniversalListItem) {
                    GUIUniversalListItem i = item as GUIUniversalListItem;
                    if (i.LuaInstance != null && DeallocLuaItemInstance != null) {
                        DeallocLuaItemInstance(i.LuaInstance);
                    }
                }
            }
        }
    }
}
