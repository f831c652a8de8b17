/*
 * Submits task ids to finish and turns the server reply into a Result. The Result lists finished
 * tasks and newly opened tasks, the first NPC appearance change, the reward, and whether a special
 * presentation should show. Each returned task is sorted by config type: sub-cycle entries go into
 * a temporary map, a cycle task is rebuilt, and ordinary tasks are split on TASK_NEW status into
 * changed or finished. The cycle task is then linked to its current sub-cycle entry, and it is
 * marked finished with a claimable award when that entry is over at the last index. On an error
 * reply, TaskMan.lastFinishTaskId is reset to 0.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFinishTask : NetworkCommitTask
    {
        public class Result
        {
            public readonly List<int> finishedTaskIds = new List<int>();
            public List<DataTaskItem> changedTasks = new List<DataTaskItem>();
            public List<int> changedTaskIds = new List<int>();
            /// <summary>
            /// Zero on both NPC fields means no appearance change. They are set from the first
            /// finished ordinary task whose config asks for one.
            /// </summary>
            public int toChangeNPCTaskId = 0;
            public int toChangeNPCCardId = 0;
            public GCostOrBonusResult item_bonus;
            public bool showSpecialPerformance;
        }

        List<int> taskIds;
        bool _showSpecialPerformance;

        protected TaskFinishTask()
        {
        }

        public TaskFinishTask(int id, bool showSpecialPerformance)
        {
            _showSpecialPerformance = showSpecialPerformance;

            taskIds = new List<int>();

            taskIds.Add(id);
        }

        public TaskFinishTask(List<int> ids, bool showSpecialPerformance)
        {
            _showSpecialPerformance = showSpecialPerformance;
            // Keeps the caller's list itself rather than a copy, so later changes the caller makes
            // to it reach the request.
            taskIds = ids;
        }

        protected override void RemoteTaskBegin()
        {
            TaskFinish taskFinish = new TaskFinish();
            taskFinish.ids = taskIds;
            Send(taskFinish, true, false);
        }

        protected override void OnErrorInfo(LANRAREL.Realm.ErrorInfo error)
        {
            base.OnErrorInfo(error);
            Bean<TaskMan>.Instance.lastFinishTaskId = 0;
        }

        void OnTaskFinish_Re(TaskFinish_Re p)
        {
            Result res = new Result();

            // Logging happens only for single-id requests. The log starts with the id and whether
            // the reply had tasks, then gets a code and an id for each task: 1 sub-cycle, 2 cycle,
            // 3 newly opened, 4 finished. For example, finishing ordinary task 1001 appends " 4
            // 1001".
            bool hasOneId = taskIds != null && taskIds.Count == 1;
            string logStr = "";
            if (hasOneId)
            {
                if (p.tasks.Count > 0)
                {
                    logStr = string.Format("TaskFinish_Re--id:{0}--p.tasks.Count > 0", taskIds[0]);
                }
                else
                {
                    logStr = string.Format("TaskFinish_Re--id:{0}--p.tasks.Count = 0", taskIds[0]);
                }
            }
            

            res.item_bonus = p.item_bonus;
            // The special presentation needs both the caller's flag and at least one returned
            // task. Any returned task whose config has hide_complete_tip then turns it off again.
            res.showSpecialPerformance = _showSpecialPerformance && p.tasks.Count > 0;

            using (var dic = TempDictionary<int, DataTaskItem>.Alloc(Int32EqualityComparer.Instance))
            {
                DataTaskItem cycleTask = null;
                for (int i = 0; i < p.tasks.Count; i++)
                {
                    // Entries without a config are skipped entirely: they are not logged, not
                    // counted as finished, and cannot turn off the special presentation.
                    ConfTask t = Config.Get<ConfTask>(p.tasks[i].task_id, false);
                    if (t == null)
                        continue;

                    // 屏蔽弹屏，屏蔽广播
                    if (t.hide_complete_tip)
                        res.showSpecialPerformance = false;

                    if (t.task_type == TaskType.TASK_TYPE_SUB_CYCLE)
                    {
                        logStr += string.Format(" 1 {0}", t.id);
                        // Unlike the accept path, sub-cycle entries are kept here whatever their
                        // status.
                        dic[t.id] = NetDataUtil.ToAcceptedSubCycleTaskItemData(p.tasks[i]);
                    }
                    else if (t.task_type == TaskType.TASK_TYPE_CYCLE)
                    {
                        logStr += string.Format(" 2 {0}", t.id);
                        // If the reply holds more than one cycle task, only the last one is kept.
                        cycleTask = NetDataUtil.ToCycleTaskItemData(Bean<RoleMan>.Instance.GetLevel(), p.tasks[i], t);
                    }
                    else
                    {
                        // An ordinary task that comes back as TASK_NEW goes into changedTasks and
                        // gets a vanish check if its config has one. Every other status counts as
                        // finished.
                        if (p.tasks[i].task_status == (int)TaskStatus.TASK_NEW)
                        {
                            logStr += string.Format(" 3 {0}", t.id);
                            res.changedTasks.Add(NetDataUtil.ToAcceptedTaskItemData(p.tasks[i], false));
                            res.changedTaskIds.Add(t.id);

                            if (t.vanish_type != TaskVanishType.TASK_VANISH_NONE)
                                Bean<TaskMan>.Instance.AddVanishCheck(t.id);

                        }
                        else
                        {
                            logStr += string.Format(" 4 {0}", t.id);
                            res.finishedTaskIds.Add(p.tasks[i].task_id);

                            // 普通任务，一般都在finish的时候变化NPC的外形,主线任务在此处处理，记录需要变化NPC的外形
                            // 记录需要变化NPC的外形
                            if (res.toChangeNPCCardId == 0 && t.finish_need_change_body)
                            {
                                res.toChangeNPCCardId = t.finish_change_card_id;
                                res.toChangeNPCTaskId = t.id;
                            }
                        }
                    }
                }

                // When a cycle task comes back with no sub-cycle entries in the same reply, the
                // local cycle-finish objective is updated through TaskMan.
                if (cycleTask != null && dic.Count == 0)
                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_CYCLE_TASK, 0, 1);

                if (cycleTask != null && cycleTask.TaskStatus == TaskStatus.TASK_HAS_ACCEPTED)
                {
                    foreach (var kvPair in dic)
                    {
                        if (cycleTask.cycleData.nowSubCycleTaskId == kvPair.Key)
                        {
                            cycleTask.cycleData.nowSubCycleTaskData = kvPair.Value;

                            // For example, with maxSubCycleCount 10, a matched entry that is
                            // TASK_OVER at nowSubCycleIndex 10 closes the whole cycle. At index 9,
                            // only the sub-cycle data is swapped in.
                            if (kvPair.Value.TaskStatus == TaskStatus.TASK_OVER && cycleTask.cycleData.nowSubCycleIndex == cycleTask.cycleData.maxSubCycleCount)
                            {
                                cycleTask.TaskStatus = TaskStatus.TASK_HAS_FINISHED;
                                cycleTask.AwardType = TaskAwardStatus.TASK_AWARD_CAN_GOT;
                                cycleTask.cycleData.nowSubCycleTaskData = null;
                                cycleTask.cycleData.nowSubCycleTaskId = -1;
                            }
                        }
                    }
                }

                // The cycle task is added to changedTasks whatever its status, after any ordinary
                // tasks.
                if (cycleTask != null)
                    res.changedTasks.Add(cycleTask);
            }
            if (hasOneId)
            {
                LogMan.Log(logStr);
            }
            SetFinishAccept(res);
        }
    }
}
