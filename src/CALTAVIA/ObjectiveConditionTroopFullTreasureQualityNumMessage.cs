/*
 * Keeps progress current for tasks on the full-treasure quality condition (Target
 * OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_QUALITY_NUM). New reuses a pooled instance or
 * constructs one, in both cases tagging it with that condition. RefreshTaskStatus goes through the
 * accepted, uncompleted tasks for Target that are still in the TASK_AWARD_INVILID state. It sets
 * each matching entry to TreasureMan's quality count for the entry's key. It then asks the task to
 * re-evaluate its award state, reporting changes through changeList and TaskMan's
 * AwardStatusChanged.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionTroopFullTreasureQualityNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopFullTreasureQualityNumMessage()
        {
        }
        /// <summary>
        /// ReUse returning null is the only case in which a new instance is constructed.
        /// </summary>
        public static ObjectiveConditionTroopFullTreasureQualityNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionTroopFullTreasureQualityNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_QUALITY_NUM;
            }
            else
            {
                ret = new ObjectiveConditionTroopFullTreasureQualityNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_QUALITY_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 阵容某阵位的神器均达到品质XXX的数目	（后台需要记录每个阵位所能达到的最高等级？还是每次遍历），为了方便后台实现，这里层次设为两层，1：XX阵容  2：要求的共鸣等级，如果需要三层，那么可以再对读表进行层层筛选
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
                        // Tasks that are not in TASK_AWARD_INVILID, or that have no accepted item,
                        // are ignored.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // The entry's key is the argument and the returned count
                                    // replaces prior progress, so now_value reflects only the
                                    // latest count.
                                    task.FinishSituations[j].now_value = Bean<TreasureMan>.Instance.CountOfTroopPoslFullOfTreasuresWithQuality(task.FinishSituations[j].key);
                                }
                            }
                            // The award check reads the updated entries and therefore runs after
                            // the inner loop; a change flags TaskMan and records the task id.
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                // Disposed after the scan, even when the list was empty.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
