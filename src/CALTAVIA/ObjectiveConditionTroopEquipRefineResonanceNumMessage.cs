/*
 * Refreshes tasks that track the equipment refine-resonance condition (Target
 * OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_RESONANCE_NUM). New reuses a queued instance or
 * constructs one, tagging it with that condition. For each accepted task on that condition that is
 * still in the TASK_AWARD_INVILID state, RefreshTaskStatus passes every matching entry's key to
 * ResonanceMan's refine-resonance count and stores the result as progress. The task then re-checks
 * its award state, and changed ids go back through changeList while TaskMan's AwardStatusChanged
 * is raised.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionTroopEquipRefineResonanceNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopEquipRefineResonanceNumMessage()
        {
        }
        /// <summary>
        /// Target is written on both paths, so a caller never sees an instance with another
        /// condition type.
        /// </summary>
        public static ObjectiveConditionTroopEquipRefineResonanceNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionTroopEquipRefineResonanceNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_RESONANCE_NUM;
            }
            else
            {
                ret = new ObjectiveConditionTroopEquipRefineResonanceNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_RESONANCE_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某阵容位置，阵容精炼共鸣等级达到了某等级	（后台需要记录每个阵位所能达到的最高等级？还是每次遍历），为了方便后台实现，这里层次设为两层，1：XX阵容  2：要求的共鸣等级，如果需要三层，那么可以再对读表进行层层筛选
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
                        // Tasks with no accepted item, or already past TASK_AWARD_INVILID, are
                        // passed over.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // The whole key is handed to ResonanceMan unchanged. The
                                    // returned count overwrites earlier progress, so a lower count
                                    // on a later refresh lowers now_value.
                                    task.FinishSituations[j].now_value = Bean<ResonanceMan>.Instance.CountOfTroopPosWithEquipRefineResonanceLevel(task.FinishSituations[j].key);
                                }
                            }
                            // Runs only after every matching entry is updated, since the award
                            // state is derived from those values.
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                // Disposed even when the list was empty.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
