/*
 * Shows the marriage page of a remote player's info window, with the player on the left, the
 * spouse on the right, and the marriage rank. Show hides both sides, then GetData fills the right
 * side either from the host's own info or from an async request, and the left side is filled from
 * Player. A reply that arrives after Hide is dropped through the waiting flag.
 */
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIRemotePlayerInfoPageMarryMate : GUIRemotePlayerInfoPage
    {
        [SerializeField]
        UILabel labelMarryRank;

        [SerializeField]
        GUIRemotePlayerMateInfo leftPlayer;

        [SerializeField]
        GUIRemotePlayerMateInfo rightPlayer;

        public GameObject btnMateInfo;

        /// <summary>
        /// waiting is true between a spouse request and its reply; player holds the fetched spouse
        /// for the mate-info button.
        /// </summary>
        bool waiting;
        DataRemotePlayerTroop player;

        public override void OnWindowInit()
        {
            base.OnWindowInit();
            btnMateInfo.OnClick(OnMateInfoClick);
        }

        /// <summary>
        /// Switches the window to the fetched spouse; this does nothing while the reply is pending
        /// or when the spouse is the local player, because player stays null in both cases.
        /// </summary>
        void OnMateInfoClick()
        {
            if(player != null)
            {
                Window.SetPlayerInfo(player);
            }
        }

        public override void OnWindowHide()
        {
            base.OnWindowHide();
        }

        public override void Clear()
        {
            base.Clear();
            leftPlayer.Clear();
            rightPlayer.Clear();
            SetupBlank();
        }

        public override void Show()
        {
            base.Show();
            SetupWaiting();
            GetData();
            if(Player == null)
            {
                return;
            }
            SetupLeftPlayer(Player);
            labelMarryRank.SetTextEx(Locale.L("ui.wedding.main.marry.rank",new object[]{Player.MarriedRank}));
        }

        public override void Hide()
        {
            base.Hide();
            waiting = false;
            leftPlayer.Clear();
            rightPlayer.Clear();
        }

        protected override void Setup()
        {
            base.Setup();
            SetupBlank();
        }

        void GetData()
        {
            waiting = true;
            player = null;
            if(Player == null)
            {
                waiting = false;
                SetupBlank();
                return;
            }

            // When the spouse is the local player, no request is sent and the host's info fills
            // the right side.
            if(Player.MarriedMate == PlayerId.Self)
            {
                SetupRightSelf();
            }
            else
            {
                Bean<RemotePlayerMan>.Instance.RequestSimplePlayerData(Player.MarriedMate, OnRecvData);
            }
        }

        void OnRecvData(DataRemotePlayerTroop player)
        {
            // Replies that arrive after Hide, or after GetData found no Player, are ignored.
            if(!waiting)
            {
                return;
            }
            this.player = player;
            waiting = false;
            SetupRightPlayer(player);
        }

        private void HideAll()
        {
            leftPlayer.SetActiveEx(false);
            rightPlayer.SetActiveEx(false);
        }

        private void SetupWaiting()
        {
            HideAll();
        }

        private void SetupBlank()
        {
            HideAll();
        }

        private void SetupLeftPlayer(DataRemotePlayerTroop info)
        {
            leftPlayer.SetActiveEx(true);
            leftPlayer.Setup(info, Player.MarryRingExp);
        }

        private void SetupRightPlayer(DataRemotePlayerTroop info)
        {
            rightPlayer.SetActiveEx(true);
            rightPlayer.Setup(info, Player.MarriedMateRingExp);
        }

        private void SetupRightSelf()
        {
            rightPlayer.SetActiveEx(true);
            rightPlayer.Setup(Client.PlayerInfoManager.Instance.GetHostPlayerInfo(), Player.MarriedMateRingExp);
        }
    }
}
