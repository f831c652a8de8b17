/*
 * Joins a faction crystal-transport team by id and converts the reply's members and owner id into
 * room items. The result is always tagged RoomType.CrystalTransport, and its room id comes from
 * the server's team info, not from the requested id.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCrystalTransportRoomEnter : NetworkCommitTask
	{
		public class Result
		{
			public RoomType roomType;
			public long roomID;
			public List<DataRoomItem> items;
		}

		public readonly long roomID = 0;
		public readonly MarshalData roomExtraData = null;

		/// <summary>
		/// With no argument the id defaults to 0, and that 0 is sent as the team id unchanged.
		/// </summary>
		public TaskCrystalTransportRoomEnter(long inRoomID = 0)
		{
			roomID = inRoomID;
		}
		protected override void RemoteTaskBegin()
		{
			var enter = new FactionCrystalTransportTeamEnter()
			{
				teamid = this.roomID
			};

			Send(enter, true, false);
		}

		private void OnFactionCrystalTransportTeamEnter_Re(FactionCrystalTransportTeamEnter_Re p)
		{
			var result = new Result()
			{
				roomType = RoomType.CrystalTransport,
				roomID = p.info.team_id,
				items = NetDataUtil.RoomMembersToRoomItems(p.info.members, p.info.owner_id)
			};
			SetFinishAccept(result);
		}
	}
}
