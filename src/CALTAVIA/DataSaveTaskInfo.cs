/*
 * Remembers the current step of each task in a private dictionary saved with the local data. A
 * task with no stored step reads as step 1, so clearing a task returns it to that default.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
    [System.Serializable]
    public class DataSaveTaskInfo
    {
        private Dictionary<int, int> task_steps = new Dictionary<int, int>();

        /// <summary>
        /// Overwrites any earlier step, so the last call wins.
        /// </summary>
        public void AddTaskStep(int taskId, int stepIndex)
        {
            if (task_steps.ContainsKey(taskId))
                task_steps[taskId] = stepIndex;
            else
                task_steps.Add(taskId, stepIndex);
        }
        public void ClearTaskStep(int taskId)
        {
            if(task_steps.ContainsKey(taskId))
                task_steps.Remove(taskId);
        }
        public int GetTaskStep(int taskId)
        {
            if (task_steps.ContainsKey(taskId))
                return task_steps[taskId];
            else
                return 1;
        }
    }
}
