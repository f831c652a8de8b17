/*
 * A furnace list item for item payloads. It picks the display from the runtime type of the
 * payload: equipment, treasure, hero fragment or gem. For other items it asks a Lua function for
 * level, rank and two descriptions, but only when luaItemIndex is positive. Icon count slot one
 * shows a level and slot two a rank. Each branch switches CountDisplayMode before filling a slot
 * and hides a slot whose value is zero. Unsupported payloads clear the icon and log a warning. The
 * toggle mirrors the entry's checked flag.
 */
using CALTAVIA.Unity;
using System;

namespace CALTAVIA.Game
{
    public class GUIFurnaceItem:UIListItem
    {
        public UIUnifiedIcon icon;
        public UILabel    itemName;
        public UILabel    labelDesc01;
        public UILabel     labelDesc02;
        public UIToggle   toggle;
        /// <summary>
        /// The list picks this item for any DataItem payload, including every subtype handled
        /// below.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return (d as FurnaceMan.Data).data is DataItem ;
        }
        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            var data = d as FurnaceMan.Data;
            if(data == null)
                return;
            // Both count labels are switched on first, and each branch then hides the ones it does
            // not use. A reused item therefore keeps no labels from earlier data.
            icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,true,UIUnifiedIcon.Kth._1);
            icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,true,UIUnifiedIcon.Kth._2);
            // The specific subtypes are tested first, so the Lua fallback only sees other
            // DataItems.
            if (data.data is DataItemEquipment)
            {
                DataItemEquipment equipment = data.data as DataItemEquipment;
                itemName.SetTextEx (EquipmentTool.GetEquipmentName (equipment.uuid));
                // Slot one shows the strengthen level in Level mode and is hidden at 0. For
                // example, strengthen 5 and refine 0 shows 5 in slot one and hides slot two.
                icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
                icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,equipment.StrengthenLevel >0,UIUnifiedIcon.Kth._1);
                icon.Show(equipment).SetCount(equipment.StrengthenLevel);
                // The mode switches to Rank before the second SetCount, so slot two is formatted
                // as a rank.
                icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Rank;
                if(equipment.RefineLevel > 0) icon.SetCount(equipment.RefineLevel,UIUnifiedIcon.Kth._2);
                else icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._2);
                labelDesc01.SetTextEx (Locale.L("ui.equipment.list.equipment.score", Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(equipment)));
                labelDesc02.SetTextEx (EquipmentTool.GetEquipmentAttrAddDesc (equipment.uuid));
            }
            else if (data.data is DataItemTreasure)
            {
                DataItemTreasure DI = data.data as DataItemTreasure;
                var tm = Bean<TreasureMan>.Instance;
                itemName.SetTextEx (tm.GetTreasureName(DI.uuid));
                icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
                icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,DI.StrengthenLevel > 0,UIUnifiedIcon.Kth._1);
                // The icon is built from the treasure's config rather than from the item itself.
                icon.Show(DI.TreasureConf).SetCount(DI.StrengthenLevel);
                icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Rank;
                if(DI.RefineLevel > 0) icon.SetCount(DI.RefineLevel,UIUnifiedIcon.Kth._2);
                else icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._2);
                // The second argument picks strengthen attribute description 1 or 2 for each
                // label.
                labelDesc01.SetTextEx (tm.GetStrengthenAttrDesc(DI.uuid,1));
                labelDesc02.SetTextEx (tm.GetStrengthenAttrDesc(DI.uuid,2));
            }
            else if (data.data is DataItemHeroFragment)
            {
                DataItemHeroFragment fragment = data.data as DataItemHeroFragment;
                // Fragments show neither count slot; the first label shows the number held
                // instead.
                icon.Show(fragment);
                icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._1);
                icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._2);
                itemName.SetTextEx (fragment.NameWithColor);
                labelDesc01.SetTextEx (Locale.L("ui.quickbuysupplement.count.inhand", fragment.count));
                labelDesc02.SetTextEx ("");
            }
            else if (data.data is DataItemGem)
            {
                DataItemGem gem = data.data as DataItemGem;
                icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
                // A gem at level 0 or below has slot one hidden, though the count is still set on
                // the next line.
                if(gem.Level <= 0) icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._1);
                icon.Show(gem).SetCount(gem.Level,UIUnifiedIcon.Kth._1);
                itemName.SetTextEx (gem.NameWithColor);
                icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._2);
                // Joins the first base attribute's name and value into one label.
                labelDesc01.SetTextEx (gem.GetBaseAttrName(0) + gem.GetBaseAttrValueStr(0));
                labelDesc02.SetTextEx ("");
            }
            else if (data.luaItemIndex > 0) {
                DataItem item = data.data as DataItem;
                if(item == null) return;
                icon.Show(item);
                itemName.SetTextEx (item.NameWithColor);
                var luaRet = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FurnaceMan","GetItemDescription", data.luaItemIndex, item);
                // Expects four results: level, rank, description 1 and description 2. Any other
                // length returns early, leaving the labels and toggle as they were.
                if(luaRet.Length != 4)
                    return;
        
                int lv = Convert.ToInt32(luaRet[0]);
                int rank = Convert.ToInt32(luaRet[1]);
                String desc1 = Convert.ToString(luaRet[2]);
                String desc2 = Convert.ToString(luaRet[3]);
                // A value of 0 or less hides its slot. For example, results {3, 0, a, b} show 3 in
                // slot one, hide slot two and set the labels to a and b.
                if(lv > 0) { 
                    icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
                    icon.SetCount(lv,UIUnifiedIcon.Kth._1);
                } else {
                    icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._1);
                }
                if(rank > 0) {
                    icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Rank;
                    icon.SetCount(rank,UIUnifiedIcon.Kth._2);
                } else {
                    icon.SetTextActive(UIUnifiedIcon.LabelUsage.Count,false,UIUnifiedIcon.Kth._2);
                }
                labelDesc01.SetTextEx (desc1);
                labelDesc02.SetTextEx (desc2);
            } else {
                // Only the icon is cleared; the labels keep their earlier text, while the toggle
                // is still updated below.
                icon.Clear();
                LogMan.Warning("GUIFurnaceItem.Impl: 不支持的DataItem");
            }
            // Reached by every branch except the early returns in the Lua fallback.
            toggle.value = data.isChecked;
        }
    }
}
