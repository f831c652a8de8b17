/*
 * Sends the given equipment uuids in one EquipmentQuickStrengthen request and finishes with the
 * per-equipment strengthen data from the reply.
 */
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class TaskEquipmentQuickStrengthen : NetworkCommitTask
    {
        public List<long> uuids = new List<long>();
        public TaskEquipmentQuickStrengthen(List<long> argUuids)
        {
            // Keeps the caller's list itself rather than a copy, so the initial empty list is
            // replaced and later changes by the caller are what gets sent; a null argument sends
            // null.
            uuids = argUuids;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EquipmentQuickStrengthen();
            p.uuids = uuids;
            Send(p, false);
        }

        void OnEquipmentQuickStrengthen_Re(EquipmentQuickStrengthen_Re re)
        {
            SetFinishAccept(new Result()
            {
                equipment_strengthen = re.equipment_strengthen,
            });
        }

        public class Result
        {
            public List<GEquipmentStrengthen> equipment_strengthen;// 自动强化的属性 in
        }
    }
}
