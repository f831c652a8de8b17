/*
 * Enters a room by id and decodes the reply's type-specific extra data into flat result fields.
 * Each of the three RoomDataTo helpers switches on the reply's room type and casts the extra data
 * to the class TaskDuplicateRoomCreate builds for that type. A type a helper does not handle
 * yields 0. Members are converted without an owner id.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskDuplicateRoomEnter : NetworkCommitTask
	{
		public class Result
		{
			public RoomType roomType;
			public long roomID;
			public int configID;
			public int activityID;
			public int hardness;
			public List<DataRoomItem> items;
		}

		public readonly long roomID = 0;

		public TaskDuplicateRoomEnter(long inRoomID)
		{
			roomID = inRoomID;
		}
		protected override void RemoteTaskBegin()
		{
			var enter = new RoomEnter()
			{
				roomId = this.roomID
			};

			Send(enter, true, false);
		}

		private void OnRoomEnter_Re(RoomEnter_Re p)
		{
			var result = new Result()
			{
				roomType = (RoomType)p.roomType,
				roomID = p.roomId,
				configID = RoomDataToConfigID(p.roomExtraData, (RoomType)p.roomType),
				hardness = RoomDataToHardNess(p.roomExtraData, (RoomType)p.roomType),
				activityID = RoomDataToActivityID(p.roomExtraData, (RoomType)p.roomType),
				items = NetDataUtil.RoomMembersToRoomItems( p.roomMembers )
			};
			SetFinishAccept(result);
		}

		/// <summary>
		/// Picks the field that holds the config id: dungeonId for the dungeon types, id for
		/// ActivityThree, and itemId or taskId for the battle types. For example, a RandomDungeon
		/// room whose dungeonId is 5 returns 5.
		/// </summary>
		private int RoomDataToConfigID(LANRAREL.Common.MarshalData roomData, RoomType roomType)
		{
			int monsterId = 0;

			switch (roomType)
			{
				case RoomType.Duplicate:
				case RoomType.HardDungeonThree:
					{
						// The reply's extra data must be of the class that matches its type.
						// Otherwise the as-cast yields null and reading the field throws a
						// NullReferenceException.
						var extraData = roomData as GRoomExtraTeamDungeonData;
						monsterId = extraData.dungeonId;
						break;
					}
				case RoomType.RandomDungeon:
					{
						var extraData = roomData as GRoomExtraTeamRandomDungeonData;
						monsterId = extraData.dungeonId;
						break;
					}
				case RoomType.ActivityThree:
					{
						var extraData = roomData as GRoomExtraThreeTeamDungeon;
						monsterId = extraData.id;
						break;
					}
				case RoomType.ItemMultiBattle:
					{
						var extraData = roomData as GRoomExtraItemMultiBattleData;
						monsterId = extraData.itemId;
						break;
					}
				case RoomType.TaskMultiBattle:
					{
						var extraData = roomData as GRoomExtraTaskMultiBattleData;
						monsterId = extraData.taskId;
						break;
					}
			}
			return monsterId;
		}

		/// <summary>
		/// Only ActivityThree rooms supply a value here: their fortuneId is returned as the
		/// activity id, and every other type returns 0.
		/// </summary>
		private int RoomDataToActivityID(LANRAREL.Common.MarshalData roomData, RoomType roomType)
		{
			int monsterId = 0;

			switch (roomType)
			{
				case RoomType.ActivityThree:
					{
						var extraData = roomData as GRoomExtraThreeTeamDungeon;
						monsterId = extraData.fortuneId;
						break;
					}
			}
			return monsterId;
		}

		/// <summary>
		/// Same pattern as the activity helper but reads hardness, so every room that is not
		/// ActivityThree gets a hardness of 0.
		/// </summary>
		private int RoomDataToHardNess(LANRAREL.Common.MarshalData roomData, RoomType roomType)
		{
			int hardness = 0;

			switch (roomType)
			{
				case RoomType.ActivityThree:
					{
						var extraData = roomData as GRoomExtraThreeTeamDungeon;
						hardness = extraData.hardness;
						break;
					}
			}
			return hardness;
		}
	}
}
