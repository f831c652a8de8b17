/*
 * Shows an owned item's refine level against its template maximum, as "(current/max)", and lists
 * the attribute bonuses for the current level.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// 装备详情右侧界面精炼属性信息板
    public class GUIEquipmentInfoDetailRefine : GUIView
    {
        public UILabel refine_lv;
        public TableLayout layout;

        public void OnInit()
        {
        }

        public void Refresh(DataItemEquipment data)
        {
            if (data == null)
                return;
            int totalLevel = data.EquipmentConf.refine_max_level;
            int currLv = data.RefineLevel;
            refine_lv.SetTextEx(string.Format("({0}/{1})", currLv, totalLevel));
            ConfItemEquipment.RefineAttrPack[] attrs = data.EquipmentConf.refine_attrs;
            // refine_attrs is indexed by level minus one: level 1 reads entry 0. When the index is
            // outside the array, the level label still updates but the table keeps its previous
            // rows.
            int index = currLv - 1;
            if (attrs != null && index > -1 && index < attrs.Length) {
                var dataList = new System.Collections.Generic.List<GUIEquipmentInfoDetailAttr.AttrDisplayData>();
                foreach (var attr in attrs[index].attr_adds) {
                    dataList.Add(new GUIEquipmentInfoDetailAttr.AttrDisplayData { Conf = attr });
                }
                provider.Set(dataList, null);
                layout.SetData(provider);
            }
        }

        /// <summary>
        /// A single provider is reused across refreshes and refilled each time.
        /// </summary>
        private readonly ListProvider provider = new ListProvider();
    }
}
