/*
 * Requests the full task info with an empty TaskInfo request. The reply's task_info is handed to
 * the caller unchanged in the Result.
 */
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskAllTaskInfoGet : NetworkCommitTask
    {
        public class Result
        {
            public GTaskInfo taskInfo;
        }

        public TaskAllTaskInfoGet()
        {
        }

        protected override void RemoteTaskBegin()
        {
            TaskInfo gTaskInfo = new TaskInfo();

            Send(gTaskInfo, true, false);
        }

        void OnTaskInfo_Re(TaskInfo_Re p)
        {
            Result res = new Result();

            res.taskInfo = p.task_info;

            SetFinishAccept(res);
        }
    }
}
