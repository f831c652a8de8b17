/*
 * Updates progress on tasks with gem-quality count conditions. New returns a pooled or new message
 * whose Target is the hero gem-quality-number condition type. RefreshTaskStatus scans the
 * accepted, uncompleted tasks that the task manager lists for that type. For each matching
 * condition, it asks the gem manager for the number of equipped gems with the quality given by the
 * condition key, and writes that number into now_value. Tasks whose award state changes set
 * AwardStatusChanged and are appended to the caller's change list.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopGemQualityNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopGemQualityNumMessage() { }

        public static ObjectiveConditionTroopGemQualityNumMessage New()
        {
            // Target is reassigned on reuse, matching the value given to a new instance.
            var msg = ReUse<ObjectiveConditionTroopGemQualityNumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_QUALITY_NUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopGemQualityNumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_QUALITY_NUM };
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
                        // Only tasks still in TASK_AWARD_INVILID are recalculated.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The condition key is passed as the gem quality. Each
                                    // matching condition is counted against its own key.
                                    item.FinishSituations[j].now_value = Bean<ItemGemMan>.Instance.CountOfGemWhichEquipedAndHasQuality(item.FinishSituations[j].key);
                                }
                            }
                            // Reporting happens only when the award state actually changed.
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
