/*
 * Asks for a batch of equipment to be decomposed: the constructor keeps the ids, RemoteTaskBegin
 * copies them into an EquipmentDecompose request and sends it, and the EquipmentDecompose_Re reply
 * finishes the task with its cost-or-bonus result wrapped in Result.
 */
using CALTAVIA;
using LANRAREL.Realm;
using System.Collections.Generic;
namespace CALTAVIA
{
    /// <summary>
    /// 装备分解
    /// </summary>
    public class TaskEquipmentDec : NetworkCommitTask
    {
        private long[] equipment_uuids;
        public TaskEquipmentDec(long[] uuids)
        {
            this.equipment_uuids = uuids;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new EquipmentDecompose();
            // The ids are appended to the request's own list when the task begins, not when the
            // task is constructed.
            req.equipment_uuids.AddRange(equipment_uuids);
            this.Send(req);
        }
        public class Result
        {
            public GCostOrBonusResult bonusBag;
        }
        void OnEquipmentDecompose_Re(EquipmentDecompose_Re p)
        {
            Result r = new Result();
            r.bonusBag = p.costOrBonusResult;
            this.SetFinishAccept(r);
        }
    }
}
