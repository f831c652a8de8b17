using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentInfoDetailAlchemy : global::CALTAVIA.Unity.GUIView
    {
        public UILabel refine_lv;

        public TableLayout layout;
        public UILabel extraDesc;

        private readonly ListProvider provider = new ListProvider();

        public void OnInit()
        {

        }

        public void Refresh(DataItemEquipment data)
        {
            if (data == null)
                return;
            int max_lv = data.MaxAlchemyLevel;
            int now_lv = data.AlchemyLevel;
            this.refine_lv.SetTextEx(string.Format("({0}/{1})", now_lv, max_lv));

            var conf = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(data.EquipmentConf, data.AlchemyLevel);
            if (conf == null)
                return;
            var attrs = conf.attrs;
            if (attrs != null)
            {
                var refine_attr_list = new List<GUIEquipmentInfoDetailAttr.AttrDisplayData>();
                foreach (var one in attrs)
                {
                    refine_attr_list.Add(new GUIEquipmentInfoDetailAttr.AttrDisplayData()
                    {
                        Conf = one,
                    });
                }

                provider.Set(refine_attr_list, null);
                layout.SetData(provider);
            }

            if (string.IsNullOrEmpty(conf.desc))
            {
                extraDesc.SetActiveEx(false);
            }
            else
            {
                extraDesc.SetActiveEx(true);
                extraDesc.SetTextEx(Locale.L(conf.desc));
            }

        }
    }
}
