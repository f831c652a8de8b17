/*
 * Runs the room screen for duplicate and crystal transport rooms: it gets its RoomAdapter from the
 * Cmd's action during preload, then delegates show, hide, refresh and battle actions to that
 * adapter. While shown it listens for room refresh, friend application replies and background
 * scene loads, and drops those listeners on hide. Each refresh clones one slot widget per
 * configured position and places the clones over the background scene. It then fills the slots
 * from the room data and sets the partner menu from the slot at index 1. Buttons branch on room
 * type for convene, invite and kick, and the invite paths fill RoomMan's target lists before
 * opening an invite menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
	public class GUIRoomFramework : GUIWindow
	{
		#region Command Define
		/// <summary>
		/// Carries the action that hands this window its adapter; OnPreloadBeforeShow reads it
		/// before any other lifecycle step.
		/// </summary>
		public class Cmd : CmdBase
		{
			public ICmdAction<GUIRoomFramework> action;

			public Cmd(CmdID id) : base(id)
			{
			}
		}

		public class CmdActionOpen : ICmdAction<GUIRoomFramework>
		{
			public RoomAdapter adapter;

			/// <summary>
			/// Runs inside OnPreloadBeforeShow, so the adapter is set before OnShow and OnRefresh
			/// check it.
			/// </summary>
			public void OnRefresh(GUIRoomFramework win)
			{
				win.adapter = adapter;
			}
		}
		#endregion

		#region Member Define
		public Collider changeFormationButton;
		public Collider beginFight;
		public Collider conveneBtn;
		public UILabel conveneLabel;
		public UILabel changeFormationLabel;
		/// <summary>
		/// Templates indexed by the integer value of RoomType; OnInit hides them, and ShowItem
		/// clones the one matching the room type.
		/// </summary>
		public GUIRoomItem[] roomItems;

		public GameObject noPartnerMenuGroup;
		public Collider btnInviteFriend;
		public Collider btnConvene;
		public UILabel labelConvene;
		public GameObject hasPartnerMenuGroup;
		public Collider btnAddFriend;
		public Collider btnKickOut;
		public UILabel labelAddFriend;
		#endregion  

		/// <summary>
		/// Stays null until the Cmd action runs; every lifecycle step checks it with HasAdapter,
		/// which logs when it is missing.
		/// </summary>
		private RoomAdapter adapter = null;
		private List<GUIRoomItem> itemList;
		/// <summary>
		/// The slot-1 data last passed to RefreshMenu; the add friend and kick buttons act on it,
		/// and null means no partner.
		/// </summary>
		private DataRoomItem menuRelatedItemData = null;

		protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
		{
			base.OnPreloadBeforeShow(operations);
			var cmd = GetCmd<GUIRoomFramework.Cmd>();
			if (cmd == null)
			{
				LogMan.Error("GUIRoomFramework Cmd is null");
				return;
			}
			// A missing Cmd or action logs an error, leaves the adapter unset and skips the
			// adapter's preload.
			var action = cmd.action;
			if (action == null)
			{
				LogMan.Error("GUIRoomFramework action is null");
				return;
			}
			action.OnRefresh(this);
			if (!HasAdapter()) return;
			adapter.PreloadBeforeShow(operations);
		}

		protected override void OnInit()
		{
			base.OnInit();
			itemList = new List<GUIRoomItem>();
		    var count = roomItems.Length;
			for (int i= 0; i < count; i++)
			{
				// Only clones made in ShowItem are meant to be visible, so the templates start
				// inactive.
				roomItems[i].SetActiveEx(false);
			}

			InitUIEvent();
		}

		protected override void OnShow()
		{
			base.OnShow();
			if (!HasAdapter()) return;
			adapter.OnShow(this);

			// Other room types leave the convene label as it is.
			switch (adapter.roomConfig.roomType)
			{
				case RoomType.Duplicate:
					conveneLabel.SetTextEx(Locale.L("ui_room_world_convene"));
					break;
				case RoomType.CrystalTransport:
					conveneLabel.SetTextEx(Locale.L("ui_room_faction_convene"));
					break;
			}

			//后台底板加载，更新模型位置
			UIBackgroundSceneTool.OnSceneDataLoad += ToFollow;

			// OnShow returns before subscribing when there is no adapter, and OnHide returns
			// before unsubscribing in the same case, so the subscriptions stay paired.
			var roomManager = Bean<RoomMan>.Instance;
			roomManager.OnRoomRefresh += OnRefresh;
			var friendManager = Bean<FriendMan>.Instance;
			friendManager.OnApplyFriendReturnEvent += OnRefresh;
		}

		protected override void OnHide()
		{
			base.OnHide();
			if (!HasAdapter()) return;
			UIBackgroundSceneTool.OnSceneDataLoad -= ToFollow;
			adapter.OnHide();
			// Clearing the clones here lets ShowItem build a fresh set on the next refresh.
			DestroyItem();

			//隐藏的时候 要把选择界面也关闭
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSwitchWarTroop, null, false);

			var roomManager = Bean<RoomMan>.Instance;
			roomManager.OnRoomRefresh -= OnRefresh;
			var friendManager = Bean<FriendMan>.Instance;
			friendManager.OnApplyFriendReturnEvent -= OnRefresh;
		}

		private void ShowItem()
		{
			// Adds clones until there is one per configured position, so existing clones are
			// reused. For example, three positions and an empty list give three clones, and a
			// later refresh adds none. A null template ends the loop early, which leaves fewer
			// slots.
			while (itemList.Count < adapter.roomConfig.positionType.Length)
			{
				var item = roomItems[(int)adapter.roomConfig.roomType];
				if (item != null)
				{
					// Parenting the clone under the template's parent keeps it in the same layout.
					var go = NGUITools.AddChild(item.transform.parent.gameObject, item.gameObject);
					var grmItem = go.GetComponent<GUIRoomItem>();
					grmItem.gameObject.SetActive(true);
					grmItem.InitUI();
					itemList.Add(grmItem);
				}
				else break;
			}
		}

		private void ToFollow()
		{
			// Clone idx follows scene position idx, so the scene data must hold at least as many
			// positions as there are clones.
			var posDatas = UIBackgroundSceneTool.GetScenePosData();
			int count = itemList.Count;
			for (int idx = 0; idx < count; ++idx)
			{
				itemList[idx].InitFollow(posDatas[idx]);
			}
		}

		private void DestroyItem()
		{
		    if(itemList == null) return;
			var count = itemList.Count;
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
			//开始按钮
			beginFight.SetActiveEx(Bean<RoomMan>.Instance.IsMaster());
			//KickOutBtn
			btnKickOut.SetActiveEx(Bean<RoomMan>.Instance.IsMaster()); //队长显示，队友无按钮.
			// ShowItem runs before ToFollow so that newly made clones are also positioned;
			// RefreshItem runs after the adapter's own refresh.
			ShowItem();
			ToFollow();
			adapter.OnRefresh();
			RefreshItem();
		}

		private void RefreshItem()
		{
			// Returns early when no room is active, which leaves the slots and the menu untouched.
			var roomitemdata = Singleton<DataRun>.Instance.roomData;
			if (roomitemdata.roomType == RoomType.None) return;
			var itemDataCount = roomitemdata.items.Count;
			var configItemCount = adapter.roomConfig.positionType.Length;
			var i = 0;
			// The first loop fills slots that have data, and the second empties the rest up to the
			// configured count. For example, one member and three positions give slot 0 filled,
			// slots 1 and 2 emptied, and RefreshMenu(null) from slot 1.
			for (; i < itemDataCount; i++)	//RELOAD 刷数据
			{
				if (i < itemList.Count && itemList[i]!=null)
				{
					itemList[i].ResetItem(roomitemdata.items[i], adapter.roomConfig.roomType, i);
                    // Slot 1 is the partner slot that the menu refers to.
                    if(i==1)RefreshMenu(roomitemdata.items[i]);
				}
			}

			for (; i < configItemCount; i++)	//EMPTY
			{
				if (i < itemList.Count && itemList[i]!=null)
				{
					itemList[i].ResetItem(null, adapter.roomConfig.roomType, i);
					if (i == 1) RefreshMenu(null);
				}
			}
		    // After the loops, i is the larger of the data count and the position count. When that
		    // is 0 or 1, slot 1 was never visited, so the menu is reset here.
		    if (i <= 1) RefreshMenu(null);
		}

		private void RefreshMenu(DataRoomItem roomItemData)
		{
			// Stored before the room type check, so the buttons keep this data even when both
			// groups are hidden.
			menuRelatedItemData = roomItemData;
			var roomitemdata = Singleton<DataRun>.Instance.roomData;
            if (roomitemdata.roomType == RoomType.None)
            {
                noPartnerMenuGroup.SetActiveEx(false);
                hasPartnerMenuGroup.SetActiveEx(false);
                return;
            }
            if (roomItemData != null)
            {
                noPartnerMenuGroup.SetActiveEx(false);
                hasPartnerMenuGroup.SetActiveEx(true);
                // Friends get no add button; non-friends with a pending application see it
                // darkened with the applied label.
                if (Bean<FriendMan>.Instance.IsFriend(roomItemData.playerId))
                {
                    btnAddFriend.SetActiveEx(false);
                }
                else
                {
                    btnAddFriend.SetActiveEx(true);
                    if (Bean<RoomMan>.Instance.IsFriendUuidApplied(roomItemData.playerId))
                    {
                        btnAddFriend.SetDarkenEx(true);
                        labelAddFriend.SetLocalTextEx("ui_room_add_friend_applied");
                    }
                    else
                    {
                        btnAddFriend.SetDarkenEx(false);
                        labelAddFriend.SetLocalTextEx("ui_room_add_friend");
                    }
                }
            }
            else
            {
                noPartnerMenuGroup.SetActiveEx(true);
                hasPartnerMenuGroup.SetActiveEx(false);
            }
		}

		protected override void _OnLateUpdate()
		{
			base._OnLateUpdate();
			var count = itemList.Count;
			for (int i = 0; i < count; i++)
			{
				itemList[i].LateUpdate();
			}
		}

		private void InitUIEvent()
		{
		    changeFormationButton.OnClick(OnClickChangeTroop);
			beginFight.OnClick(OnClickStartFight);
			btnInviteFriend.OnClick(OnClickBtnInviteFriendOrFactionMember);
			btnConvene.OnClick(OnClickBtnConvene);
			btnAddFriend.OnClick(OnClickBtnAddFriend);
			btnKickOut.OnClick(OnClickBtnKickOut);
		}

		void OnClickBtnConvene()
		{
			// Room types other than these two do nothing.
			switch (adapter.roomConfig.roomType)
			{
				case RoomType.Duplicate:
					Singleton<RoomItemMenu>.Instance.WorldConvene();
					break;
				case RoomType.CrystalTransport:
					Singleton<RoomItemMenu>.Instance.FactionConvene();
					break;
			}
		}

		void OnClickBtnAddFriend()
		{
			if (menuRelatedItemData == null) return;
			// An already applied player sends nothing, so the darkened button is a no-op.
			if (!Bean<RoomMan>.Instance.IsFriendUuidApplied(menuRelatedItemData.playerId))
			{
				Bean<FriendMan>.Instance.SendAddFriendRequest(menuRelatedItemData.playerId);
			}
		}

		void OnClickBtnKickOut()
		{
			if (menuRelatedItemData == null) return;
			var roomitemdata = Singleton<DataRun>.Instance.roomData;
			// Duplicate rooms expel by the whole player id, and crystal transport rooms expel by
			// its roleId.
			switch (roomitemdata.roomType)
			{
				case RoomType.Duplicate:
					Bean<RoomMan>.Instance.CommitDuplicateRoomExpel(menuRelatedItemData.playerId);
					break;
				case RoomType.CrystalTransport:
					Bean<RoomMan>.Instance.CommitCrystalTransportRoomExpel(menuRelatedItemData.playerId.roleId);
					break;

			}
		}

		void OnClickBtnInviteFriendOrFactionMember()
		{
			var roomitemdata = Singleton<DataRun>.Instance.roomData;
			// Branches on the live room data rather than the adapter's config, unlike the convene
			// button.
			switch (roomitemdata.roomType)
			{
				case RoomType.Duplicate:
					FriendInvite();
					break;
				case RoomType.CrystalTransport:
					FactionInvite();
					break;
			}
		}

		public void OnClickStartFight()
		{
			// Both button handlers do nothing while the blackboard blocks main menu returns.
			if (!UIBlackboard.Instance.CanMainContentsMenuReturn) return;
			if (!HasAdapter()) return;
			adapter.OnBeginBattle();
		}

		public void OnClickChangeTroop()
		{
			if (!UIBlackboard.Instance.CanMainContentsMenuReturn) return;
			if (!HasAdapter()) return;
			HeroTool.OpenSwitchWarTroopDialog(adapter.GetBattleType(), adapter.GetDungeonID());
		}

		private bool HasAdapter()
		{
			if (adapter != null) return true;
			LogMan.Error("GUIRoomFramework adapter is null");
			return false;
		}

		void FriendInvite()
		{
			List<DataFriend> friendList =
				Bean<FriendMan>.Instance.GetSortedFriendData(EFriendSortType.OnlineState);

			int num = friendList.Count;
			// Filtering happens only when a dungeon is selected and its module has a positive
			// unlock level; otherwise every friend stays a candidate.
			if (num > 0)
			{
				ConfTeamDungeon sel = Singleton<DataRun>.Instance.teamDungeon.selectedTeamDungeon;
				if (sel != null)
				{
					int unLockLevel = Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(sel.module, ModuleUnLockContext.TEAM_DUNGEON);
					if (unLockLevel > 0)
					{
						List<int> removeIdxList = new List<int>();
						// Indices are collected from high to low, so each RemoveAt leaves later
						// indices valid. For example, removing [4, 1] deletes 4 first, and 1 still
						// points at the same friend.
						for (int i = (num - 1); i > -1; i--)
						{
							// Null entries are never queued for removal.
							if (friendList[i] != null && (friendList[i].Level < unLockLevel || !friendList[i].IsOnline))
								removeIdxList.Add(i);
						}

						foreach (var idx in removeIdxList)
						{
							friendList.RemoveAt(idx);
						}
					}
				}
			}

			RoomMan _roomMgr = Bean<RoomMan>.Instance;
			_roomMgr.inviteTargets.Clear();
			num = friendList.Count;
			for (var i = 0; i < num; i++)
			{
				_roomMgr.inviteTargets.Add(AddedSimpleRemotePlayerInfoToDataRoomItem(friendList[i]));
			}

            //工会成员
            if (Bean<LocalUserFactionMan>.Instance.MyFaction != null)
            {
                // Also collects online faction members other than self into the second target list
                // for the same menu.
                var returner = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.GetEnumerator();
                _roomMgr.inviteTargetsAnother.Clear();
                while (returner.MoveNext())
                {
                    DataCrystalTransportRoomItem item = DataFactionMemberToDataCrystalTransportRoomItem(returner.Current);
                    if (_roomMgr.IsNotSelf(item) && item.isLogin)
                    {
                        _roomMgr.inviteTargetsAnother.Add(item);
                    }
                }

            }
		    // The invite menu's button callback is set before the menu opens.
		    GUIRoomInviteItem.OnClickInviteButton = Bean<InviteMan>.Instance.CommiteRoomInvite;
			Bean<UIMan>.Instance.NavigateShow(new RoomItemMenu.CmdFriendInvite());
		}

		DataRoomItem AddedSimpleRemotePlayerInfoToDataRoomItem(
				DataFriend info)
		{
			// Copies the friend's profile fields; a friend is never marked as master.
			DataRoomItem toRet = new DataRoomItem()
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
				TitleId = info.TitleId,
				upStar = info.UpStar,
			};
			return toRet;
		}

		void FactionInvite()
		{
			// With no faction there is no one to invite, so the screen navigates to the main town.
			if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
				return;
			}
			var returner = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.GetEnumerator();
			RoomMan _roomMgr = Bean<RoomMan>.Instance;
			_roomMgr.inviteTargets.Clear();
			var localPosition =
				Singleton<DataRun>.Instance.crystalTransportData.crystalTransportPosition;
			bool needsDifferentPosition = Config.crystaltransportconst.needPositionDifferent;

			while (returner.MoveNext())
			{
				DataCrystalTransportRoomItem item = DataFactionMemberToDataCrystalTransportRoomItem(returner.Current);
				// A member qualifies when it is not self, is online and has a position. When the
				// config requires different positions, its position must also differ from the
				// local player's.
				if (_roomMgr.IsNotSelf(item)
					&& item.isLogin
					&& item.positionID != CrystalTransportPosition.None
					&& (!needsDifferentPosition || !(item.positionID == localPosition))
				)
				{
					_roomMgr.inviteTargets.Add(item);
				}
			}

			GUIRoomInviteItem.OnClickInviteButton = Bean<InviteMan>.Instance.CommiteRoomInvite;
			Bean<UIMan>.Instance.NavigateShow(new RoomItemMenu.CmdFactionInvite());
		}

		DataCrystalTransportRoomItem DataFactionMemberToDataCrystalTransportRoomItem(DataFactionMember member)
		{
			// uuid and playerId both come from the member's PlayerId.
			DataCrystalTransportRoomItem toRet = new DataCrystalTransportRoomItem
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
				upStar = member.MainHeroUpStars
			};
			return toRet;
		}

		public override GameObject GetButton(string buttonAlias, int param)
		{
			// This window exposes no tutorial buttons, and DoTutorialStep below does nothing.
			return null;
		}

		public override void DoTutorialStep(string buttonAlias, int param)
		{
			
		}
	}

}
