using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentStarLiftCostItem : global::CALTAVIA.Unity.UILayoutViewItem
    {
        public UILabel lab;
        public UIUnifiedIcon icon;
        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            ConfCost conf = d as ConfCost;
            if(conf!=null)
            {
                this.icon.Show(conf);
                this.icon.Params.ShowTip = true;
                int ownCount = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, conf.cost_id);
                this.lab.SetTextEx(string.Format("{0}/{1}", ownCount.ToString(), conf.cost_count.ToString()));
                this.lab.SetColorEx(ownCount < conf.cost_count ? Color.red : Color.white);
            }

        }
    }
}
