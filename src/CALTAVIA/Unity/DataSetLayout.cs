/*
 * Binds an IDataProvider to pooled UI list items. SetData sets up one GameObjectPool per prototype
 * on first use, gives every current item back to its pool, makes one item per data entry and then
 * calls the subclass's Relayout to place them. For each entry, the first prototype whose
 * IsRightItemForData accepts it picks the pool. An entry that no prototype accepts gets no item,
 * so the item list can be shorter than the provider. An item that is a GUIUniversalListItem also
 * gets a companion instance from AllocLuaItemInstance when allocated, and that instance goes back
 * through DeallocLuaItemInstance when the item is released. Subclasses read provider and items in
 * their own Relayout and size methods.
 */
using System.Collections.Generic;
using UnityEngine;
using Func = System.Func<object, object>;

namespace CALTAVIA.Unity
{
    public abstract class DataSetLayout : DynamicLayoutBase, IDynamicLayout, IDataSetLayout
    {
        /// <summary>
        /// Only the absolute value of these offsets is used in the size methods shown: GridLayout
        /// adds the vertical one and HorizontalDataSetLayout adds the horizontal one.
        /// </summary>
        public float InitVerticalOffset;
        public float InitHorizontalOffset;
        /// <summary>
        /// Parent transform for every allocated item. Init sets it to this object when it is left
        /// empty.
        /// </summary>
        public GameObject ItemsObj;
        /// <summary>
        /// Order matters: FindItemForData takes the first matching prototype, and a prototype's
        /// index is also the index of its pool. A null slot gets no pool.
        /// </summary>
        public UIListItem[] ItemProtos;

        /// <summary>
        /// Optional. It is called with the GUIUniversalListItem itself, and its result is stored in
        /// that item's LuaInstance.
        /// </summary>
        public System.Func<object, object> AllocLuaItemInstance
        {
            get;
            set;
        }
        /// <summary>
        /// Optional. It receives the item's LuaInstance just before the object goes back to its
        /// pool.
        /// </summary>
        public System.Action<object> DeallocLuaItemInstance
        {
            get;
            set;
        }

        /// <summary>
        /// SetData also calls Init, so data can be set before Awake runs. The isInit flag keeps the
        /// pools from being built twice.
        /// </summary>
        void Awake()
        {
            Init();
        }

        public IDataProvider GetData()
        {
            return provider;
        }

        private bool isInit = false;

        /// <summary>
        /// Each prototype's GameObject becomes the template of its own pool, and the prototype is
        /// then deactivated so the template does not show in the list. A null prototype leaves its
        /// itemPools slot null, which Alloc and Dealloc treat as "no pool".
        /// </summary>
        private void Init()
        {
            if (isInit == true) return;

            isInit = true;
            if (ItemsObj == null)
                ItemsObj = gameObject;
            itemPools = new GameObjectPool[ItemProtos.Length];
            for (int i = 0; i < ItemProtos.Length; ++i)
            {
                if (ItemProtos[i] != null)
                {
                    itemPools[i] = new GameObjectPool(ItemProtos[i].gameObject);
                    ItemProtos[i].gameObject.SetActive(false);
                }
            }
        }

        protected IDataProvider provider;
        protected GameObjectPool[] itemPools;

        /// <summary>
        /// Does nothing when the prototype has no pool. The companion instance is released and
        /// cleared before pooling, so a reused object does not carry the instance from its previous
        /// use.
        /// </summary>
        protected void Dealloc(UIListItem item, int protoIndex)
        {
            if (itemPools != null && itemPools[protoIndex] != null)
            {
                if (item is GUIUniversalListItem)
                {
                    GUIUniversalListItem luaItem = item as GUIUniversalListItem;
                    if (luaItem.LuaInstance != null && DeallocLuaItemInstance != null)
                    {
                        DeallocLuaItemInstance(luaItem.LuaInstance);
                        luaItem.LuaInstance = null;
                    }
                }
                itemPools[protoIndex].Dealloc(item.gameObject);
            }
        }

        /// <summary>
        /// Returns null when the pool is missing, when the pool yields nothing, or when the object
        /// has no UIListItem. Otherwise the object is moved under ItemsObj, and its local position
        /// and scale are reset so that Relayout places it from the parent's origin.
        /// </summary>
        protected UIListItem Alloc(int protoIndex)
        {
            if (itemPools != null && itemPools[protoIndex] != null)
            {
                GameObject itemObj = itemPools[protoIndex].Alloc();
                if (itemObj == null)
                    return null;

                UIListItem item = itemObj.GetComponent<UIListItem>();
                if (item == null) return null;

                itemObj.transform.parent = ItemsObj.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;

                if (item is GUIUniversalListItem)
                {
                    GUIUniversalListItem luaItem = item as GUIUniversalListItem;
                    if (AllocLuaItemInstance != null)
                    {
                        luaItem.LuaInstance = AllocLuaItemInstance(luaItem);
                    }
                }
                return item;
            }
            else
                return null;
        }


        /// <summary>
        /// Index is the data index. ProtoIndex picks the pool the item must return to. ActualItem
        /// is the live instance, filled in by GenItems.
        /// </summary>
        protected class LayoutItem
        {
            public int Index;
            public int ProtoIndex;
            public UIListItem ActualItem;
        }


        /// <summary>
        /// Only chooses the prototype and does not allocate anything. Returns null when no
        /// prototype accepts the data, and GenItems then skips that entry.
        /// </summary>
        protected LayoutItem CreateLayoutItem(int index, object dataItem)
        {
            LayoutItem newItem = new LayoutItem();
            newItem.Index = index;
            int protoIndex;
            var listItem = FindItemForData(dataItem, out protoIndex);
            if (listItem == null)
                return null;
            newItem.ProtoIndex = protoIndex;
            return newItem;
        }

        protected List<LayoutItem> items = new List<LayoutItem>();
        

        /// <summary>
        /// protoIndex stays 0 when nothing matches, so callers must check for a null return rather
        /// than trust the index.
        /// </summary>
        protected UIListItem FindItemForData(object dataItem, out int protoIndex)
        {
            protoIndex = 0;
            if (ItemProtos != null)
            {
                for (int i = 0; i < ItemProtos.Length; ++i)
                {
                    if (ItemProtos[i] != null && ItemProtos[i].IsRightItemForData(dataItem))
                    {
                        protoIndex = i;
                        return ItemProtos[i];
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// The order matters. Init makes sure the pools exist, ClearItems returns the old items
        /// using their stored ProtoIndex, and only then are new items made and positioned.
        /// </summary>
        public void SetData(IDataProvider data)
        {
            Init();
            provider = data;
            ClearItems();
            GenItems();
            Relayout();
        }

        /// <summary>
        /// Null entries are skipped. The list is emptied afterwards whether or not each item could
        /// be pooled.
        /// </summary>
        protected void ClearItems()
        {
            int n = items.Count;
            for (int i = n - 1; i >= 0; --i)
            {
                LayoutItem item = items[i];
                if (item != null)
                {
                    Dealloc(item.ActualItem, item.ProtoIndex);
                }
            }

            items.Clear();
        }

        /// <summary>
        /// Example: the provider has 3 entries and the middle one matches no prototype. items then
        /// holds 2 entries with Index 0 and 2, so a position in items and a data index can differ.
        /// </summary>
        protected void GenItems()
        {
            int n = provider.Count;
            for (int i = 0; i < n; ++i)
            {
                LayoutItem li = CreateLayoutItem(i, provider[i]);
                if (li != null)
                {
                    UIListItem ui = Alloc(li.ProtoIndex);
                    li.ActualItem = ui;

                    // Init(this) runs before the data push, so the item knows its owning layout
                    // when OnItemDataUpdated arrives.
                    ui.Init(this);
                    ui.OnItemDataUpdated(i, provider[i]);

                    items.Add(li);
                }
            }
        }

        /// <summary>
        /// Indexes the generated item list, not the provider. An index out of range gives null.
        /// </summary>
        public UIListItem ItemAt(int index)
        {
            if (index >= 0 && index < items.Count)
            {
                return items[index].ActualItem;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Counts the generated items, which can be fewer than provider.Count.
        /// </summary>
        public int Count
        {
            get {
                return items == null ? 0 : items.Count;
            }
        }
    }
}
