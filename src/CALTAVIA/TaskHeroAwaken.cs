/*
 * Activates a hero talent node: the joint id goes into a HeroAwaken request, and the task finishes
 * with that same id, the reply's cost-or-bonus result and the reply's list of awakened area ids.
 */
using System.Collections.Generic;

using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 激活英雄天赋
    /// </summary>
    public class TaskHeroAwaken : NetworkCommitTask
    {
        private int awakenJointID;
        public TaskHeroAwaken(int jointID)
        {
            awakenJointID = jointID;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new HeroAwaken() { awaken_joint_id = awakenJointID };
            this.Send(req, false, false);
        }
        public class Result
        {
            public int jointId;
            public GCostOrBonusResult costOrBonus;
            public List<int> awakenAreaIDs;
        }
        void OnHeroAwaken_Re(HeroAwaken_Re p)
        {
            Result result = new Result();
            // The joint id is echoed from the task; the reply is read only for its costs and area
            // ids.
            result.jointId = awakenJointID;
            result.costOrBonus = p.costOrBonusResult;
            result.awakenAreaIDs = p.awaken_area_ids;
            this.SetFinishAccept(result);
        }
    }
}
