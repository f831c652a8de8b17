/*
 * A clickable card icon that records which item config it stands for and, when bShowCardInfo is
 * set, opens that item's info on click. The three SetCardInfo overloads fill it from an explicit
 * owned and needed count, from a cost entry whose owned amount is read from ItemMan, or from a
 * config alone. Init must be called before the click does anything.
 */
using UnityEngine;
using System;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICard : GUIView
    {
        public int Count { get; set; }

        public UIUnifiedIcon icon;

        protected ConfItem confCardItem;

        protected bool bShowCardInfo = true;
        
        public ConfItem CardItemConfig { get { return confCardItem; } }

        public void Init()
        {
            UIEventUtils.OnClick(CacheGameObject, OnShowCardInfo);
        }

        public void SetCardInfo(int ownCount, int needCount, ConfItem confItemCard)
        {
            // Count holds the needed amount, not the owned one.
            Count = needCount;
            confCardItem = confItemCard;
            icon.ShowEx(confItemCard);
            icon.SetText(UIUnifiedIcon.LabelUsage.Count, ownCount.ToString());
            icon.SetDarken(ownCount <= 0);
        }

        public void SetCardInfo(ConfCost cost)
        {
            long own = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
            icon.Show(cost);
            icon.SetCount(own, cost.cost_count);
            // The icon is dimmed when the held amount is short of the cost, e.g. 2 held for a cost
            // of 3.
            if (own >= cost.cost_count)
            {
                icon.SetDarkenEx(false);
            }
            else
            {
                icon.SetDarkenEx(true);
            }
            if (icon.LabelSlots != null && icon.LabelSlots.Length > 0 )
            {
                // The first label slot is kept undimmed even when the icon is darkened.
                icon.LabelSlots[0].SetDarken(false);
            }
            // The config is looked up from the cost id so that a click opens the matching item.
            confCardItem = Config.Get<ConfItem>(cost.cost_id);
        }

        public void SetCardInfo(ConfItem confItemCard)
        {
            confCardItem = confItemCard;
            icon.Show(confItemCard);
        }



        private void OnShowCardInfo()
        {
            if (bShowCardInfo)
            {
                // A SetCardInfo call must come first, because confCardItem is null until then.
                ItemTool.OpenItemInfo(confCardItem.id);
            }
        }
    }
}
