/*
 * Refreshes tasks on the full-equipment refine-level condition (Target
 * OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_NUM). New returns a pooled instance or constructs
 * one, in either case tagging it with that condition. RefreshTaskStatus updates only accepted
 * tasks for Target that are still in the TASK_AWARD_INVILID state. In each, it writes
 * EquipmentMan's refine-level count for every matching entry's key into now_value. The task then
 * re-checks its award state, and any change is passed back via changeList and TaskMan's
 * AwardStatusChanged flag.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionTroopFullEquipRefineNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopFullEquipRefineNumMessage()
        {
        }
        /// <summary>
        /// The pool is consulted first, and construction is the fallback when this type has nothing
        /// queued.
        /// </summary>
        public static ObjectiveConditionTroopFullEquipRefineNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionTroopFullEquipRefineNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_NUM;
            }
            else
            {
                ret = new ObjectiveConditionTroopFullEquipRefineNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某阵容位置的四个灵装的精炼等级均为某XXX品质装备的数目	（后台需要记录每个阵位所能达到的最高等级？还是每次遍历），为了方便后台实现，这里层次设为两层，1：XX阵容  2：要求的共鸣等级，如果需要三层，那么可以再对读表进行层层筛选
        }

        public override void RefreshTaskStatus(IList<int> changeList)
        {
            if (Bean<TaskMan>.Instance.HasGoingUncompleted(Target))
            {
                var targetTasks = Bean<TaskMan>.Instance.GetGoingUncompleted(Target);
                if (null != targetTasks && targetTasks.Count > 0)
                {
                    for (var i = 0; i < targetTasks.Count; ++i)
                    {
                        var task = Bean<TaskMan>.Instance.GetAcceptedTaskItem(targetTasks[i]);
                        // A missing task item or an award state other than TASK_AWARD_INVILID
                        // skips the task.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // Progress is overwritten with the current count for the key,
                                    // so it tracks the count up or down across refreshes.
                                    task.FinishSituations[j].now_value = Bean<EquipmentMan>.Instance.CountOfTroopPosFullOfEquipsWithRefineLevel(task.FinishSituations[j].key);
                                }
                            }
                            // This depends on the progress entries written just above, so it has
                            // to stay after the inner loop.
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                // Disposal follows the scan and also covers an empty list.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
