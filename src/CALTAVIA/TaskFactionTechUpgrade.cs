/*
 * Upgrades one faction technology by id and finishes with the updated tech info and the cost
 * result from the reply, under renamed fields.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionTechUpgrade : NetworkCommitTask
    {
        private int techID;

        public TaskFactionTechUpgrade(int techID)
        {
            this.techID = techID;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionTechUpgrade();
            p.id = techID;
            Send(p, true);
        }

        void OnFactionTechUpgrade_Re(LANRAREL.Realm.FactionTechUpgrade_Re p)
        {
            SetFinishAccept(new Result()
            {
                factionTech = p.info,
                costOrBonusResult = p.cost,
            });
        }

        //result
        public class Result
        {
            /// <summary>
            /// Copied from the reply's info, while costOrBonusResult comes from its cost.
            /// </summary>
            public GRoleFactionTech factionTech;
            public GCostOrBonusResult costOrBonusResult;
        }
    }
}
