/*
 * Renders one faction row in a join list and keeps its apply, cancel and full-house controls in
 * step with the player's application state. OnItemDataUpdated stores the faction uuid and fills
 * the labels. The status event, subscribed while the row is enabled, then switches buttons only
 * for that uuid. Join checks the penalty, records no-approval factions on the join window so it
 * can open the faction screen after membership, and applies through LocalUserFactionMan. Cancel
 * withdraws the application.
 */
using CALTAVIA.Unity;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionJoinListItem : UIListItem
    {
        public enum LabelNumberDiaplay
        {
            Ranking,
            ShortId
        }

        [SerializeField]
        private LabelNumberDiaplay numberDisplay = LabelNumberDiaplay.Ranking;

        [SerializeField]
        private GUIFactionBadge badge;

        [SerializeField]
        private UILabel labelNumber;

        [SerializeField]
        private UISprite spriteEmblem;

        [SerializeField]
        private UILabel labelName;

        [SerializeField]
        private UILabel labelLevel;

        [SerializeField]
        private UILabel labelMaster;

        [SerializeField]
        private UILabel labelMemberCount;

        [SerializeField]
        private UILabel labelRestrictions;

        [SerializeField]
        private UILabel labelManifesto;

        [SerializeField]
        private GameObject goFullHouse;

        [SerializeField]
        private Collider buttonJoin;

        [SerializeField]
        private Collider buttonCancel;

        /// <summary>
        /// Uuid of the faction last bound to this row; status events for any other uuid are
        /// ignored.
        /// </summary>
        private long factionId;

        void Start()
        {
            UIEventUtils.OnClick(this.buttonJoin, OnClickButtonJoin);
            UIEventUtils.OnClick(this.buttonCancel, OnClickButtonCancel);
        }

        /// <summary>
        /// The subscription follows the enabled state, so disabled rows do not update their
        /// buttons.
        /// </summary>
        protected override void OnEnable()
        {
            LocalUserFactionMan man = Bean<LocalUserFactionMan>.Instance;
            man.UpdatedApplicationStatus += OnApplicationStatusChange;
        }

        private void OnDisable()
        {
            LocalUserFactionMan man = Bean<LocalUserFactionMan>.Instance;
            man.UpdatedApplicationStatus -= OnApplicationStatusChange;
        }

        private void OnApplicationStatusChange(object sender, FactionApplicationEventArgs e)
        {
            if (null == e || e.FactionId != this.factionId) return;
            if (e.EventType == FactionApplicationEventArgs.Type.Added)
            {
                SetButtonState(ButtonState.ButtonCancelOn);
            }
            else if (e.EventType == FactionApplicationEventArgs.Type.Cancelled)
            {
                // After a cancel the faction is looked up again; a missing faction, or one with no
                // free slot, shows the full-house label instead of apply.
                DataFaction faction = Bean<FactionMan>.Instance.GetFactionForApplication(this.factionId);
                bool hasQuota = null != faction && !faction.IsFullHouse;
                SetButtonState(hasQuota ? ButtonState.ButtonApplyOn : ButtonState.LabelFullHouseOn);
            }
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            DataFaction faction = d as DataFaction;
            if (null == faction) return;

            this.factionId = faction.Uuid;

            int number = 0;
            if (this.numberDisplay == LabelNumberDiaplay.Ranking)
            {
                number = faction.Ranking;
            }
            else if (this.numberDisplay == LabelNumberDiaplay.ShortId)
            {
                number = faction.Alias;
            }
            // Zero or negative numbers display as "-".
            this.labelNumber.SetTextEx(number > 0 ? number.ToString() : "-");
            this.labelName.SetTextEx(faction.Name);
            this.labelLevel.SetTextEx(faction.Level);
            this.labelMaster.SetTextEx(faction.Master.Name);
            if (null != this.badge)
            {
                this.badge.Setup(faction.Badge);
            }
            StringBuilder memberCountBuilder = ObjectPool<StringBuilder>.Alloc();
            memberCountBuilder.Length = 0;
            // Builds a member count such as "12/30" with a pooled builder that is cleared first
            // and returned afterwards.
            memberCountBuilder.Append(faction.CurrentMemberCount);
            memberCountBuilder.Append("/");
            memberCountBuilder.Append(faction.MaxMemberCount);
            this.labelMemberCount.SetTextEx(memberCountBuilder.ToString());
            ObjectPool<StringBuilder>.Dealloc(memberCountBuilder);

            FactionRecruitConditions recruitConditions = faction.RecruitConditions;
            this.labelRestrictions.SetTextEx(FactionUITool.LiteralizeRecruitConditions(FactionUITool.ConditionsLiteralizationSituation.Join, recruitConditions));
            this.labelManifesto.SetTextEx(null != recruitConditions ? recruitConditions.Manifesto : string.Empty);

            // Full house wins over a pending application, which wins over apply, so a full faction
            // never shows cancel here.
            if (faction.IsFullHouse)
            {
                SetButtonState(ButtonState.LabelFullHouseOn);
            }
            else if (Bean<LocalUserFactionMan>.Instance.IsApplyingFor(faction.Uuid))
            {
                SetButtonState(ButtonState.ButtonCancelOn);
            }
            else
            {
                SetButtonState(ButtonState.ButtonApplyOn);
            }
        }

        private void OnClickButtonJoin()
        {
            // With a penalty in effect the click does nothing more.
            if (Bean<LocalUserFactionMan>.Instance.CheckPenaltyInEffect(true))
            {
                return;
            }

            DataFaction faction = Bean<FactionMan>.Instance.GetFactionForApplication(this.factionId);
            // Only factions whose conditions don't require manual approval are recorded;
            // GUIFactionJoin.OnGainedMembership compares this uuid to decide whether to open the
            // faction screen. The apply itself is sent either way.
            if (null != faction && null != faction.RecruitConditions && !faction.RecruitConditions.RequiresManualApproval)
            {
                GUIFactionJoin window = Bean<UIMan>.Instance.architectureMan.GetWindow(WindowID.WinFactionJoin) as GUIFactionJoin;
                if (null != window)
                {
                    window.LastAppliedFreeJoinFactionUuid = factionId;
                }
            }

            Bean<LocalUserFactionMan>.Instance.ApplyFor(this.factionId);
        }

        private void OnClickButtonCancel()
        {
            Bean<LocalUserFactionMan>.Instance.CancelApplication(this.factionId);
        }

        private void SetButtonState(ButtonState state)
        {
            // Each control is shown when its bit is set, so None hides all three and each state
            // used here shows exactly one control.
            this.goFullHouse.SetActiveEx((state & ButtonState.LabelFullHouseOn) != 0);
            this.buttonJoin.SetActiveEx((state & ButtonState.ButtonApplyOn) != 0);
            this.buttonCancel.SetActiveEx((state & ButtonState.ButtonCancelOn) != 0);
        }

        /// <summary>
        /// The display states alias the situation bits: full house to the label, can-apply to the
        /// join button, applying to the cancel button.
        /// </summary>
        [System.Flags]
        private enum ButtonState
        {
            None = 0x0,
            LabelFullHouseOn = FullHouse,
            ButtonApplyOn = CanApply,
            ButtonCancelOn = Applying,

            FullHouse = 0x1 << 0,
            CanApply = 0x1 << 1,
            Applying = 0x1 << 2,
        }
    }
}
