/*
 * Draws one row of a list for a GUIVipGiftMain.VipAward, which carries a type and a level.
 * Whenever the list assigns data, the row redraws through one of three branches: daily, weekly or
 * level gifts. Each branch fills the icon slots from the gift's items and picks the claimed marker
 * or the claim button from VIPMan.HasAwarded. Each branch also swaps in a go-charge button when
 * the award level is above the player's VIP level. The claim button sends the type and level to
 * VIPMan, and the go-charge button switches the VIP view to its charge page.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIVIPGiftItem : UIListItem
    {

        public UILabel awardDesc;
        public UnityEngine.Collider getAwardBtn;
        public UnityEngine.Collider goChargeBtn;
        public UnityEngine.GameObject hasAwarded;
        public UILabel hasAwardedLabel;
        public UILabel getAwardBtnLabel;
        public UILabel costCountLabel;
        public UIUnifiedIcon[] icons;
        /// <summary>
        /// Holds the row's current data, replaced on every OnItemDataUpdated. Both click handlers
        /// read it, so they act on whatever data was set last.
        /// </summary>
        private GUIVipGiftMain.VipAward vipAward;

        protected override void OnStart()
        {
            InitEventHandler();
        }


        private void InitEventHandler()
        {
            UIEventUtils.OnClick(getAwardBtn, OnGetAwardClick);
            UIEventUtils.OnClick(goChargeBtn, OnGoChargeClick);
        }

        private void OnGetAwardClick()
        {
            // Sends the award type as its integer value along with the level, the same pair
            // HasAwarded is given when the row is drawn.
            Bean<VIPMan>.Instance.CommitVipAward((int)vipAward.type, vipAward.level);
        }

        private void OnGoChargeClick()
        {
            Bean<VIPMan>.Instance.ChangeViewType(VIPMan.ViewType.Charge);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            vipAward = d as GUIVipGiftMain.VipAward;

            RefreshAward();
        }

        private void RefreshAward()
        {
            // A type other than these three leaves the row showing its previous content.
            if (vipAward.type == GUIVipGiftMain.AwardType.Daily)
            {
                ShowDailyGifts();
            }
            else if (vipAward.type == GUIVipGiftMain.AwardType.Weekly)
            {
                ShowWeeklyGifts();
            }
            else if (vipAward.type == GUIVipGiftMain.AwardType.Level)
            {
                ShowLevelGifts();
            }
        }

        private void ShowDailyGifts()
        {
            ConfVIP.DailyGift gift = Bean<VIPMan>.Instance.GetDailyGiftsByLevel(vipAward.level);
            // The first loop shows one icon per item up to the number of slots, and the second
            // loop hides the slots past the item count. For example, 3 items and 5 icons show
            // slots 0 to 2 and hide 3 and 4. Items beyond the last slot are not shown.
            for (int i = 0; i < icons.Length; i++)
            {
                if (i < gift.items.Length)
                {
                    icons[i].SetActiveEx(true);
                    icons[i].Show(gift.items[i]).SetCount(gift.items[i].bonus_count).Params.SetShowTip(true);
                }
            }

            for (int i = gift.items.Length; i < icons.Length; i++)
                icons[i].SetActiveEx(false);

            awardDesc.SetTextEx(Locale.L("ui.dailygifts.level.desc", vipAward.level));

            var hasAwardedBool = Bean<VIPMan>.Instance.HasAwarded((int)vipAward.type, vipAward.level);
            hasAwarded.SetActiveEx(hasAwardedBool);
            getAwardBtn.SetActiveEx(!hasAwardedBool);
            hasAwardedLabel.SetTextEx(Locale.L("ui.privilege.has.awarded"));

            // This check runs after the claimed state is applied. A level above the player's VIP
            // level therefore hides the claim button even when the gift is unclaimed, leaving the
            // go-charge button in its place.
            if (vipAward.level > Bean<VIPMan>.Instance.GetVIPLevel())
            {
                goChargeBtn.SetActiveEx(true);
                getAwardBtn.SetActiveEx(false);
            }
            else
            {
                goChargeBtn.SetActiveEx(false);
                getAwardBtnLabel.SetTextEx(Locale.L("ui.gifts.get.label"));
            }

            // Daily gifts show no cost, so the cost label is hidden in every case.
            costCountLabel.SetActiveEx(false);
        }

        private void ShowWeeklyGifts()
        {
            ConfVIP.WeeklyGift gift = Bean<VIPMan>.Instance.GetWeeklyGiftsByLevel(vipAward.level);

            for (int i = 0; i < icons.Length; i++)
            {
                if (i < gift.items.Length)
                {
                    icons[i].SetActiveEx(true);
                    icons[i].Show(gift.items[i]).SetCount(gift.items[i].bonus_count).Params.SetShowTip(true);
                }
            }

            for (int i = gift.items.Length; i < icons.Length; i++)
                icons[i].SetActiveEx(false);

            // The description here is a locale key taken from weekly_gifts of the ConfVIP record
            // keyed by this level, not a fixed key.
            awardDesc.SetTextEx(Locale.L(Config.ReadFullDict<ConfVIP>()[vipAward.level].weekly_gifts.desc));

            var hasAwardedBool = Bean<VIPMan>.Instance.HasAwarded((int)vipAward.type, vipAward.level);
            hasAwarded.SetActiveEx(hasAwardedBool);
            getAwardBtn.SetActiveEx(!hasAwardedBool);
            hasAwardedLabel.SetTextEx(Locale.L("ui.gifts.has.buy"));

            if (vipAward.level > Bean<VIPMan>.Instance.GetVIPLevel())
            {
                goChargeBtn.SetActiveEx(true);
                getAwardBtn.SetActiveEx(false);
            }
            else
            {
                goChargeBtn.SetActiveEx(false);
                getAwardBtnLabel.SetTextEx(Locale.L("ui.gifts.buy"));
            }

            // The cost is visible only while the gift is unclaimed, but its text is set either
            // way.
            costCountLabel.SetActiveEx(!hasAwardedBool);
            costCountLabel.SetTextEx(Config.ReadFullDict<ConfVIP>()[vipAward.level].weekly_gifts.cost.cost_count);
        }

        private void ShowLevelGifts()
        {
            ConfVIP.LevelGift gift = Bean<VIPMan>.Instance.GetLevelGiftsByLevel(vipAward.level);

            for (int i = 0; i < icons.Length; i++)
            {
                if (i < gift.items.Length)
                {
                    icons[i].SetActiveEx(true);
                    icons[i].Show(gift.items[i]).SetCount(gift.items[i].bonus_count).Params.SetShowTip(true);
                }
            }

            for (int i = gift.items.Length; i < icons.Length; i++)
                icons[i].SetActiveEx(false);

            // The same level is passed as both arguments of the locale string.
            awardDesc.SetTextEx(Locale.L("ui.levelgifts.level.desc", vipAward.level, vipAward.level));

            var hasAwardedBool = Bean<VIPMan>.Instance.HasAwarded((int)vipAward.type, vipAward.level);
            hasAwarded.SetActiveEx(hasAwardedBool);
            getAwardBtn.SetActiveEx(!hasAwardedBool);
            hasAwardedLabel.SetTextEx(Locale.L("ui.gifts.has.buy"));

            if (vipAward.level > Bean<VIPMan>.Instance.GetVIPLevel())
            {
                goChargeBtn.SetActiveEx(true);
                getAwardBtn.SetActiveEx(false);
            }
            else
            {
                goChargeBtn.SetActiveEx(false);
                getAwardBtnLabel.SetTextEx(Locale.L("ui.gifts.buy"));
            }

            // As with weekly gifts, the cost shows only before claiming; here it is read from
            // level_gifts of the same ConfVIP record.
            costCountLabel.SetActiveEx(!hasAwardedBool);
            costCountLabel.SetTextEx(Config.ReadFullDict<ConfVIP>()[vipAward.level].level_gifts.cost.cost_count);
        }

        public override bool IsRightItemForData(object d)
        {
            // Lets the list bind this row only to VipAward data, the type OnItemDataUpdated casts
            // to.
            return d is GUIVipGiftMain.VipAward;
        }
    }
}
