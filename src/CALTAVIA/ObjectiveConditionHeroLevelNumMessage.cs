/*
 * Refreshes progress for tasks that count heroes by level. New yields a pooled or newly
 * constructed instance whose Target is the hero-level condition. For each accepted task on that
 * condition that is still in the TASK_AWARD_INVILID state, RefreshTaskStatus overwrites each
 * matching entry's now_value with the number of heroes at or above the entry's key. When a task's
 * award state then changes, its id is added to the caller's list and TaskMan's AwardStatusChanged
 * is set.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionHeroLevelNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionHeroLevelNumMessage()
        {
        }

        /// <summary>
        /// The pool is tried first; a new object is built only when ReUse returns null.
        /// </summary>
        public static ObjectiveConditionHeroLevelNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionHeroLevelNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_LEVEL_NUM;
            }
            else
            {
                ret = new ObjectiveConditionHeroLevelNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_LEVEL_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某等级英雄的数目，这个统计和具体的玩家信息无关，不需要刷新数据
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
                        // Tasks whose award state is anything but TASK_AWARD_INVILID are skipped,
                        // as are ids with no accepted task item.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // The comparison is >= against the key. For example, key 10
                                    // counts heroes at level 10, 30 and so on, but not a hero at
                                    // level 9.
                                    task.FinishSituations[j].now_value = Bean<HeroMan>.Instance.GetHeroCount(x => x.level >= task.FinishSituations[j].key);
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
                // Disposed whether or not the list held any ids.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
