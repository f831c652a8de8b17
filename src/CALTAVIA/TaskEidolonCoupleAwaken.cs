/*
 * Asks the server to awaken an eidolon couple by id and returns the couple id and the cost result
 * from the reply.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEidolonCoupleAwaken : NetworkCommitTask
    {
        public class Result
        {
            public int ID { get; set; }
            public GCostOrBonusResult Cost { get; set; }
            
        }
        
        private int coupleId;
        
        public TaskEidolonCoupleAwaken(int coupleId)
        {
            this.coupleId = coupleId;
        }
        
        protected override void RemoteTaskBegin()
        {
            var protocol = new EidolonCoupleAwaken
                           {
                               id = coupleId
                           };
            base.Send(protocol, true, false);
        }
        
        /// <summary>
        /// ID is read from the reply's eidolon_couple.couple_id rather than from the coupleId that
        /// was sent. This means eidolon_couple must be present in the reply.
        /// </summary>
        void OnEidolonCoupleAwaken_Re(EidolonCoupleAwaken_Re p)
        {
            var r = new Result
                    {
                        ID = p.eidolon_couple.couple_id,
                        Cost = p.result
                    };
            base.SetFinishAccept(r);
        }
    }
}
