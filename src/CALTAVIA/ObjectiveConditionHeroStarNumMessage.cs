/*
 * Refreshes tasks that count heroes by star rating. New takes a pooled instance when one is
 * queued, or builds one, and tags it with the hero-star condition. RefreshTaskStatus fetches the
 * uncompleted tasks for that condition and skips any not in the TASK_AWARD_INVILID state. For the
 * rest, it sets each matching entry's progress to the number of heroes whose Star is at least the
 * entry's key. Tasks whose award state changes as a result are reported through changeList and
 * TaskMan's AwardStatusChanged.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionHeroStarNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionHeroStarNumMessage()
        {
        }
        /// <summary>
        /// ReUse returns null when this type's pool is absent or empty, which sends control to the
        /// constructor branch.
        /// </summary>
        public static ObjectiveConditionHeroStarNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionHeroStarNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR_NUM;
            }
            else
            {
                ret = new ObjectiveConditionHeroStarNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某星级英雄的数目，这个统计和具体的玩家信息无关，不需要刷新数据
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
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // With key 5 and heroes at 3, 5 and 6 stars, the predicate
                                    // accepts the 5-star and 6-star heroes. Progress is replaced,
                                    // not accumulated.
                                    task.FinishSituations[j].now_value = Bean<HeroMan>.Instance.GetHeroCount(x => x.Star >= task.FinishSituations[j].key);
                                }
                            }
                            // Only a true result from the award check puts the task id into
                            // changeList, so tasks whose state did not move are left out.
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                // The list is disposed after the loop, including when it held no ids.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
