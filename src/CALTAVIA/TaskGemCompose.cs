/*
 * Combines gems: the list of gem ids to use is sent in a GemCompose request, and the reply
 * finishes the task with the new gem ids and the bag changes from its result field.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 宝石合成
    /// </summary>
    public class TaskGemCompose : NetworkCommitTask
    {
        private List<long> uuid_costs;
        public TaskGemCompose(List<long> uuid_costs)
        {
            this.uuid_costs = uuid_costs;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new GemCompose() { uuid_list = this.uuid_costs };
            this.Send(req);
        }
        public class Result
        {
            public List<long> new_gem_uuids;
            public GCostOrBonusResult bagChanges;
        }

        void OnGemCompose_Re(GemCompose_Re re)
        {
            // Both fields come straight from the reply: new_gem_uuids for the created gems and
            // bagChanges from re.result.
            var r = new Result() { new_gem_uuids = re.new_gem_uuids, bagChanges = re.result };
            this.SetFinishAccept(r);
        }
    }
}
