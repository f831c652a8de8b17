/*
 * Shows a captioned message dialog built from two label contents and lets the caller close it
 * later. Show passes the listener on to navigation and keeps the command; Close does nothing until
 * Show has run.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class DialogMessageWithTitle
    {
        public string Caption { get; set; }

        public string Message { get; set; }

        private GUISembleDialog.Cmd cmd;

        public void Show(UINodeEventListener listener)
        {
            cmd = new GUIPresembledDialog.CmdMessageWithCaption
            {
                Contents = new DialogContent[]
                {
                    new DialogLabelContent(Caption),
                    new DialogLabelContent(Message)
                }
            };

            Bean<UIMan>.Instance.NavigateShow(cmd, listener, false, new Vector3());
        }

        public void Close()
        {
            if (cmd != null)
            {
                cmd.CloseWindow();
            }
        }
    }
}
