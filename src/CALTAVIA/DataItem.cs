/*
 * Stores a bag item's identity, count, times and type, plus a type-specific ItemExtra. The item's
 * ConfItem is looked up lazily and cached. Both network constructors copy the basic fields and
 * then hand the source object to a Lua function for the remaining fields. The display properties
 * read the cached config and fall back to fixed defaults when it is missing.
 */
namespace CALTAVIA
{
	public class DataItem
	{
		public long uuid;
		public int id;
		public int count;
		public long expiredTime;
		public long createTime;
		public int itemType;
		public bool abandoned_by_debug_command;
		public ItemExtra Extra { get; set; }
		/// <summary>
		/// Cache for Conf, kept in step with id by RefreshConfItem.
		/// </summary>
		private ConfItem confItem;

		public ConfItem Conf {
			get {
				RefreshConfItem ();
				return confItem;
			}
		}

		public void RefreshConfItem ()
		{
			// Reloads when nothing is cached or when id has changed since the last lookup, so
			// reassigning id is picked up on the next read.
			if (confItem == null || confItem.id != id) {
				confItem = Config.Get<ConfItem> (id);
			}
		}

		public DataItem (LANRAREL.Realm.GItem item)
		{
			uuid = item.uuid;
			id = item.itemid;
			count = item.count;
			itemType = item.type;

			LuaExtension.CallLua (this, "_CopyExtendFields", new System.Object[] {
				item
			});
		}

        /// <summary>
        /// Unlike the GItem constructor, this one leaves count at 0 and calls a different Lua
        /// function.
        /// </summary>
        public DataItem(LANRAREL.Realm.GSimpleItem item)
        {
            uuid = item.uuid;
            id = item.itemid;
            itemType = item.type;

            LuaExtension.CallLua(this, "_CopyExtendFieldsFromSimpleItem", new System.Object[] {
				item
			});
        }

        public DataItem() {}

        public int Quality
        {
            get
            {
                ConfItem c = this.Conf;
                // -1 when the item has no config.
                return c != null ? c.quality : -1;
            }
        }

        public string NameWithColor
        {
            get
            {
                ConfItem c = this.Conf;
                return c != null ? c.NameWithColor : "";
            }
        }

        public string Desc
        {
            get
            {
                ConfItem c = this.Conf;
                return c != null ? Locale.L(c.desc1) : "";
            }
        }

        public string Icon
        {
            get
            {
                ConfItem c = this.Conf;
                return c != null ? c.icon_path : "";
            }
        }

        public ConfItem.Type Type
        {
            get
            {
                ConfItem c = this.Conf;
                // Falls back to ITEM_TYPE_OTHERS, not ITEM_TYPE_ALL as DataBagSlot.itemType does.
                return c != null ? c.type : ConfItem.Type.ITEM_TYPE_OTHERS;
            }
        }
        
	    
	}
}
