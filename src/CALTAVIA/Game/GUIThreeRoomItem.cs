/*
 * Drives one member slot of a three-player room. The slot is a 2D label group that follows a world
 * transform and shows the member's name, level, fight power and title. It also offers actions that
 * depend on who is viewing, and pops up chat text for three seconds. The owner calls InitUI once
 * and InitFollow with the target, then ResetItem whenever the slot's member changes. ResetItem
 * stores the adapter, data, room type and position that later clicks and Talk calls read.
 * LateUpdate moves the view after its target and times the chat bubble.
 */
using Client;
using CALTAVIA.Unity;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIThreeRoomItem : GUIView
	{

		public UILabel nameLabel;

		public UILabel levelLabel;

		public UILabel fightPowerLabel;

		public UILabel masterLabel;

		public UITransformStatus transStatus;

		public GameObject goTitle;
		public GUITitleModel titleModel;

		public GameObject changingRoleFalg;

		public GameObject forMyselfGroup;

		public GameObject forLeaderGroup;

		public GameObject forMemberGroup;

		public GameObject btnTroop;

		public GameObject btnAdd1;

		public GameObject btnAdd2;

		public GameObject btnKick;

		public UILabel labelAddFriend1;

		public UILabel labelAddFriend2;

		public GameObject goTalk;

		public UIEmoticonLabel emotionLabel;


		/// <summary>
		/// Positions this view relative to _target plus offset. InitFollow sets it up and
		/// LateUpdate advances it.
		/// </summary>
		TransformFollower2D follower = new TransformFollower2D();

		SimpleTransformObject _target = null;

		protected DataRoomItem itemData = null;
		int position = 0;
		private RoomAdapter threeRoomAdapter = null;

		/// <summary>
		/// Chat bubble timer. It is left expired while idle, so LateUpdate does nothing with it
		/// until Talk resets it.
		/// </summary>
		Counter talkShowTime = new Counter(3f);

		public Vector3 offset;

		/// <summary>
		/// While true, LateUpdate re-initializes the follower every frame, so changes to offset
		/// take effect at once.
		/// </summary>
		public bool isEditOffset;

		RoomType roomType;

		public void InitUI()
		{
			if (emotionLabel != null)
			{
				emotionLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
				emotionLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.AnimTeamRoomEmoticonSymbolList);
			}
			InitUIEvent();
		}

		public void InitFollow(Transform target)
		{
			_target = new SimpleTransformObject(target);
			// Builds the follow target that every later LateTick tracks.
			follower.Init(base.transform, _target, offset, false, 1f, 0.5f);
		}

		private void InitUIEvent()
		{
			UIEventUtils.OnClick(btnTroop, OnClickChangeTroop);
			UIEventUtils.OnClick(btnAdd1, OnClickBtnAddFriend);
			UIEventUtils.OnClick(btnAdd2, OnClickBtnAddFriend);
			UIEventUtils.OnClick(btnKick, OnClickBtnKickOut);
		}

		public virtual void ResetItem(RoomAdapter adapter,DataRoomItem item, RoomType rt,int positionType)
		{
			itemData = item;
			roomType = rt;
			threeRoomAdapter = adapter;
			position = positionType;
			goTalk.SetActiveEx(false);
			// Redefine then Exceed leaves the 3 s timer already expired, so a bubble from the
			// previous member is not shown again.
			talkShowTime.Redefine(3f);
			talkShowTime.Exceed();
			// A null item means an empty slot: the labels are blanked and all action groups are
			// hidden.
			if (item != null)
			{
				ResetItemValue();
				RefreshAddFriend();
			}
			else
			{
				ResetItemNull();
			}
		}

		protected virtual void ResetItemValue()
		{
			transStatus.SetStatus(itemData.isMaster ? "master" : "member", true, true);

			if (Bean<ServerMan>.Instance.IsSameServer(itemData.playerId))
				nameLabel.SetTextEx(Locale.L("ui_room_name", itemData.name));
			else
				nameLabel.SetTextEx(Locale.L("ui_room_name_server", itemData.name, Bean<EnterMan>.Instance.GetSimpleCrossServerName(itemData.playerId.serverId)));

			levelLabel.SetTextEx(Locale.L("ui_room_level", itemData.level));
			// Random dungeons add the first hero's element name to the fight power text. If the
			// hero config is missing, the plain format is used.
			if (roomType == RoomType.RandomDungeon)
			{
				var heroconf = Config.Get<ConfHero>(itemData.FirstHeroid, false);
				if (heroconf != null)
				{
					fightPowerLabel.SetTextEx(Locale.L("ui_three_room_fight_power_for_random_dungeon", itemData.FirstHeroFightPower, Locale.L("ui.loop.monster.dungeon.color." + heroconf.hero_element)));
				}
				else
				{
					fightPowerLabel.SetTextEx(Locale.L("ui_three_room_fight_power", itemData.FirstHeroFightPower));
				}
			}
			else
			{
				fightPowerLabel.SetTextEx(Locale.L("ui_three_room_fight_power", itemData.FirstHeroFightPower));
			}
			masterLabel.SetTextEx(Locale.L("ui_room_master"));
			
			// A title is shown only when there is a model and TitleId is positive; otherwise the
			// title object is hidden.
			if (titleModel != null && itemData.TitleId > 0)
			{
				titleModel.Show(itemData.TitleId, position);
			}
			else
			{
				goTitle.SetActiveEx(false);
			}
					
			
			// All three groups are hidden first so that exactly one is shown. The local player's
			// own slot gets forMyselfGroup; other slots get the leader or member group, depending
			// on whether the local player is the room master.
			forMyselfGroup.SetActiveEx(false);
			forLeaderGroup.SetActiveEx(false);
			forMemberGroup.SetActiveEx(false);
			if (!itemData.playerId.IsHostPlayer)
			{
				if (Bean<RoomMan>.Instance.IsMaster())
				{
					forLeaderGroup.SetActiveEx(true);
				}
				else
				{
					forMemberGroup.SetActiveEx(true);
				}
			}
			else
			{
				forMyselfGroup.SetActiveEx(true);
			}
		}

		protected virtual void ResetItemNull()
		{
			transStatus.SetStatus("member", true, true);
			levelLabel.SetTextEx(string.Empty);
			nameLabel.SetTextEx(string.Empty);
			fightPowerLabel.SetTextEx(string.Empty);
			masterLabel.SetTextEx(string.Empty);
			goTitle.SetActiveEx(false);

			forMyselfGroup.SetActiveEx(false);
			forLeaderGroup.SetActiveEx(false);
			forMemberGroup.SetActiveEx(false);

			changingRoleFalg.SetActiveEx(false);
		}

		public void TroopStutasChange(PlayerId memberId, bool toShow)
		{
			// Only the slot whose member matches reacts, so the owner can send the call to every
			// slot.
			if (itemData != null && itemData.playerId == memberId)
			{
				changingRoleFalg.SetActiveEx(toShow);
			}
		}

		public void Talk(PlayerId talkerId, string lb)
		{
			if (itemData != null && itemData.playerId == talkerId)
			{
				emotionLabel.SetTextEx(lb);
				goTalk.SetActiveEx(true);
				talkShowTime.Reset();
			}
		}

		public void LateUpdate()
		{
			if (isEditOffset)
			{
				follower.Init(base.transform, _target, offset, false, 1f, 0.5f);
			}
			follower.LateTick();

			// Counts only while the timer is unexpired. Once Increase returns true after 3 s, the
			// bubble is hidden.
			if (talkShowTime.IsNotExceed())
			{
				if (talkShowTime.Increase(Time.deltaTime))
				{
					goTalk.SetActiveEx(false);
				}
			}
		}

		public void OnClickChangeTroop()
		{
			if (!UIBlackboard.Instance.CanMainContentsMenuReturn) return;
			if (threeRoomAdapter == null)
            {
				return;
            }
          
			// Reports that a troop change is in progress before the dialog opens. The listener
			// reports false when the dialog finishes, so the two calls stay paired.
			Bean<RoomMan>.Instance.SendRoomTroopChangeStatus(true);
			var battletype = threeRoomAdapter.GetBattleType();
			var dungeonId = threeRoomAdapter.GetDungeonID();

			var operateListener = new UINodeEventListener();
			operateListener.onNodeFinish = (e)=>
			{
				Bean<RoomMan>.Instance.SendRoomTroopChangeStatus(false);
			};
			
			HeroTool.OpenSwitchWarTroopDialog(battletype, dungeonId, operateListener);
		}

		void OnClickBtnAddFriend()
		{
			if (itemData == null)
				return;
			// Skips sending a second request to a player who has already been applied to.
			if (!Bean<RoomMan>.Instance.IsFriendUuidApplied(itemData.playerId))
			{
				Bean<FriendMan>.Instance.SendAddFriendRequest(itemData.playerId);
			}
		}

		void OnClickBtnKickOut()
		{
			if (itemData == null)
				return;
			var roomRun = Singleton<DataRun>.Instance.roomData;
			// Only these room types send an expel; in any other room type the kick button does
			// nothing.
			switch (roomRun.roomType)
			{
				case RoomType.ActivityThree:
                case RoomType.RandomDungeon:
                case RoomType.HardDungeonThree:
                case RoomType.ItemMultiBattle:
                case RoomType.TaskMultiBattle:
                    Bean<RoomMan>.Instance.CommitDuplicateRoomExpel(itemData.playerId);
                    break;
            }
		}

		private void RefreshAddFriend()
		{
			if (itemData != null)
			{
				// Friends get no add buttons. Players with a pending application get darkened
				// buttons with the applied text.
				if (Bean<FriendMan>.Instance.IsFriend(itemData.playerId))
				{
					btnAdd1.SetActiveEx(false);
					btnAdd2.SetActiveEx(false);
				}
				else 
				{
					btnAdd1.SetActiveEx(true);
					btnAdd2.SetActiveEx(true);

					if (Bean<RoomMan>.Instance.IsFriendUuidApplied(itemData.playerId))
					{
						btnAdd1.SetDarkenEx(true);
						btnAdd2.SetDarkenEx(true);
						labelAddFriend1.SetLocalTextEx("ui_room_add_friend_applied");
						labelAddFriend2.SetLocalTextEx("ui_room_add_friend_applied");
					}
					else
					{
						btnAdd1.SetDarkenEx(false);
						btnAdd2.SetDarkenEx(false);
						labelAddFriend1.SetLocalTextEx("ui.three.room.framework.add.friend");
						labelAddFriend2.SetLocalTextEx("ui.three.room.framework.add.friend");
					}
				}
			}
			else
			{
				btnAdd1.SetActiveEx(false);
				btnAdd2.SetActiveEx(false);
			}
			
		}
	}
}
