/*
 * Updates progress on tasks with treasure refine-resonance conditions. New returns a pooled or new
 * message whose Target is the hero treasure-refine-resonance-number condition type.
 * RefreshTaskStatus walks the accepted, uncompleted tasks that the task manager lists for that
 * type. For each matching condition, it asks the resonance manager how many troop positions reach
 * the treasure refine-resonance level given by the condition key, and writes the count into
 * now_value. Tasks whose award state changes set AwardStatusChanged and are appended to
 * changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopTreasureRefineResonanceNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopTreasureRefineResonanceNumMessage() { }

        public static ObjectiveConditionTroopTreasureRefineResonanceNumMessage New()
        {
            // Target is reassigned on reuse, so a pooled instance matches a newly built one.
            var msg = ReUse<ObjectiveConditionTroopTreasureRefineResonanceNumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_RESONANCE_NUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopTreasureRefineResonanceNumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_RESONANCE_NUM };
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
                        // Only tasks still in TASK_AWARD_INVILID have their progress recomputed.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The key is passed as the refine-resonance level. Conditions
                                    // with different keys in one task each get their own count.
                                    item.FinishSituations[j].now_value = Bean<ResonanceMan>.Instance.CountOfTroopPosWithTreasureRefineResonanceLevel(item.FinishSituations[j].key);
                                }
                            }
                            // A true result means the award state changed. Only then is the task
                            // reported.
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
