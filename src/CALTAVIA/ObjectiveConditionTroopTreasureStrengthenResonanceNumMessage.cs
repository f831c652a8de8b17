/*
 * Updates progress on tasks with treasure strengthen-resonance conditions. New provides a pooled
 * or new message targeting the hero treasure-strengthen-resonance-number condition type.
 * RefreshTaskStatus scans the accepted, uncompleted tasks that the task manager lists for that
 * type. For each matching condition, it asks the resonance manager how many troop positions reach
 * the treasure strengthen-resonance level given by the condition key, and stores that count in
 * now_value. Tasks whose award state changes raise AwardStatusChanged and are added to changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage() { }

        public static ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage New()
        {
            // Both branches set Target, so a recycled message always carries this condition type.
            var msg = ReUse<ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_RESONANCE_NUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_RESONANCE_NUM };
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
                        // Tasks that have left TASK_AWARD_INVILID are not recalculated.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The key acts as the strengthen-resonance level for the
                                    // count. Each matching condition is evaluated against its own
                                    // key.
                                    item.FinishSituations[j].now_value = Bean<ResonanceMan>.Instance.CountOfTroopPosWithTreasureStrengthenResonanceLevel(item.FinishSituations[j].key);
                                }
                            }
                            // Only tasks whose award state moved set the shared flag and appear in
                            // the change list.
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
