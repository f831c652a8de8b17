/*
 * Raises one equipment item's star level by uuid and finishes with the updated item converted to
 * client data, plus the reply's cost or bonus result.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentStarLift : NetworkCommitTask
    {
        readonly Int64 uuid;
        public TaskEquipmentStarLift(Int64 argUuid)
        {
            uuid = argUuid;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EquipmentStarUp();
            p.uuid = uuid;
            Send(p, false);
        }

        void OnEquipmentStarUp_Re(EquipmentStarUp_Re re)
        {
            // dataEquip is null whenever NetDataUtil.ToDataItem returns something that is not a
            // DataItemEquipment.
            SetFinishAccept(new Result()
            {
                uuid = uuid,
                dataEquip = NetDataUtil.ToDataItem(re.equipment) as DataItemEquipment,
                result = re.result,
            });
        }

        public class Result
        {
            public Int64 uuid;
            public DataItemEquipment dataEquip;
            public GCostOrBonusResult result;
        }
    }
}
