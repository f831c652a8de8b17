/*
 * Updates progress on tasks with treasure-refine count conditions. New returns a pooled or new
 * message targeting the hero treasure-refine-number condition type. RefreshTaskStatus walks the
 * accepted, uncompleted tasks that the task manager lists for that type. Each matching condition's
 * key is passed to the treasure manager, and the returned count of troop positions whose treasures
 * meet that refine level becomes now_value. Tasks whose award state changes set AwardStatusChanged
 * and are reported in changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopFullTreasureRefineNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopFullTreasureRefineNumMessage() { }

        public static ObjectiveConditionTroopFullTreasureRefineNumMessage New()
        {
            // Both branches set Target, keeping a recycled message consistent with a new one.
            var msg = ReUse<ObjectiveConditionTroopFullTreasureRefineNumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_NUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopFullTreasureRefineNumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_NUM };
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
                        // Tasks outside TASK_AWARD_INVILID keep their current progress and are not
                        // reported.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The count is computed separately for each matching
                                    // condition. Two conditions with keys 3 and 5 in the same task
                                    // therefore each receive the count for their own level.
                                    item.FinishSituations[j].now_value = Bean<TreasureMan>.Instance.CountOfTroopPosFullOfTreasuresWithRefineLevel(item.FinishSituations[j].key);
                                }
                            }
                            // Only tasks whose award state changed are flagged and listed.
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
