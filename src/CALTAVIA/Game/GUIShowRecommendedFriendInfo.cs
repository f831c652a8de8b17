/*
 * Dialog that presents one recommended player from its opening Cmd and lets the user accept or
 * reject adding them. OnRefresh copies the command's PlayerInfo into PlayerInfo_ and, when it is
 * set, shows the player's hero icon with an abbreviated name and fight power. Accept sends a
 * friend request and records the recommendation mark. All three buttons end in OnClickClose, which
 * broadcasts a tutorial check and then finishes the window.
 */
using Log = CALTAVIA.LogMan;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIShowRecommendedFriendInfo : GUIWindow
    {
        /// <summary>
        /// Opening command. The parameterless constructor leaves PlayerInfo null, and then no icon
        /// is drawn and accept sends nothing.
        /// </summary>
        public class Cmd : CmdBase
        {
            public DataRemotePlayer PlayerInfo = null;

            public Cmd() : base(CmdID.CmdDialogFriendRecommendation)
            {
            }

            public Cmd(DataRemotePlayer player_info) : base(CmdID.CmdDialogFriendRecommendation)
            {
                PlayerInfo = player_info;
            }
        }

        public Cmd Command
        {
            get { return this.GetCmd<Cmd>(); }
        }

        public UIUnifiedIcon HeroIcon;
        public UILabel PanelTitle;
        public UILabel PowerTitle;
        public UILabel LabelAccept;
        public UILabel LabelReject;
        public UILabel LabelInfoText;

        public Collider ButtonClose;
        public Collider ButtonAccept;
        public Collider ButtonReject;

        DataRemotePlayer PlayerInfo_;
        
        protected override void OnInit()
        {
            base.OnInit();
            InitUIData();
            InitUIEvent();
        }
        private void InitUIData()
        {
            PanelTitle.SetTextEx(Locale.L("ui.recommended.friend.panel.title"));
            PowerTitle.SetTextEx(Locale.L("ui_friend_list_fight_power_title"));
            LabelAccept.SetTextEx(Locale.L("ui_friend_new_friend_ask_list_button_agree"));
            LabelReject.SetTextEx(Locale.L("ui_friend_new_friend_ask_list_button_refuse"));

            LabelInfoText.SetTextEx(Locale.L("ui.recommended.friend.info.text"));
        }

        private void InitUIEvent()
        {
            ButtonClose.OnClick(OnClickClose);
            ButtonAccept.OnClick(OnClickAccept);
            ButtonReject.OnClick(OnClickReject);
        }

        protected override void OnBeforeDestroy()
        {
            // Clears the click handlers wired in InitUIEvent before the window is destroyed.
            ButtonClose.ResetOnClick();
            ButtonAccept.ResetOnClick();
            ButtonReject.ResetOnClick();

            base.OnBeforeDestroy();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh ();

            Cmd cmd = Command;

            PlayerInfo_ = cmd.PlayerInfo;

            // When PlayerInfo is null, the icon keeps whatever it showed before.
            if (PlayerInfo_ != null)
            {
                this.HeroIcon.Show(new HeroIconViewData(PlayerInfo_))
                                .SetName(RemotePlayerTool.GetRemoteNameAbbr(PlayerInfo_), UIUnifiedIcon.Kth._1)
                                .SetCount(PlayerInfo_.FightPower, UIUnifiedIcon.Kth._1);
            }
        }

        void OnClickClose()
        {
            Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
            this.Finish();
        }

        void OnClickAccept()
        {
            // Without player info, accept only closes the dialog.
            if (PlayerInfo_!= null)
            {
                Bean<FriendMan>.Instance.SendAddFriendRequest(PlayerInfo_.PlayerId);
                Bean<FriendMan>.Instance.AddRecommendedInDungeonMark(PlayerInfo_);
            }

            // Accept, reject and close share this path, so the tutorial check broadcast happens
            // whichever button is pressed.
            OnClickClose();
        }

        void OnClickReject()
        {
            OnClickClose();
        }
    }
}
