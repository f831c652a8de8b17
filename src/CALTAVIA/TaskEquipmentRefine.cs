/*
 * Refines one piece of equipment by uuid. RemoteTaskBegin sends the uuid, and the reply handler
 * builds a Result that combines that uuid with the new refine level, experience, currency costs,
 * stone count and bag changes from the reply.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentRefine : NetworkCommitTask
    {
        /// <summary>
        /// Set once in the constructor; the same value is sent and then echoed into the Result.
        /// </summary>
        readonly Int64 uuid;
        public TaskEquipmentRefine(Int64 argUuid)
        {
            uuid = argUuid;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EquipmentRefine();
            p.uuid = uuid;
            Send(p, false);
        }

        void OnEquipmentRefine_Re(EquipmentRefine_Re re)
        {
            // uuid comes from the task, not the reply, and the reply's money and cash fields
            // become cost_money and cost_cash.
            SetFinishAccept(new Result()
            {
                uuid = uuid,
                refine_level = re.refine_level,
                is_direct_levelup = re.is_direct_levelup,
                refine_exp = re.refine_exp,
                cost_money = re.money,
                cost_cash = re.cash,
                refine_stone_count = re.refine_stone_count,
                bags = re.bags,
            });
        }

        public class Result
        {
            public Int64 uuid;// 装备唯一值 in
            public int refine_level;// 精炼后等级 out
            public bool is_direct_levelup;// 精炼后是否刷新到下一大等级 out
            public int refine_exp; // 精炼后精炼经验 out
            public Int64 cost_money;
            public int cost_cash;
            public int refine_stone_count;
            public List<GRoleBagItemChange> bags;
        }
    }
}
