/*
 * Updates progress on tasks with captain-grade conditions. New hands out a recycled or freshly
 * built message tagged with the captain-grade condition type. RefreshTaskStatus then walks the
 * accepted, still-uncompleted tasks that the task manager lists for that type and writes each
 * matching condition's captain grade into now_value. Tasks whose award state moves as a result
 * raise the manager's AwardStatusChanged flag and are appended to the caller's change list.
 * RefreshData caches nothing, because grades are read live per condition key.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionCaptainGradeMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionCaptainGradeMessage() { }

        public static ObjectiveConditionCaptainGradeMessage New()
        {
            // ReUse may return a pooled instance. Target is assigned in both branches so that a
            // recycled message always carries this condition type.
            var msg = ReUse<ObjectiveConditionCaptainGradeMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_GRADE;
            }
            else
            {
                msg = new ObjectiveConditionCaptainGradeMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_GRADE };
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
                        // Only tasks whose award status is still TASK_AWARD_INVILID are
                        // recalculated. Tasks in any other award state are left untouched.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The condition key selects which captain's grade is read, so
                                    // one task holding several conditions of this type gets a
                                    // separate grade for each key.
                                    item.FinishSituations[j].now_value = Bean<CaptainMan>.Instance.GetCaptainGrade(item.FinishSituations[j].key);
                                }
                            }
                            // A true result means the new progress values changed the task's award
                            // state, which is the only case reported back to the caller.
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
