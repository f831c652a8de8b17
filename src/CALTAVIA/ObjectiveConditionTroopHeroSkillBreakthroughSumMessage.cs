/*
 * Updates progress on tasks with skill-breakthrough sum conditions. RefreshData caches the troop's
 * total skill level from the hero manager in a private property. RefreshTaskStatus copies that one
 * cached total into every matching condition of the accepted, uncompleted tasks that the task
 * manager lists for the breakthrough-sum type, so RefreshData must run first for the value to be
 * current. Tasks whose award state changes set AwardStatusChanged and are appended to changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopHeroSkillBreakthroughSumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopHeroSkillBreakthroughSumMessage() { }

        public static ObjectiveConditionTroopHeroSkillBreakthroughSumMessage New()
        {
            // Target is reassigned on a recycled instance as well as set on a new one.
            var msg = ReUse<ObjectiveConditionTroopHeroSkillBreakthroughSumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TROOP_HERO_SKILL_BREAKTHROUGH_SUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopHeroSkillBreakthroughSumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TROOP_HERO_SKILL_BREAKTHROUGH_SUM };
            }
            return msg;
        }

        /// <summary>
        /// Holds the total read by the most recent RefreshData. A recycled instance keeps the
        /// previous total until RefreshData is called again.
        /// </summary>
        private int SkillBreakthroughSum { get; set; }

        public override void RefreshData()
        {
            SkillBreakthroughSum = Bean<HeroMan>.Instance.GetTroopSkillLevelSum();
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
                        // Only tasks still in TASK_AWARD_INVILID are updated.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The condition key is not consulted, so every matching
                                    // condition in every listed task receives the same sum.
                                    item.FinishSituations[j].now_value = SkillBreakthroughSum;
                                }
                            }
                            // Only tasks whose award state moved are flagged and added to the
                            // change list.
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
