/*
 * Updates tasks that track the gem-quality count condition. New returns a pooled or new instance
 * with Target fixed to that condition. RefreshTaskStatus gets the uncompleted tasks for Target
 * from TaskMan and, for each one still awaiting an award, sets every matching progress entry to
 * ItemMan's gem count for the entry's key. It then lets the task re-evaluate its award state and
 * records changed task ids in the list the caller passes in.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionGemQualityNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionGemQualityNumMessage()
        {
        }
        /// <summary>
        /// A queued instance from the type's pool is preferred, and construction happens only when
        /// ReUse yields null.
        /// </summary>
        public static ObjectiveConditionGemQualityNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionGemQualityNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_QUALITY_NUM;
            }
            else
            {
                ret = new ObjectiveConditionGemQualityNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_QUALITY_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某色宝石的数目，这个统计和具体的玩家信息无关，不需要刷新数据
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
                        // A null task, or one whose award state is no longer TASK_AWARD_INVILID,
                        // is skipped entirely.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // The entry's key is the argument to the count, and the result
                                    // replaces any earlier progress. For example, a count of 2 on
                                    // this refresh leaves now_value at 2 even if it was 3 before.
                                    task.FinishSituations[j].now_value = Bean<ItemMan>.Instance.CountOfGemWithQuality(task.FinishSituations[j].key);
                                }
                            }
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                // Disposal happens even when the returned list was empty.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
