/*
 * List row offering one equipment to obtain. The row data is an equipment config id passed as a
 * boxed int. A matching config fills the icon, coloured name, score and the total strengthen bonus
 * for level 1. Pressing Get hides the equipment list window and opens the obtain-way view for that
 * equipment.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIEquipmentGetItem : UIListItem {
        public UIUnifiedIcon icon;
        public UILabel equipment_name;
        public UILabel desc_score;
        public UILabel desc_attr_add;
        public GameObject btnGet;
        ConfItemEquipment equipment;

        protected override void OnStart() {
            InitEventHandler();
        }

        void InitEventHandler() {
            UIEventUtils.OnClick(btnGet, OnClickGet);
        }

        public void OnClickGet() {
            // The list window is hidden first, then the obtain-way view opens for the stored
            // equipment id.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentList);
            EquipmentTool.OpenEquipmentObtainWay(equipment.id);
        }

        public override void OnItemDataUpdated(int i, object d) {
            // Non-int data, or an id with no config, leaves the row showing its previous
            // equipment.
            if(!(d is int))
                return;
            var data = Config.Get<ConfItemEquipment>((int)d);
            if(data != null) {
                equipment = data;
                RefreshEquipment();
            }
        }

        void RefreshEquipment() {
            icon.Show(equipment);
            equipment_name.SetTextEx(equipment.NameWithColor);
            desc_score.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(equipment));
            desc_attr_add.SetTextEx(EquipmentTool.GetStrengthenAttrAddValueTotal(equipment.id, 1));
        }
    }

}
