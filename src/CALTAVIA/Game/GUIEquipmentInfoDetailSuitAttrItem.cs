/*
 * List row for one suit bonus condition. It shows a title with the required piece count and a
 * table of that condition's attributes, and greys both when the supplied piece count is below the
 * requirement.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEquipmentInfoDetailSuitAttrItem : UIListItem
    {
        public UILabel title;
        public TableLayout attr_table;

        /// <summary>
        /// Reused by every data update of this row, so the attribute table is refilled rather than
        /// rebuilt.
        /// </summary>
        readonly ListProvider provider = new ListProvider();

        public override bool IsRightItemForData(object d)
        {
            return d is SuitDataDisplay;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            var data = d as SuitDataDisplay;
            if (data == null)
                return;
            var conf = data.Conf;
            // A condition with no attributes returns before writing, leaving the title and table
            // as they were.
            if (conf.suit_attrs == null || conf.suit_attrs.Length == 0)
                return;
            int needCount = conf.need_count;
            // Example: need_count 4 with SuitCount 2 leaves the condition unmet and greyed;
            // SuitCount 4 or more meets it.
            bool avaliable = data.SuitCount >= needCount;
            title.SetTextEx(Locale.L("ui.equipment.suits.name", needCount));
            title.SetDarkenEx(!avaliable);
            var dataList = new System.Collections.Generic.List<GUIEquipmentInfoDetailAttr.AttrDisplayData>();
            for (int i = 0, count = conf.suit_attrs.Length; i < count; i++) {
                var attr = conf.suit_attrs[i];
                dataList.Add(new GUIEquipmentInfoDetailAttr.AttrDisplayData {
                    Conf = attr,
                    IsGray = !avaliable
                });
            }
            provider.Set(dataList, null);
            attr_table.SetData(provider);
        }

        public class SuitDataDisplay
        {
            public ConfEquipmentSuit.SuitConditionCount Conf;
            public int SuitCount;
        }
    }
}
