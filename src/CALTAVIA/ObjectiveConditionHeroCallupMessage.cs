/*
 * Updates progress on tasks with hero call-up conditions. RefreshData reads three lottery counters
 * from the role manager: total call-ups, money call-ups and cash call-ups. It caches them in
 * private properties. RefreshTaskStatus then copies one of those cached counters into each
 * matching condition of the accepted, uncompleted tasks that the task manager lists for the
 * call-up type. The counter is chosen by the condition key. RefreshData therefore has to run
 * before RefreshTaskStatus, or stale counts are written. Tasks whose award state changes set
 * AwardStatusChanged and are appended to changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionHeroCallupMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionHeroCallupMessage() { }

        public static ObjectiveConditionHeroCallupMessage New()
        {
            // Target is set on both paths, so a recycled message still reports the call-up
            // condition type.
            var msg = ReUse<ObjectiveConditionHeroCallupMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_CALL_UP;
            }
            else
            {
                msg = new ObjectiveConditionHeroCallupMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_CALL_UP };
            }
            return msg;
        }

        /// <summary>
        /// These are snapshots filled by RefreshData. A recycled instance keeps the values from its
        /// last refresh until RefreshData runs again.
        /// </summary>
        private int AllHeroCallUpCount { get; set; }
        private int MoneyHeroCallUpCount { get; set; }
        private int CashHeroCallUpCount { get; set; }

        public override void RefreshData()
        {
            AllHeroCallUpCount = Bean<RoleMan>.Instance.GetAllHeroLotteryTimes();
            MoneyHeroCallUpCount = Bean<RoleMan>.Instance.GetHeroMoneyLotteryTimes();
            CashHeroCallUpCount = Bean<RoleMan>.Instance.GetHeroCashLotteryTimes();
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
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The key picks the counter: 0 means all call-ups, 1 means
                                    // cash and 2 means money. For example, key 1 with a cash count
                                    // of 4 sets now_value to 4. Any other key leaves now_value as
                                    // it was.
                                    if (item.FinishSituations[j].key == 0)
                                        item.FinishSituations[j].now_value = AllHeroCallUpCount;
                                    else if (item.FinishSituations[j].key == 1)
                                        item.FinishSituations[j].now_value = CashHeroCallUpCount;
                                    else if (item.FinishSituations[j].key == 2)
                                        item.FinishSituations[j].now_value = MoneyHeroCallUpCount;
                                }
                            }
                            // Only tasks whose award state moves are reported through the shared
                            // flag and the change list.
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
