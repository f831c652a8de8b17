/*
 * Subscribes once, at initialisation, to room, invite, user and sync events and turns each one
 * into a UI reaction. A successful entry opens the matching room window. A lock request, a logout
 * or going offline toggles two UIBlackboard navigation flags. It also closes the group-change
 * window, shows toasts for sent invites and convenes, and offers a fast-enter dialog when entering
 * a dungeon fails. Handlers read DataRun.roomData at the moment their event fires.
 */
using CALTAVIA.Net;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public class RoomCallBack:Bean<RoomCallBack>
    {

        /// <summary>
        /// Each call adds the handlers again, since += does not check for an existing subscription
        /// of the same method.
        /// </summary>
        public override void OnInit()
        {

            RoomMan roomMan = Bean<RoomMan>.Instance;
            roomMan.OnRoomEnter += OnRoomEnter;
            roomMan.OnRoomNeedLock += OnRoomNeedLock;
            roomMan.OnDuplicateChange += OnDuplicateChange;

            InviteMan inviteMan = Bean<InviteMan>.Instance;
            inviteMan.OnSendRoomInvite += OnSendInvite;
            inviteMan.OnSendConvene += OnSendConvene;

            roomMan.OnDuplicateEnterFailed += OnDuplicateEnterFailed;

            UserMan userMan = Bean<UserMan>.Instance;

            userMan.OnUserLogout += RecvRoleLogout;

            SyncLayer syncLayer = Bean<SyncLayer>.Instance;
            syncLayer.OnUserOffline += ProcessUserOffline;

        }

        /// <summary>
        /// Logout always unlocks, so the main-menu return and the currency jump-out are enabled
        /// again.
        /// </summary>
        private void RecvRoleLogout()
        {
            OnRoomNeedLock(false);
        }

        /// <summary>
        /// The reject reason is ignored; any offline event unlocks the same way a logout does.
        /// </summary>
        private void ProcessUserOffline(RejectReason result)
        {
            OnRoomNeedLock(false);
        }

        /// <summary>
        /// true disables both the return to the main contents menu and the common currency
        /// jump-out; false enables both. The two flags are always written together, so they cannot
        /// end up in different states.
        /// </summary>
        public void OnRoomNeedLock(bool doLock)
        {
            if (doLock)
            {
                UIBlackboard.Instance.CanMainContentsMenuReturn = false;
                UIBlackboard.Instance.CanCommonCurrencyJumpOut = false;
            }
            else
            {
                UIBlackboard.Instance.CanMainContentsMenuReturn = true;
                UIBlackboard.Instance.CanCommonCurrencyJumpOut = true;
            }
        }

        /// <summary>
        /// A failed entry does nothing. Duplicate rooms open the team dungeon room window, the five
        /// three-team types share one window, and crystal transport opens its own. Any other room
        /// type opens nothing.
        /// </summary>
        public void OnRoomEnter(bool isOK)
        {
            if (isOK)
            {
                DataRoomItemRun data = Singleton<DataRun>.Instance.roomData;
                switch (data.roomType)
                {
                    case RoomType.Duplicate:
                        Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonRoomInfo.Cmd(), null, true);
                        break;
                    case RoomType.ActivityThree:
                    case RoomType.RandomDungeon:
                    case RoomType.HardDungeonThree:
                    case RoomType.ItemMultiBattle:
                    case RoomType.TaskMultiBattle:
                        Bean<UIMan>.Instance.NavigateShow(new GUIThreeTeamDungeonRoomInfo.Cmd(), null, true);
                        break;
                    case RoomType.CrystalTransport:
                        Bean<UIMan>.Instance.NavigateShow(new GUICrystalTransportRoom.Cmd());
                        break;
                }
            }
        }

        /// <summary>
        /// Only Duplicate rooms react, by hiding the team-dungeon change-group window; other room
        /// types are ignored.
        /// </summary>
        public void OnDuplicateChange()
        {
            DataRoomItemRun data = Singleton<DataRun>.Instance.roomData;
            switch (data.roomType)
            {
                case RoomType.Duplicate:
                    Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTeamDungeonChangeGroup);
                    break;
            }
        }

        private void OnSendInvite()
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui_room_invite_send"));
        }

        /// <summary>
        /// The toast always shows. The message is also added to public chat on the given channel,
        /// but only when it is non-empty.
        /// </summary>
        private void OnSendConvene(ChatChannel channel, string msg)
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui_room_convene_send"));
            if (!string.IsNullOrEmpty(msg))
            {
                Bean<ChatMan>.Instance.AddPublicChatData(BaseChatItemData.Create(channel, msg, BaseChatItemData.ChatContentType.Common0));
            }
        }

        /// <summary>
        /// Looks up the team dungeon tied to RoomMan.waitDuplicateConfigID; when none is found, no
        /// dialog appears.
        /// </summary>
        private void OnDuplicateEnterFailed()
        {
            ConfTeamDungeon teamDungeon = Bean<TeamDungeonMan>.Instance.GetDungeonRelatedTeamDungeon(Bean<RoomMan>.Instance.waitDuplicateConfigID);
            if (teamDungeon != null)
            {
                string title = Locale.L("ui_room_fast_enter_title");
                string content = Locale.L("ui_room_fast_enter_content", Locale.L(teamDungeon.name));
                string yesLocal = Locale.L("ui_room_fast_enter_btn");
                string noLocal = Locale.L("ui.common.button.cancel");
                UINodeEventListener el = new UINodeEventListener();
                el.onNodeFinish = (evt) =>
                {
                    // A null event does nothing. Yes retries fast enter for a Duplicate room with
                    // the same team dungeon id; no closes the room group window.
                    if (evt != null)
                    {
                        if (evt.BoolenParam)
                        {
						Bean<RoomMan>.Instance.CommitDuplicateRoomFastEnter(RoomType.Duplicate, teamDungeon.id);
                        }
                        else
                        {
                            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTeamDungeonRoomGroup);
                        }
                    }
                };
                DialogCreator.ShowYesNoMessage(title, content, yesLocal, noLocal, el);
            }
        }
    }
}
