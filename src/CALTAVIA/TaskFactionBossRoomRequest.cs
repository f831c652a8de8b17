/*
 * Sends an empty FactionBossRoomRequest and finishes with the room id from the reply, carried as a
 * long in the Result.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionBossRoomRequest : NetworkCommitTask
    {
        protected override void RemoteTaskBegin()
        {
            var p = new FactionBossRoomRequest();
            Send(p, true);
        }

        void OnFactionBossRoomRequest_Re(FactionBossRoomRequest_Re p)
        {
            SetFinishAccept(new Result()
            {
                roomID = p.roomId,
            });
        }

        public class Result
        {
            public long roomID;
        }
    }
}
