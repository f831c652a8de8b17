/*
 * Quick-joins a room of a given type. The constructor builds a quick-enter payload, and
 * RemoteTaskBegin sends it with the type as a byte. Only the room id comes from the reply; the
 * type, config id and both extra values in the result are the caller's arguments, kept in readonly
 * fields for that purpose.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskDuplicateRoomFastEnter : NetworkCommitTask
	{
		public class Result
		{
			public long roomID;

            public int configID;
            public int extraValue1;
            public int extraValue2;
            /// <summary>
            /// Defaults to None, but OnRoomQuickEnterId_Re always sets it to the requested type.
            /// </summary>
            public RoomType roomType = RoomType.None;
        }

        public readonly RoomType roomType = RoomType.Duplicate;
        public readonly int backConfigId = 0;
        public readonly int extraData1 = 0;
        public readonly int extraData2 = 0;
        public readonly MarshalData roomExtraData = null;

        /// <summary>
        /// For Duplicate and HardDungeonThree, _configId is sent as an index rather than a dungeon
        /// id. RandomDungeon reuses the create-style data with the current role as creator.
        /// ActivityThree sends id, fortuneId and hardness taken from the three arguments.
        /// </summary>
        public TaskDuplicateRoomFastEnter(RoomType inRoomType, int _configId, int extraValue1, int extraValue2)
        {
            roomType = inRoomType;
            backConfigId = _configId;
            this.extraData1 = extraValue1;
            this.extraData2 = extraValue2;

            // ItemMultiBattle, TaskMultiBattle and any other type match no case, so roomExtraData
            // stays null and the request carries no quick data.
            switch (inRoomType)
            {
                case RoomType.Duplicate:
                case RoomType.HardDungeonThree:
                    {
                        roomExtraData = new GRoomQuickEnterTeamDungeonData()
                        {
                            index = _configId
                        };
                        break;
                    }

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
                        roomExtraData = new GRoomQuickEnterThreeTeamDungeonData()
                        {
                            id = _configId,
							fortuneId = extraValue1,
							hardness = extraValue2
                        };
                        break;
                    }
            }
        }
        protected override void RemoteTaskBegin()
        {
            var create = new RoomQuickEnterId()
            {
                roomType = (byte)this.roomType,
                quickData = this.roomExtraData
            };

            Send(create, true, false);
        }

        private void OnRoomQuickEnterId_Re(RoomQuickEnterId_Re p)
        {
			var result = new Result()
            {
                roomID = p.roomId,
                roomType = roomType,
                configID = this.backConfigId,
                extraValue1 = this.extraData1,
                extraValue2 = this.extraData2
			};
            SetFinishAccept(result);
        }
	}
}
