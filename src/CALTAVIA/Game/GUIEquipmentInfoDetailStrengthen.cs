/*
 * Fills the strengthen section from either a template or an owned item: the level out of the
 * global maximum, the basic attribute gain per level, and the total strengthened value that
 * EquipmentTool reports.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEquipmentInfoDetailStrengthen : GUIView
    {
        public UILabel strengthen_lv;
        public UILabel attr_add_per_lv;
        public UILabel attr_total_val;

        public void Refresh(ConfItemEquipment conf)
        {
            if (conf == null)
                return;
            // A template has no strengthen level, so the level label is cleared and the total is
            // computed as for level 1.
            strengthen_lv.SetTextEx(string.Empty);
            attr_add_per_lv.SetTextEx(Locale.L("ui.equipment.strengthen.attr.every.lv", string.Format("{0} {1}", conf.basic_attr.AttrSetName, conf.basic_attr.AttrSetValue)));
            var strValue = EquipmentTool.GetStrengthenAttrAddValueTotal(conf.id, 1);
            attr_total_val.SetTextEx(strValue);
        }

        public void Refresh(DataItemEquipment data)
        {
            if (data == null)
                return;
            // The maximum comes from EquipmentTool with no item argument, so it is the same for
            // every item.
            int totalLevel = EquipmentTool.GetMaxEquipmentStrengthenLevel();
            int currLv = data.StrengthenLevel;
            strengthen_lv.SetTextEx(string.Format("({0}/{1})", currLv, totalLevel));
            var conf = data.EquipmentConf;
            // The level label is written before this check, so an item without a template still
            // shows its level while the other labels stay unchanged.
            if (conf == null)
                return;
            attr_add_per_lv.SetTextEx(Locale.L("ui.equipment.strengthen.attr.every.lv", string.Format("{0} {1}", conf.basic_attr.AttrSetName, conf.basic_attr.AttrSetValue)));
            // The total is looked up by the item's own id and current level, not by the template
            // id.
            var strValue = EquipmentTool.GetStrengthenAttrAddValueTotal(data.id, data.StrengthenLevel);
            attr_total_val.SetTextEx(strValue);
        }
    }
}
