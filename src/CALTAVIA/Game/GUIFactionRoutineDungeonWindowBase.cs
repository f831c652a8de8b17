/*
 * Shared base for the faction routine dungeon windows. It wires the settings, ranking and
 * remaining-challenges buttons, shows the business hours, and handles buying extra challenge
 * chances. Subclasses supply the commands that the settings and ranking buttons open, and they
 * call the protected Set helpers to refresh labels. A purchase runs from
 * TryBuyAdditionalChallengeChance through a cost dialog to BuyAdditionalChallengeChance. The
 * manager's BoughtAdditionalChallenge event, subscribed only while the window is shown, then
 * updates the count and runs the callback stored for that purchase.
 */
using CALTAVIA.Unity;
using System;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
    public abstract class GUIFactionRoutineDungeonWindowBase : GUIWindow
    {
        // FIELDS ////////////////////////////////////////////////////////////////////////////

        [SerializeField]
        private UILabel labelBusinessHour;

        [SerializeField]
        private GameObject goRemainingChallenges;

        [SerializeField]
        private UILabel labelRemainingChallenges;

        [SerializeField]
        private Collider buttonSettings;

        [SerializeField]
        private Collider buttonRemainingChallenges;

        [SerializeField]
        private Collider buttonMemberRanking;

        /// <summary>
        /// Static, so every window of every subclass shares the formatted hours, and they are built
        /// only while the cached value is empty.
        /// </summary>
        private static string businessHourText;

        /// <summary>
        /// TryBuyAdditionalChallengeChance sets this only when it reaches the cost dialog, and
        /// OnBoughtAddtionalChallenge invokes it after updating the count label.
        /// </summary>
        private Action boughtAdditionalChallengeCallback;

        // VIRTUALS //////////////////////////////////////////////////////////////////////////
        protected abstract CmdBase CmdSettings { get; }

        /// <summary>
        /// Subclasses return the command that the ranking button navigates to; the settings button
        /// uses CmdSettings the same way.
        /// </summary>
        protected abstract CmdBase CmdRankings { get; }

        protected override void OnInit()
        {
            base.OnInit();

            buttonRemainingChallenges.OnClick(OnClickButtonRemainingChallenges);
            buttonMemberRanking.OnClick(OnClickButtonMemberRanking);
            buttonSettings.OnClick(OnClickButtonSettings);
        }

        protected override void OnShow()
        {
            base.OnShow();

            Bean<FactionRoutineDungeonMan>.Instance.BoughtAdditionalChallenge += OnBoughtAddtionalChallenge;

            // The settings button appears only when the local user may change the routine dungeon
            // settings, and this is checked again on every show.
            buttonSettings.SetActiveEx(Bean<LocalUserFactionMan>.Instance.CanChangeRoutineDungeonSettins);
        }

        protected override void OnHide()
        {
            base.OnHide();

            Bean<FactionRoutineDungeonMan>.Instance.BoughtAdditionalChallenge -= OnBoughtAddtionalChallenge;
        }

        // EVENT HANDLERS //////////////////////////////////////////////////////////////////

        protected virtual void OnClickButtonRemainingChallenges()
        {
            // No callback is passed, so a purchase started from this button only refreshes the
            // remaining-challenges label.
            TryBuyAdditionalChallengeChance(null);
        }

        protected virtual void OnClickButtonMemberRanking()
        {
            Bean<UIMan>.Instance.NavigateShow(CmdRankings, null);
        }

        protected void OnClickButtonSettings()
        {
            Bean<UIMan>.Instance.NavigateShow(CmdSettings, null);
        }

        // UTILITIES ///////////////////////////////////////////////////////////////////////

        protected virtual void SetLabelBusinessHour()
        {
            if (string.IsNullOrEmpty(businessHourText))
            {
                businessHourText = FactionUITool.RoutineDungeon.FormBusinessHourText();
            }
            labelBusinessHour.SetTextEx(businessHourText);
        }

        protected virtual void SetRemainingChallengeActive()
        {
            // The remaining-challenges group is visible only while the manager reports battle
            // hour.
            goRemainingChallenges.SetActiveEx(ShouldShowButtonBuyAdditionalChallenges());
        }

        protected virtual void SetLabelRemainingChallenge()
        {
            labelRemainingChallenges.SetTextEx(Bean<FactionRoutineDungeonMan>.Instance.RemainingChallenges);
        }

        protected void TryBuyAdditionalChallengeChance(Action callback)
        {
            FactionRoutineDungeonMan man = Bean<FactionRoutineDungeonMan>.Instance;

            // The checks run in this order: no purchasable chances left shows an error, an
            // insufficient VIP level shows the VIP prompt, and a missing cost silently does
            // nothing. The callback is stored and the dialog shown only after all three checks
            // pass.
            if (!man.HasChallengeChancesLeftForPurchase)
            {
                UIUtils.ShowSystemErrorMessage(FactionRoutineDungeonStrings.NoMoreChances);
                return;
            }

            StringBuilder sb = null;

            if (!man.IsVipLevelEnoughToBuyNextChallengeChance)
            {
                ConfVIP.PrivilegeType privType = ConfVIP.PrivilegeType.FACTION_ROUTINE_DUNGEON_EXTRA_DRILL;
                string title = FactionRoutineDungeonStrings.VipLimit;

                string content = FactionRoutineDungeonStrings.VipInsufficient;
                // The VIP level that unlocks more of this privilege is formatted into the message;
                // for example, a returned level of 5 fills the template's first placeholder with
                // 5.
                int needVipLevel = Bean<VIPMan>.Instance.GetMorePrivilegesLevel(privType);
                sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat(content, needVipLevel);
                content = sb.ToString();
                ObjectPool<StringBuilder>.Dealloc(sb);

                CostOrConditionCheckTool.CheckVipPrivilege(privType, content, title);

                return;
            }

            ConfCost cost = man.NextChallengeChanceCost;
            if (cost == null)
            {
                return;
            }

            // Stored only here, after every check has passed, so an early return leaves the
            // previously stored callback in place.
            boughtAdditionalChallengeCallback = callback;

            string currName = Bean<CurrencyMan>.Instance.GetCurrencyName(cost.cost_type);

            string template = FactionRoutineDungeonStrings.BuyChallengeChance;
            sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            // Placeholder 0 receives the amount and placeholder 1 the currency name; a cost of 50
            // in a currency named Gems fills them in that order.
            sb.AppendFormat(template, cost.cost_count, currName);
            string message = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);

            DialogConsumeCost dialog = new DialogConsumeCost();
            dialog.Cost = cost;
            dialog.Message = message;
            // Nothing is bought until the player confirms the dialog.
            dialog.ClickButtonYes += BuyAdditionalChallengeChance;
            dialog.Show();
        }

        private void OnBoughtAddtionalChallenge(object sender, EventArgs e)
        {
            SetLabelRemainingChallenge();

            if (boughtAdditionalChallengeCallback != null)
            {
                boughtAdditionalChallengeCallback();
            }
        }

        private bool ShouldShowButtonBuyAdditionalChallenges()
        {
            return Bean<FactionRoutineDungeonMan>.Instance.IsInBattleHour;
        }

        private void BuyAdditionalChallengeChance(object sender, EventArgs e)
        {
            // The cost is fetched from the manager again, and CheckCostAndCondition with
            // confirmation must pass before the manager's buy call is made.
            ConfCost cost = Bean<FactionRoutineDungeonMan>.Instance.NextChallengeChanceCost;
            bool needConfirm = true;
            if (!CostOrConditionCheckTool.CheckCostAndCondition(cost, needConfirm))
            {
                return;
            }

            Bean<FactionRoutineDungeonMan>.Instance.BuyAdditionalChallengeChance();
        }

    }
}
