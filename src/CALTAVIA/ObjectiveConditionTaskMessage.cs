/*
 * Updates tasks whose progress depends on another task being finished. New supplies a pooled or
 * new instance tagged with the finish-task condition. RefreshTaskStatus scans the accepted tasks
 * on that condition that are still in the TASK_AWARD_INVILID state. In each one, it turns every
 * matching entry's key into a task id and stores 1 or 0 depending on TaskMan's finished check.
 * Tasks whose award state changes are added to the caller's list.
 */
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class ObjectiveConditionTaskMessage : ObjectiveConditionMessage
	{
        private ObjectiveConditionTaskMessage()
        {
        }
        /// <summary>
        /// A pooled instance is retagged with the finish-task condition; otherwise one is built and
        /// tagged the same way.
        /// </summary>
        public static ObjectiveConditionTaskMessage New()
		{
            var ret = ReUse<ObjectiveConditionTaskMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_TASK;
            }
            else
            {
                ret = new ObjectiveConditionTaskMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_TASK;
            }
            return ret; 
		}

		public override void RefreshData()
		{
			// 完成了某个任务，和玩家信息无关，不需要刷新数据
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
						if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
						{
							for (var j = 0; j < task.FinishSituations.Count; ++j)
							{
								if (task.FinishSituations[j].condition_type == Target)
								{
                                    // Here the key names a task id rather than a threshold.
                                    var targetTaskId = task.FinishSituations[j].key;
									// Keys of zero or below leave the entry's now_value unchanged.
									// A positive key yields 1 when that task is finished and 0
									// otherwise, so the entry can also fall back to 0.
									if(targetTaskId > 0)
										task.FinishSituations[j].now_value = Bean<TaskMan>.Instance.IsTaskFinished(targetTaskId) ? 1 : 0;
								}
							}
							// Re-evaluated after all entries are written; a true result flags
							// TaskMan and records the task id.
							if (task.RefreshTaskAwardType()) 
							{
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
								changeList.Add(targetTasks[i]);
							}
						}
					}
				}

				targetTasks.Dispose();
			}
		}

        protected override void StripOffReferences()
        {
        }
	}
}
