/*
 * Helpers that send a network task with a reply callback and unwrap the reply's typed result.
 */
using System;

namespace CALTAVIA
{
    public class NetCommitTaskTools
    {

        public static T CommitTask<T>(T task, Action<NetworkTask> callback) where T : NetworkCommitTask
        {
            if (task != null)
            {
                task.OnFinish(callback);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
            return task;
        }

        public static T2 Recv<T1, T2>(NetworkTask t) where T1 : NetworkCommitTask where T2 : class
        {
            T1 task = t as T1;
            // Returns null for a task of another type, a rejected task, or a result that is not
            // T2.
            if (task == null || !task.IsAccpeted) { return null; }

            return task.GetResult() as T2;
        }

    }
}
