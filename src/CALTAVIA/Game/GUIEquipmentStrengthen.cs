using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentStrengthen : GUIEquipmentSubPanel
    {
        public GUIEquipmentAttrCompare strengthen_lv;
        public GUIEquipmentAttrCompare strengthen_attr;
        //强化按钮
        public GameObject btnStrengthenX1;
        
        public GameObject btnStrengthenX5;

        public UILabel cost_val;


        public GameObject normal_level;
        public GameObject max_level;

        public UILabel max_level_label;


        public GameObject[] attr_anis;

        protected override void OnInitEventHandler()
        {
            UIEventUtils.OnClick(btnStrengthenX1, OnClickStrengthenX1);
            UIEventUtils.OnClick(btnStrengthenX5, OnClickStrengthenX5);
        }
        public void RefreshStrengthenAttr(int level =-1)
        {
            if (this.model != null && this.model.Equipment != null)
            {
                if (level < 0)
                    level = model.Equipment.StrengthenLevel;
                this.strengthen_lv.SetOldVal(string.Format("{0}", level));
                this.strengthen_lv.SetNewVal(string.Format("{0}", level + 1));

                ConfCommonAttrSetPack conf = model.Equipment.EquipmentConf.basic_attr;
                strengthen_attr.SetTitle(conf.AttrSetName);

                int attr_val = (int)conf.attrset_count;
                int old_value = attr_val + model.Equipment.EquipmentConf.strengthen_attr_val * (level - 1);
                int new_value = attr_val + model.Equipment.EquipmentConf.strengthen_attr_val * level;

                this.strengthen_attr.SetOldVal(conf.GetAttrSetValue(old_value));
                this.strengthen_attr.SetNewVal(conf.GetAttrSetValue(new_value));

                int max_level = EquipmentTool.GetMaxEquipmentStrengthenLevel();
                bool maxLevel = max_level <= this.model.Equipment.StrengthenLevel;
                SetMaxLevelEnable(maxLevel);
                if (maxLevel)
                {
                    this.max_level_label.SetTextEx(this.model.Equipment.StrengthenLevel);
                }

            }
        }
        public void ShowSuccessAnis(bool active)
        {
            for (int i = 0; i < attr_anis.Length; i++)
            {
                attr_anis[i].SetActiveEx(active);
            }
        }
        public void RefreshCost()
        {
            this.cost_val.SetTextEx(this.FindCost());
            Color clr = this.CanStrengthenOnce() ? Color.white : Color.red;
            this.cost_val.SetColorEx(clr);
        }


        private bool canStrengthen = true;
        private bool CanStrengthenOnce()
        {

          return this.FindCost() <= Bean<RoleMan>.Instance.Money;
        }

        //发送一次消息时需要锁定,
        public void OnClickStrengthenX1()
        {
            
            if (this.model != null && this.model.Equipment != null && canStrengthen)
            {
                var conf = ConfCost.NewConfCost(EGoodsType.GOODS_MONEY, this.FindCost() * 1,0);
                if (CostOrConditionCheckTool.CheckCostAndCondition(conf, true))
                {
                    canStrengthen = false;
                    Bean<TimeMan>.Instance.AddWaitTimeAction(.5f, OnResetStrengthenState, true);

                    Bean<EquipmentMan>.Instance.CommitEquipmentStengthen(this.model.Equipment.uuid, TaskEquipmentStrengthen.StrengthenType.ST_NORMAL);
                }
            }
        }
        public void OnClickStrengthenX5()
        {
            if (this.model != null && this.model.Equipment != null && canStrengthen)
            {
                //锁定点击状态
                if(CanStrengthenOnce())
                {
                    canStrengthen = false;
                    Bean<TimeMan>.Instance.AddWaitTimeAction(.5f, OnResetStrengthenState, true);

                    Bean<EquipmentMan>.Instance.CommitEquipmentStengthen(this.model.Equipment.uuid, TaskEquipmentStrengthen.StrengthenType.ST_FIVE_TIMES);
                }
                else
                {
                    var conf = ConfCost.NewConfCost(EGoodsType.GOODS_MONEY, this.FindCost() * 5, 0);
                    CostOrConditionCheckTool.CheckCostAndCondition(conf, true);
                }
            }
        }

        private void OnResetStrengthenState()
        {
            canStrengthen = true;
        }
        private void SetMaxLevelEnable(bool maxLevel)
        {
            
            this.max_level.SetActive(maxLevel);
            this.normal_level.SetActive(!maxLevel);

            this.strengthen_attr.SetArrowAndNewValueVisible(!maxLevel);
                
        }
        private bool CheckCost(int times)
        {
            ConfCost cost = new ConfCost()
            {
                cost_type = EGoodsType.GOODS_MONEY,
                cost_count = this.FindCost() * times,
            };
            return ItemTool.AssureEnoughCurrency(cost, true);
        }
        public int FindCost()
        {
            if (this.model != null && this.model.Equipment != null)
            {
                ConfEquipmentStrengthen.StrengthenCost cost = EquipmentTool.GetEquipmentStrengthenCost(this.model.Equipment);
                return (cost == null) ? 0 : cost.need_cost.cost_count;
            }
            return 0;
        }
    }
}
