/*
 * Refreshes tasks on the full-equipment strengthen-level condition (Target
 * OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_NUM). New draws a queued instance from the
 * base-class pool or builds one, setting Target to that condition. RefreshTaskStatus scans the
 * uncompleted tasks for Target and refreshes those still in the TASK_AWARD_INVILID state. Each
 * matching entry's now_value becomes EquipmentMan's strengthen-level count for the entry's key.
 * Tasks whose award state changes are flagged on TaskMan and listed in the caller's changeList.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionTroopFullEquipStrengthenNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionTroopFullEquipStrengthenNumMessage()
        {
        }
        /// <summary>
        /// Target is set after either reuse or construction, so the returned instance is always
        /// tagged correctly.
        /// </summary>
        public static ObjectiveConditionTroopFullEquipStrengthenNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionTroopFullEquipStrengthenNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_NUM;
            }
            else
            {
                ret = new ObjectiveConditionTroopFullEquipStrengthenNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 拥有某阵容位置的四个灵装的强化等级均为某XXX品质装备的数目	（后台需要记录每个阵位所能达到的最高等级？还是每次遍历），为了方便后台实现，这里层次设为两层，1：XX阵容  2：要求的共鸣等级，如果需要三层，那么可以再对读表进行层层筛选
        }

        public override void RefreshTaskStatus(IList<int> changeList)
        {
            if (Bean<TaskMan>.Instance.HasGoingUncompleted(Target))
            {
                var targetTasks = Bean<TaskMan>.Instance.GetGoingUncompleted(Target);
                if (null != targetTasks && targetTasks.Count > 0)
                {
                    for (var i = 0; i < targetTasks.Count; ++i)
                    {
                        var task = Bean<TaskMan>.Instance.GetAcceptedTaskItem(targetTasks[i]);
                        // Refreshing stops applying to a task once its award state leaves
                        // TASK_AWARD_INVILID.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // Only entries whose condition_type equals Target are written.
                                    // The key is passed straight to EquipmentMan, and its result
                                    // replaces the old value.
                                    task.FinishSituations[j].now_value = Bean<EquipmentMan>.Instance.CountOfTroopPosFullOfEquipsWithStrengthenLevel(task.FinishSituations[j].key);
                                }
                            }
                            // Evaluated once per task after all its entries are updated; a true
                            // result is what makes the id appear in changeList.
                            if (task.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(targetTasks[i]);
                            }
                        }
                    }
                }
                // Released after the loop, including when no ids were returned.
                targetTasks.Dispose();
            }
        }

        protected override void StripOffReferences()
        {
        }
    }
}
