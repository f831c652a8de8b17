/*
 * Sends a room-status request with no parameters and finishes with the reply's room id and its
 * members converted to room items without an owner id.
 */
using LANRAREL;
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class TaskRoomStatusGet : NetworkCommitTask
	{
		public class Result
		{
			public long roomID;
			public List<DataRoomItem> items;
		}

		public TaskRoomStatusGet()
		{

		}

		protected override void RemoteTaskBegin()
		{
			var enter = new RoomGetRoomStatus();
			Send(enter, true, false);
		}

		private void OnRoomGetRoomStatus_Re(RoomGetRoomStatus_Re p)
		{
			var result = new Result()
			{
				roomID = p.roomId,
				items = NetDataUtil.RoomMembersToRoomItems(p.roomMembers)
			};
			SetFinishAccept(result);
		}
	}
}
