/*
 * Keeps progress current for tasks on the full-equipment quality condition (Target
 * OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_QUALITY_NUM). New supplies a recycled or new instance
 * tagged with that condition. RefreshTaskStatus walks the accepted, uncompleted tasks for Target
 * that are still in the TASK_AWARD_INVILID state. It sets each matching progress entry to
 * EquipmentMan's quality count for the entry's key, then lets the task re-evaluate its award
 * state. Changed task ids are reported to the caller through changeList, and TaskMan's
 * AwardStatusChanged is set.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionTroopFullEquipQualityNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopFullEquipQualityNumMessage()
        {
        }
        /// <summary>
        /// Both branches assign the same condition type to Target before returning.
        /// </summary>
        public static ObjectiveConditionTroopFullEquipQualityNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionTroopFullEquipQualityNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_QUALITY_NUM;
            }
            else
            {
                ret = new ObjectiveConditionTroopFullEquipQualityNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_QUALITY_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某阵容位置的四个灵装均为某XXX品质装备的数目	（后台需要记录每个阵位所能达到的最高等级？还是每次遍历），为了方便后台实现，这里层次设为两层，1：XX阵容  2：要求的共鸣等级，如果需要三层，那么可以再对读表进行层层筛选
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
                        // Tasks already past TASK_AWARD_INVILID are skipped, so their progress is
                        // no longer updated.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // The key goes to EquipmentMan as is, and the count it returns
                                    // becomes the entry's progress. A count of 0 resets progress
                                    // to 0.
                                    task.FinishSituations[j].now_value = Bean<EquipmentMan>.Instance.CountOfTroopPosFullOfEquipsWithQuality(task.FinishSituations[j].key);
                                }
                            }
                            // When the award state changes, the id is added to changeList;
                            // unchanged tasks are not reported.
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                // Disposed whether the list held ids or not.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
