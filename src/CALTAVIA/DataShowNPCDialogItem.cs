/*
 * Holds what one NPC dialog entry shows: its status, a linked UI command with text and voice, and
 * task data.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class DataShowNPCDialogItem
    {
        public NPCDialogItemStatus ItemStatus;
        public CmdID relatedUI;
        public string relatedUIDesc;
        public string relatedUIVoice;
        public ConfTask taskConf;
        public DataTaskItem taskData;
    }
}
