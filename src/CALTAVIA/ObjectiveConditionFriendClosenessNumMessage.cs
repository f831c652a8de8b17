/*
 * Keeps task progress for the friend-closeness count condition in step with friend data. New hands
 * out a pooled or freshly built instance tagged with that condition type. RefreshTaskStatus then
 * walks the accepted, uncompleted tasks that track this condition. It overwrites each matching
 * progress entry with the count FriendMan reports for the entry's key, and reports tasks whose
 * award state changed. RefreshData has nothing to load, since the count is read at refresh time.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionFriendClosenessNumMessage : ObjectiveConditionMessage
    {
        private ObjectiveConditionFriendClosenessNumMessage()
        {
        }
        /// <summary>
        /// Reuses an instance from the base-class pool when one is queued and otherwise constructs
        /// one. Target is set on both paths, so every returned instance is tagged with this
        /// condition.
        /// </summary>
        public static ObjectiveConditionFriendClosenessNumMessage New()
        {
            var ret = ReUse<ObjectiveConditionFriendClosenessNumMessage>();
            if (ret != null)
            {
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_CLOSENESS_NUM;
            }
            else
            {
                ret = new ObjectiveConditionFriendClosenessNumMessage();
                ret.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_CLOSENESS_NUM;
            }
            return ret;
        }

        public override void RefreshData()
        {
            // 谁的好友亲密度达到了某个值的好友数目，这个统计和具体的玩家信息无关，不需要刷新数据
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
                        // Only tasks still in the TASK_AWARD_INVILID award state are touched;
                        // tasks in any other award state keep their progress untouched.
                        if (null != task && TaskAwardStatus.TASK_AWARD_INVILID == task.AwardType)
                        {
                            for (var j = 0; j < task.FinishSituations.Count; ++j)
                            {
                                if (task.FinishSituations[j].condition_type == Target)
                                {
                                    // This is an assignment, not an addition, so if the friend
                                    // count drops, the stored progress drops with it on the next
                                    // refresh.
                                    task.FinishSituations[j].now_value = Bean<FriendMan>.Instance.CountOfFriendNumWithCloseness(task.FinishSituations[j].key);
                                }
                            }
                            // RefreshTaskAwardType judges the task from the now_value entries just
                            // written, so it must run after the inner loop. A true result raises
                            // the shared flag and appends the task id to the caller's list.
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
