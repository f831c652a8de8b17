/*
 * Shows one equipment entry in a develop-selection view: SetEquipment stores the uuid, looks up
 * the item with it, fills the icon from that item and toggles the selection marker, while ShowHint
 * toggles a separate hint object.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIEquipmentDevelopSelectIcon : CALTAVIA.Unity.GUIView {

        public UIUnifiedIcon icon;
        public GameObject select;
        public GameObject hint;

        long uuid;
        public void SetEquipment(long _uuid, bool _select) {
            uuid = _uuid;
            DataItemEquipment di = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
            EquipmentTool.SetEquipmentUnifiedIcon(icon, di);
             select.SetActive(_select);
        }
        public void ShowHint(bool show) {
            hint.SetActiveEx(show);
        }
    }
}
