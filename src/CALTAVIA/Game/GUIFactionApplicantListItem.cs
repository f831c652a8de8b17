/*
 * A list row that shows one faction applicant's portrait, name, level, fight power and online
 * status, with buttons to approve or deny the application. OnItemDataUpdated stores the applicant
 * in player. Each click handler first checks that the local user may recruit, then passes that
 * stored applicant to ReplyToApplication.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionApplicantListItem : UIListItem
    {
        // Auto generated C# fields
        [SerializeField]
        private UIUnifiedIcon heroIcon;

        [SerializeField]
        private UILabel labelName;

        [SerializeField]
        private UILabel labelLevel;

        [SerializeField]
        private UILabel labelLastSeenAt;

        [SerializeField]
        private UILabel labelFightPower;

        [SerializeField]
        private Collider buttonApprove;

        [SerializeField]
        private Collider buttonDeny;
        
        /// <summary>
        /// The applicant last bound by OnItemDataUpdated; both click handlers reply for this
        /// applicant, so it has to be set before a button is pressed.
        /// </summary>
        private DataFactionApplicant player;

        /// <summary>
        /// Clicks are wired once at start, not on each data update. A recycled row bound to another
        /// applicant therefore only swaps player, and the same handlers act on the new one.
        /// </summary>
        protected override void OnStart()
        {
            UIEventUtils.OnClick(buttonApprove, OnClickButtonApprove);
            UIEventUtils.OnClick(buttonDeny, OnClickButtonDeny);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            DataFactionApplicant dataPlayer = d as DataFactionApplicant;
            // Null data, or data of another type, is ignored, and the row keeps showing the
            // previous applicant.
            if (null == dataPlayer)
            {
                return;
            }

            player = dataPlayer;

            if (null != heroIcon)
            {
                // The VIP frame parameters are set before Show, so the portrait is drawn with this
                // applicant's VIP level.
                heroIcon.Params.HasVipFrame = true;
                heroIcon.Params.VipLevel = player.VipLevel;

                heroIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(FactionUITool.ViewMainHero(dataPlayer));
            }

            labelName.SetTextEx(dataPlayer.Name);
            labelFightPower.SetTextEx(dataPlayer.FightPower);
            labelLevel.SetTextEx(dataPlayer.Level);
            labelLastSeenAt.SetTextEx(RemotePlayerTool.GetOnlineStatusText(dataPlayer.IsOnline, dataPlayer.LastLogoutAt));
        }

        private void OnClickButtonApprove()
        {
            // Both buttons share this permission gate; without the right, an error message is
            // shown and no reply is sent.
            if (!Bean<LocalUserFactionMan>.Instance.CanRecruitNewMember)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Recruit.NoAuthToRecruit);
                return;
            }

            // true approves the application; the deny handler below sends false.
            Bean<LocalUserFactionMan>.Instance.ReplyToApplication(player, true);
        }

        private void OnClickButtonDeny()
        {
            if (!Bean<LocalUserFactionMan>.Instance.CanRecruitNewMember)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Recruit.NoAuthToRecruit);
                return;
            }
            
            Bean<LocalUserFactionMan>.Instance.ReplyToApplication(player, false);
        }
    }
}
