/*
 * Asks the server to delete a given count of an expired item identified by uuid. The constructor
 * stores both values, RemoteTaskBegin sends them in an ExpiredItemDelete request, and the reply
 * handler returns the reply's bag changes in a Result.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskExpiredItemDelete : NetworkCommitTask
    {
        private long uuid = 0;
        private int count = 0;

        public TaskExpiredItemDelete(long item_uuid, int item_count)
        {
            uuid = item_uuid;
            count = item_count;
        }

        protected override void RemoteTaskBegin()
        {
            var req = new ExpiredItemDelete();
            req.uuid = uuid;
            req.count = count;
            Send(req, true);

        }

        void OnExpiredItemDelete_Re(ExpiredItemDelete_Re re)
        {
            Result result = new Result();
            result.bags = re.bags;
            SetFinishAccept(result);
        }


        public class Result
        {
            public List<GRoleBagItemChange> bags;
        }

    }
}
