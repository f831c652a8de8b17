/*
 * Asks the server to refine one equipment item a given number of times and returns the updated
 * equipment data, the cost or bonus result and the count.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentQuickRefine : NetworkCommitTask
    {
        public class Result 
        {
            public long uuid;
            public GItemDataEquipment equipment;
            public GCostOrBonusResult result;
            public int count;
        }

        private int count;
        
        public TaskEquipmentQuickRefine(long uuid, int count)
        {
            this.uuid = uuid;
            this.count = count;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EquipmentQuickRefine
                             {
                                 uuid = uuid,
                                 count = count
                             };
            // The first flag passed to Send is false here, whereas most tasks in this set pass
            // true.
            base.Send(p, false, false);
        }

        void OnEquipmentQuickRefine_Re(EquipmentQuickRefine_Re re)
        {
            // The reply's equipment.data must be a GItemDataEquipment; an explicit cast to any
            // other runtime type throws InvalidCastException. uuid and count echo the request.
            Result r = new Result
                       {
                           uuid      = uuid,
                           equipment = (GItemDataEquipment)re.equipment.data,
                           result    = re.result,
                           count     = count,
                       };

            base.SetFinishAccept(r);
        }

        private readonly long uuid;
    }
}
