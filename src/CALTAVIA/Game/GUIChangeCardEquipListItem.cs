/*
 * One row of the change-card list. It binds a bag slot to an icon, and its put-on button either
 * deletes the card, if it has expired, or asks the item manager to put it on. The button acts on
 * the slot stored in OnItemDataUpdated, so a reused row acts on its latest data.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIChangeCardEquipListItem : UIListItem
    {
        public UIUnifiedIcon icon;
        public GameObject btnPutOn;
        public UILabel btnLabel;
        public UILabel nameLabel;
        public UILabel descLabel;
        private DataItem itemData;

        private DataBagSlot slot;

        /// <summary>
        /// Only DataBagSlot values match this row, which is what the equip list puts into its
        /// provider.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return d is DataBagSlot;
        }

        protected override void OnStart()
        {
            InitEventHandler();
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            // A value that is not a slot leaves slot null, so the icon keeps its previous content
            // and the put-on button does nothing.
            slot = d as DataBagSlot;
            if (slot != null)
            {
                DataItem item = slot.dataItem;
                itemData = item;
       
                if (icon != null)
                {
                    icon.Params.HasNew = slot.isNew;
                    icon.Params.HasInfoDialog = false;
                    // The count label shows only for stackable items, those with a pile_limit
                    // above 1; a limit of 1 hides it.
                    icon.ShowEx(item)
                        .SetCount(item.count)
                        .SetName(item.NameWithColor)
                        .SetDescription(item.Desc)
                        .SetTextActive(UIUnifiedIcon.LabelUsage.Count, item.Conf.pile_limit > 1);
                }
            }
        }


        private void InitEventHandler()
        {
            btnPutOn.OnClick(OnClickPutOn);
        }

        private void OnClickPutOn()
        {
            if (slot != null)
            {
                DataItem d = slot.dataItem;
                if (d != null)
                {
                    // An expired card is removed with its whole count instead of being put on;
                    // both calls identify the item by its uuid.
                    if (Bean<ItemMan>.Instance.IsItemExpired(d))
                    {
                        Bean<ItemMan>.Instance.DeleteExpiredItem(d.uuid, d.count);
                    }
                    else
                    {
                        Bean<ItemMan>.Instance.PutOnChangeCard(d.uuid);
                    }
                }
            }
        }
    }
}
