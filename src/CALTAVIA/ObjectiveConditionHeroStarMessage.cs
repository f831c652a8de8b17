/*
 * Updates progress on tasks with hero-star conditions. New returns a pooled or new message whose
 * Target is the hero-star condition type. RefreshTaskStatus scans the accepted, uncompleted tasks
 * that the task manager lists for that type. For each matching condition, it looks up the hero
 * whose config id is the condition key and writes the hero's star count into now_value. Tasks
 * whose award state changes set AwardStatusChanged and are added to the caller's change list.
 * RefreshData has nothing to cache.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionHeroStarMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionHeroStarMessage() { }

        public static ObjectiveConditionHeroStarMessage New()
        {
            // The reused instance has its Target reassigned so it matches the freshly built case.
            var msg = ReUse<ObjectiveConditionHeroStarMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR;
            }
            else
            {
                msg = new ObjectiveConditionHeroStarMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR };
            }
            return msg;
        }

        public override void RefreshData()
        {
        }

        public override void RefreshTaskStatus(System.Collections.Generic.IList<int> changeList)
        {
            if (Bean<TaskMan>.Instance.HasGoingUncompleted(Target))
            {
                var list = Bean<TaskMan>.Instance.GetGoingUncompleted(Target);
                if (list != null && list.Count > 0)
                {
                    for (int i = 0, iMax = list.Count; i < iMax; ++i)
                    {
                        var item = Bean<TaskMan>.Instance.GetAcceptedTaskItem(list[i]);
                        // Only tasks still in TASK_AWARD_INVILID are recomputed.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The condition key is passed as a hero config id.
                                    DataHero hero=Bean<HeroMan>.Instance.GetHeroByCfgId(item.FinishSituations[j].key, true);
                                    // A missing hero yields 0 stars, so progress is reset rather
                                    // than left at an older value.
                                    item.FinishSituations[j].now_value = (hero != null) ? hero.Star : 0;
                                }
                            }
                            if (item.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(list[i]);
                            }
                        }     
                    }
                }
                list.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
