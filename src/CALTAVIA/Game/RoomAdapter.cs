/*
 * Per-room-type adapters that drive a room screen's background scene, member models, chat channel,
 * leave flow and start-battle flow. RoomAdapter loads its ConfRoom from the room type and does the
 * shared work. CrystalTransportRoomAdapter and DuplicateRoomAdapter override show, hide, leave,
 * battle start and dungeon lookup. OnShow and OnHide must be paired, because OnShow subscribes
 * OnLeave to RoomMan events and OnHide removes it. Room membership is read from the shared DataRun
 * room data at each use, not cached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using Client;
using Client.Character;

namespace CALTAVIA.Game
{
#region CrystalTransport

    public class CrystalTransportRoomAdapter : RoomAdapter
    {
        /// <summary>
        /// Simple chat command bound to this room's chat ids; closing the full chat shows a new
        /// simple chat command.
        /// </summary>
        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            public override CmdID FullChatCmdID { get { return CmdID.CmdCrystalTransportRoomPublicChat; } }
            public override CmdID SimpleChatCmdID { get { return CmdID.CmdCrystalTransportRoomChatSimple; } }

            /// <summary>
            /// Each instance builds its own close action, which navigates to a new
            /// CmdPublicChatSimple instead of reusing this one.
            /// </summary>
            private Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple());
            public override Action FullChatCloseAction { get { return this._FullChatCloseAction; } }

            public CmdPublicChatSimple() : base(CmdID.CmdCrystalTransportRoomChatSimple)
            {
                WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
                WindowStyle = GUIPublicChatSimple.Style.Guild;
            }
        }

        public CrystalTransportRoomAdapter(RoomType roomType) : base(roomType) { }

        public override void OnShow(GUIWindow window)
        {
            base.OnShow(window);

            GUICrystalTransportRoom.CmdCommonCurrency commCmd = Bean<UIMan>.Instance.GetCmd<GUICrystalTransportRoom.CmdCommonCurrency>(CmdID.CmdCrystalTransportRoomCurrency);
            // Wires the currency bar's back button to send a crystal transport leave request to
            // RoomMan.
            commCmd.onClickBack = OnClickBack;

			// Every route out of the room (the leave event, expulsion through the base class, lost
			// membership) ends in OnLeave. These subscriptions are undone in OnHide.
			Bean<RoomMan>.Instance.OnRoomLeave += this.OnLeave;
			CmdPublicChatSimple chatCmd = Bean<UIMan>.Instance.GetCmd<CmdPublicChatSimple>(CmdID.CmdCrystalTransportRoomChatSimple);
			// Points the simple chat at the channel configured for this room type in ConfRoom.
			chatCmd.SelectedChannel = this.GetRoomChatChannel();

            Bean<LocalUserFactionMan>.Instance.LostMembership += this.LostMembership;
        }

        public override void OnHide()
        {
            base.OnHide();

			Bean<RoomMan>.Instance.OnRoomLeave -= this.OnLeave;
            Bean<LocalUserFactionMan>.Instance.LostMembership -= this.LostMembership;
        }
        /// <summary>
        /// Shows a notice, sends the leave request, then navigates away at once through OnLeave
        /// without waiting for the leave event.
        /// </summary>
        private void LostMembership()
        {
            UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
            Bean<RoomMan>.Instance.CommitCrystalTransportRoomLeave();
            this.OnLeave();
        }


        private void OnClickBack()
        {
			Bean<RoomMan>.Instance.CommitCrystalTransportRoomLeave();
        }

        /// <summary>
        /// Goes to the crystal transport group screen if the user still has a faction, otherwise to
        /// the main town, then hides the room group.
        /// </summary>
        protected override void OnLeave()
        {
			if (Bean<LocalUserFactionMan>.Instance.MyFaction != null)
			{
				Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCrystalTransportGroup));
			}
			else
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
			}
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdCrystalTransportRoomGroup);
        }

        public override void OnRefresh()
        {
            base.OnRefresh();

        }


        /// <summary>
        /// Sends the go request for the current room id in place of the base start-dungeon flow.
        /// </summary>
        public override void OnBeginBattle()
        {
            DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
            Bean<CrystalTransportMan>.Instance.CommitCrystalTransportGo(roomData.roomID);
        }

        /// <summary>
        /// The dungeon id comes from the crystal transport constant config, not from room data.
        /// </summary>
        public override int GetDungeonID()
        {
            return Config.crystaltransportconst.dungeonID;
        }

    }

#endregion

#region Duplicate

    public class DuplicateRoomAdapter : RoomAdapter
    {
		/// <summary>
		/// Same pattern as the crystal transport chat command, bound to the team dungeon chat
		/// command ids.
		/// </summary>
		public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
		{
			public override CmdID FullChatCmdID { get { return CmdID.CmdTeamDungeonRoomPublicChat; } }
			public override CmdID SimpleChatCmdID { get { return CmdID.CmdTeamDungeonRoomChatSimple; } }

			private Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple());
			public override Action FullChatCloseAction { get { return this._FullChatCloseAction; } }

			public CmdPublicChatSimple() : base(CmdID.CmdTeamDungeonRoomChatSimple)
			{
				WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
				WindowStyle = GUIPublicChatSimple.Style.Guild;
			}
		}

        public DuplicateRoomAdapter(RoomType roomType) : base(roomType) { }

        public override void OnShow(GUIWindow window)
        {
            base.OnShow(window);

            GUITeamDungeonRoomInfo.CmdCommonCurrency commCmd = Bean<UIMan>.Instance.GetCmd<GUITeamDungeonRoomInfo.CmdCommonCurrency>(CmdID.CmdTeamDungeonRoomCurrency);
            // Both commands are null-checked, so if the currency bar or chat is not loaded, that
            // wiring is skipped.
            if (commCmd != null) commCmd.onClickBack = OnClickBack;

			CmdPublicChatSimple chatCmd = Bean<UIMan>.Instance.GetCmd<CmdPublicChatSimple>(CmdID.CmdTeamDungeonRoomChatSimple);
            if (chatCmd != null) chatCmd.SelectedChannel = this.GetRoomChatChannel();
        }

        public override void OnHide()
        {
            base.OnHide();

        }

        public override void OnRefresh()
        {
            base.OnRefresh();

        }

        private void OnClickBack()
        {
			Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
        }

        /// <summary>
        /// Unlike the base class, leaving opens no new screen; it only hides the team dungeon room
        /// group.
        /// </summary>
        protected override void OnLeave()
        {
			Bean<UIMan>.Instance.NavigateHide(new CmdEmpty(CmdID.CmdTeamDungeonRoomGroup));
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTeamDungeonRoomGroup, null, true);
        }

        public override void OnBeginBattle()
        {
			base.OnBeginBattle();
        }

        /// <summary>
        /// Resolves the dungeon in two config steps: the room configID to ConfTeamDungeon, then its
        /// dungeon_id to ConfDungeon. Returns 0 when the room is not a Duplicate room or when
        /// either lookup yields null.
        /// </summary>
        public override int GetDungeonID()
        {
            DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
            if (roomData.roomType == RoomType.Duplicate)
            {
                ConfTeamDungeon conf = Config.Get<ConfTeamDungeon>(roomData.configID, true);
                if (conf != null)
                {
                    ConfDungeon confDungeon = Config.Get<ConfDungeon>(conf.dungeon_id, true);
                    if (confDungeon != null)
                        return confDungeon.id;
                }
            }
            return 0;
        }

    }


#endregion



    /// <summary>
    /// Shared room behaviour: holds the room type and its ConfRoom, which several members read.
    /// </summary>
    public class RoomAdapter
    {
		public RoomType roomType = RoomType.None;
        public ConfRoom roomConfig = null;

        public RoomAdapter(RoomType _roomType)
        {
            Init(_roomType);
        }

        private void Init(RoomType _roomType)
        {
            roomType = _roomType;
            roomConfig = Config.Get_E<RoomType, ConfRoom>(roomType, true);
            // A missing config is only logged, and the adapter is still built with roomConfig
            // null.
            if (roomConfig == null) { LogMan.Error("房间类型{0}未配置", roomType); }
        }

        public void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Adds bundle loads for the room's configured situation to operations; call this
            // before OnShow loads the scene.
            UIBackgroundScene.PreloadBeforeShow(operations, roomConfig.situation);
        }

        /// <summary>
        /// 界面显示
        /// </summary>
        /// <param name="window"></param>
        public virtual void OnShow(GUIWindow window)
        {
            UIBackgroundScene.LoadScene(window);
			// Expulsion routes to the virtual OnLeave, so each subclass's leave behaviour applies.
			// Subclasses that override OnShow and OnHide must call the base to keep this
			// subscription paired.
			Bean<RoomMan>.Instance.OnRoomBeExpel += this.OnLeave;
        }

        /// <summary>
        /// 界面隐藏
        /// </summary>
        public virtual void OnHide()
        {
            UIBackgroundScene.UnloadScene();
			Bean<RoomMan>.Instance.OnRoomBeExpel -= this.OnLeave;
        }

        /// <summary>
        /// 模块刷新
        /// </summary>
        public virtual void OnRefresh()
        {
            DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
            if (roomData.roomType == RoomType.None) return;
            // Fills slots 0..curNum-1 with member models, then the remaining slots up to the
            // configured position count with placeholders. E.g. with 2 members and 3 positions,
            // slots 0 and 1 get heroes and slot 2 a black placeholder. With more members than
            // positions, the second loop does nothing.
            int curNum = roomData.items.Count;
            int needNum = roomConfig.positionType.Length;
            int i = 0;
            for (; i < curNum; i++)
            {
                // The member flagged IsFirstMainPartner gets full appearance data through
                // PlayerInfo; the other members are set from their hero only.
                if (roomData.items[i].IsFirstMainPartner)
                {
                    UIBackgroundScene.Instance.SetPlayer(i, DataRoomItemToPlayerInfo(roomData.items[i]), roomData.items[i].hero, CharacterActionType.ACTION_STAND);
                }
                else
                {
                    UIBackgroundScene.Instance.SetPlayer(i, roomData.items[i].hero, CharacterActionType.ACTION_STAND);
                }
            }
            for (; i < needNum; i++)
            {
                UIBackgroundScene.Instance.SetBlackPlayer(i);
            }
        }


        private PlayerInfo DataRoomItemToPlayerInfo(DataRoomItem data)
        {
            // Copies career, face, hair, hair colour and hero id from the room member; nothing
            // else is set.
            PlayerInfo info = new PlayerInfo(-1) {
                CareerId = data.CareerId,
                FaceStyle = data.FaceStyle,
                HairStyle = data.HairStyle,
                HairColorID = data.HairColorID,
                HeroId = data.HeroId,
            };
             return info;
        }

        protected virtual void OnLeave()
        {
			Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
        }


        /// <summary>
        /// Both read roomConfig directly, so they depend on the config found in Init.
        /// </summary>
        public ChatChannel GetRoomChatChannel() { return this.roomConfig.chatChannel; }
        public CmdID GetCloseCmd() { return this.roomConfig.closeCmd; }

        /// <summary>
        /// 房间内开始战斗请求
        /// </summary>
        public virtual void OnBeginBattle()
        {
			// ActivityThree confirms a short-handed start. With 1 member only a notice is shown
			// and nothing is sent. With 2, the start is sent only if the player answers yes. With
			// more, it is sent at once.
			if (roomType == RoomType.ActivityThree)
			{
				DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
				if (roomData != null)
				{
					if (roomData.items.Count == 1)
					{
						DialogCreator.ShowYesMessage(Locale.L("ui.three.room.fight.one.desc"), Locale.L("ui.three.room.fight.one.ok"));
					}
					else if (roomData.items.Count == 2)
					{
						string title = Locale.L("ui.three.room.fight.two.title");
						string text = Locale.L("ui.three.room.fight.two.desc");
						string yes = Locale.L("ui.three.room.fight.two.ok");
						string no = Locale.L("ui.three.room.fight.two.cancel");
						UINodeEventListener listener = new UINodeEventListener();
						listener.onNodeFinish = (evt) =>
						{
							// The start is sent only when the finish event exists and its
							// BoolenParam is true.
							if (evt != null && evt.BoolenParam)
							{
								Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
							}
						};
						DialogCreator.ShowYesNoMessage(title, text, yes, no, listener);
					}
					else
					{
						Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
					}
				}
				else
				{
					// Without room data the member count checks are skipped and the start is sent.
					Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
				}
			}
			else if (roomType == RoomType.RandomDungeon)
			{
				// RandomDungeon reads ConfTeamRandomDungeon by configID. With 1 member,
				// allow_one_person_fight true asks yes/no before sending, and false only shows a
				// notice. With 2 members it asks. With more, or with no config or room data, it
				// sends at once.
				DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
				if (roomData != null)
				{
					ConfTeamRandomDungeon conf = Config.Get<ConfTeamRandomDungeon>(roomData.configID, false);
					if (conf != null)
					{
						if (roomData.items.Count == 1)
						{
							if (conf.allow_one_person_fight)
							{
								string title = Locale.L("ui.three.room.fight.two.title");
								string text = Locale.L("ui.three.room.fight.one.forbid.desc");
								string yes = Locale.L("ui.three.room.fight.two.ok");
								string no = Locale.L("ui.three.room.fight.two.cancel");
								UINodeEventListener listener = new UINodeEventListener();
								listener.onNodeFinish = (evt) =>
								{
									if (evt != null && evt.BoolenParam)
									{
										Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
									}
								};
								DialogCreator.ShowYesNoMessage(title, text, yes, no, listener);
							}
							else
							{
								DialogCreator.ShowYesMessage(Locale.L("ui.three.room.fight.one.desc"), Locale.L("ui.three.room.fight.one.ok"));
							}
						}
						else if (roomData.items.Count == 2)
						{
							string title = Locale.L("ui.three.room.fight.two.title");
							string text = Locale.L("ui.three.room.fight.two.desc");
							string yes = Locale.L("ui.three.room.fight.two.ok");
							string no = Locale.L("ui.three.room.fight.two.cancel");
							UINodeEventListener listener = new UINodeEventListener();
							listener.onNodeFinish = (evt) =>
							{
								if (evt != null && evt.BoolenParam)
								{
									Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
								}
							};
							DialogCreator.ShowYesNoMessage(title, text, yes, no, listener);
						}
						else
						{
							Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
						}
					}
					else
					{
						Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
					}
				}
				else
				{
					Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
				}
			}
			else
			{
				// All other room types send the start with no confirmation.
				Bean<RoomMan>.Instance.CommitDuplicateRoomStartDungeon();
			}
		}

		public BattlePositionType GetBattleType() { return this.roomConfig.battleType; }

        /// <summary>
        /// The base returns 0; subclasses override this to give a dungeon id.
        /// </summary>
        public virtual int GetDungeonID() { return 0; }
    }

}
