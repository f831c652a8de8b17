/*
 * Asks the server to level up an eidolon couple by id and returns the couple's id, its new level
 * and the cost from the reply.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEidolonCoupleLevelUp : NetworkCommitTask
    {
        public class Result
        {
            public int ID { get; set; }
            public int Level { get; set; }
            public GCostOrBonusResult Cost { get; set; }

        }

        private int coupleId;

        public TaskEidolonCoupleLevelUp(int coupleId)
        {
            this.coupleId = coupleId;
        }

        protected override void RemoteTaskBegin()
        {
            var protocol = new EidolonCoupleLevelUp
                           {
                               id = coupleId
                           };
            base.Send(protocol, true, false);
        }

        /// <summary>
        /// ID and Level both come from the reply's eidolon_couple, so the result shows the server's
        /// state after the level-up rather than the request.
        /// </summary>
        void OnEidolonCoupleLevelUp_Re(EidolonCoupleLevelUp_Re p)
        {
            var r = new Result
                    {
                        ID = p.eidolon_couple.couple_id,
                        Level = p.eidolon_couple.level,
                        Cost = p.result
                    };
            base.SetFinishAccept(r);
        }
    }
}
