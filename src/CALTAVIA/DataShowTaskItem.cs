/*
 * Holds one task list entry for display, starting in the can-accept show status, with its linked
 * UI and task data.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class DataShowTaskItem
    {
        public TaskShowStatus ShowStatus = TaskShowStatus.TASK_SHOW_CAN_ACCEPT;
        public CmdID relatedUI;
        public string relatedUIDesc;
        public ConfTask taskConf;
        public DataTaskItem taskData;
    }
}
