/*
 * Shows a halt message bar with a caption and a message, and raises Closed when that bar's window
 * hides. Show creates the command, subscribes to its WindowHide event and navigates to it; the
 * hide handler detaches itself and clears the command.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class DialogHaltBar
    {
        public string Caption { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// 规则：
        /// 如果HaltBar处于激活状态，那么将直立交由新的DialogHaltbar对象管理。
        /// 关闭/弹出等动作只允许对象对自己管理的HaltBar操作。
        /// 
        /// 建议：多个对象如同排队一样。
        /// </summary>
        public void Show()
        {
            cmd = new GUIDialogMessageBarHalt.Cmd
            {
                Contents = new DialogContent[] { new DialogLabelContent(Caption), new DialogLabelContent(Message) }
            };

            cmd.WindowHide += OnWindowHide;
            Bean<UIMan>.Instance.NavigateShow(cmd, null, false, new Vector3());
        }

        public event EventHandler Closed;

        protected virtual void OnClosed(EventArgs e)
        {
            if (Closed != null)
            {
                Closed(this, e);
            }
        }

        private GUIDialogMessageBarHalt.Cmd cmd;

        private void OnWindowHide(object sender, EventArgs e)
        {
            // Because cmd is cleared here, a repeated call finds it null and Closed fires no more
            // than once per Show.
            if (cmd != null)
            {
                cmd.WindowHide -= OnWindowHide;
                cmd = null;
                OnClosed(EventArgs.Empty);
            }
        }
    }
}
