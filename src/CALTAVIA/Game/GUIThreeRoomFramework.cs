/*
 * Runs the three-seat room window. It places one seat view per configured position over the
 * background scene, fills the seats from the shared room data, and handles the invite, convene,
 * troop, chat and start-fight buttons. The open command's action hands in a RoomAdapter during
 * preload, and the adapter supplies the room config and handles preload, show, hide, refresh and
 * battle start. OnShow subscribes to room, friend, chat and troop events, and OnHide removes them
 * and destroys the cloned seats. HasAdapter guards preload, show, hide, refresh and start fight.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public class GUIThreeRoomFramework : GUIWindow
    {
        /// <summary>
        /// Open command for this window; its action is applied to the window in
        /// OnPreloadBeforeShow.
        /// </summary>
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIThreeRoomFramework> action;
            public Cmd(CmdID id) : base(id)
            {
            }
        }

        /// <summary>
        /// Action that only copies its adapter into the window; all other room behaviour comes from
        /// that adapter.
        /// </summary>
        public class CmdActionOpen : ICmdAction<GUIThreeRoomFramework>
        {
            public RoomAdapter adapter;
            public void OnRefresh(GUIThreeRoomFramework win)
            {
                win.adapter = adapter;
            }
        }

        public GameObject btnInviteFriend;
        public UILabel inviteLabel;
        public GameObject btnConvene; //副本召集 世界召集按钮
        public UILabel conveneLabel;
        public GameObject btnTroop;
        public GameObject chatBg;
        public GameObject btnChat;
        public GameObject goChat;
        public VerticalLayout emotionIconLayout;
        public UIListView emotionIconList;
        public GameObject btnFight;
        public GUIThreeRoomItem roomItemGo;

        /// <summary>
        /// Clones of roomItemGo, one per configured position, in seat order. The index is both the
        /// seat index passed to ResetItem and the scene position index used by ToFollow.
        /// </summary>
        private List<GUIThreeRoomItem> itemList;
        private RoomAdapter adapter = null;



        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);

            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                LogMan.Error("GUIThreeRoomFramework Cmd is null");
                return;
            }
            ICmdAction<GUIThreeRoomFramework> action = cmd.action;
            if (action == null)
            {
                LogMan.Error("GUIThreeRoomFramework action is null");
                return;
            }

            // Applying the action here sets the adapter before OnShow and OnRefresh run. If the
            // command or action is missing, the adapter is not replaced.
            action.OnRefresh(this);

            if (!HasAdapter()) return;
            adapter.PreloadBeforeShow(operations);
        }

        protected override void OnInit()
        {
            base.OnInit();
            itemList = new List<GUIThreeRoomItem>();
            // The template stays hidden; ShowItem clones it for each seat.
            roomItemGo.SetActiveEx(false);
            InitUIEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
            if (!HasAdapter()) return;
            adapter.OnShow(this);
            // Opening always starts with the chat panel closed.
            OnClickChatBg();
            // The five team room types relabel the convene button as world convene; other types
            // keep its existing text.
            switch (adapter.roomConfig.roomType)
            {
                case RoomType.ActivityThree:
                case RoomType.RandomDungeon:
                case RoomType.HardDungeonThree:
                case RoomType.ItemMultiBattle:
                case RoomType.TaskMultiBattle:
                    conveneLabel.SetTextEx(Locale.L("ui_room_world_convene"));
                    break;
                default:
                    break;
            }
            // Subscriptions come after the adapter check, and OnHide makes the same check before
            // removing them, so the two stay paired.
            UIBackgroundSceneTool.OnSceneDataLoad += ToFollow;
            Bean<RoomMan>.Instance.OnRoomRefresh += OnRefresh;
            Bean<FriendMan>.Instance.OnApplyFriendReturnEvent += OnRefresh;
            Bean<ChatMan>.Instance.OnRecvTeamChatEmotionMessage += OnReceiveChatItem;
            Bean<RoomMan>.Instance.OnRoomMemberTroopStatus += OnRoomMemberTroopStatus;
        }

        protected override void OnHide()
        {
            base.OnHide();
            if (!HasAdapter()) return;
            UIBackgroundSceneTool.OnSceneDataLoad -= ToFollow;
            adapter.OnHide();
            OnClickChatBg();
            // Destroying the clones lets the next show rebuild seats for the position count in the
            // new adapter's config.
            DestroyItem();
            // Also closes the troop switch dialog that OnBtnTroop may have opened.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSwitchWarTroop);
            Bean<RoomMan>.Instance.OnRoomRefresh -= OnRefresh;
            Bean<FriendMan>.Instance.OnApplyFriendReturnEvent -= OnRefresh;
            Bean<ChatMan>.Instance.OnRecvTeamChatEmotionMessage -= OnReceiveChatItem;
            Bean<RoomMan>.Instance.OnRoomMemberTroopStatus -= OnRoomMemberTroopStatus;
        }


        private void RefreshEmotionList()
        {
            if (emotionIconList != null)
            {
                List<EmoticonSymbol> data = null;
                // RandomDungeon, ItemMultiBattle and TaskMultiBattle share the random list. Any
                // other type, HardDungeonThree included, gets null, and the list is cleared.
                if (adapter.roomConfig.roomType == RoomType.ActivityThree)
                    data = Bean<EmoticonSymbolMan>.Instance.AnimTeamRoomActivityEmoticonSymbolList;
                else if (adapter.roomConfig.roomType == RoomType.RandomDungeon)
                    data = Bean<EmoticonSymbolMan>.Instance.AnimTeamRoomRandomEmoticonSymbolList;
                else if (adapter.roomConfig.roomType == RoomType.ItemMultiBattle)
                    data = Bean<EmoticonSymbolMan>.Instance.AnimTeamRoomRandomEmoticonSymbolList;
                else if (adapter.roomConfig.roomType == RoomType.TaskMultiBattle)
                    data = Bean<EmoticonSymbolMan>.Instance.AnimTeamRoomRandomEmoticonSymbolList;
                if (data != null)
                    emotionIconList.SetData(new UILayoutViewDataProvider(data), false, true);
                else
                    emotionIconList.SetData(null, true, true);
            }
        }

        private void ShowItem()
        {
            // Adds clones until the list matches the position count and never removes any. With
            // three positions and an empty list this adds three, and a later refresh adds none.
            while (itemList.Count < adapter.roomConfig.positionType.Length)
            {
                GUIThreeRoomItem tmpItem = roomItemGo;
                if (tmpItem != null)
                {
                    // Clones go under the template's parent so they share its layout.
                    GameObject tmp = NGUITools.AddChild(tmpItem.transform.parent.gameObject, tmpItem.gameObject);
                    GUIThreeRoomItem item = tmp.GetComponent<GUIThreeRoomItem>();
                    item.gameObject.SetActive(true);
                    item.InitUI();
                    itemList.Add(item);
                }
            }
        }

        private void RefreshBtnState()
        {

        }

        private void ToFollow()
        {
            // Seat i follows scene transform i, so the array must have at least as many entries as
            // itemList. This runs from OnRefresh and from the scene-load event, so the binding is
            // made whichever of the two comes later.
            Transform[] posArray = UIBackgroundSceneTool.GetScenePosData();
            if (posArray != null)
            {
                int count = itemList.Count;
                for (int i = 0; i < count; i++)
                {
                    itemList[i].InitFollow(posArray[i]);
                }
            }
        }

        private void DestroyItem()
        {
            if (itemList == null) return;
            int count = itemList.Count;

            for (int i = 0; i < count; i++)
            {
                GameObjectUtil.Destroy(itemList[i].gameObject);
            }
            itemList.Clear();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            if (!HasAdapter()) return;
            // Only the room master sees the start-fight button.
            btnFight.SetActiveEx(Bean<RoomMan>.Instance.IsMaster());
            // Order matters: seats must exist before ToFollow binds them and before RefreshItem
            // fills them.
            ShowItem();
            ToFollow();
            RefreshBtnState();
            adapter.OnRefresh();
            RefreshItem();
            RefreshEmotionList();
        }
        private void RefreshItem()
        {
            DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
            // Nothing is drawn while the room data has no room type.
            if (roomData.roomType == RoomType.None) return;
            // The first loop fills one seat per member, and the second clears the remaining
            // positions. With two members and three positions, seats 0 and 1 get data and seat 2
            // gets null; members beyond itemList.Count are not shown.
            int len = roomData.items.Count;
            int positionLength = adapter.roomConfig.positionType.Length;
            int i = 0;
            for (; i < len; ++i)
            {
                if (i < itemList.Count && itemList[i] != null)
                {
                    itemList[i].ResetItem(adapter, roomData.items[i], adapter.roomConfig.roomType, i);
                }
            }
            for (; i < positionLength; ++i)
            {
                if (i < itemList.Count && itemList[i] != null)
                {
                    itemList[i].ResetItem(adapter, null, adapter.roomConfig.roomType, i);
                }
            }
        }

        private void OnRoomMemberTroopStatus(PlayerId memberId, bool toShow)
        {
            int count = itemList.Count;
            for (int i = 0; i < count; i++)
            {
                if (itemList[i] != null)
                {
                    // Every seat receives the change together with the member id.
                    itemList[i].TroopStutasChange(memberId, toShow);
                }
            }
        }

        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            int count = itemList.Count;
            for (int i = 0; i < count; i++)
            {
                // Drives each seat's follower through its LateUpdate every frame.
                itemList[i].LateUpdate();
            }
        }

        private void InitUIEvent()
        {
            UIEventUtils.OnClick(btnFight, OnClickStartFight);
            UIEventUtils.OnClick(btnChat, OnClickBtnChat);
            UIEventUtils.OnClick(chatBg, OnClickChatBg);
            UIEventUtils.OnClick(btnInviteFriend, OnClickBtnInviteFriendOrFactionMember);
            UIEventUtils.OnClick(btnConvene, OnClickBtnConvene);
            UIEventUtils.OnClick(btnTroop, OnBtnTroop);
        }

        private void OnClickBtnConvene()
        {
            OnClickChatBg();
            switch (adapter.roomConfig.roomType)
            {
                case RoomType.ActivityThree:
                case RoomType.RandomDungeon:
                case RoomType.HardDungeonThree:
                case RoomType.ItemMultiBattle:
                case RoomType.TaskMultiBattle:
                    Singleton<RoomItemMenu>.Instance.WorldConvene();
                    break;
                default:
                    break;
            }
        }

        private void OnBtnTroop()
        {
            if (!UIBlackboard.Instance.CanMainContentsMenuReturn)
                return;
            if (adapter == null) return;
            // Troop status is set to true before the dialog opens and back to false from the
            // dialog's node-finish callback.
            Bean<RoomMan>.Instance.SendRoomTroopChangeStatus(true);
            // The battle type and dungeon id for the dialog come from the adapter.
            BattlePositionType type = adapter.GetBattleType();
            int dungeonID = adapter.GetDungeonID();
            UINodeEventListener uievent = new UINodeEventListener();
            uievent.onNodeFinish = (UINodeEvent e) =>
            {
                Bean<RoomMan>.Instance.SendRoomTroopChangeStatus(false);
            };
            HeroTool.OpenSwitchWarTroopDialog(type, dungeonID, uievent);
        }

        private void OnClickBtnInviteFriendOrFactionMember()
        {
            OnClickChatBg();
            DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
            // Invites open only for the five team room types; for other types the click just
            // closes the chat panel.
            switch (roomData.roomType)
            {
                case RoomType.ActivityThree:
                case RoomType.RandomDungeon:
                case RoomType.HardDungeonThree:
                case RoomType.ItemMultiBattle:
                case RoomType.TaskMultiBattle:
                    FriendInvite();
                    break;
                default:
                    break;
            }
        }

        private void OnClickBtnChat()
        {
            goChat.SetActiveEx(!goChat.activeSelf);
        }

        private void OnClickChatBg()
        {
            goChat.SetActiveEx(false);
        }


        public void OnClickStartFight()
        {
            OnClickChatBg();
            if (!UIBlackboard.Instance.CanMainContentsMenuReturn)
                return;
            if (!HasAdapter()) return;

            // Starting the battle is left to the adapter. The click first closes chat, and it is
            // ignored while the main content menu cannot return or there is no adapter.
            adapter.OnBeginBattle();
        }


        private void OnReceiveChatItem(BaseChatItemData item)
        {
            // The team chat text is extracted once, and the same content goes to every seat with
            // the sender id.
            string talkContent = UIChatTools.LogAndExtractTeamChatMessage(item.LocaledText);
            PlayerId playerId = item.playerId;

            int count = itemList.Count;
            for (int i = 0; i < count; i++)
            {
                if (itemList[i] != null)
                {
                    itemList[i].Talk(playerId, talkContent);
                }
            }
        }

        private bool HasAdapter()
        {
            if (adapter != null) return true;
            LogMan.Error("GUIThreeRoomFramework adapter is null");
            return false;
        }

        private void FriendInvite()
        {
            List<DataFriend> info = Bean<FriendMan>.Instance.GetSortedFriendData(EFriendSortType.OnlineState);
            int len = info.Count;
            DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
            #region 排除不在线或不符合等级的好友
            // Filtering removes friends who are offline. For Duplicate rooms it also removes those
            // below the dungeon module's unlock level, when that level is above zero.
            if (len > 0)
            {
                ///等级压线好友不显示
                if (roomData.roomType == RoomType.Duplicate)
                {
                    ConfTeamDungeon currentDungeon = Singleton<DataRun>.Instance.teamDungeon.selectedTeamDungeon;
                    if (currentDungeon != null)
                    {
                        int needMinLevel = Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(currentDungeon.module);
                        if (needMinLevel > 0)
                        {
                            List<int> lstSortIndex = new List<int>();
                            // Indexes are gathered from the end of the list downward, so removing
                            // them in that order keeps the pending ones valid. For example,
                            // removing 4 before 1 leaves index 1 pointing at the same friend.
                            for (int i = len - 1; i > -1; i--)
                            {
                                if (info[i] != null && (info[i].Level < needMinLevel || !info[i].IsOnline))
                                    lstSortIndex.Add(i);
                            }
                            foreach (int sortIndex in lstSortIndex)
                            {
                                info.RemoveAt(sortIndex);
                            }
                        }
                    }
                }
                else if ((roomData.roomType == RoomType.ActivityThree ||
                    roomData.roomType == RoomType.RandomDungeon ||
                    roomData.roomType == RoomType.ItemMultiBattle ||
                    roomData.roomType == RoomType.TaskMultiBattle))
                {
                    List<int> lstSortIndex = new List<int>();
                    for (int i = len - 1; i > -1; i--)
                    {
                        if (info[i] != null && !info[i].IsOnline)
                            lstSortIndex.Add(i);
                    }
                    foreach (int sortIndex in lstSortIndex)
                    {
                        info.RemoveAt(sortIndex);
                    }
                }
            }
            #endregion

            RoomMan roomMan = Bean<RoomMan>.Instance;
            // inviteTargets is rebuilt from scratch from the filtered friends.
            roomMan.inviteTargets.Clear();
            int maxCount = info.Count;
            for (int i = 0; i < maxCount; ++i)
            {
                roomMan.inviteTargets.Add(AddedSimpleRemotePlayerInfoToDataRoomItem(info[i]));
            }

            // Faction members are offered only if the player has a faction, and they are kept only
            // when online and not the local player. inviteTargetsAnother is cleared only inside
            // this branch.
            if (Bean<LocalUserFactionMan>.Instance.MyFaction != null)
            {
                IEnumerator<DataFactionMember> factionMemberst = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.GetEnumerator();
                roomMan.inviteTargetsAnother.Clear();
                while (factionMemberst.MoveNext())
                {
                    DataCrystalTransportRoomItem factionMemberDataTemp = DataFactionMemberToDataCrystalTransportRoomItem(factionMemberst.Current);
                    if (roomMan.IsNotSelf(factionMemberDataTemp) && factionMemberDataTemp.isLogin)
                    {
                        roomMan.inviteTargetsAnother.Add(factionMemberDataTemp);
                    }
                }
            }

            // The static invite handler is set before the menu opens, so its invite buttons call
            // CommiteRoomInvite.
            GUIRoomInviteItem.OnClickInviteButton = Bean<InviteMan>.Instance.CommiteRoomInvite;
            Bean<UIMan>.Instance.NavigateShow(new RoomItemMenu.CmdFriendInvite());
        }

        /// <summary>
        /// Builds an invite entry from a friend record, always as a non-master.
        /// </summary>
        private DataRoomItem AddedSimpleRemotePlayerInfoToDataRoomItem(DataFriend info)
        {
            return new DataRoomItem
            {
                isMaster = false,
                playerId = info.PlayerId,
                level = info.Level,
                FaceStyle = info.FaceId,
                HairStyle = info.HairId,
                CareerId = info.CareerId,
                viplevel = info.VipLevel,
                HairColorID = info.HairColor,
                name = info.PlayerName,
                HeroId = info.MainHeroId,
                fightPower = info.FightPower,
                upStar = info.UpStar,
            };
        }

        /// <summary>
        /// Builds an invite entry from a faction member. It wraps the member's id in a PlayerId,
        /// keeps the raw id as uuid, and carries online state as isLogin and the faction position
        /// as positionID.
        /// </summary>
        private DataCrystalTransportRoomItem DataFactionMemberToDataCrystalTransportRoomItem(DataFactionMember member)
        {
            return new DataCrystalTransportRoomItem
            {
                uuid = member.PlayerId,
                playerId = new PlayerId(member.PlayerId),
                level = member.Level,
                fightPower = member.FightPower,
                name = member.Name,
                isMaster = false,
                isLogin = member.IsOnline,
                CareerId = member.CareerId,
                FaceStyle = member.FaceId,
                HairStyle = member.HairId,
                HairColorID = member.HairColor,
                HeroId = member.HeroId,
                positionID = member.position,
                viplevel = member.VipLevel,
                upStar = member.MainHeroUpStars,
            };
        }

        /// <summary>
        /// This window exposes no tutorial buttons.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
        }
    }
}
