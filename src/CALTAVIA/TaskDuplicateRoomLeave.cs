/*
 * Leaves a room by id and finishes with the room id taken from the server reply instead of the one
 * requested, so the result reflects what the server acknowledged.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskDuplicateRoomLeave : NetworkCommitTask
    {
		public class Result
		{
			public long roomID;
		}

		public readonly long roomId = 0;

        public TaskDuplicateRoomLeave(long inRoomID)
        {
            roomId = inRoomID;
        }
        protected override void RemoteTaskBegin()
        {
			var leave = new RoomLeave()
			{
				roomId = this.roomId,
			};

			Send(leave, true, false);
        }

        private void OnRoomLeave_Re(RoomLeave_Re p)
        {
            var result = new Result()
			{
				roomID = p.roomId
			};
            SetFinishAccept(result);
        }
    }
}
