/*
 * Requests a rebirth for one piece of equipment: the id given to the constructor is placed in an
 * EquipmentReborn request when the task begins, and the EquipmentReborn_Re reply finishes the task
 * with its cost-or-bonus result.
 */
using CALTAVIA;
using LANRAREL.Realm;
namespace CALTAVIA
{
    /// <summary>
    /// 装备重生
    /// </summary>
    public class TaskEquipmentReborn : NetworkCommitTask
    {
        private long equipment_uuid;
        public TaskEquipmentReborn(long equipment_uuid)
        {
            this.equipment_uuid = equipment_uuid;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new EquipmentReborn();
            req.equipment_uuid = equipment_uuid;
            this.Send(req);
        }
        public class Result
        {
            public GCostOrBonusResult costOrBonusResult;
        }
        void OnEquipmentReborn_Re(EquipmentReborn_Re p)
        {
            // Result carries only the reply's costOrBonusResult; the equipment id is not echoed
            // back to the caller.
            Result r = new Result();
            r.costOrBonusResult = p.costOrBonusResult;
            this.SetFinishAccept(r);
        }
    }
}
