using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentInfoDetailAbstract : global::CALTAVIA.Unity.GUIView
    {
        public UILabel desc;

        public void Refresh(ConfItemEquipment conf)
        {
            if (conf == null)
                return;

            this.desc.SetTextEx(Locale.L(conf.desc1));
        }
    }
}
