/*
 * Asks the server to equip several items on one hero at once and reports the hero uuid and
 * equipment uuid list back.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentPutOnBatch : NetworkCommitTask
    {
        public class Result 
        {
            public long heroUuid;
            public List<long> equipmentUuids;
        }
        
        public TaskEquipmentPutOnBatch(long argHeroUuid, List<long> argEquipmentUuids)
        : base()
        {
            this.heroUuid = argHeroUuid;
            // The caller's list is stored without copying, so later changes to it affect both the
            // message and the Result.
            this.equipmentUuids = argEquipmentUuids;
        }
    
        protected override void RemoteTaskBegin()
        {
            EquipmentPutOnBatch p = new EquipmentPutOnBatch
                                    {
                                        hero_uuid = heroUuid,
                                        on_uuids = equipmentUuids
                                    };
            base.Send(p, true, false);
        }

        void OnEquipmentPutOnBatch_Re(EquipmentPutOnBatch_Re re)
        {
            // equipmentUuids in the Result is the same list object that was sent, not a list
            // returned by the server.
            Result r = new Result
                       {
                           heroUuid = heroUuid,
                           equipmentUuids = equipmentUuids
                       };
            base.SetFinishAccept(r);
        }

        private readonly long heroUuid;
        private readonly List<long> equipmentUuids;
    }
}
