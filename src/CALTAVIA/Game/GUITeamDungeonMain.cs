/*
 * Drives the team dungeon selection window. It lists every team dungeon and tracks one selected
 * entry. For that entry it shows the boss, the power requirement, the drops, the first-pass award
 * state and the remaining play and reward counts. The command the window was opened with sets its
 * mode: CmdCreate is for creating or fast-entering a room, and CmdChange is for switching an
 * existing room's dungeon. The mode also decides which chat strip is shown and hidden. OnShow
 * subscribes to daily-count and first-award events that OnHide removes; OnRefresh rebuilds the
 * list, picks a default selection and redraws the detail panel. The selection is written both to a
 * local field and to the shared run data, which the button handlers read when they commit room,
 * wipe or change requests.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
	/// <summary>
	/// The nested command classes come in create and change pairs, and the window chooses between
	/// each pair by isCreatingRoom.
	/// </summary>
	public class GUITeamDungeonMain : GUIWindow
	{
		/// <summary>
		/// Opening command for create mode; OnShow and OnRefresh test the window's command for this
		/// exact type to set isCreatingRoom.
		/// </summary>
		public class CmdCreate : CmdBase
		{
			public CmdCreate() : base(CmdID.CmdTeamDungeonCreateMain)
			{
			}
		}
		/// <summary>
		/// Currency bar command for create mode with the team dungeon layout; it differs from
		/// CmdChangeCommonCurrency only in its command id.
		/// </summary>
		public class CmdCreateCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCreateCommonCurrency() : base(CmdID.CmdTeamDungeonCreateCurrency)
			{
				this.info = GUICommonCurrency.LayoutTeamDungeon;
			}
		}
		/// <summary>
		/// Opening command for change mode; it carries the dungeon id of the room being edited,
		/// which OnRefresh copies into lastRoomTeamDungeonId.
		/// </summary>
		public class CmdChange : CmdBase
		{
			public int nowTeamDungeonId;
			public CmdChange(int teamDungeonId) : base(CmdID.CmdTeamDungeonChangeMain)
			{
				this.nowTeamDungeonId = teamDungeonId;
			}
		}
		public class CmdChangeCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdChangeCommonCurrency() : base(CmdID.CmdTeamDungeonChangeCurrency)
			{
				this.info = GUICommonCurrency.LayoutTeamDungeon;
			}
		}
		/// <summary>
		/// Compact chat strip shown with the window in create mode, fixed to the system channel at
		/// the bottom middle with the team dungeon offset.
		/// </summary>
		public class CmdCreatePublicChatSimple : GUIPublicChatSimple.Cmd
		{
			/// <summary>
			/// When the full chat view closes, this action navigates to a new instance of the same
			/// simple chat command, so the compact strip comes back in place of the full view.
			/// </summary>
			private Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new CmdCreatePublicChatSimple(), null, false, Vector3.zero, false);

			public override CmdID FullChatCmdID
			{
				get
				{
					return CmdID.CmdTeamDungeonCreatePublicChat;
				}
			}

			public override CmdID SimpleChatCmdID
			{
				get
				{
					return CmdID.CmdTeamDungeonCreateChatSimple;
				}
			}

			public override Action FullChatCloseAction
			{
				get
				{
					return this._FullChatCloseAction;
				}
			}

			public CmdCreatePublicChatSimple() : base(CmdID.CmdTeamDungeonCreateChatSimple)
			{
				base.SelectedChannel = ChatChannel.SYSTEM;
				base.WindowLocation = GUIPublicChatSimple.Location.BottomMiddle;
				base.WindowStyle = GUIPublicChatSimple.Style.Normal;
				base.WindowOffsetKey = GUIPublicChatSimple.OffsetKey.TeamDungeon;
			}
		}
		/// <summary>
		/// Change-mode twin of CmdCreatePublicChatSimple with the same layout; only the command ids
		/// differ, and OnShow and OnHide pick between the two by isCreatingRoom.
		/// </summary>
		public class CmdChangePublicChatSimple : GUIPublicChatSimple.Cmd
		{
			private Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new CmdChangePublicChatSimple(), null, false, Vector3.zero, false);

			public override CmdID FullChatCmdID
			{
				get
				{
					return CmdID.CmdTeamDungeonChangePublicChat;
				}
			}

			public override CmdID SimpleChatCmdID
			{
				get
				{
					return CmdID.CmdTeamDungeonChangeChatSimple;
				}
			}

			public override Action FullChatCloseAction
			{
				get
				{
					return this._FullChatCloseAction;
				}
			}

			public CmdChangePublicChatSimple() : base(CmdID.CmdTeamDungeonChangeChatSimple)
			{
				base.SelectedChannel = ChatChannel.SYSTEM;
				base.WindowLocation = GUIPublicChatSimple.Location.BottomMiddle;
				base.WindowStyle = GUIPublicChatSimple.Style.Normal;
				base.WindowOffsetKey = GUIPublicChatSimple.OffsetKey.TeamDungeon;
			}
		}
		private const int WorldMapModelId = 12;
		public UIList itemList;
		public GameObject leftTotalTimes;
		public UILabel leftTotalTimesLabel;
		public GameObject leftTotalRewardTimes;
		public UILabel leftTotalRewardTimesLabel;
		public UILabel dungeonNameLabel;
		public UISprite bossSprite;
		public UILabel reqFightPower;
		public GameObject reqLeaderGameObject;
		public UISprite[] reqLeaderTypes;
		public GUIVIPBonusAdd vipBonus;
		public UIList dropItems;
		public GameObject btnRoom;
		public UILabel leftDungeonTimesLabel;
		public UILabel rewardTimesZeroLabel;
		public UILabel roomLabel;
		public GameObject btnAwardCanNotGet;
		public GameObject btnAwardHasGot;
		public GameObject btnAwardCanGet;
		public GameObject btnFastRoom;
		public GameObject btnWipe;
		public UILabel roomFastLabel;
		/// <summary>
		/// Buffer that backs itemList; RefreshDungeonList clears and refills it on every refresh
		/// rather than allocating a new list.
		/// </summary>
		private List<ConfTeamDungeon> listData = new List<ConfTeamDungeon>();
		/// <summary>
		/// Single provider reused for the drop list; RefreshSelectedDungeonDrop refills it each
		/// time the selection or counts change.
		/// </summary>
		private readonly ListProvider provider = new ListProvider();
		private TeamDungeonMan teamDungeonMan;
		/// <summary>
		/// Shared run data. Its selectedTeamDungeon mirrors nowTeamDungeonConf, and it is the value
		/// the room, fast-room and wipe handlers send with their requests.
		/// </summary>
		private DataTeamDungeonRun cachedData;
		/// <summary>
		/// Currently selected dungeon; it stays null until RefreshDungeonList picks a default or a
		/// list click sets it.
		/// </summary>
		private ConfTeamDungeon nowTeamDungeonConf = null;
		/// <summary>
		/// Set from the command type in OnShow and OnRefresh; OnHide reads it to hide the same chat
		/// strip that OnShow opened.
		/// </summary>
		private bool isCreatingRoom = true;
		/// <summary>
		/// Dungeon id of the room being changed; when the selection equals it, the room buttons
		/// open the room info window instead of sending a change request.
		/// </summary>
		private int lastRoomTeamDungeonId;
		/// <summary>
		/// Multiplier taken from the VIP bonus widget and applied to drop counts; it stays at 1
		/// until RefreshLeftAwardsNumArea sets it.
		/// </summary>
		private float vipAddBonusRate = 1f;
		/// <summary>
		/// Opening command of the window; its runtime type, CmdCreate or CmdChange, selects the
		/// mode.
		/// </summary>
		private CmdBase Command
		{
			get
			{
				return base.GetCmd<CmdBase>();
			}
		}
		protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
		{
			// Loads the world map monster scene assets for the team dungeon case before the window
			// is shown, so LoadScene in OnShow can use them.
			GUIWorldMapMonsters.PreloadBeforeShow(operations, UISceneModelSituation.TeamDungeon, null);
		}
		protected override void OnInit()
		{
			base.OnInit();
			// Managers and shared data are cached once here, and the handlers below use these
			// references.
			this.teamDungeonMan = Bean<TeamDungeonMan>.Instance;
			this.cachedData = Singleton<DataRun>.Instance.teamDungeon;
			ListEventListener listener = new ListEventListener
			{
				onClickItem = new EventCallbackAction<ListEvent>(this.OnClickListItem)
			};
			this.itemList.AddEventListener(listener);
			// Placeholder text; OnRefresh replaces it with the create or change label once the
			// mode is known.
			this.roomLabel.SetTextEx(Locale.L("ui.team.dungeon.btn.fast.create.room"));
			this.leftTotalTimes.SetActiveEx(false);
			UIEventUtils.OnClick(this.btnRoom, new Action(this.OnBtnRoom));
			UIEventUtils.OnClick(this.btnFastRoom, new Action(this.OnBtnFastRoom));
			UIEventUtils.OnClick(this.btnAwardCanNotGet, new Action(this.OnFirstPassAwardCanNotGet));
			UIEventUtils.OnClick(this.btnAwardCanGet, new Action(this.OnFirstPassAwardCanGet));
			UIEventUtils.OnClick(this.btnAwardHasGot, new Action(this.OnFirstPassAwardHasGot));
			UIEventUtils.OnClick(this.btnWipe, new Action(this.OnBtnWipe));
		}
		protected override void OnShow()
		{
			base.OnShow();
			this.RefreshLeftAwardsNumArea();
			GUIWorldMapMonsters.LoadScene(this, UISceneModelSituation.TeamDungeon);
			DungeonMan dungeonMan = Bean<DungeonMan>.Instance;
			// The handlers added here are removed in OnHide with delegates built from the same
			// methods. Delegate equality by target and method lets Remove find them, so showing
			// and hiding must stay paired or the handlers would accumulate.
			dungeonMan.OnTeamDungeonFirstAwardChanged = (FFAction)Delegate.Combine(dungeonMan.OnTeamDungeonFirstAwardChanged, new FFAction(this.OnTeamDungeonFirstAwardChanged));
			TeamDungeonMan dungeonTeamMan = Bean<TeamDungeonMan>.Instance;
			dungeonTeamMan.OnTeamDungeonDailyCountChanged = (FFAction)Delegate.Combine(dungeonTeamMan.OnTeamDungeonDailyCountChanged, new FFAction(this.OnTeamDungeonDailyCountChanged));
			// Wipe stays hidden until RefreshSelectedDungeonContent confirms that the selection
			// qualifies.
			this.btnWipe.SetActiveEx(false);
			if (this.Command != null)
			{
				this.isCreatingRoom = (this.Command is GUITeamDungeonMain.CmdCreate);
				if (this.isCreatingRoom)
				{
					// When this config flag is set, entering create mode first leaves any room and
					// clears the local room data, so the window starts with no room.
					if (Config.teamdungeonconst.need_main_town_ui_clear_room_data)
					{
						Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
						Singleton<DataRun>.Instance.roomData.ClearRoomData();
					}
					Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonMain.CmdCreatePublicChatSimple(), null, false, Vector3.zero, false);
				}
				else
				{
					Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonMain.CmdChangePublicChatSimple(), null, false, Vector3.zero, false);
				}
			}
		}
		protected override void OnHide()
		{
			base.OnHide();
			// Hides the chat strip that matches the mode OnShow used; a mismatched command would
			// target the wrong strip.
			if (this.isCreatingRoom)
			{
				Bean<UIMan>.Instance.NavigateHide(new GUITeamDungeonMain.CmdCreatePublicChatSimple(), null, false);
			}
			else
			{
				Bean<UIMan>.Instance.NavigateHide(new GUITeamDungeonMain.CmdChangePublicChatSimple(), null, false);
			}
			TeamDungeonMan dungeonTeamMan = Bean<TeamDungeonMan>.Instance;
			dungeonTeamMan.OnTeamDungeonDailyCountChanged = (FFAction)Delegate.Remove(dungeonTeamMan.OnTeamDungeonDailyCountChanged, new FFAction(this.OnTeamDungeonDailyCountChanged));
			DungeonMan dungeonMan = Bean<DungeonMan>.Instance;
			dungeonMan.OnTeamDungeonFirstAwardChanged = (FFAction)Delegate.Remove(dungeonMan.OnTeamDungeonFirstAwardChanged, new FFAction(this.OnTeamDungeonFirstAwardChanged));
			// The world map monster scene loaded in OnShow is released here.
			GUIWorldMapMonsters.Destroy();
		}
		protected override void OnRefresh()
		{
			base.OnRefresh();
			// The mode is recomputed on every refresh, so a refresh under a different command
			// switches between create and change behaviour.
			this.isCreatingRoom = (this.Command is GUITeamDungeonMain.CmdCreate);
			if (!this.isCreatingRoom && this.Command != null && this.Command is GUITeamDungeonMain.CmdChange)
			{
				this.lastRoomTeamDungeonId = (this.Command as GUITeamDungeonMain.CmdChange).nowTeamDungeonId;
			}
			this.roomLabel.SetTextEx(this.isCreatingRoom ? Locale.L("ui.team.dungeon.btn.create.room") : Locale.L("ui.team.dungeon.btn.change.room"));
			// Order matters here. RefreshDungeonList may choose the default selection, and the
			// item update and detail panel then draw that selection.
			this.RefreshDungeonList();
			this.UpdateDungeonListItems();
			this.RefreshSelectedDungeonContent();
			// The tutorial check runs 0.1 seconds later. The forced UI-event trigger is tried
			// first, and the generic waiting step fires only when it does not.
			Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, delegate
			{
				if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TEAMDUNGEON))
				{
					Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTeamDungeonMainShow");
				}
			}, true);
		}
		private void OnClickListItem(ListEvent e)
		{
			ConfTeamDungeon confTeamDungeon = e.ObjectParam as ConfTeamDungeon;
			// Clicking the dungeon that is already selected does nothing.
			if (confTeamDungeon == null || this.nowTeamDungeonConf.id == confTeamDungeon.id)
			{
				return;
			}
			// Locked dungeons are ignored without any message, and the selection stays as it was.
			if (Bean<TeamDungeonMan>.Instance.IsTeamDungeonUnlocked(confTeamDungeon))
			{
				this.nowTeamDungeonConf = confTeamDungeon;
				this.cachedData.selectedTeamDungeon = this.nowTeamDungeonConf;
				this.UpdateDungeonListItems();
				this.RefreshSelectedDungeonContent();
				// The world map camera follows the new selection's monster.
				GUIWorldMapMonsters.MoveTo(this.nowTeamDungeonConf.worldmap_monster_id);
			}
		}
		private void OnBtnWipe()
		{
			// Wipe works only in create mode and only while the main menu allows returning.
			if (!UIBlackboard.Instance.CanMainContentsMenuReturn || !this.isCreatingRoom)
			{
				return;
			}
			// Checks run in order: first reward times, then a full bag, then that a dungeon is
			// selected. The first one that fails shows its message and stops.
			int remainTeamDungeonRewardTimes = Bean<TeamDungeonMan>.Instance.GetRemainTeamDungeonRewardTimes();
			if (remainTeamDungeonRewardTimes <= 0)
			{
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.team.dungeon.total.wipe.times.zero"));
				return;
			}
			if (ItemTool.CheckPackageIsFull(this.cachedData.selectedTeamDungeon.dungeon_id))
			{
				UIUtils.ShowSystemNormalMessage(Locale.L("common_bag_full"), null);
				return;
			}
			if (this.isCreatingRoom)
			{
				if (this.cachedData.selectedTeamDungeon != null)
				{
					// The wipe request sends both the team dungeon id and its underlying dungeon
					// id.
					this.teamDungeonMan.CommitWipe(this.cachedData.selectedTeamDungeon.id, this.cachedData.selectedTeamDungeon.dungeon_id);
					return;
				}
				UIUtils.ShowSystemErrorMessage("Team Dungeon No Times");
			}
		}
		private void OnBtnRoom()
		{
			// No room action is taken while the main menu cannot return.
			if (!UIBlackboard.Instance.CanMainContentsMenuReturn)
			{
				return;
			}
			int remainTeamDungeonPlayTimes = Bean<TeamDungeonMan>.Instance.GetRemainTeamDungeonPlayTimes(this.nowTeamDungeonConf);
			// Play-count limits apply only in create mode; in change mode the request continues
			// without them. The message tells whether the overall daily count or only this
			// dungeon's count is spent.
			if (this.isCreatingRoom && remainTeamDungeonPlayTimes <= 0)
			{
				if (this.teamDungeonMan.GetRemainTeamDungeonTotalPlayTimes() <= 0)
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui.team.dungeon.total.left.times.zero"));
					return;
				}
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.team.dungeon.left.times.zero"));
				return;
			}
			else
			{
				if (ItemTool.CheckPackageIsFull(this.cachedData.selectedTeamDungeon.dungeon_id))
				{
					UIUtils.ShowSystemNormalMessage(Locale.L("common_bag_full"), null);
					return;
				}
				if (this.isCreatingRoom)
				{
					if (this.cachedData.selectedTeamDungeon != null)
					{
						// JudgeFightPowerMut receives the grow-advice handler and this commit
						// handler. When it returns true the room is created at once; otherwise the
						// outcome is left to those handlers.
						if (DungeonTool.JudgeFightPowerMut(Config.Get<ConfDungeon>(this.cachedData.selectedTeamDungeon.dungeon_id, true), new EventHandler(DungeonTool.SwtichGrowAdvice), new EventHandler(this.CommitDuplicateRoomCreate)))
						{
							this.CommitDuplicateRoomCreate(null, null);
						}
					}
					else
					{
						UIUtils.ShowSystemErrorMessage("Team Dungeon No Times");
					}
				}
				else
				{
					// A change request is sent only if the selection differs from the room's
					// current dungeon; choosing the same one opens the room info window instead.
					if (this.lastRoomTeamDungeonId != this.cachedData.selectedTeamDungeon.id)
					{
						if (DungeonTool.JudgeFightPowerMut(Config.Get<ConfDungeon>(this.cachedData.selectedTeamDungeon.dungeon_id, true), new EventHandler(DungeonTool.SwtichGrowAdvice), new EventHandler(this.CommitDuplicateRoomChangeDuplicate)))
						{
							this.CommitDuplicateRoomChangeDuplicate(null, null);
						}
					}
					else
					{
						Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonRoomInfo.Cmd(), null, true, Vector3.zero, false);
					}
				}
				return;
			}
		}
		private void CommitDuplicateRoomCreate(object sender, EventArgs eventArgs)
		{
			// The UI is locked through RoomMan before the create request is sent.
			Bean<RoomMan>.Instance.LockUI(true);
			Bean<RoomMan>.Instance.CommitDuplicateRoomCreate(RoomType.Duplicate, this.cachedData.selectedTeamDungeon.id);
		}
		private void CommitDuplicateRoomFastEnter(object sender, EventArgs eventArgs)
		{
			Bean<RoomMan>.Instance.LockUI(true);
			Bean<RoomMan>.Instance.CommitDuplicateRoomFastEnter(RoomType.Duplicate, this.cachedData.selectedTeamDungeon.id);
		}
		private void CommitDuplicateRoomChangeDuplicate(object sender, EventArgs eventArgs)
		{
			// Unlike create and fast enter, this request does not lock the UI first.
			Bean<RoomMan>.Instance.CommitDuplicateRoomChangeDuplicate(this.cachedData.selectedTeamDungeon.id);
		}
		private void OnBtnFastRoom()
		{
			// Same checks and branching as OnBtnRoom; in create mode the commit asks to fast-enter
			// a room rather than create one.
			if (!UIBlackboard.Instance.CanMainContentsMenuReturn)
			{
				return;
			}
			int remainTeamDungeonPlayTimes = Bean<TeamDungeonMan>.Instance.GetRemainTeamDungeonPlayTimes(this.nowTeamDungeonConf);
			if (this.isCreatingRoom && remainTeamDungeonPlayTimes <= 0)
			{
				if (this.teamDungeonMan.GetRemainTeamDungeonTotalPlayTimes() <= 0)
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui.team.dungeon.total.left.times.zero"));
					return;
				}
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.team.dungeon.left.times.zero"));
				return;
			}
			else
			{
				if (ItemTool.CheckPackageIsFull(this.cachedData.selectedTeamDungeon.dungeon_id))
				{
					UIUtils.ShowSystemNormalMessage(Locale.L("common_bag_full"), null);
					return;
				}
				if (this.isCreatingRoom)
				{
					if (this.cachedData.selectedTeamDungeon != null)
					{
						if (DungeonTool.JudgeFightPowerMut(Config.Get<ConfDungeon>(this.cachedData.selectedTeamDungeon.dungeon_id, true), new EventHandler(DungeonTool.SwtichGrowAdvice), new EventHandler(this.CommitDuplicateRoomFastEnter)))
						{
							this.CommitDuplicateRoomFastEnter(null, null);
						}
					}
					else
					{
						UIUtils.ShowSystemErrorMessage("Team Dungeon No Times");
					}
				}
				else
				{
					if (this.lastRoomTeamDungeonId != this.cachedData.selectedTeamDungeon.id)
					{
						if (DungeonTool.JudgeFightPowerMut(Config.Get<ConfDungeon>(this.cachedData.selectedTeamDungeon.dungeon_id, true), new EventHandler(DungeonTool.SwtichGrowAdvice), new EventHandler(this.CommitDuplicateRoomChangeDuplicate)))
						{
							this.CommitDuplicateRoomChangeDuplicate(null, null);
						}
					}
					else
					{
						Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonRoomInfo.Cmd(), null, true, Vector3.zero, false);
					}
				}
				return;
			}
		}
		private void OnFirstPassAwardCanNotGet()
		{
			// The three first-pass buttons open the same award dialog with different flags. Only
			// the can-get button passes a callback, which asks DungeonMan to claim the award for
			// the selected dungeon. The dungeon config lookup only decides whether a dialog
			// appears.
			if (this.nowTeamDungeonConf != null)
			{
				ConfDungeon confDungeon = Config.Get<ConfDungeon>(this.nowTeamDungeonConf.dungeon_id, true);
				if (confDungeon != null)
				{
					DialogCreator.ShowAwardDialog(Locale.L("ui.team.dungeon.first.pass.award.title"), "", this.nowTeamDungeonConf.first_pass_drop_items, false, false, null);
				}
			}
		}
		private void OnFirstPassAwardCanGet()
		{
			if (this.nowTeamDungeonConf != null)
			{
				ConfDungeon confDungeon = Config.Get<ConfDungeon>(this.nowTeamDungeonConf.dungeon_id, true);
				if (confDungeon != null)
				{
					DialogCreator.ShowAwardDialog(Locale.L("ui.team.dungeon.first.pass.award.title"), "", this.nowTeamDungeonConf.first_pass_drop_items, false, true, delegate
					{
						Bean<DungeonMan>.Instance.CommitGetTeamDungeonFirstPassAward(this.nowTeamDungeonConf.id);
					});
				}
			}
		}
		private void OnFirstPassAwardHasGot()
		{
			if (this.nowTeamDungeonConf != null)
			{
				ConfDungeon confDungeon = Config.Get<ConfDungeon>(this.nowTeamDungeonConf.dungeon_id, true);
				if (confDungeon != null)
				{
					DialogCreator.ShowAwardDialog(Locale.L("ui.team.dungeon.first.pass.award.title"), "", this.nowTeamDungeonConf.first_pass_drop_items, true, false, null);
				}
			}
		}
		private void RefreshDungeonList()
		{
			if (this.itemList != null)
			{
				// The temporary list from TeamDungeonMan is disposed at the end of this block, so
				// its items are copied into listData first.
				using (TempList<ConfTeamDungeon> allTeamDungeons = Bean<TeamDungeonMan>.Instance.GetAllTeamDungeons())
				{
					this.listData.Clear();
					int i = 0;
					int count = allTeamDungeons.Count;
					while (i < count)
					{
						this.listData.Add(allTeamDungeons[i]);
						i++;
					}
					this.itemList.SetData(new ListProvider(this.listData, null), true);
					// The default selection is the recommended dungeon, or the first list entry if
					// there is none. It is stored in the shared data as well, so the handlers see
					// it.
					if (this.nowTeamDungeonConf == null)
					{
						if (this.itemList.Count > 0)
						{
							this.nowTeamDungeonConf = this.teamDungeonMan.GetRecommendedTeamDungeon();
							if (this.nowTeamDungeonConf == null)
							{
								this.nowTeamDungeonConf = (this.itemList.GetData()[0] as ConfTeamDungeon);
							}
							this.cachedData.selectedTeamDungeon = this.nowTeamDungeonConf;
						}
					}
					if (this.nowTeamDungeonConf != null)
					{
						GUIWorldMapMonsters.MoveTo(this.nowTeamDungeonConf.worldmap_monster_id);
						if (this.itemList.Count > 0)
						{
							int selectedIndex = allTeamDungeons.IndexOf(this.nowTeamDungeonConf);
							if (selectedIndex > -1)
							{
								// Scrolling keeps two rows above the selection when there is room.
								// For example, with 10 items and index 5, 1 < 5 < 7 holds, so the
								// list scrolls to 3. Index 1 scrolls to 0, and index 0 or 8
								// scrolls to the index itself.
								if (selectedIndex > 1 && selectedIndex < this.itemList.Count - 3)
								{
									this.itemList.ScrollToIndex(selectedIndex - 2);
								}
								else
								{
									if (selectedIndex == 1)
									{
										this.itemList.ScrollToIndex(0);
									}
									else
									{
										this.itemList.ScrollToIndex(selectedIndex);
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Redraws the visible list rows, whose unlock and award state may have changed, along with
		/// the overall remaining play count.
		/// </summary>
		private void UpdateDungeonListItems()
		{
			if (this.itemList != null)
			{
				this.itemList.UpdateCurrentItems();
			}
			this.leftTotalTimesLabel.SetTextEx(this.teamDungeonMan.GetRemainTeamDungeonTotalPlayTimes());
		}
		/// <summary>
		/// Daily counts affect the totals, the reward area and the selected dungeon's play count,
		/// so all three are redrawn.
		/// </summary>
		private void OnTeamDungeonDailyCountChanged()
		{
			this.leftTotalTimesLabel.SetTextEx(this.teamDungeonMan.GetRemainTeamDungeonTotalPlayTimes());
			this.RefreshLeftAwardsNumArea();
			this.RefreshSelectedDungeonContent();
		}
		/// <summary>
		/// A first-pass award change affects the row markers and the award buttons, so both the
		/// list and the detail panel are redrawn.
		/// </summary>
		private void OnTeamDungeonFirstAwardChanged()
		{
			this.UpdateDungeonListItems();
			this.RefreshSelectedDungeonContent();
		}
		private void RefreshSelectedDungeonContent()
		{
			// The wipe button and the leader row are hidden first and shown again below only when
			// their conditions hold.
			this.btnWipe.SetActiveEx(false);
			this.reqLeaderGameObject.SetActiveEx(false);
			if (this.nowTeamDungeonConf != null)
			{
				this.dungeonNameLabel.SetTextEx(this.nowTeamDungeonConf.Name);
				// Unlike the button handlers, this lookup passes false.
				ConfDungeon confDungeon = Config.Get<ConfDungeon>(this.nowTeamDungeonConf.dungeon_id, false);
				if (confDungeon != null)
				{
					this.bossSprite.SetSpriteEx(confDungeon.boss_portrait);
					DungeonTool.SetReqFightPowerText(this.reqFightPower, confDungeon);
					// Wipe appears only in create mode, for a passed dungeon, and when fight power
					// reaches the required power times wipe_fightpower_ratio. With a requirement
					// of 10000 and a ratio of 0.8, 8000 or more shows it.
					if (this.isCreatingRoom && this.cachedData.teamDungeonHasPass.Contains(this.nowTeamDungeonConf.id))
					{
						long fightPower = Bean<FightPowerMan>.Instance.FightPower;
						this.btnWipe.SetActiveEx(fightPower >= confDungeon.req_fight_power * Config.teamdungeonconst.wipe_fightpower_ratio);
					}
					// Each leader slot shows the icon of the matching required type, and extra
					// slots are hidden. With 3 slots and 2 types, slots 0 and 1 show and slot 2 is
					// hidden.
					if (confDungeon.req_leader_types != null && confDungeon.req_leader_types.Length != 0 && this.reqLeaderTypes != null && this.reqLeaderTypes.Length != 0)
					{
						for (int i = 0; i < this.reqLeaderTypes.Length; i++)
						{
							UISprite uISprite = this.reqLeaderTypes[i];
							if (i < confDungeon.req_leader_types.Length)
							{
								uISprite.SetSpriteEx(Config.heroconst.GetHeroFeatureTypeIcon(confDungeon.req_leader_types[i], -1));
								uISprite.SetActiveEx(true);
							}
							else
							{
								uISprite.SetActiveEx(false);
							}
						}
						this.reqLeaderGameObject.SetActiveEx(true);
					}
				}
				// Both calls run even if the dungeon config is missing; the drop refresh then
				// returns early, and the award refresh hides all award buttons.
				this.RefreshSelectedDungeonDrop(confDungeon);
				this.RefreshSelectedDungeonAward(this.nowTeamDungeonConf, confDungeon);
			}
			// This runs outside the selection check, so it is called with nowTeamDungeonConf even
			// when that is null.
			int remainTeamDungeonPlayTimes = Bean<TeamDungeonMan>.Instance.GetRemainTeamDungeonPlayTimes(this.nowTeamDungeonConf);
			if (remainTeamDungeonPlayTimes > 0)
			{
				this.leftDungeonTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.left.times", new object[]
				{
					remainTeamDungeonPlayTimes
				}), Color.white);
			}
			else
			{
				this.leftDungeonTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.left.times", new object[]
				{
					remainTeamDungeonPlayTimes
				}), Color.red);
			}
			this.leftDungeonTimesLabel.SetActiveEx(true);
			// In change mode the room buttons never look darkened; in create mode they darken once
			// this dungeon's play count reaches zero.
			bool canPlay = !this.isCreatingRoom || remainTeamDungeonPlayTimes > 0;
			this.btnRoom.SetDarkenEx(!canPlay);
			this.btnFastRoom.SetDarkenEx(!canPlay);
		}
		private void RefreshLeftAwardsNumArea()
		{
			// Reads the reward times and the VIP rate; the rate set here is what
			// RefreshSelectedDungeonDrop later multiplies drop counts by.
			this.leftTotalTimes.SetActiveEx(false);
			int remainTeamDungeonRewardTimes = this.teamDungeonMan.GetRemainTeamDungeonRewardTimes();
			if (this.vipBonus != null)
			{
				this.vipAddBonusRate = this.vipBonus.Init(ConfVIP.PrivilegeType.TEAM_DUNGEON_BONUS_ADD);
				if (remainTeamDungeonRewardTimes < 1)
				{
					this.vipBonus.SetActiveEx(false);
				}
			}
			// With no reward times left, the zero-times notice is shown and the count label reads
			// 0 or below.
			this.rewardTimesZeroLabel.SetActiveEx(remainTeamDungeonRewardTimes < 1);
			this.leftTotalRewardTimesLabel.SetTextEx(remainTeamDungeonRewardTimes.ToString());
		}
		/// <summary>
		/// Builds the drop preview for a dungeon config and does nothing for null. Base money and
		/// experience come first as their own entries, then every other display drop, scaled by the
		/// VIP rate.
		/// </summary>
		public void RefreshSelectedDungeonDrop(ConfDungeon confDungeon)
		{
			if (confDungeon == null)
			{
				return;
			}
			List<GUIDungeon.Award> list = new List<GUIDungeon.Award>();
			int baseMoney = DungeonMan.GetDungeonBaseMoney(confDungeon.id);
			int baseExp = DungeonMan.GetDungeonBaseExp(confDungeon.id);
			// Zero or negative base values add no entry.
			if (baseMoney > 0)
			{
				list.Add(new GUIDungeon.Award
				{
					Bonus = new ConfBonus
					{
						bonus_type = EGoodsType.GOODS_MONEY,
						bonus_count = baseMoney
					},
					Type = DungeonFinishAwardType.MainDrop
				});
			}
			if (baseExp > 0)
			{
				list.Add(new GUIDungeon.Award
				{
					Bonus = new ConfBonus
					{
						bonus_type = EGoodsType.GOODS_EXP,
						bonus_count = baseExp
					},
					Type = DungeonFinishAwardType.MainDrop
				});
			}
			foreach (ConfBonus current in confDungeon.display_drop_items)
			{
				switch (current.bonus_type)
				{
				case EGoodsType.GOODS_MONEY:
					// Money and experience in the display drops are folded into the base totals
					// rather than listed, so each is added to baseMoney or baseExp after the VIP rate.
					// These sums are never shown, because the base award entries were already
					// added above with their unboosted values.
					baseMoney += (int)((float)current.bonus_count * this.vipAddBonusRate);
					continue;
				case EGoodsType.GOODS_EXP:
					baseExp += (int)((float)current.bonus_count * this.vipAddBonusRate);
					continue;
				}
				if (current != null)
				{
					ConfBonus ccBonus = new ConfBonus
					{
						bonus_id = current.bonus_id,
						bonus_type = current.bonus_type,
						bonus_count = current.bonus_count
					};
					// Counts are floored after scaling, so 3 items at a rate of 1.5 give 4.5,
					// shown as 4.
					ccBonus.bonus_count = Mathf.FloorToInt((float)ccBonus.bonus_count * this.vipAddBonusRate);
					list.Add(new GUIDungeon.Award
					{
						Bonus = ccBonus,
						Type = DungeonFinishAwardType.MainDrop
					});
				}
			}
			// The shared provider is refilled and handed back to dropItems so the list redraws
			// with the new entries.
			this.provider.Set(list, null);
			this.dropItems.SetData(this.provider, true);
		}
		/// <summary>
		/// Exactly one of the three award buttons is shown. Not passed shows can-not-get; passed
		/// but unclaimed shows can-get; passed and claimed shows has-got. A missing config hides
		/// all three.
		/// </summary>
		private void RefreshSelectedDungeonAward(ConfTeamDungeon confTeamDungeon, ConfDungeon confDungeon)
		{
			if (confDungeon == null || confTeamDungeon == null)
			{
				this.btnAwardCanGet.SetActiveEx(false);
				this.btnAwardCanNotGet.SetActiveEx(false);
				this.btnAwardHasGot.SetActiveEx(false);
				return;
			}
			if (this.cachedData.teamDungeonHasPass.Contains(confTeamDungeon.id))
			{
				if (this.cachedData.teamDungeonHasObatinFirstPassReward.Contains(confTeamDungeon.id))
				{
					this.btnAwardCanGet.SetActiveEx(false);
					this.btnAwardCanNotGet.SetActiveEx(false);
					this.btnAwardHasGot.SetActiveEx(true);
				}
				else
				{
					this.btnAwardCanGet.SetActiveEx(true);
					this.btnAwardCanNotGet.SetActiveEx(false);
					this.btnAwardHasGot.SetActiveEx(false);
				}
			}
			else
			{
				this.btnAwardCanGet.SetActiveEx(false);
				this.btnAwardCanNotGet.SetActiveEx(true);
				this.btnAwardHasGot.SetActiveEx(false);
			}
		}
		public override GameObject GetButton(string buttonAlias, int param)
		{
			// Maps tutorial aliases to the window's controls; unknown aliases return null.
			if (buttonAlias == "ClickBtnCreateRoom")
			{
				return this.btnRoom;
			}
			if (buttonAlias == "WholeUI")
			{
				return base.gameObject;
			}
			if (buttonAlias == "ClickFirstTeamDungeonItem")
			{
				if (this.itemList == null)
				{
					return null;
				}
				// SetData was given a ListProvider in RefreshDungeonList, so this cast finds the
				// same data.
				ListProvider listProvider = this.itemList.GetData() as ListProvider;
				if (listProvider == null)
				{
					return null;
				}
				// Returns the first non-null entry whose row view is a GUITeamDungeonListItem, or
				// null if none matches.
				for (int i = 0; i < listProvider.Count; i++)
				{
					object obj = listProvider[i];
					if (obj != null)
					{
						GUITeamDungeonListItem gUITeamDungeonListItem = this.itemList.ItemAt(i) as GUITeamDungeonListItem;
						if (gUITeamDungeonListItem != null)
						{
							return gUITeamDungeonListItem.gameObject;
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// No action is taken for any alias, including the create-room one.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickBtnCreateRoom")
			{
			}
		}
	}
}
