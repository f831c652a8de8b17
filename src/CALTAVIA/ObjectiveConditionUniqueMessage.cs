/*
 * A pooled task-condition message that serves any condition type given to New. RefreshData asks
 * TaskDataMan to compute the unique data for Target when ReCompute is set. RefreshTaskStatus reads
 * a single value for Target and writes it into every matching finish condition of the ongoing
 * uncompleted tasks. Tasks whose award type then changes are reported in changeList and raise
 * AwardStatusChanged. A value of -1 skips all updates.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionUniqueMessage : ObjectiveConditionMessage
    {
        /// <summary>
        /// The constructor is private, so instances come only from New.
        /// </summary>
        ObjectiveConditionUniqueMessage()
        {

        }

        /// <summary>
        /// Both paths set Target and ReCompute, so a reused instance keeps neither from an earlier
        /// use. recompute defaults to true.
        /// </summary>
        public static ObjectiveConditionUniqueMessage New(ObjectiveConditionType conditionType, bool recompute = true)
        {
            var msg = ReUse<ObjectiveConditionUniqueMessage>();
            if (msg != null)
            {
                msg.Target = conditionType;
                msg.ReCompute = recompute;
            }
            else
            {
                msg = new ObjectiveConditionUniqueMessage();
                msg.Target = conditionType;
                msg.ReCompute = recompute;
            }
            return msg;
        }
        public override void RefreshData()
        {
            // With ReCompute false, TaskDataMan is not asked to compute anything here.
            if (ReCompute)
                Bean<TaskDataMan>.Instance.ComputeUniqueData(Target);
        }
        public override void RefreshTaskStatus(IList<int> changeList)
        {
            //任务状态为正在进行的，则更新状态
            if (Bean<TaskMan>.Instance.HasGoingUncompleted(Target))
            {
                var objs = Bean<TaskMan>.Instance.GetGoingUncompleted(Target);
                if (null != objs && objs.Count > 0)
                {
                    // The value is read once and shared by all tasks. -1 skips every update,
                    // though objs is still disposed afterwards.
                    var taskVal = Bean<TaskDataMan>.Instance.GetUniqueData(Target);
                    if (taskVal != -1)
                    {
                        var objCount = objs.Count;
                        for (var i = 0; i < objCount; i++)
                        {
                            var item = Bean<TaskMan>.Instance.GetAcceptedTaskItem(objs[i]);
                            if (null != item && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)//can get awards or has got
                            {
                                for (var j = 0; j < item.FinishSituations.Count; j++)
                                {
                                    if (item.FinishSituations[j].condition_type == Target)
                                        item.FinishSituations[j].now_value = taskVal;
                                }
                                if (item.RefreshTaskAwardType())
                                {
                                    Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                    changeList.Add(objs[i]);
                                }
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
