/*
 * Asks the server to take off the equipment with a given uuid at a given position and reports the
 * same uuid and position back.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentPutOff : NetworkCommitTask
    {
        public class Result 
        {
            public long uuid;
            public int  pos;
        }
        
        public TaskEquipmentPutOff(long argUuid, int argPos)
        : base()
        {
            this.uuid = argUuid;
            this.pos = argPos;
        }
    
        protected override void RemoteTaskBegin()
        {
            EquipmentPutOff p = new EquipmentPutOff
                                {
                                    uuid = uuid,
                                    pos = pos
                                };
            base.Send(p, true, false);
        }

        void OnEquipmentPutOff_Re(EquipmentPutOff_Re re)
        {
            // The Result holds only the values this task sent; nothing is read from the reply.
            Result r = new Result
                       {
                           uuid = uuid,
                           pos = pos
                       };

            base.SetFinishAccept(r);
        }

        private readonly long uuid;
        private readonly int pos;
    }
}
