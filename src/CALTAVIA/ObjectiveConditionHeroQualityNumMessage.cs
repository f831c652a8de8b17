/*
 * Syncs tasks on the hero-quality count condition with the current hero roster. New returns a
 * recycled or new instance with Target set to that condition. RefreshTaskStatus visits the
 * accepted tasks for Target that still await an award and writes, into every matching progress
 * entry, how many heroes have Quality of at least the entry's key. It then asks each task to
 * re-check its award state, passing changed ids back through changeList and raising TaskMan's
 * shared flag.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionHeroQualityNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionHeroQualityNumMessage()
        {
        }

        /// <summary>
        /// Whichever path supplies the object, Target is set to the hero-quality condition before
        /// it is returned.
        /// </summary>
        public static ObjectiveConditionHeroQualityNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionHeroQualityNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_QUALITY_NUM;
            }
            else
            {
                ret = new ObjectiveConditionHeroQualityNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_QUALITY_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某品质英雄的数目，这个统计和具体的玩家信息无关，不需要刷新数据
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
                        // Work is limited to tasks still in the TASK_AWARD_INVILID award state.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // The key is a lower bound. With key 4, heroes of quality 4
                                    // and 5 are counted and a quality-3 hero is not. The new count
                                    // replaces the old progress rather than adding to it.
                                    task.FinishSituations[j].now_value = Bean<HeroMan>.Instance.GetHeroCount(x => x.Quality >= task.FinishSituations[j].key);
                                }
                            }
                            // The award check depends on the progress just written, so it comes
                            // after every matching entry is updated.
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
