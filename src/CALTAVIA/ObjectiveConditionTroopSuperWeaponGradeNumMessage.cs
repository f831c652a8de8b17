/*
 * Updates progress on tasks with super-weapon grade count conditions. New returns a pooled or new
 * message targeting the hero super-weapon-grade-number condition type. RefreshTaskStatus scans the
 * accepted, uncompleted tasks that the task manager lists for that type. For each matching
 * condition, it calls the static Lua function CountOfTroopPosWithSuperWeanponGarde on
 * CALTAVIA.SuperWeaponMan with the condition key, and stores the first returned value in
 * now_value. Tasks whose award state changes set AwardStatusChanged and are added to changeList.
 */
namespace CALTAVIA
{
    public class ObjectiveConditionTroopSuperWeaponGradeNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopSuperWeaponGradeNumMessage() { }

        public static ObjectiveConditionTroopSuperWeaponGradeNumMessage New()
        {
            // Target is set in both branches, so a recycled message is retargeted correctly.
            var msg = ReUse<ObjectiveConditionTroopSuperWeaponGradeNumMessage>();
            if (msg != null)
            {
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_SUPERWEAPON_GRADE_NUM;
            }
            else
            {
                msg = new ObjectiveConditionTroopSuperWeaponGradeNumMessage { Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_SUPERWEAPON_GRADE_NUM };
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
                        // Tasks not in TASK_AWARD_INVILID are skipped.
                        if (item != null && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                        {
                            for (int j = 0; j < item.FinishSituations.Count; ++j)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // The function and class names are passed as strings, so
                                    // renaming them on the Lua side breaks this lookup without a
                                    // compile-time error.
                                    var callee = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.SuperWeaponMan", "CountOfTroopPosWithSuperWeanponGarde", item.FinishSituations[j].key);
                                    // When the call returns null or no values, now_value keeps its
                                    // previous value.
                                    if (callee != null && callee.Length != 0)
                                    {
                                        // The boxed result is unboxed as a double, as the cast
                                        // requires, and then truncated. For example, 3.0 becomes
                                        // 3. Unboxing straight to int would throw
                                        // InvalidCastException.
                                        item.FinishSituations[j].now_value = (int)(double)callee[0];
                                    }
                                }
                            }
                            // Only a change in award state is reported to the shared flag and the
                            // change list.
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
