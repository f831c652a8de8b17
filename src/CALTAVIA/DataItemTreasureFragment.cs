
/*
 * Exposes the fragment config of a fragment item, looked up from Config by the item's id on every
 * read.
 */
namespace CALTAVIA
{
    [System.Serializable]
    public class DataItemTreasureFragment : DataItem
    {
        // 链接到碎片配置 详细配置要在 list_item_fragment 表中查
        public ConfItemTreasureFragment ConfFragment
        {
            get { return Config.Get<ConfItemTreasureFragment>(id, true); }
        }
    }
}
