/*
 * Leaves a crystal-transport team by id. The reply's contents are not read, so the task finishes
 * with a null result that callers cannot take any data from.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCrystalTransportRoomLeave : NetworkCommitTask
    {
        public readonly long roomID = 0;

        public TaskCrystalTransportRoomLeave(long inRoomID)
        {
            roomID = inRoomID;
        }
        protected override void RemoteTaskBegin()
        {
			var leave = new FactionCrystalTransportTeamLeave()
			{
				teamid = this.roomID,
			};

			Send(leave, true, false);
        }

		private void OnFactionCrystalTransportTeamLeave_Re(FactionCrystalTransportTeamLeave_Re p)
        {
			SetFinishAccept(null);
		}
	}
}
