/*
 * Updates progress on tasks with gem strengthen-resonance conditions. New yields a pooled or new
 * message targeting the hero gem-strengthen-resonance-number condition type. RefreshTaskStatus
 * walks the accepted, uncompleted tasks that the task manager lists for that type. For each
 * matching condition, it asks the resonance manager how many troop positions reach the gem
 * strengthen-resonance level given by the condition key, and stores the count in now_value. Tasks
 * whose award state changes set AwardStatusChanged and are reported through changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopGemStrengthenResonanceNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopGemStrengthenResonanceNumMessage() { }

        public static ObjectiveConditionTroopGemStrengthenResonanceNumMessage New()
        {
            // Target is set on both paths, so a recycled message always carries this condition
            // type.
            var msg = ReUse<ObjectiveConditionTroopGemStrengthenResonanceNumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_STRENGTHEN_RESONANCE_NUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopGemStrengthenResonanceNumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_STRENGTHEN_RESONANCE_NUM };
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
                        // Tasks outside TASK_AWARD_INVILID are left untouched.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The condition key serves as the resonance level for the
                                    // count. Each matching condition gets a count for its own key.
                                    item.FinishSituations[j].now_value = Bean<ResonanceMan>.Instance.CountOfTroopPosWithGemStrengthenResonanceLevel(item.FinishSituations[j].key);
                                }
                            }
                            // Only a changed award state raises the shared flag and records the
                            // task id.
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
