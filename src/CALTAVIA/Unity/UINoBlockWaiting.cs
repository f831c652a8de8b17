/*
 * Waiting lock that sends a CmdNoBlockWaiting command to the UI only when its state changes. There
 * is no counting, so repeated Lock calls are ignored and one Unlock undoes any number of Locks.
 */
using UnityEngine;
using CALTAVIA.Game;

namespace CALTAVIA.Unity
{
    public class UINoBlockWaiting : UIWaitingLock
    {
        public UINoBlockWaiting(Reason reason, bool show = true, bool showProc = false)
            : base(reason, show, showProc)
        {
        }

        public override void Lock()
        {
            if (!this.locked)
            {
                this.locked = true;
                Bean<UIMan>.Instance.NavigateShowOrUpdate(new GUIWaiting.Cmd(CmdID.CmdNoBlockWaiting), add);
            }
        }

        public override void Unlock()
        {
            if (this.locked)
            {
                this.locked = false;
                Bean<UIMan>.Instance.NavigateShowOrUpdate(new GUIWaiting.Cmd(CmdID.CmdNoBlockWaiting), remove);
            }
        }
    }
}
