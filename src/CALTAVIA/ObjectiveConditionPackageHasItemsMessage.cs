/*
 * A pooled task-condition message for the package-has-items condition. New reuses a pooled
 * instance or builds a new one, and sets its Target either way. RefreshTaskStatus walks the
 * ongoing uncompleted tasks for that target and sets each matching finish condition to the current
 * package count of the item id in its key. It then asks each task to re-derive its award type and
 * raises the manager's AwardStatusChanged flag on any change. RefreshData and StripOffReferences
 * do nothing here.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionPackageHasItemsMessage : ObjectiveConditionMessage
    {
        /// <summary>
        /// The constructor is private, so instances come only from New.
        /// </summary>
        ObjectiveConditionPackageHasItemsMessage()
        {

        }

        public static ObjectiveConditionPackageHasItemsMessage New()
        {
            var msg = ReUse<ObjectiveConditionPackageHasItemsMessage>();
            if (msg != null)
            {
                // Target is set on both paths, so a reused instance never keeps an earlier target.
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED;
            }
            else
            {
                msg = new ObjectiveConditionPackageHasItemsMessage();
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED;
            }
            return msg;
        }
        public override void RefreshData()
        {
        }
        public override void RefreshTaskStatus(IList<int> changeList)
        {
            if (Bean<TaskMan>.Instance.HasGoingUncompleted(Target))
            {
                var objs = Bean<TaskMan>.Instance.GetGoingUncompleted(Target);
                if (null != objs && objs.Count > 0)
                {
                    var objCount = objs.Count;
                    for (var i = 0; i < objCount; i++)
                    {
                        var item = Bean<TaskMan>.Instance.GetAcceptedTaskItem(objs[i]);
                        // Forcing TASK_AWARD_INVILID means the check below passes for every task
                        // found, whatever award state the task had before.
                        if(null != item)
                            item.AwardType = TaskAwardStatus.TASK_AWARD_INVILID;
                        if (null != item && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)//can get awards or has got
                        {
                            for (var j = 0; j < item.FinishSituations.Count; j++)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // key holds an item id, and now_value becomes that item's
                                    // current count. For example, it becomes 3 when the package
                                    // holds three.
                                    item.FinishSituations[j].now_value = Bean<ItemMan>.Instance.GetItemCountByID(item.FinishSituations[j].key);
                                }
                            }
                            // A change sets AwardStatusChanged, but unlike the other conditions
                            // the task id is not added to changeList.
                            if (item.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                            }
                        }
                    }
                }
                objs.Dispose();
            }
        }
        protected override void StripOffReferences()
        {
        }
    }
}
