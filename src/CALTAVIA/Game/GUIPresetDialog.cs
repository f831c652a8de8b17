/*
 * Maps a dialog command's Contents one-to-one onto the window's controls on each refresh. The base
 * refresh first records the window on the command. A missing command, empty contents or a count
 * mismatch then clears every control; otherwise each control checks its content and binds it.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public abstract class GUIPresetDialog : GUISembleDialog
    {
        protected override void OnRefresh()
        {
            base.OnRefresh();

            var cmd = this.GetCmd<Cmd>();
            if (cmd == null)
            {
                this.Clear();
                return;
            }

            DialogContent[] contents = cmd.Contents;
            int itemNum = contents == null ? 0 : contents.Length;
            if (itemNum <= 0)
            {
                this.Clear();
                return;
            }

            GUIDialogControl[] controls = this.Controls;
            // Example: three contents with four controls clears all four controls rather than
            // binding three.
            if (controls == null || controls.Length != itemNum)
            {
                this.Clear();
                return;
            }

            for (int i = 0; i < itemNum; ++i)
            {
                GUIDialogControl control = controls[i];
                // A null control slot is skipped, while a null content clears its control.
                if (control == null) continue;
                DialogContent content = contents[i];
                if (content == null)
                {
                    control.Clear();
                    continue;
                }

                // Window is set before the check, so the control can refer back to this dialog
                // while it judges and applies content.
                control.Window = this;
                if (!control.CanInterpreteContent(content))
                {
                    control.Clear();
                    continue;
                }

                // SetControl comes before InterpreteContent, so the content already knows its
                // control while being applied.
                content.SetControl(control);
                control.InterpreteContent(content);
            }
        }
    }
}
