/*
 * Holds one bag slot: the uuid, id, new flag and bag type of an item, plus an optional DataItem
 * reference.
 */
namespace CALTAVIA
{
	public class DataBagSlot
	{
		public long itemUuid;
		public int id;
		public bool isNew;
		public DataItem dataItem;
		public BagType bagType;

		public DataBagSlot()
		{
			this.id = 0;
			this.itemUuid = 0;
			this.isNew = false;
			this.dataItem = null;
		}

		/// <summary>
		/// Resolves the type through ItemMan using bagType and itemUuid, not the cached dataItem
		/// field, so both must be set before this is read.
		/// </summary>
		public ConfItem.Type itemType {
			get{ 
				var item = Bean<ItemMan>.Instance.GetItem (bagType, itemUuid);

				if (item != null && item.Conf != null) {
					return item.Conf.type;
				} else {
					LogMan.Warning ("can't find item conf, please check ~!~!~!~!~!~!");
				}

				// Reached when the item or its config is missing, after a warning is logged.
				return ConfItem.Type.ITEM_TYPE_ALL;
			}
		}
	}
}
