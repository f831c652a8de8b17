/*
 * Updates progress on tasks with eidolon-level conditions. New supplies a pooled or new message
 * whose Target is the eidolon-level condition type. RefreshTaskStatus scans the accepted,
 * uncompleted tasks that the task manager lists for that type. For each matching condition, it
 * looks up the eidolon named by the condition key and copies that eidolon's level into now_value.
 * Tasks whose award state changes set AwardStatusChanged and are added to the caller's change
 * list. RefreshData is empty, because levels are fetched per key while scanning.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionEidolonLevelMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionEidolonLevelMessage() { }

        public static ObjectiveConditionEidolonLevelMessage New()
        {
            // Target is set on both the recycled and the newly constructed instance, so a pooled
            // message never keeps another type's target.
            var msg = ReUse<ObjectiveConditionEidolonLevelMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EIDOLON_LEVEL;
            }
            else
            {
                msg = new ObjectiveConditionEidolonLevelMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EIDOLON_LEVEL };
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
                        // Tasks not in TASK_AWARD_INVILID are skipped entirely, so their progress
                        // values are not rewritten here.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                        // When no eidolon exists for the key, now_value keeps its
                                        // previous value instead of being reset to zero.
                                        var eidolon = Bean<EidolonMan>.Instance.GetEidolonById(item.FinishSituations[j].key);
                                        if (eidolon != null)
                                            item.FinishSituations[j].now_value = eidolon.Level;
                                }
                            }
                            // Only a change in award state sets the shared flag and records the
                            // task id in changeList.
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
