/*
 * Sends an empty TimeIsFlying request and completes with the t value from the TimeIsFlying reply.
 * BGTaskTimeIsFlying also has a handler for this packet type.
 */
namespace CALTAVIA
{
    public class TaskTimeIsFlying : NetworkCommitTask
    {
        public class Result
        {
            public long t;
        }

        protected override void RemoteTaskBegin()
        {
            Send(new LANRAREL.Realm.TimeIsFlying(), true, false);
        }

        void OnTimeIsFlying(LANRAREL.Realm.TimeIsFlying p)
        {
            Result res = new Result();
            res.t = p.t;
            SetFinishAccept(res);
        }
    }
}
