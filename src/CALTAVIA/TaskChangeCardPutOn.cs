/*
 * Asks the server to put on a change card identified by an item uuid. The constructor stores the
 * uuid, and RemoteTaskBegin copies it into a ChangeCardPutOn request. The reply handler copies the
 * reply's change-card fields and bag changes into a Result passed to SetFinishAccept.
 */
using System.Collections.Generic;
using CALTAVIA;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskChangeCardPutOn : NetworkCommitTask
    {
        private long uuid = 0;
        public TaskChangeCardPutOn(long item_uuid)
        {
            uuid = item_uuid;
        }

        protected override void RemoteTaskBegin()
        {
            var req = new ChangeCardPutOn();
            req.uuid = uuid;
            Send(req, true);
        }

        void OnChangeCardPutOn_Re(ChangeCardPutOn_Re re)
        {
            Result result = new Result();
            result.change_npc_id = re.change_npc_id;
            result.change_card_id = re.change_card_id;
            result.change_card_item_id = re.change_card_item_id;
            result.stop_change_npc_time = re.stop_change_npc_time;
            result.begin_change_card_time = re.begin_change_card_time;
            // The reply's bags list is assigned by reference and replaces the empty list the
            // Result field starts with.
            result.bags = re.bags;
            SetFinishAccept(result);
        }

        public class Result
        {
            public int change_npc_id = 0;
            public int change_card_id = 0;
            public long change_card_item_id = 0;
            public long stop_change_npc_time = 0;
            public long begin_change_card_time = 0;
            public List<GRoleBagItemChange> bags = new List<GRoleBagItemChange>();
        }
    }
}
