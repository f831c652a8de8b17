/*
 * Shows a wait dialog with a caption, message, cancel button and countdown, and calls the caller's
 * cancel handler when the button is pressed or the countdown expires. The constructor builds the
 * four contents with default handlers. Both routes end in OnCancel, but expiry closes the dialog
 * first. A shared customizer wraps the countdown label text in a localized template.
 */
using CALTAVIA.Unity;
using System;
using System.Text;

namespace CALTAVIA.Game
{
    public class DialogWaitOrCancel
    {
        public DialogWaitOrCancel(string caption, string message, long due, EventHandler onCancel)
        {
            Caption = new DialogLabelContent(caption);
            Message = new DialogLabelContent(message);
            Button = new DialogButtonContent(StringConstants.ButtonTextCancel, true, OnClickButtonDefault);
            Countdown = new DialogCountdownContent(due, OnCountdownDueDefault)
            {
                TextCustomizer = TextCustomizer.Default
            };
            this.onCancel = onCancel;
        }

        public DialogLabelContent Caption { get; set; }

        public DialogLabelContent Message { get; set; }

        public DialogButtonContent Button { get; set; }

        public DialogCountdownContent Countdown { get; set; }

        public void Show()
        {
            // Nothing is shown when there is no countdown or its due time is at or before now; a
            // due time equal to the current time is already too late.
            if (Countdown == null || Countdown.DueTime <= Bean<TimeMan>.Instance.Now)
            {
                return;
            }

            cmd = new GUIPresembledDialog.CmdWaitOrCancel
            {
                Contents = new DialogContent[]
                {
                    // 必不可少的Content
                    Caption,Message,Button,Countdown
                }
            };

            Bean<UIMan>.Instance.NavigateShow(cmd, null, false, new UnityEngine.Vector3());
        }

        public void Close()
        {
            if (cmd != null)
            {
                cmd.CloseWindow();
            }
        }

        private GUIPresembledDialog.CmdWaitOrCancel cmd;

        private EventHandler onCancel;

        private void OnCancel(object sender, EventArgs e)
        {
            if (onCancel != null)
            {
                onCancel(sender, e);
            }
        }

        // 默认事件----------

        private void OnClickButtonDefault(object sender, EventArgs e)
        {
            // The button path does not close the window itself, unlike the countdown path.
            OnCancel(sender, e);
        }

        private void OnCountdownDueDefault(object sender, EventArgs e)
        {
            Close(); // 因过时导致cancel时，先关闭

            OnCancel(sender, e);
        }

        private class TextCustomizer : GUICountdownLabel.PostCustomizer
        {
            public static TextCustomizer Default
            {
                get
                {
                    // The customizer is created on first use and then shared by every dialog of
                    // this kind.
                    if (defaltCustomizer == null)
                    {
                        defaltCustomizer = new TextCustomizer();
                    }

                    return defaltCustomizer;
                }
            }

            public override string Customize(string remainingTimeText, TimeSpan remaining)
            {
                string text = string.Empty;

                // The pooled builder is cleared before use because a reused one can still hold
                // text, and it is returned to the pool once the string is taken.
                StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat(Locale.L(template), remainingTimeText);
                text = sb.ToString();
                ObjectPool<StringBuilder>.Dealloc(sb);

                return text;
            }

            private const string template = "ui.dialog.wait_or_cancel.default_countdown";

            private static TextCustomizer defaltCustomizer;
        }
    }
}
