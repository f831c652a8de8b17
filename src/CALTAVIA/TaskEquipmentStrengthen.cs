/*
 * Strengthens one equipment item as either a normal or a five-times operation, chosen by
 * StrengthenType. The enum is narrowed to a byte at construction and sent with the uuid. The
 * reply's new level, critical counts, costs and bag changes fill the Result.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentStrengthen : NetworkCommitTask
    {
        readonly Int64 uuid;
        readonly byte strengthen_type;
        public TaskEquipmentStrengthen(Int64 argUuid, StrengthenType type)
        {
            uuid = argUuid;
            // The enum's underlying type is byte, so the cast keeps the value exactly;
            // ST_FIVE_TIMES is sent as 1.
            strengthen_type = (byte)type;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EquipmentStrengthen();
            p.uuid = uuid;
            p.strengthen_type = strengthen_type;
            Send(p, false);
        }

        void OnEquipmentStrengthen_Re(EquipmentStrengthen_Re re)
        {
            SetFinishAccept(new Result()
            {
                uuid = uuid,
                strengthen_level = re.strengthen_level,
                critical_counts = re.critical_counts,
                cost_money = re.money,
                cost_cash = re.cash,
                bags = re.bags,
            });
        }

        public class Result
        {
            public Int64 uuid;
            public int strengthen_level;
            public List<int> critical_counts;
            public Int64 cost_money;
            public int cost_cash;
            public List<GRoleBagItemChange> bags;
        }

        public enum StrengthenType : byte
        {
            ST_NORMAL = 0,
            ST_FIVE_TIMES = 1,
        }
    }
}
