/*
 * One bag-list entry for a piece of equipment. The list binds a DataBagSlot to it; only slots
 * holding equipment are accepted, and their icon, name, levels, equipped-on text, score and
 * attribute text are shown. Four function buttons open the strengthen, refine, star-up and alchemy
 * screens by the equipment's uuid, and clicking the item sends an "OnClickItem" event to the bag.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEquipmentBagItemNew : UILayoutViewItem
    {
        public UIUnifiedIcon icon;
        public UILabel equipment_name;
        public UILabel strengthen_label;
        public UILabel refine_label;
        public UILabel desc_equipped_on;
        public UILabel desc_score;
        public UILabel desc_attr_add;

        public UIFunctionButton function_btns;

        private DataItemEquipment equipment;
        private DataBagSlot slot;

        /// <summary>
        /// Looked up from the current slot on each access rather than cached, so it follows
        /// whichever slot was bound last.
        /// </summary>
        private BagItemInfo BagInfo
        {
            get
            {
                return ItemTool.GetBagInfo(this.slot);
            }
        }

        /// <summary>
        /// Lets the layout choose this item type only for bag slots whose item is equipment.
        /// </summary>
        public override bool IsRightItemForData(object d, int level)
        {
            DataBagSlot slot = d as DataBagSlot;
            return slot != null && slot.dataItem is DataItemEquipment;
        }

        protected override void OnStart()
        {
            this.InitEventHandler();
        }

        void OnClick()
        {
            BagInfo.SendEvent("OnClickItem", this.equipment);
        }
        void InitEventHandler()
        {
            // Buttons are taken by index: 0 strengthen, 1 refine, 2 star-up, 3 alchemy.
            this.function_btns.OnInit();
            var btn_pin = function_btns.GetFunctionBtn(0);
            var btn_refine = function_btns.GetFunctionBtn(1);
            var btn_star_up = function_btns.GetFunctionBtn(2);
            var btnAlchemy = function_btns.GetFunctionBtn(3);
            // The alchemy button is hidden when its module is masked; the other three stay visible
            // and are gated through their module names when clicked.
            btnAlchemy.SetActiveEx(!Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_EQUIPMENT_ALCHEMY));

            btn_pin.OnAccessLimitedClick(ModuleName.MODULE_EQUIP_STRENGTHEN, this.OnClickStrengthen);
            btn_refine.OnAccessLimitedClick(ModuleName.MODULE_EQUIP_REFINE, this.OnClickRefine);
            btn_star_up.OnAccessLimitedClick(ModuleName.MODULE_EQUIP_STAR_UP, this.OnClickStarUp);
            function_btns.SetBtnFunc(3, OnAlchemyClick, ModuleName.MODULE_NAME_EQUIPMENT_ALCHEMY);
        }
        void OnClickStrengthen()
        {
            // Every handler ignores clicks made before any equipment has been bound.
            if (this.equipment != null)
                EquipmentTool.OpenEquipmentStrengthen(this.equipment.uuid);
        }

        void OnAlchemyClick()
        {
            if (this.equipment != null)
            {
                EquipmentTool.OpenEquipmentAlchemy(this.equipment.uuid);
            }
        }

        public void OnClickRefine()
        {
            if (this.equipment != null)
                EquipmentTool.OpenEquipmentRefine(this.equipment.uuid);
        }
        public void OnClickStarUp()
        {
            if (this.equipment != null)
                EquipmentTool.OpenEquipmentStarLift(this.equipment.uuid);
        }

        private void RefreshImpl(DataItemEquipment item)
        {
            this.icon.Show(item);
            equipment_name.SetTextEx(EquipmentTool.GetEquipmentName(item.uuid));
            strengthen_label.SetTextEx(string.Format(StringConstants.LevelTemplate, item.StrengthenLevel));
            // The refine label appears only for refine level 1 or higher.
            if(item.RefineLevel  > 0 ){
                refine_label.SetTextEx(string.Format(Locale.L("ui.treasure.refine.level"), item.RefineLevel));
                refine_label.SetActiveEx(true);
            }else{
                refine_label.SetActiveEx(false);
            }
            desc_equipped_on.SetTextEx(EquipmentTool.GetEquipmentEquippedOnDesc(item.uuid));
            desc_score.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(equipment));
            desc_attr_add.SetTextEx(EquipmentTool.GetEquipmentAttrDesc(item.uuid));
        }


        protected override void OnItemDataUpdated(int i, object d)
        {
            // The slot is stored even when it is null or holds no equipment; in the second case
            // the equipment field and display keep the previously bound item.
            this.slot = d as DataBagSlot;
            if (this.slot == null)
                return;

            var item = this.slot.dataItem as DataItemEquipment;
            if (item != null)
            {
                this.equipment = item;
                RefreshImpl(item);
                // Each time new data is bound, the function buttons are put into their closing
                // state.
                this.function_btns.SetClosing();
            }
        }

    }
}
