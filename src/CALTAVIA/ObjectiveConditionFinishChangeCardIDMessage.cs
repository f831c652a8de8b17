/*
 * Marks change-card conditions on tasks as met or unmet. New returns a pooled or new message
 * targeting the change-card-id condition type. RefreshTaskStatus visits each accepted, uncompleted
 * task listed for that type and first resets its award status to TASK_AWARD_INVILID. It then sets
 * each matching condition's progress to 1 when the role's current ChangeCardId equals the
 * condition key, and to 0 otherwise. A resulting change in award state raises AwardStatusChanged
 * but adds nothing to the caller's change list.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionFinishChangeCardIDMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionFinishChangeCardIDMessage() { }

        public static ObjectiveConditionFinishChangeCardIDMessage New()
        {
            // Target is reassigned on a recycled instance as well as set on a new one.
            var msg = ReUse<ObjectiveConditionFinishChangeCardIDMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID;
            }
            else
            {
                msg = new ObjectiveConditionFinishChangeCardIDMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID };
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
                        if (item != null)
                            item.AwardType = TaskAwardStatus.TASK_AWARD_INVILID;
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // Progress is binary. For example, with ChangeCardId 5, a
                                    // condition keyed 5 gets 1 and one keyed 7 gets 0, so
                                    // switching cards can drop a condition back to 0.
                                    if (Bean<RoleMan>.Instance.ChangeCardId == item.FinishSituations[j].key)
                                        item.FinishSituations[j].now_value = 1;
                                    else
                                        item.FinishSituations[j].now_value = 0;
                                }
                            }
                            // Only the global flag is raised here. Unlike the other condition
                            // types, changeList receives no entry from this one.
                            if (item.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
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
