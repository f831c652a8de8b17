/*
 * Updates progress on tasks with treasure-strengthen count conditions. New hands out a pooled or
 * new message targeting the hero treasure-strengthen-number condition type. RefreshTaskStatus
 * visits the accepted, uncompleted tasks that the task manager lists for that type. For each
 * matching condition, it asks the treasure manager how many troop positions are full of treasures
 * at the strengthen level given by the condition key, and stores that count in now_value. Tasks
 * whose award state changes raise AwardStatusChanged and are added to changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopFullTreasureStrengthenNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopFullTreasureStrengthenNumMessage() { }

        public static ObjectiveConditionTroopFullTreasureStrengthenNumMessage New()
        {
            // Target is set on both the pooled and the newly constructed instance.
            var msg = ReUse<ObjectiveConditionTroopFullTreasureStrengthenNumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_NUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopFullTreasureStrengthenNumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_NUM };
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
                        // Tasks already past TASK_AWARD_INVILID are skipped, so their progress is
                        // not rewritten.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The key acts as the strengthen level passed to the count.
                                    // Each matching condition is evaluated with its own key, so
                                    // differing keys in one task get differing counts.
                                    item.FinishSituations[j].now_value = Bean<TreasureMan>.Instance.CountOfTroopPosFullOfTreasuresWithStrengthenLevel(item.FinishSituations[j].key);
                                }
                            }
                            // A true result means the award state moved. Only then are the shared
                            // flag and the change list updated.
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
