/*
 * Sends the uuid of the eidolon to put into battle and returns both the replaced and the new uuid.
 * Only the new uuid goes to the server. The old one is kept locally and echoed back in the Result
 * next to the uuid the server confirms.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEidolonBattle:NetworkCommitTask
    {
        public class Result
        {
            public long old_eidolon_uuid;
            public long new_eidolon_uuid;
        }
        private long old_eidolon_uuid;
        private long new_eidolon_uuid;
        
        public TaskEidolonBattle(long old_eidolon_uuid,long new_eidolon_uuid)
        {
            this.old_eidolon_uuid = old_eidolon_uuid;
            this.new_eidolon_uuid = new_eidolon_uuid;
        }
        
        protected override void RemoteTaskBegin()
        {
            var protocol = new EidolonBattle
                           {
                               uuid = new_eidolon_uuid
                           };
            base.Send(protocol, true, false);
        }
        
        /// <summary>
        /// new_eidolon_uuid in the result comes from the reply's uuid, while old_eidolon_uuid is
        /// the value given to the constructor.
        /// </summary>
        void OnEidolonBattle_Re(EidolonBattle_Re p)
        {
            var r = new Result
                    {
                        old_eidolon_uuid = old_eidolon_uuid,
                        new_eidolon_uuid=p.uuid
                    };
            base.SetFinishAccept(r);
        }
    }
}
