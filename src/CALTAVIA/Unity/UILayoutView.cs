/*
 * Abstract base for a scrollable list widget driven by data: it turns a data provider into one
 * LayoutData per entry, picks a prefab for each entry, and lends out pooled widgets as entries
 * become visible and active. Subclasses place entries in OnRelayout. SetData rebuilds the layout
 * array. Each LateUpdate advances spring scrolling, drops finished animations and calls Relayout
 * when the data changed, a relayout was requested, damping is on or relayout animations are
 * running. In loop mode each LayoutData heads a chain of extra LayoutItem copies linked through
 * nextWithSameIndex, and item indices past the data count map back to data indices by floored
 * modulo. Press and click events are hit-tested against visible items, with the deepest widget
 * winning, and sent on as OnPress/OnClick messages and ListEvent dispatches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public abstract class UILayoutView : UIWidget
    {
        /// <summary>
        /// One-shot callback: OnSetData invokes it after the next applied SetData and then sets it
        /// to null, so it must be assigned again for each data change.
        /// </summary>
        public Action onSetData;
        /// <summary>
        /// Called by UpdateVisibility when a widget carrying UIUniversalLayoutViewItem is
        /// allocated. Its arguments are the item, the data index, the item index and the prototype
        /// name, and its return value is stored as that item's LuaInstance.
        /// </summary>
        public Func<UIUniversalLayoutViewItem, int, int, string, object> onAlloc;
        /// <summary>
        /// Receives the stored LuaInstance, the data index and the item index whenever such a
        /// widget goes back to its pool, both in SetData and in UpdateVisibility.
        /// </summary>
        public Action<object, int, int> onDealloc;

        /// <summary>
        /// Given a data object and its level, returns a prototype name. A non-empty result selects
        /// the prototype with that name. A null or empty result makes SetData ask each prototype's
        /// IsRightItemForData instead.
        /// </summary>
        public Func<object, int, string> selectRightItemForData;

        /// <summary>
        /// This class only checks whether both axes are DonotResize before calling OnLayoutResize;
        /// the other values are interpreted by subclasses.
        /// </summary>
        public enum ResizePolicy
        {
            // 不可变动
            DonotResize,
            // 根据实际大小变化
            ResizeToMatch,
            // 大于上限时候扩大
            ResizeWithMaxLimit,
            // 小于下线时候缩小
            ResizeWithMinLimit,
        }
        /// <summary>
        /// Guards Initialize, so pools, names and prototype components are built only once.
        /// </summary>
        private bool inited = false;
        /// <summary>
        /// Sub-collider that received the last OnPress(true). It is kept so that a later press or
        /// release can send it OnPress(false).
        /// </summary>
        private Collider currentPressCollider = null;
        // layout 信息（大小、位置）
        protected LayoutData[] itemLayouts;
        // 承载这条数据的预制，对应layouts[i]对应的item
        protected UILayoutViewItem[] layoutViewItemProtos;
        // 动态分配出来的widget
        protected GameObjectPool[] itemPools;
        // 预制的名字数组
        protected string[] protoNames;
        // 数据
        protected UILayoutViewDataProvider data;
        /// <summary>
        /// Newest data passed to SetData while updates are delayed. OnDampingFinished applies it,
        /// and a later delayed SetData overwrites it.
        /// </summary>
        protected UILayoutViewDataProvider delayedData;
        /// <summary>
        /// Becomes true on the first SetData that is actually applied, not on one that is only
        /// stashed.
        /// </summary>
        protected bool dataInited;
        // 自动滚动相关参数
        protected Vector2 springTarget;
        /// <summary>
        /// Copied from SpringStrength each time SpringTo starts a spring.
        /// </summary>
        protected float springStrength;
        /// <summary>
        /// Cleared by a drag, by OnListDragStart, or by AdvanceTowardsPosition once the target is
        /// reached.
        /// </summary>
        protected bool springEnabled;
        // 默认的widget，如果没法分配预制，用这个
        protected int defaultProto = -1;
        // 滚动位置
        protected Vector2 scroll;
        /// <summary>
        /// Item index last passed to ScrollTo. In loop mode it can exceed Count or be negative, and
        /// it is mapped through ItemIndexToDataIndex wherever it is used.
        /// </summary>
        protected int focusedIndex;

        /// <summary>
        /// -1 means not yet captured. ResizeLayout records the widget size on its first run, so
        /// OnLayoutResize always receives the size from before any resizing.
        /// </summary>
        private int originWidth = -1;
        private int originHeight = -1;
        // 是否是轮播的
        public bool loop = false;
        // item选中的时候是否自动移动到中央
        public bool focusItem = false;
        // widget预制，需要至少一个
        public UIWidget[] itemProtos;
        // 横向大小策略
        public ResizePolicy horizontalResize = ResizePolicy.DonotResize;
        // 纵向大小策略
        public ResizePolicy verticalResize = ResizePolicy.DonotResize;

        /// <summary>
        /// When set, LayoutHitCheck accepts a hit only where Physics2D.OverlapPoint returns exactly
        /// this collider.
        /// </summary>
        public Collider2D overrideCollider2D;

        /// <summary>
        /// SetData shows it when the data is null or empty and hides it otherwise.
        /// </summary>
        public GameObject noDataTip;

        /// <summary>
        /// Write-only property: the value goes to the first UILabel found under noDataTip, inactive
        /// children included, and nothing happens if either is missing.
        /// </summary>
        public string NoDataTipText
        {
            set
            {
                if(noDataTip != null)
                {
                    var labelComp = noDataTip.GetComponentInChildren<UILabel>();
                    if(labelComp != null)
                    {
                        labelComp.text = value;
                    }
                }
            }
        }

        /// <summary>
        /// While any relayout animation is playing, or has just finished, RelayoutIfNeed relays out
        /// every frame. Non-relayout animations are only pruned when they finish and do not trigger
        /// a relayout.
        /// </summary>
        private List<AnimationBase> relayoutAnimations;
        private List<AnimationBase> nonRelayoutAnimations;

        /// <summary>
        /// One on-screen instance of a data entry. In loop mode several instances of the same entry
        /// exist, each with its own item index, position and widget.
        /// </summary>
        public class LayoutItem
        {
            // item index in data list
            public int itemIndex;

            /// <summary>
            /// Only items that are visible and active get a widget in UpdateVisibility; an item
            /// that loses either property has its widget returned to the pool.
            /// </summary>
            public bool visible;

            /// <summary>
            /// Local position that ApplyLayout copies to the widget, keeping the widget's own z.
            /// </summary>
            public Vector2 position;
            public Vector2 calculatePosition;
            public Vector2 lastCalculatePosition;
            public Vector2 speed;

            public float angle;
            public float calculateAngle;

            /// <summary>
            /// Applied to the widget's localScale at the moment the widget is allocated.
            /// </summary>
            public Vector2 scale = Vector2.one;

            /// <summary>
            /// Null while no widget is allocated. layoutViewItem is the UILayoutViewItem component
            /// on this widget, or null if it has none.
            /// </summary>
            public UIWidget item;
            public UILayoutViewItem layoutViewItem;

            //state
            public int inAnimation = 0;

            /// <summary>
            /// Sort key used by GetLayoutItemsInOrder. It starts equal to the data index, and each
            /// loop copy gets its predecessor's order plus Count.
            /// </summary>
            public int order;

            /// <summary>
            /// Next loop copy of the same data entry. Each hop along the chain adds Count to
            /// itemIndex, so with 4 entries the chain of entry 2 carries item indices 2, 6, 10.
            /// </summary>
            public LayoutItem nextWithSameIndex;
        }

        /// <summary>
        /// Head of a chain: exactly one per data entry, stored in itemLayouts. It holds the size,
        /// pivot and prototype that all copies of the entry share.
        /// </summary>
        public class LayoutData : LayoutItem
        {
            /// <summary>
            /// Data index; it always equals the head's position in itemLayouts.
            /// </summary>
            public int index;
            // 使用mProtos数组中下标
            public int protoIndex;
            // pivot offset
            public Vector2 pivot;
            // item width
            public float width;
            // item height
            public float height;

            // grid layout 需要
            public int row;
            public int column;
        }

        /// <summary>
        /// Struct enumerator that walks itemLayouts in array order and, for each head, its whole
        /// copy chain, so every LayoutItem is visited once. Because it is a struct, GetEnumerator
        /// can be used in a while loop without allocating.
        /// </summary>
        public struct LayoutItemEnumerator : IEnumerator<LayoutItem>
        {
            public LayoutItemEnumerator(LayoutData[] itemLayouts)
            {
                index = -1;
                p = null;
                this.itemLayouts = itemLayouts;
            }

            private int index;

            readonly private UILayoutView.LayoutData[] itemLayouts;
            private LayoutItem p;

            #region IEnumerator implementation

            /// <summary>
            /// Trace for 2 entries where entry 0 has one copy: the calls yield head 0, then its
            /// copy, then head 1, then false. A null array slot is passed over because p stays null
            /// and the loop advances the index.
            /// </summary>
            public bool MoveNext()
            {
                if(itemLayouts == null)
                    return false;
                while (index <= itemLayouts.Length - 1)
                {
                    if (p == null)
                    {
                        // The bounds check lets index step to Length after the last chain ends;
                        // that ends the while loop instead of indexing past the array.
                        UILayoutView.LayoutData aa = ++index < itemLayouts.Length ? itemLayouts[index] : null;
                        p = aa;
                    }
                    else
                    {
                        p = p.nextWithSameIndex;
                    }

                    if (p != null)
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Restores the state set by the constructor, so the next MoveNext starts again at the
            /// first head.
            /// </summary>
            public void Reset()
            {
                index = -1;
                p = null;
            }
            #endregion

            #region IEnumerator implementation
            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }
            public LayoutItem Current
            {
                get { return p; }
            }

            /// <summary>
            /// Head of the chain being walked, so that copies can reach the shared size, prototype
            /// and data index. It is null before the first MoveNext and after the end.
            /// </summary>
            public LayoutData LayoutData
            {
                get
                {
                    if (itemLayouts == null || index < 0 || index >= itemLayouts.Length)
                        return null;
                    return itemLayouts[index];
                }
            }
            #endregion
            #region IDisposable implementation
            public void Dispose()
            {

            }
            #endregion
        }

        public abstract Vector2 ScrollRange
        {
            get;
        }

        public abstract Vector2 LayoutSize
        {
            get;
        }

        public abstract Vector2 ViewSize
        {
            get;
        }

        /// <summary>
        /// The setter flags needToRelayout, so any scroll change is laid out in the next LateUpdate
        /// rather than at once.
        /// </summary>
        public virtual Vector2 Scroll
        {
            get
            {
                return scroll;
            }
            set
            {
                scroll = value;
                needToRelayout = true;
            }
        }

        /// <summary>
        /// 0 when no data is set.
        /// </summary>
        public int Count
        {
            get
            {
                return data != null ? data.Count : 0;
            }
        }

        /// <summary>
        /// In loop mode, wraps each axis into [0, LayoutSize) by floored modulo. For example, a
        /// size of 300 and a scroll of -50 give -50 - floor(-0.17)*300 = 250. An axis whose size is
        /// not positive is returned unchanged.
        /// </summary>
        public Vector2 NonLoopScroll
        {
            get
            {
                if(IsLoop())
                {
                    float x = LayoutSize.x > 0 ? scroll.x - Mathf.Floor(scroll.x / LayoutSize.x) * LayoutSize.x : scroll.x;
                    float y = LayoutSize.y > 0 ? scroll.y - Mathf.Floor(scroll.y / LayoutSize.y) * LayoutSize.y : scroll.y;

                    return new Vector2(x, y);
                }
                return scroll;
            }
        }

        public virtual float MovementThreshold
        {
            get
            {
                return 0.1f;
            }
        }

        /// <summary>
        /// Assigned from outside. While it is null, ScrollTo does nothing, loop mode is off and
        /// IsItemVisible treats every item as visible.
        /// </summary>
        public UIListView ListView
        {
            get; set;
        }

        public bool IsDataInited { get { return dataInited; } }

        public virtual bool DragsEndAvailable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True while either animation list holds any entry, finished entries not yet pruned
        /// included.
        /// </summary>
        protected bool Animating
        {
            get
            {
                return (nonRelayoutAnimations != null && nonRelayoutAnimations.Count > 0) || (relayoutAnimations != null && relayoutAnimations.Count > 0);
            }
        }

        /// <summary>
        /// Receives the OnSelectChange and OnClickItem ListEvents that this class builds.
        /// </summary>
        private EventDispatcher<ListEventListener> eventDispatcher = new EventDispatcher<ListEventListener>();

        /// <summary>
        /// Prototypes are hidden at startup, because they only serve as templates that the pools
        /// clone.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            if (itemProtos != null)
            {
                for (int i = 0; i < itemProtos.Length; i++)
                {
                    itemProtos[i].SetActiveEx(false);
                }
            }
        }

        /// <summary>
        /// Loop mode needs the flag, a ListView and a clipping panel. With a clipping panel
        /// IsItemVisible tests items against the panel instead of returning true.
        /// </summary>
        protected virtual bool IsLoop()
        {
            return loop && ListView != null && ListView.panel.hasClipping;
        }

        public LayoutItemEnumerator GetEnumerator()
        {
            return new LayoutItemEnumerator(itemLayouts);
        }

        // 初始化，只需要预制和action被赋值后调用
        protected virtual void Initialize()
        {
            // Builds one pool slot, name and UILayoutViewItem per prototype. Pools themselves are
            // created later, in Alloc. defaultProto becomes the first non-null prototype and stays
            // -1 when there is none.
            if (!inited)
            {
                defaultProto = -1;
                if (itemProtos != null)
                {
                    itemPools = new GameObjectPool[itemProtos.Length];
                    protoNames = new string[itemProtos.Length];
                    layoutViewItemProtos = new UILayoutViewItem[itemProtos.Length];
                    for (int i = 0; i < itemProtos.Length; ++i)
                    {
                        if (itemProtos[i] == null)
                            continue;
                        itemProtos[i].gameObject.SetActive(false);

                        // set recursive depth
                        int recursive = depth;
                        // Raises this widget's depth past every widget inside the prototypes,
                        // accumulating across prototypes. For example, with depth 5 and child
                        // depths 0 and 2, the steps are max(5,0)+1=6 and then max(6,2)+1=7, so
                        // depth becomes 7.
                        foreach (var widget in itemProtos[i].GetComponentsInChildren<UIWidget>(true))
                        {
                            recursive = Math.Max(recursive, widget.depth) + 1;
                        }
                        depth = recursive;

                        // May be null when the prototype lacks the component. SetData then skips
                        // that prototype when it asks IsRightItemForData.
                        layoutViewItemProtos[i] = itemProtos[i].GetComponent<UILayoutViewItem>();
                        if (defaultProto < 0)
                            defaultProto = i;

                        protoNames[i] = itemProtos[i].name;
                    }
                }

                // Routes this widget's hit tests through LayoutHitCheck, so overrideCollider2D can
                // limit where presses register.
                hitCheck = LayoutHitCheck;
                inited = true;
            }
        }

        /// <summary>
        /// Pushes Refresh and the current selection state to every allocated item, loop copies
        /// included. Selection is always read by the head's data index, so all copies of an entry
        /// agree.
        /// </summary>
        public void RefreshAll()
        {
            Initialize();

            if(itemLayouts != null)
            {
                var enumer = GetEnumerator();
                while(enumer.MoveNext())
                {
                    if(enumer.Current.layoutViewItem != null)
                    {
                        enumer.Current.layoutViewItem.Refresh();
                        enumer.Current.layoutViewItem.ChangeSelect(data.IsSelected(enumer.LayoutData.index));
                    }
                }
            }
        }

        // 设置数据
        public void SetData(UILayoutViewDataProvider data, bool scroll = true, bool stopPrevAnimation = true)
        {
            Initialize();

            // While an update is delayed and the caller does not stop the running animation, the
            // data is only stashed; it replaces any data stashed earlier.
            if (dataUpdateDelayed && !stopPrevAnimation)
            {
                delayedData = data;
            }
            else
            {
                // The delay ends at once. delayedData is cleared first so that OnDampingFinished
                // does not re-enter SetData with the stale stash.
                if (dataUpdateDelayed)
                {
                    delayedData = null;
                    OnDampingFinished();
                }

                // Only has an effect when ListView is set; it starts a spring toward item 0 and
                // deselects the previously focused item.
                if (scroll)
                    ScrollTo(0);

                dataInited = true;

                this.data = data;

                // Returns every allocated widget, heads and copies alike, to its prototype's pool
                // before the old array is dropped. onDealloc receives the old data index i.
                if (itemLayouts != null)
                {
                    for (var i = itemLayouts.Length - 1; i >= 0; i--)
                    {
                        for (LayoutItem aa = itemLayouts[i]; aa != null; aa = aa.nextWithSameIndex)
                        {
                            if (aa.item != null)
                            {
                                if (aa.layoutViewItem != null)
                                    aa.layoutViewItem.DeallocItem();
                                if (aa.layoutViewItem is UIUniversalLayoutViewItem
                                    && onDealloc != null)
                                    onDealloc.Invoke((aa.layoutViewItem as UIUniversalLayoutViewItem).LuaInstance, i, aa.itemIndex);

                                Dealloc(aa.item.cachedGameObject, itemLayouts[i].protoIndex);
                            }
                        }
                    }
                    // Forces running animations to finish; their list entries and item counters
                    // are released later by RelayoutIfNeed.
                    FinishAllAnimation();
                }

                if (itemProtos != null && data != null && data.Count > 0)
                {
                    // 默认至少一个itemProtos挂了UIWidget
                    var defaultItemSize = WidgetSizeToItemSize(itemProtos[defaultProto]);
                    Vector2 defaultPivotOffset = itemProtos[defaultProto].pivotOffset;

                    itemLayouts = new LayoutData[data.Count];
                    for (int i = 0; i < data.Count; ++i)
                    {
                        int currProto = defaultProto;
                        var itemSize = defaultItemSize;
                        var currPivotOffset = defaultPivotOffset;
                        var aData = data[i];
                        var level = data.Level(i);
                        // A name from selectRightItemForData wins. A name matching no prototype
                        // leaves defaultProto in place.
                        var protoName = selectRightItemForData != null ? selectRightItemForData(aData, level) : null;
                        if (!string.IsNullOrEmpty(protoName))
                        {
                            for (int j = 0; j < protoNames.Length; ++j)
                            {
                                if (protoNames[j] == protoName)
                                {
                                    currProto = j;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The first prototype whose IsRightItemForData accepts the data is
                            // chosen. SetLayoutView is called before the test so the prototype can
                            // consult this view. When none accepts, the default prototype is kept.
                            for (int j = 0; j < layoutViewItemProtos.Length; ++j)
                            {
                                if (layoutViewItemProtos[j] == null)
                                    continue;
                                layoutViewItemProtos[j].SetLayoutView(this);
                                if (layoutViewItemProtos[j].IsRightItemForData(aData, level))
                                {
                                    currProto = j;
                                    break;
                                }
                            }
                        }
                        // Size and pivot are read again only when a prototype other than the
                        // default was chosen; otherwise the values computed before the loop are
                        // reused.
                        if (currProto != defaultProto)
                        {
                            itemSize = WidgetSizeToItemSize(itemProtos[currProto]);
                            currPivotOffset = itemProtos[currProto].pivotOffset;
                        }

                        // Each new head starts invisible, with no chain and no widget. index,
                        // itemIndex and order all equal the data index until the subclass and the
                        // loop logic change them.
                        itemLayouts[i] = new LayoutData();
                        itemLayouts[i].index = i;
                        itemLayouts[i].itemIndex = i;
                        itemLayouts[i].protoIndex = currProto;
                        itemLayouts[i].width = itemSize.x;
                        itemLayouts[i].height = itemSize.y;
                        itemLayouts[i].pivot = currPivotOffset;
                        itemLayouts[i].order = i;
                    }
                }
                else
                {
                    itemLayouts = null;
                }

                if (noDataTip != null)
                    noDataTip.SetActive(data == null || data.Count == 0);

                // OnSetData runs before the relayout. Relayout is forced so that it runs even if a
                // relayout already happened this frame.
                OnSetData();

                Relayout(true);
            }
        }

        /// <summary>
        /// Target is in scroll coordinates. AdvanceTowardsPosition moves Scroll toward it on each
        /// LateUpdate until it is within SpringThreshold.
        /// </summary>
        public void SpringTo(Vector2 target)
        {
            springTarget = target;
            springStrength = SpringStrength;
            springEnabled = true;
        }

        /// <summary>
        /// Stops any spring and deselects the focused item, so a focus-style selection does not
        /// remain during a drag.
        /// </summary>
        public void OnListDragStart()
        {
            springEnabled = false;
            SelectImpl(focusedIndex, false);
        }

        public UILayoutViewDataProvider GetData()
        {
            return data;
        }

        /// <summary>
        /// The change goes through the Scroll setter and so flags a relayout. With focusItem set,
        /// the subclass then updates focusedIndex.
        /// </summary>
        public void MoveRelative(Vector2 relative)
        {
            Scroll += relative;
            if (focusItem)
                UpdateFocusedIndex();
        }

        protected virtual void UpdateFocusedIndex()
        {
        }
        
        public virtual Vector2 CalculateConstrainOffset()
        {
            return Vector2.zero;
        }

        /// <summary>
        /// Converts a world point into this widget's local space. The second overload first offsets
        /// the point.
        /// </summary>
        public virtual Vector2 TransformPoint(Vector2 point)
        {
            return cachedTransform.InverseTransformPoint(point);
        }

        public virtual Vector2 TransformPoint(Vector2 lastPoint, Vector2 offset)
        {
            return cachedTransform.InverseTransformPoint(lastPoint + offset);
        }

        /// <summary>
        /// Finishes every animation but leaves it listed. The inAnimation counters drop only when
        /// RelayoutIfNeed sees the Finished state.
        /// </summary>
        public void FinishAllAnimation()
        {
            for (var i = 0; i < (relayoutAnimations != null ? relayoutAnimations.Count : 0); ++i)
            {
                if (relayoutAnimations[i] != null)
                    relayoutAnimations[i].Finish();
            }
            for (var i = 0; i < (nonRelayoutAnimations != null ? nonRelayoutAnimations.Count : 0); ++i)
            {
                if (nonRelayoutAnimations[i] != null)
                    nonRelayoutAnimations[i].Finish();
            }
        }

        /// <summary>
        /// Unlike FinishAllAnimation, releases the item counters and empties both lists at once. If
        /// layout damping was on, it also ends it, which can apply stashed data through
        /// OnDampingFinished.
        /// </summary>
        public void ClearAnimation()
        {
            if(nonRelayoutAnimations != null)
            {
                for(int i = 0; i < nonRelayoutAnimations.Count; ++i)
                {
                    nonRelayoutAnimations[i].Finish();
                    SetLayoutItemInAnimation(nonRelayoutAnimations[i], false);
                }
                nonRelayoutAnimations.Clear();
            }
            if(relayoutAnimations != null)
            {
                for(int i = 0; i < relayoutAnimations.Count; ++i)
                {
                    relayoutAnimations[i].Finish();
                    SetLayoutItemInAnimation(relayoutAnimations[i], false);
                }
                relayoutAnimations.Clear();
            }
            if(layoutDampingOn)
            {
                layoutDampingOn = false;
                OnDampingFinished();
            }
        }

        public void AddRelayoutAnimation(AnimationBase anim)
        {
            relayoutAnimations = AddAnimation(relayoutAnimations, anim);
        }

        public void AddNonRelayoutAnimation(AnimationBase anim)
        {
            nonRelayoutAnimations = AddAnimation(nonRelayoutAnimations, anim);
        }

        /// <summary>
        /// Creates the list lazily and registers the animation with the global UIAnimationMan. It
        /// then increments the target items' counters and calls UpdateVisibility, so animated items
        /// get widgets even when their data is inactive, since IsItemActive counts inAnimation.
        /// </summary>
        private List<AnimationBase> AddAnimation(List<AnimationBase> list, AnimationBase anim)
        {
            if (list == null)
                list = new List<AnimationBase>();
            list.Add(anim);
            UIAnimationMan.Instance.AddAnim(anim);
            SetLayoutItemInAnimation(anim, true);
            UpdateVisibility();
            return list;
        }

        /// <summary>
        /// Recurses into MultiAnimation children. Only targets that are LayoutItemAnimationTarget
        /// affect counters, and a release never takes a counter below 0.
        /// </summary>
        private void SetLayoutItemInAnimation(AnimationBase anim, bool inAnimation)
        {
            if (anim is MultiAnimation)
            {
                var anims = (anim as MultiAnimation).anims;
                if (anims != null)
                {
                    for (int i = 0; i < anims.Length; ++i)
                        SetLayoutItemInAnimation(anims[i], inAnimation);
                }
            }
            else if (anim != null)
            {
                if (anim.target is LayoutItemAnimationTarget)
                {
                    var item = (anim.target as LayoutItemAnimationTarget).LayoutItem();

                    if (item != null)
                    {
                        if(inAnimation)
                            item.inAnimation++;
                        else
                            item.inAnimation = Math.Max(0, item.inAnimation - 1);
                    }
                }
            }
        }

        /// <summary>
        /// No effect unless the provider has the DisabledItem feature; the item index is first
        /// mapped to its data index.
        /// </summary>
        public void SetItemDisabled(int itemIndex, bool disabled)
        {
            if (data != null && data.IsFeatureEnabled(UILayoutViewOption.DisabledItem))
            {
                int dataIndex = ItemIndexToDataIndex(itemIndex);
                data.SetDisabled(dataIndex, disabled);
            }
        }

        /// <summary>
        /// With focusItem, selecting scrolls instead. The actual selection happens when the spring
        /// settles in AdvanceTowardsPosition, and deselection goes straight to SelectImpl.
        /// </summary>
        public void Select(int itemIndex, bool selected)
        {
            if (selected && focusItem)
            {
                ScrollTo(itemIndex);
            }
            else
            {
                SelectImpl(itemIndex, selected);
            }
        }

        /// <summary>
        /// With the Selectable feature, the provider decides whether the entry may change and
        /// reports every change through the callback, which raises the event and updates all
        /// copies. Without that feature but with focusItem, the event fires directly and no
        /// selection state is stored.
        /// </summary>
        protected void SelectImpl(int itemIndex, bool selected)
        {
            if (itemLayouts == null)
                return;
            int dataIndex = ItemIndexToDataIndex(itemIndex);

            if (data.IsFeatureEnabled(UILayoutViewOption.Selectable))
            {
                LayoutItem li = GetItemByItemIndex(itemIndex);
                // Returns early when the index maps to no head or visible copy; see
                // GetItemByItemIndex.
                if (li == null)
                    return;
                if (data.IsSelectable(dataIndex))
                {
                    data.SetSelected(dataIndex, selected, delegate (int i, bool sel)
                    {
                        OnSelectChange(i, sel);

                        ChangeSelectToItems(i, sel);
                    });
                }
            }
            else if (focusItem)
            {
                OnSelectChange(dataIndex, selected);
                ChangeSelectToItems(dataIndex, selected);
            }
        }

        /// <summary>
        /// Walks the whole chain so every on-screen copy of the entry shows the same selection
        /// state.
        /// </summary>
        private void ChangeSelectToItems(int dataIndex, bool select)
        {
            for (LayoutItem item = itemLayouts[dataIndex]; item != null; item = item.nextWithSameIndex)
            {
                if (item.layoutViewItem != null)
                    item.layoutViewItem.ChangeSelect(select);
            }
        }

        /// <summary>
        /// Floored modulo that also maps negative indices. With 5 entries, 12 gives 12 - 2*5 = 2
        /// and -1 gives -1 - (-1)*5 = 4. Without layouts it returns 0.
        /// </summary>
        protected int ItemIndexToDataIndex(int itemIndex)
        {
            if (itemLayouts == null || itemLayouts.Length == 0)
                return 0;
            return itemIndex - Mathf.FloorToInt((float)itemIndex / itemLayouts.Length) * itemLayouts.Length;
        }

        /// <summary>
        /// Returns the visible instance whose item index matches exactly. Failing that, it returns
        /// the head when the index is already a data index, even if the head is invisible;
        /// otherwise it returns null.
        /// </summary>
        public LayoutItem GetItemByItemIndex(int itemIndex)
        {
            if (itemLayouts != null)
            {
                int dataIndex = ItemIndexToDataIndex(itemIndex);
                for (LayoutItem item = itemLayouts[dataIndex]; item != null; item = item.nextWithSameIndex)
                {
                    if(item.itemIndex == itemIndex && item.visible)
                        return item;
                }
                if(dataIndex == itemIndex)
                    return itemLayouts[dataIndex];
            }
            return null;
        }

        /// <summary>
        /// Always returns the head of the entry, whichever loop copy the index names.
        /// </summary>
        public LayoutData GetLayoutDataByItemIndex(int itemIndex)
        {
            if (itemLayouts != null)
            {
                int dataIndex = ItemIndexToDataIndex(itemIndex);
                return itemLayouts[dataIndex];
            }
            return null;
        }

        public void SetActiveAtIndex(int index, bool active)
        {
            int dataIndex = ItemIndexToDataIndex(index);
            if (data != null)
            {
                data.SetActive(dataIndex, active);
            }
        }

        /// <summary>
        /// With focusItem, selecting the focused index goes through Select and therefore through
        /// ScrollTo, which springs it into place.
        /// </summary>
        public void OnStoppedMoving()
        {
            if (focusItem)
            {
                Select(focusedIndex, true);
            }
        }

        /// <summary>
        /// Deselects the old focus only when the target changes, then records the new focus.
        /// SpringToItemIndex is where a subclass turns the index into a spring target; the base
        /// version does nothing.
        /// </summary>
        public void ScrollTo(int itemIndex)
        {
            if (ListView == null)
                return;
            // 将滚动位置置于指定index
            if (focusedIndex != itemIndex)
            {
                SelectImpl(focusedIndex, false);
            }
            focusedIndex = itemIndex;
            SpringToItemIndex(itemIndex);
        }

        public void ScrollToLast()
        {
            if (itemLayouts != null)
            {
                ScrollTo(itemLayouts.Length - 1);
            }
        }

        /// <summary>
        /// Springs back to the current focus without changing any selection.
        /// </summary>
        public void FocusToCurrent()
        {
            SpringToItemIndex(focusedIndex);
        }

        protected virtual void SpringToItemIndex(int itemIndex)
        {
        }

        // 数据变化
        protected virtual void OnSetData()
        {
            // The callback is taken once and cleared, whether or not it was set.
            if (onSetData != null)
                onSetData();
            onSetData = null;
        }

        /// <summary>
        /// An item under any animation counts as active. Otherwise its data must be active and
        /// FoldedByUpperLevel must return 0 for it.
        /// </summary>
        protected bool IsItemActive(LayoutItem item)
        {
            var dataIndex = ItemIndexToDataIndex(item.itemIndex);
            return item.inAnimation > 0 || (data.IsActive(dataIndex) && data.FoldedByUpperLevel(dataIndex) == 0);
        }

        /// <summary>
        /// Builds the item's four world corners from its world position and its size turned into a
        /// world vector, with the height negated so the rectangle extends downward. It then asks
        /// the panel whether that quad is visible. Without clipping it always returns true.
        /// </summary>
        protected virtual bool IsItemVisible(Vector2 pos, float angle, LayoutData layout)
        {
            if (ListView == null || !ListView.panel.hasClipping)
                return true;

            Vector2 widgetSize = cachedTransform.TransformVector(new Vector2(layout.width, -layout.height));
           
            Vector2 itemWorldPos = GetItemWorldPosition(pos);
            
            return ListView.panel.IsVisible(
                itemWorldPos + new Vector2(0, widgetSize.y),
                itemWorldPos + widgetSize,
                itemWorldPos + new Vector2(widgetSize.x, 0),
                itemWorldPos);
        }

        protected abstract Vector2 GetItemWorldPosition(Vector2 pos);

        /// <summary>
        /// Spring first: the Scroll change it makes flags a relayout that RelayoutIfNeed handles in
        /// the same frame.
        /// </summary>
        protected void LateUpdate()
        {
            AdvanceTowardsPosition();
            RelayoutIfNeed();
        }

        void RelayoutIfNeed()
        {
            // The provider's DataChanged is polled every frame, and active damping forces a
            // relayout every frame.
            bool hasActivation = (data != null && data.DataChanged()) || needToRelayout || layoutDampingOn;
            bool hasAnimating = false;
            if (relayoutAnimations != null)
            {
                // Iterates backwards so RemoveAt does not skip entries. A just-finished animation
                // still counts as animating, which gives one last relayout at its end position.
                for (int i = relayoutAnimations.Count - 1; i >= 0; --i)
                {
                    if (relayoutAnimations[i] != null)
                    {
                        if (relayoutAnimations[i].State == UIAnimationState.Finished)
                        {
                            SetLayoutItemInAnimation(relayoutAnimations[i], false);
                            relayoutAnimations.RemoveAt(i);
                            hasAnimating = true;
                        }
                        else if (relayoutAnimations[i].State == UIAnimationState.Playing)
                            hasAnimating = true;
                    }
                }
            }
            if (nonRelayoutAnimations != null)
            {
                for (int i = nonRelayoutAnimations.Count - 1; i >= 0; --i)
                {
                    // Finished non-relayout animations are pruned and their counters released, but
                    // they never cause a relayout.
                    if (nonRelayoutAnimations[i] != null
                        && nonRelayoutAnimations[i].State == UIAnimationState.Finished)
                    {
                        SetLayoutItemInAnimation(nonRelayoutAnimations[i], false);
                        nonRelayoutAnimations.RemoveAt(i);
                    }
                }
            }
            // Bounds restriction is skipped while relayout animations run, so the ListView does
            // not pull content back mid-animation.
            if (hasActivation || hasAnimating)
                Relayout(false, !hasAnimating);
            needToRelayout = false;
        }

        private void AdvanceTowardsPosition()
        {
            if (springEnabled)
            {
                // Uses real frame time, so scrolling keeps its speed when game time is scaled.
                float delta = RealTime.deltaTime;
                Vector2 currentPos = Scroll;
                Vector2 newPos = NGUIMath.SpringLerp(currentPos, springTarget, springStrength, delta);
                
                // Snaps once the squared distance is below SpringThreshold (0.2, about 0.45
                // units). With focusItem, the focused item is selected on arrival.
                if ((newPos - springTarget).sqrMagnitude < SpringThreshold)
                {
                    newPos = springTarget;
                    springEnabled = false;
                    
                    if (focusItem)
                        SelectImpl(focusedIndex, true);
                }
                
                Scroll = newPos;
            }
        }

        /// <summary>
        /// Override these to change spring speed and the snap distance.
        /// </summary>
        protected virtual float SpringStrength { get { return 13f; } }
        protected virtual float SpringThreshold { get { return 0.2f; } }

        /// <summary>
        /// With overrideCollider2D set, a hit counts only where that exact collider is the one
        /// Physics2D.OverlapPoint finds.
        /// </summary>
        private bool LayoutHitCheck(Vector3 worldPos)
        {
            if (overrideCollider2D != null)
            {
                return Physics2D.OverlapPoint(worldPos) == overrideCollider2D;
            }
            return true;
        }

        /// <summary>
        /// Scans every item, copies included, and keeps the deepest visible widget under the mouse;
        /// on equal depth the first found wins. ignore=1 (press) marks each new candidate
        /// isPressing. ignore=2 (release) also accepts items still marked pressing even if the
        /// mouse left them, and clears the mark. ignore=0 (click) only hit-tests.
        /// </summary>
        LayoutItem GetMouseEventCandidate(out LayoutData candidateData, int ignore = 0)
        {
            candidateData = null;
            if (itemLayouts == null)
                return null;
            LayoutItem candidate = null;

            for (var i = 0; i < itemLayouts.Length; ++i)
            {
                for (LayoutItem item = itemLayouts[i]; item != null; item = item.nextWithSameIndex)
                {
                    var typeOfButton = false;
                    if (ignore == 2 && item.layoutViewItem != null)
                    {
                        typeOfButton = item.layoutViewItem.isPressing;
                    }

                    //计算item时需要将真实item的大小、模型空间中心偏移算进去
                    if (item.item != null && item.visible && (typeOfButton || WidgetContainsMouse(item.item)))
                    {
                        if (candidate == null || candidate.item.depth < item.item.depth)
                        {
                            candidateData = itemLayouts[i];
                            candidate = item;

                            if (ignore == 1 && item.layoutViewItem != null)
                            {
                                item.layoutViewItem.isPressing = true;
                            }
                            else if (item.layoutViewItem != null)
                            {
                                item.layoutViewItem.isPressing = false;
                            }
                        }
                    }
                }
            }
            return candidate;
        }

        /// <summary>
        /// Skips input while the window is inactive and always forwards the press to ListView for
        /// dragging. It then routes to the item only when the entry is enabled, active and its head
        /// is not animating.
        /// </summary>
        void OnPress(bool pressed)
        {
            if (panel != null && !panel.IsWindowActive)
                return;
            if (ListView != null)
                ListView.Press(pressed);

            if (itemLayouts == null)
                return;

            LayoutData currentData;

            var item = GetMouseEventCandidate(out currentData, pressed ? 1 : 2);

            if (item != null && item.item != null
                && data != null
                && !data.IsDisabled(currentData.index)
                && data.IsActive(currentData.index)
                && currentData.inAnimation == 0
                )
            {
                var collider = GetSubColliderUnderMouseInItem(item.item);

                // On a new press, a collider still remembered from an earlier press is released
                // first.
                if(pressed && currentPressCollider != null)
                {
                    currentPressCollider.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                    currentPressCollider = null;
                }
                
                // Without a sub-collider, the item widget receives only the press; a release just
                // releases and forgets any remembered collider.
                if (collider == null)
                {
                    if (!pressed)
                    {
                        if (currentPressCollider != null)
                        {
                            currentPressCollider.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
                        }
                        currentPressCollider = null;
                    }
                    else
                    {
                        item.item.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else
                {
                    // A sub-collider receives both the press and the release and is remembered
                    // between them.
                    collider.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
                    if (pressed)
                        currentPressCollider = collider;
                    else
                        currentPressCollider = null;
                }
                // Flags a relayout so that changes caused by the press are laid out in the next
                // LateUpdate.
                needToRelayout = true;
            }
        }

        /// <summary>
        /// Same eligibility rules as OnPress. A click on the item body notifies the item, raises
        /// OnClickItem with the state before the toggle, sends OnClick and toggles selection. A
        /// click on a sub-collider only sends OnClick to it.
        /// </summary>
        void OnClick()
        {
            if (itemLayouts == null)
                return;
            if (panel != null && !panel.IsWindowActive)
                return;

            LayoutData currentData;

            var item = GetMouseEventCandidate(out currentData);

            if (item != null && item.item != null
                && data != null
                && !data.IsDisabled(currentData.index)
                && data.IsActive(currentData.index)
                && currentData.inAnimation == 0)
            {
                var collider = GetSubColliderUnderMouseInItem(item.item);

                if(collider == null)
                {
                    if (item.layoutViewItem != null)
                        item.layoutViewItem.ClickItem();
                        
                    OnItemClick(item.itemIndex);
                    item.item.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                
                    Select(item.itemIndex, !data.IsSelected(currentData.index));
                }
                else
                {
                    collider.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }

                needToRelayout = true;
            }
        }

        /// <summary>
        /// Among child colliders other than the item's own, returns the last one under the mouse
        /// that passes the filter. A collider with a widget replaces the pick only if it is deeper.
        /// One without a widget always qualifies and resets the depth to beat. Only BoxColliders
        /// can match.
        /// </summary>
        Collider GetSubColliderUnderMouseInItem(UIWidget item)
        {
            UIWidget subWidget = null;
            Collider subCollider = null;
            Collider selfCollider = item.GetComponent<Collider>();
            var colliders = item.GetComponentsInChildren<Collider>();
            for (int j = 0; j < colliders.Length; ++j)
            {
                if (colliders[j] != selfCollider)
                {
                    var widget = colliders[j].GetComponent<UIWidget>();
                    if ((widget != null && (subWidget == null || subWidget.depth < widget.depth)) || widget == null)
                    {
                        if (ColliderContainsMouse(colliders[j]))
                        {
                            subWidget = widget;
                            subCollider = colliders[j];
                        }
                    }
                }
            }

            return subCollider;
        }

        /// <summary>
        /// worldCorners are taken in order bottom-left, top-left, top-right, bottom-right, so the
        /// mouse must lie between the bottom and top edges and between the left and right edges.
        /// This test also works for rotated widgets.
        /// </summary>
        bool WidgetContainsMouse(UIWidget widget)
        {
            if (widget == null || UICamera.current == null || UICamera.current.cachedCamera == null)
                return false;

            Vector2 mousePos = UICamera.current.cachedCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector3[] corners = widget.worldCorners;

            return PointBetweenLines(mousePos, corners[0], corners[3], corners[1], corners[2])
                && PointBetweenLines(mousePos, corners[0], corners[1], corners[3], corners[2]);
        }

        /// <summary>
        /// Transforms two opposite corners of the box to world space and forms the other two by
        /// swapping their coordinates. The test is therefore against the world-axis-aligned
        /// rectangle those corners span.
        /// </summary>
        bool ColliderContainsMouse(Collider collider)
        {
            BoxCollider box = collider as BoxCollider;
            if (box == null)
                return false;
            Transform t = box.transform;
            Vector2 mousePos = UICamera.current.cachedCamera.ScreenToWorldPoint(Input.mousePosition);
            //box center (0, 0, 0) right-down (size.x/2, -size.y/2, 0) right-up (size.x/2, size.y/2, 0) left-down (-size.x/2, -size.y/2, 0) left-up (-size.x/2, size.y/2, 0)

            Vector2 ld = t.TransformPoint(new Vector3(-box.size.x / 2, box.size.y / 2) + box.center);
            Vector2 rd = t.TransformPoint(new Vector3(box.size.x / 2, -box.size.y / 2) + box.center);
            Vector2 lu = new Vector2(rd.x, ld.y);
            Vector2 ru = new Vector2(ld.x, rd.y);
            return PointBetweenLines(mousePos,ld,lu,ru,rd)
                && PointBetweenLines(mousePos,ld,ru,lu,rd);
        }

        /// <summary>
        /// For each line, computes the point's signed residual against the line's equation (y - kx
        /// - d, or x - ky - d when x is equal). A product ≤ 0 means the point lies on or between
        /// the lines. For lines y=0 and y=10, y=4 gives 4*(-6) ≤ 0 (true) and y=12 gives 12*2 &gt;
        /// 0 (false). A line whose two points coincide adds no factor.
        /// </summary>
        bool PointBetweenLines(Vector2 point, Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
        {
            float ln = 1;
            if ( p1.x.CompareTo(p2.x) != 0)
            {
                float k = (p1.y - p2.y) / (p1.x - p2.x);
                float d = p1.y - k * p1.x;
                ln *= point.y - k * point.x - d;
            }
            else if(p1.y.CompareTo(p2.y) != 0)
            {
                float k = (p1.x - p2.x) / (p1.y - p2.y);
                float d = p1.x - k * p1.y;
                ln *= point.x - k * point.y - d;
            }

            if (p3.x.CompareTo(p4.x) != 0)
            {
                float k = (p3.y - p4.y) / (p3.x - p4.x);
                float d = p3.y - k * p3.x;
                ln *= point.y - k * point.x - d;
            }
            else if (p3.y.CompareTo(p4.y) != 0)
            {
                float k = (p3.x - p4.x) / (p3.y - p4.y);
                float d = p3.x - k * p3.y;
                ln *= point.x - k * point.y - d;
            }

            return ln <= 0;
        }

        void OnDrag()
        {
            if (panel != null && !panel.IsWindowActive)
                return;
            if (ListView != null)
            {
                springEnabled = false; //空了之后会由elasticity里自己控制
                ListView.Drag();
            }
        }

        /// <summary>
        /// Set by DelayDataUpdateTillDampFinish and cleared only by OnDampingFinished.
        /// </summary>
        protected bool dataUpdateDelayed = false;

        public void DelayDataUpdateTillDampFinish()
        {
            dataUpdateDelayed = true;
        }

        /// <summary>
        /// Keeps RelayoutIfNeed relaying out every frame. In this class only ClearAnimation turns
        /// it off.
        /// </summary>
        protected bool layoutDampingOn = false;
        public void SetLayoutDampingOn()
        {
            layoutDampingOn = true;
        }

        /// <summary>
        /// Tells a finishable provider its data is now in effect, then clears the delay flag before
        /// re-entering SetData. This order makes the stashed data get applied instead of stashed
        /// again, without scrolling to the start.
        /// </summary>
        protected void OnDampingFinished()
        {
            if (data is UILayoutViewFinishableDataProvider)
                (data as UILayoutViewFinishableDataProvider).SetDataActuallyFinished();

            dataUpdateDelayed = false;

            if (delayedData != null)
            {
                SetData(delayedData, false, true);
                delayedData = null;
            }
        }

        bool needToRelayout = false;
        /// <summary>
        /// Limits unforced relayouts to one per frame; SetData bypasses the limit with force.
        /// </summary>
        int lastRelayoutFrame = 0;

        //检查
        public void Relayout(bool force = false, bool restrict = true)
        {
            if (itemLayouts == null || (lastRelayoutFrame == Time.frameCount && !force))
                return;

            lastRelayoutFrame = Time.frameCount;

            // Each pass takes sizes and pivots from live widgets (these override the prototype
            // values), lets the subclass place items, builds loop copies, then allocates widgets.
            // The loop repeats while a pass allocated anything, because new widgets can change
            // sizes and thus positions.
            do
            {
                for (var i = 0; i < itemLayouts.Length; ++i)
                {
                    if (itemLayouts[i] != null)
                    {
                        var item = itemLayouts[i].item;
                        if (item != null && item.cachedGameObject.activeSelf)
                        {
                            var currItemSize = WidgetSizeToItemSize(item);
                            itemLayouts[i].width = currItemSize.x;
                            itemLayouts[i].height = currItemSize.y;
                            itemLayouts[i].pivot = item.pivotOffset;
                        }
                    }
                }

                OnRelayout();

                if (IsLoop())
                    RelayoutRepeatedVisibleItems();
            }
            while (UpdateVisibility());// 可能重新排完超出Range，再次Update之

            // Positions are applied and items refreshed only after the loop, once allocation has
            // settled.
            ResizeLayout();

            var enumer = GetEnumerator();
            while (enumer.MoveNext())
            {
                if (enumer.Current.item != null)
                    ApplyLayout(enumer.Current, enumer.LayoutData);
                if (enumer.Current.layoutViewItem != null)
                    enumer.Current.layoutViewItem.Refresh();
            }

            // The unforced relayouts made during relayout animations pass false here, so bounds
            // are not enforced.
            if (ListView != null && restrict)
            {
                ListView.RestrictWithinBoundsIfNotMoving(false);
                ListView.UpdateScrollBars();
            }
        }

        /// <summary>
        /// Pass one frees widgets of items now invisible or inactive. Pass two allocates for
        /// visible, active items without one, in this order: scale, onAlloc, SetLayoutView,
        /// UpdateItemData with data index, data and item index, then AllocItem. It returns true
        /// when any allocation was attempted.
        /// </summary>
        protected bool UpdateVisibility()
        {
            bool needUpdateAgain = false;
            for (var i = itemLayouts.Length - 1; i >= 0; --i)
            {
                for (LayoutItem item = itemLayouts[i]; item != null; item = item.nextWithSameIndex)
                {
                    if (item.item != null && (!item.visible || !IsItemActive(item)))
                    {
                        if (item.layoutViewItem != null)
                            item.layoutViewItem.DeallocItem();
                        if (item.layoutViewItem is UIUniversalLayoutViewItem
                            && onDealloc != null)
                            onDealloc.Invoke((item.layoutViewItem as UIUniversalLayoutViewItem).LuaInstance, i, item.itemIndex);

                        // The pool is chosen by the head's protoIndex, since copies store no
                        // prototype of their own.
                        Dealloc(item.item.gameObject, itemLayouts[i].protoIndex);
                        item.item = null;
                        item.layoutViewItem = null;
                    }
                }
            }

            var enumer = GetEnumerator();
            while (enumer.MoveNext())
            {
                var aLayout = enumer.Current;
                if (aLayout.item == null
                     && aLayout.visible
                     && IsItemActive(aLayout)) // 状态为可见，动态分配
                {
                    aLayout.item = Alloc(enumer.LayoutData.protoIndex);
                    if (aLayout.item != null)
                    {
                        aLayout.layoutViewItem = aLayout.item.GetComponent<UILayoutViewItem>();
                        aLayout.item.cachedTransform.localScale = new Vector3(aLayout.scale.x, aLayout.scale.y, 1);
                    }
                    if (aLayout.layoutViewItem is UIUniversalLayoutViewItem
                        && onAlloc != null)
                    {
                        var univItem = (aLayout.layoutViewItem as UIUniversalLayoutViewItem);
                        univItem.LuaInstance = onAlloc(univItem, enumer.LayoutData.index, aLayout.itemIndex, protoNames[enumer.LayoutData.protoIndex]);
                    }
                    if (aLayout.layoutViewItem != null)
                    {
                        aLayout.layoutViewItem.SetLayoutView(this);
                        aLayout.layoutViewItem.UpdateItemData(enumer.LayoutData.index, data[enumer.LayoutData.index], aLayout.itemIndex);
                        aLayout.layoutViewItem.AllocItem();
                    }

                    needUpdateAgain = true;
                }
            }

            return needUpdateAgain;
        }

        /// <summary>
        /// Records the original size once; after that, OnLayoutResize runs on every relayout unless
        /// both policies are DonotResize.
        /// </summary>
        private void ResizeLayout()
        {
            if (originWidth < 0)
                originWidth = width;
            if (originHeight < 0)
                originHeight = height;

            if (horizontalResize != ResizePolicy.DonotResize || verticalResize != ResizePolicy.DonotResize)
                OnLayoutResize(originWidth, originHeight);
        }

        protected virtual void OnLayoutResize(int originWidth, int originHeight)
        {
        }

        /// <summary>
        /// Only x and y come from the layout; the widget keeps its z.
        /// </summary>
        protected virtual void ApplyLayout(LayoutItem layoutItem, LayoutData layoutData)
        {
            if (layoutItem.item != null)
            {
                layoutItem.item.cachedTransform.localPosition = new Vector3(layoutItem.position.x, layoutItem.position.y, layoutItem.item.cachedTransform.localPosition.z);
            }
        }

        /// <summary>
        /// Returns null for an out-of-range prototype index. A pool is created the first time its
        /// prototype is needed. The clone is parented here with its local transform kept, then
        /// activated and enabled.
        /// </summary>
        protected UIWidget Alloc(int protoIndex)
        {
            if (protoIndex < 0 || protoIndex >= itemPools.Length)
                return null;

            UIWidget widget = null;
            if (itemPools[protoIndex] == null)
            {
                // 当有激活出来才产生pool
                itemPools[protoIndex] = new GameObjectPool(itemProtos[protoIndex].gameObject);
            }

            var go = itemPools[protoIndex].Alloc();
            if (go != null)
            {
                go.transform.SetParent(transform, false);
                go.SetActive(true);
                widget = go.GetComponent<UIWidget>();
                widget.enabled = true;
            }

            return widget;
        }

        /// <summary>
        /// Out-of-range indices and prototypes that never got a pool are ignored.
        /// </summary>
        protected void Dealloc(GameObject go, int protoIndex)
        {
            if (protoIndex >= 0
                && protoIndex < itemPools.Length
                && itemPools[protoIndex] != null)
            {
                itemPools[protoIndex].Dealloc(go);
            }
        }

        /// <summary>
        /// Layout size includes scale: a width of 100 at scale 0.5 gives 50.
        /// </summary>
        protected Vector2 WidgetSizeToItemSize(UIWidget item)
        {
            var localScale = item.cachedTransform.localScale;
            return new Vector2(item.width * localScale.x, item.height * localScale.y);
        }

        /// <summary>
        /// Inverse of WidgetSizeToItemSize. Scale is floored at 0.01 to avoid dividing by zero, so
        /// 50 at scale 0 gives 5000.
        /// </summary>
        protected Vector2 ItemSizeToWidgetSize(UIWidget item, float w, float h)
        {
            var localScale = item.cachedTransform.localScale;
            return new Vector2(w / Math.Max(localScale.x, 0.01f), h / Math.Max(localScale.y, 0.01f));
        }

        /// <summary>
        /// Relayout calls this after refreshing sizes and before building loop copies and
        /// allocating widgets.
        /// </summary>
        protected abstract void OnRelayout();

        #region multi-row loop

        /// <summary>
        /// Loop-mode hook; its result is added to the head's order on every loop relayout.
        /// </summary>
        protected virtual int RelocateToFirstVisiblePos(LayoutData layoutData)
        {
            return 0;
        }

        /// <summary>
        /// The z component carries the angle. The default MaxValue result lies far from any panel,
        /// so no copies are produced.
        /// </summary>
        protected virtual Vector3 NextPossiblePositionAndAngle(Vector2 pos, float angle)
        {
            return new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        }

        /// <summary>
        /// For each head, adjusts its order, then walks the chain: each visible instance asks for
        /// the next position. If that position is visible, the next copy is reused or created, with
        /// itemIndex and order raised by Count (item 2 of 4 gives copies 6, 10). Copies past an
        /// invisible one are marked invisible but kept, and UpdateVisibility frees their widgets.
        /// </summary>
        protected void RelayoutRepeatedVisibleItems()
        {
            for (var i = 0; i < itemLayouts.Length; ++i)
            {
                itemLayouts[i].order += RelocateToFirstVisiblePos(itemLayouts[i]);
                itemLayouts[i].visible = IsItemVisible(itemLayouts[i].position, itemLayouts[i].angle, itemLayouts[i]);

                LayoutItem itemLayout = itemLayouts[i];
                while(itemLayout != null)
                {
                    var nextLayout = itemLayout.nextWithSameIndex;

                    bool visible = false;
                    if(itemLayout.visible)
                    {
                        var next_pos = NextPossiblePositionAndAngle(itemLayout.position, itemLayout.angle);
                        visible = IsItemVisible(next_pos, next_pos.z, itemLayouts[i]);
                        if (visible)
                        {
                            if(nextLayout == null)
                            {
                                nextLayout = new LayoutItem();
                                itemLayout.nextWithSameIndex = nextLayout;
                            }
                            nextLayout.position = next_pos;
                            nextLayout.angle = next_pos.z;
                            nextLayout.itemIndex = itemLayout.itemIndex + itemLayouts.Length;
                            nextLayout.order = itemLayout.order + itemLayouts.Length;
                        }
                    }
                    if(nextLayout != null)
                    {
                        nextLayout.visible = visible;
                    }
                    itemLayout = nextLayout;
                }
            }
        }

        /// <summary>
        /// Loop mode insertion-sorts every instance by order into a pooled TempList. Otherwise it
        /// returns either the heads array itself or a reversed copy in a pooled list.
        /// </summary>
        public IEnumerable<LayoutItem> GetLayoutItemsInOrder(bool reverse)
        {
            if (IsLoop())
            {
                var retList = TempList<LayoutItem>.Alloc();
                var enumer = GetEnumerator();
                while (enumer.MoveNext())
                {
                    InsertLayoutItemInOrder(retList, enumer.Current, reverse);
                }

                return retList;
            }
            else
            {
                if (reverse)
                {
                    var retList = TempList<LayoutItem>.Alloc();
                    for (int i = itemLayouts.Length - 1; i >= 0; --i)
                        retList.Add(itemLayouts[i]);
                    return retList;
                }
                else
                {
                    return this.itemLayouts;
                }
            }
        }

        /// <summary>
        /// Inserts before the first entry with a strictly greater order (or smaller, when
        /// reversed), so items with equal order keep their enumeration order.
        /// </summary>
        void InsertLayoutItemInOrder(IList<LayoutItem> list, LayoutItem item, bool reverse)
        {
            int index = list.Count;
            for (int i = 0; i < list.Count; ++i)
            {
                if ((!reverse && list[i].order > item.order)
                    || (reverse && list[i].order < item.order))
                {
                    index = i;
                    break;
                }
            }
            list.Insert(index, item);
        }
        #endregion

        #region Lua table support

        public void SetData(LuaInterface.LuaTable luaTable
            , UILayoutViewOption option
            , bool scroll = true
            , bool stopPrevAnimation = true)
        {
            if (luaTable != null)
            {
                // Collects the values of non-null keys in whatever order Keys yields them. A null
                // table clears the data using the default scroll and stop arguments.
                var list = new List<object>();
                var enumer = luaTable.Keys.GetEnumerator();
                while (enumer.MoveNext())
                {
                    if (enumer.Current != null)
                        list.Add(luaTable[enumer.Current]);
                }
                SetData(new UILayoutViewDataProvider(list, option), scroll, stopPrevAnimation);
            }
            else
            {
                SetData((UILayoutViewDataProvider)null);
            }
        }

        public void AddEventListener(ListEventListener listener)
        {
            eventDispatcher.AddListener(listener);
        }

        public void RemoveEventListener(ListEventListener listener)
        {
            eventDispatcher.RemoveListener(listener);
        }

        /// <summary>
        /// Maps the index to its data entry and checks the range before asking the provider.
        /// </summary>
        public bool IsItemSelected(int itemIndex)
        {
            int dataIndex = ItemIndexToDataIndex(itemIndex);
            return dataIndex >= 0
                && dataIndex < itemLayouts.Length
                && data.IsSelected(dataIndex);
        }

        /// <summary>
        /// Reports the data index, the item's rectangle, the data object and the new state.
        /// </summary>
        protected virtual void OnSelectChange(int itemIndex, bool select)
        {
            int dataIndex = ItemIndexToDataIndex(itemIndex);
            ListEvent ev = new ListEvent("OnSelectChange", dataIndex, ItemRect(itemIndex), data[dataIndex], select);
            eventDispatcher.DispatchEvent(ev);
        }

        /// <summary>
        /// Called from OnClick before Select toggles the entry, so the reported selection is the
        /// state before the click.
        /// </summary>
        protected virtual void OnItemClick(int itemIndex)
        {
            int dataIndex = ItemIndexToDataIndex(itemIndex);
            ListEvent ev = new ListEvent("OnClickItem", dataIndex, ItemRect(itemIndex), data[dataIndex], data.IsSelected(dataIndex));
            eventDispatcher.DispatchEvent(ev);
        }

        /// <summary>
        /// Position comes from the matching visible instance, falling back to the head; size always
        /// comes from the head. The rectangle is in the layout's local coordinates.
        /// </summary>
        public Rect ItemRect(int itemIndex)
        {
            int dataIndex = ItemIndexToDataIndex(itemIndex);
            var layoutData = itemLayouts[dataIndex];
            var item = GetItemByItemIndex(itemIndex);

            if (item == null)
                item = layoutData;

            return new Rect(item.position.x, item.position.y, layoutData.width, layoutData.height);
        }
        #endregion
    }
}
