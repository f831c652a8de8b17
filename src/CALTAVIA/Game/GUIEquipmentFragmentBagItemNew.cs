/*
 * Bag list row for an equipment fragment. OnItemDataUpdated accepts a bag slot, keeps the slot and
 * its fragment, and redraws the name, icon, compose progress text and slider. The icon and two
 * buttons send events carrying the fragment through the bag info looked up from the stored slot.
 * Only one of the two buttons is shown, chosen by whether that bag info reports the fragment's
 * condition as satisfied.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIEquipmentFragmentBagItemNew : UILayoutViewItem {

        public UIUnifiedIcon icon;
        public UILabel fragment_name;
        public UILabel progress_label;
        public UISlider progress;
        public GameObject btnGetFragment;
        public GameObject btnCompose;

        DataItemEquipmentFragment fragment;
        DataBagSlot slot;
        /// <summary>
        /// Looked up again on every access, so events always go to the bag info of the most
        /// recently bound slot.
        /// </summary>
        BagItemInfo BagInfo { get { return ItemTool.GetBagInfo(slot); } }

        /// <summary>
        /// Lets the layout pick this row type only for slots that hold an equipment fragment.
        /// </summary>
        public override bool IsRightItemForData(object d, int level) {
            var slot = d as DataBagSlot;
            return slot != null && slot.dataItem is DataItemEquipmentFragment;
        }

        void OnClick() {
            BagInfo.SendEvent("OnClickItem", fragment);
        }
        protected override void OnStart () {
            InitEventHandler();
        }

        void InitEventHandler() {
            icon.OnClickIcon += OnClick;
            UIEventUtils.OnClick(btnGetFragment, () => {
                BagInfo.SendEvent("OnClickItemUse", fragment);
            });
            UIEventUtils.OnClick(btnCompose, () => {
                BagInfo.SendEvent("OnClickItemUseSatisfyCondition", fragment);
            });

        }

        void RefreshImpl(DataItemEquipmentFragment item) {
            var equipment_conf = Config.Get<ConfItemEquipment>(item.ConfFragment.target_equipment_id);
            // The whole redraw is skipped when the fragment's target equipment has no config.
            if(equipment_conf == null) return;

            fragment_name.SetTextEx(item.NameWithColor);
            icon.Show(item.Conf);
            progress_label.SetTextEx(EquipmentTool.GetEquipmentFragmentComposeProgressDesc(item.id));
            progress.SetSliderValueEx(EquipmentTool.GetEquipmentFragmentComposeProgress(item.id));

            // The compose button shows when the condition is satisfied; otherwise the get-fragment
            // button shows in its place.
            if(BagInfo.HasConditionSatisfied(fragment)) {
                btnCompose.SetActiveEx(true);
                btnGetFragment.SetActive(false);
            }
            else {
                btnCompose.SetActiveEx(false);
                btnGetFragment.SetActive(true);
            }
        }


        protected override void OnItemDataUpdated(int i, object d) {
            slot = d as DataBagSlot;
            if(slot == null)
                return;
            var data = slot.dataItem as DataItemEquipmentFragment;
            if(data != null) {
                // Stored before RefreshImpl because both the condition check and the click
                // handlers read this field.
                fragment = data; 
                RefreshImpl(data);
            }
        }

    }
}
