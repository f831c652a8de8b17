/*
 * Sends a complete request for one or more task ids and collects the ids the server reports as
 * finished.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskCompleteTask : NetworkCommitTask
    {
        public class Result
        {
            public readonly List<int> completedBackupTaskIds = new List<int>();
        }

        List<int> taskIds;

        protected TaskCompleteTask()
        {
        }

        public TaskCompleteTask(int id)
        {
            taskIds = new List<int>();

            taskIds.Add(id);
        }

        /// <summary>
        /// Copies the ids into a new list, so the caller can change its own list afterwards without
        /// changing the request.
        /// </summary>
        public TaskCompleteTask(List<int> ids)
        {
            taskIds = new List<int>();
            foreach (int id in ids)
                taskIds.Add(id);
        }

        protected override void RemoteTaskBegin()
        {
            TaskComplete taskComplete = new TaskComplete();
            taskComplete.ids = taskIds;
            Send(taskComplete, true, false);
        }

        void OnTaskComplete_Re(TaskComplete_Re p)
        {
            Result res = new Result();

            int i = 0;
            for (i = 0; i < p.tasks.Count; i++)
            {
                // Only entries whose status equals TASK_HAS_FINISHED are reported; every other
                // entry in the reply is ignored.
                if (p.tasks[i].task_status == (int)TaskStatus.TASK_HAS_FINISHED)
                {
                    
                    res.completedBackupTaskIds.Add(p.tasks[i].task_id);
                }
            }
            
            SetFinishAccept(res);
        }
    }
}
