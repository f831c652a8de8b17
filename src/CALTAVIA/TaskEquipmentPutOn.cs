/*
 * Asks the server to put the equipment with a given uuid on at a given position and reports the
 * same uuid and position back.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentPutOn : NetworkCommitTask
    {
        public class Result 
        {
            public long uuid;
            public int  pos;
        }
        
        public TaskEquipmentPutOn(long argUuid, int argPos)
        : base()
        {
            this.uuid = argUuid;
            this.pos = argPos;
        }
    
        protected override void RemoteTaskBegin()
        {
            EquipmentPutOn p = new EquipmentPutOn
                               {
                                   uuid = uuid,
                                   pos = pos
                               };
            base.Send(p, true, false);
        }

        void OnEquipmentPutOn_Re(EquipmentPutOn_Re re)
        {
            // The Result holds only the values this task sent; nothing is read from the reply.
            Result r = new Result
                       {
                           uuid = this.uuid,
                           pos = this.pos
                       };
            base.SetFinishAccept(r);
        }

        private readonly long uuid;
        private readonly int pos;
    }
}
