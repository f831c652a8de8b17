/*
 * A two-button interrupting dialog that reuses GUIPresetDialog's behavior. Its Cmd differs from
 * GUISembleDialog.Cmd only by the CmdDialogMessageBarHalt id.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 中断式通知。
    /// 一个有两个按钮的带提示信息的对话框。
    /// </summary>
    public class GUIDialogMessageBarHalt : GUIPresetDialog
    {
        public class Cmd : GUISembleDialog.Cmd
        {
            public Cmd()
                : base(CmdID.CmdDialogMessageBarHalt)
            {
            }
        }
    }
}
