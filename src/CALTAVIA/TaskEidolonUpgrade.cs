/*
 * Asks the server to upgrade one eidolon by uuid and returns that uuid together with the cost
 * result from the reply.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEidolonUpgrade:NetworkCommitTask
    {
        public class Result
        {
            public long EidolonUuid { get; set; }

            public GCostOrBonusResult Cost { get; set; }
        }

        public TaskEidolonUpgrade(long uuid)
        {
            this.uuid = uuid;
        }

        private long uuid;

        protected override void RemoteTaskBegin()
        {
            var protocol = new EidolonUpgrade
                           {
                               uuid = uuid
                           };
            base.Send(protocol, true, false);
        }

        void OnEidolonUpgrade_Re(EidolonUpgrade_Re p)
        {
            // EidolonUuid echoes the uuid this task sent, not anything from the reply.
            var r = new Result
                    {
                        EidolonUuid     = uuid,
                        Cost = p.result
                    };
            base.SetFinishAccept(r);
        }
    }
}
