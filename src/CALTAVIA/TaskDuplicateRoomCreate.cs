/*
 * Creates a room of a given type. The constructor builds the type-specific extra data, and
 * RemoteTaskBegin sends it with the type narrowed to a byte. The reply's room type and id are
 * returned together with the config id the caller passed, which is kept locally as backConfigId.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskDuplicateRoomCreate : NetworkCommitTask
	{
		public class Result
		{
			public RoomType roomType;
			public long roomID;
			public int configID;
		}

		public readonly int backConfigId = 0;
        public readonly byte roomType = 0;
        public readonly MarshalData roomExtraData = null;

        /// <summary>
        /// _configId fills a different field per type: dungeonId for Duplicate, HardDungeonThree
        /// and RandomDungeon, id for ActivityThree, and itemId or taskId for the two multi-battle
        /// types. extraValue1 and extraValue2 are read only for ActivityThree, where they become
        /// fortuneId and hardness.
        /// </summary>
        public TaskDuplicateRoomCreate(RoomType inRoomType, int _configId, int extraValue1, int extraValue2)
        {
            backConfigId = _configId;
            // Narrowed to a byte for the request; OnRoomCreate_Re casts the reply's value back to
            // RoomType.
            roomType = (byte)inRoomType;

            // A type that matches no case leaves roomExtraData null, and the request then goes out
            // without extra data.
            switch (inRoomType)
            {
                case RoomType.Duplicate:
                case RoomType.HardDungeonThree:
                    {
                        roomExtraData = new GRoomExtraTeamDungeonData()
                        {
                            dungeonId = _configId
                        };
                        break;
                    }

                // RandomDungeon and both multi-battle variants also record the current role as
                // creator. That role id is read from UserMan when the task is constructed, not
                // when the request is sent.
                case RoomType.RandomDungeon:
                    {
                        roomExtraData = new GRoomExtraTeamRandomDungeonData()
                        {
                            dungeonId = _configId,
							creator = Bean<UserMan>.Instance.GetRoleId()
                        };
                        break;
                    }

                case RoomType.ActivityThree:
                    {
                        roomExtraData = new GRoomExtraThreeTeamDungeon()
                        {
                            id = _configId,
							fortuneId= extraValue1,
							hardness= extraValue2
                        };
                        break;
                    }

				case RoomType.ItemMultiBattle:
				{
					roomExtraData = new GRoomExtraItemMultiBattleData()
					{
						itemId = _configId,
						creator = Bean<UserMan>.Instance.GetRoleId()
					};
					break;
				}
				case RoomType.TaskMultiBattle:
				{
					roomExtraData = new GRoomExtraTaskMultiBattleData()
					{
						taskId = _configId,
						creator = Bean<UserMan>.Instance.GetRoleId()
					};
					break;
				}
			}
        }
        protected override void RemoteTaskBegin()
        {
            var create = new RoomCreate()
            {
                roomType = this.roomType,
                roomExtraData = this.roomExtraData
            };

            Send(create, true, false);
        }

        private void OnRoomCreate_Re(RoomCreate_Re p)
        {
 			var result = new Result()
            {
                roomType = (RoomType)p.roomType,
                roomID = p.roomId,
				configID = this.backConfigId
			};
            SetFinishAccept(result);
        }
    }
}
