/*
 * Asks the server to accept one or more tasks and turns its reply into a Result for the caller.
 * RemoteTaskBegin sends the client's id list. OnTaskAccept_Re then sorts each returned task by its
 * config type: sub-cycle entries go into a temporary map, a cycle task is built separately, and
 * every other task goes into the accepted list. The cycle task is then linked to its current
 * sub-cycle entry. Any requested id the server did not return goes into BlackTaskIdList before
 * SetFinishAccept completes the task.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskAcceptTask : NetworkCommitTask
    {
        public class Result
        {
            /// <summary>
            /// Ordinary accepted tasks come first, in reply order; the cycle task, if the reply has
            /// one, is appended last.
            /// </summary>
            public List<DataTaskItem> JustAcceptedTaskItems = new List<DataTaskItem>();
            /// <summary>
            /// Holds requested ids that are missing from the reply. For example, client ids [5, 7]
            /// and server ids [5] give [7].
            /// </summary>
            public List<int> BlackTaskIdList = new List<int>();
            public List<int> TaskIds = new List<int>();
            /// <summary>
            /// Set when at least one ordinary accepted task has the NPC accept type in its config.
            /// </summary>
            public bool needShowInfo;
        }

        List<int> _taskIds;

        protected TaskAcceptTask()
        {
        }

        public TaskAcceptTask(int id)
        {
            _taskIds = new List<int>();

            _taskIds.Add(id);
        }

        /// <summary>
        /// Keeps the caller's list itself rather than a copy, so later changes the caller makes to
        /// it show up in the request and in Result.TaskIds.
        /// </summary>
        public TaskAcceptTask(List<int> ids)
        {
            _taskIds = ids;
        }

        protected override void RemoteTaskBegin()
        {
            TaskAccept p = new TaskAccept();
            p.ids = _taskIds;
            Send(p, true, false);
        }

        void OnTaskAccept_Re(TaskAccept_Re p)
        {
            Result res = new Result();
            List<int> serverTaskIds = new List<int>();

            res.TaskIds = _taskIds;

            string logStr = "TaskAccept_Re: ";

            using (var dic = TempDictionary<int, DataTaskItem>.Alloc(Int32EqualityComparer.Instance))
            {
                DataTaskItem cycleTask = null;
                for (int i = 0; i < p.tasks.Count; i++)
                {
                    if (p.tasks[i] != null)
                    {
                        // The id is recorded before the config lookup, so a returned task without
                        // config still counts as returned and stays off the blacklist.
                        serverTaskIds.Add(p.tasks[i].task_id);
                        var d = Config.Get<ConfTask>(p.tasks[i].task_id, false);
                        if (d == null)
                            continue;
                        if (d.task_type == TaskType.TASK_TYPE_SUB_CYCLE)
                        {
                            // Only sub-cycle entries with status 0 are kept for linking to the
                            // cycle task; entries with other statuses are dropped.
                            if (p.tasks[i].task_status == 0)
                                dic.Add(d.id, NetDataUtil.ToAcceptedSubCycleTaskItemData(p.tasks[i]));
                        }
                        else if (d.task_type == TaskType.TASK_TYPE_CYCLE)
                        {
                            // If the reply holds more than one cycle task, only the last one is
                            // kept.
                            cycleTask = NetDataUtil.ToCycleTaskItemData(Bean<RoleMan>.Instance.GetLevel(), p.tasks[i], d);
                        }
                        else
                        {
                            res.JustAcceptedTaskItems.Add(NetDataUtil.ToAcceptedTaskItemData(p.tasks[i], false));
                            if (d.vanish_type != TaskVanishType.TASK_VANISH_NONE)
                                Bean<TaskMan>.Instance.AddVanishCheck(d.id);

                            // Reads back the item that was just added, because the converted item
                            // is what carries Conf.
                            DataTaskItem acceptedItem = res.JustAcceptedTaskItems[res.JustAcceptedTaskItems.Count - 1];
                            if (acceptedItem != null && acceptedItem.Conf.accept_type == TaskAcceptType.TASK_ACCEPT_NPC)
                                res.needShowInfo = true;
                        }

                    }
                }

                // Sub-cycle data is attached only when the cycle task is in the accepted state and
                // its current sub-cycle id matches one of the keys collected above.
                if (cycleTask != null && cycleTask.TaskStatus == TaskStatus.TASK_HAS_ACCEPTED)
                {
                    foreach (var kvPair in dic)
                    {
                        if (cycleTask.cycleData.nowSubCycleTaskId == kvPair.Key)
                        {
                            cycleTask.cycleData.nowSubCycleTaskData = kvPair.Value;
                        }
                    }
                }

                if (cycleTask != null)
                    res.JustAcceptedTaskItems.Add(cycleTask);

            }
            logStr += " Client:";
            foreach (var id in _taskIds)
            {
                logStr += id.ToString();
                logStr += " ";
                // Contains scans the whole server list once for every requested id.
                if (!serverTaskIds.Contains(id))
                    res.BlackTaskIdList.Add(id);
            }
            logStr += " Server:";
            foreach (var id in serverTaskIds)
            {
                logStr += id.ToString();
                logStr += " ";
            }
            LogMan.Log(logStr);
            SetFinishAccept(res);
        }
    }
}
