using CALTAVIA.Unity;
using UnityEngine;

//
// Manual Modification of AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentSubPanel : global::CALTAVIA.Unity.GUIView
    {
        protected EquipmentDevelopModel model = null;

        public virtual void Init(EquipmentDevelopModel model)
        {
            this.model = model;
            this.OnInitEventHandler();
        }
        protected virtual void OnInitEventHandler() { }

        public virtual void OnSubShow()
        {
            this.OnRefresh();
        }
        public virtual void OnSubHide() { }
        public virtual void OnRefresh() { }
    }
}
