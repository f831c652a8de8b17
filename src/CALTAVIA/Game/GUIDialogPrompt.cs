/*
 * Builds and shows a two-button prompt: title and message labels, then a refuse button and an
 * advice button. Each button falls back to the localized Cancel or Confirm text when its caption
 * is null or empty.
 */
using System;

namespace CALTAVIA.Game
{
    public class GUIDialogPrompt : GUIPresetDialog
    {
        public static void ShowPrompt(string title, string message, 
            string advice, string refuse, EventHandler onAdvice = null, EventHandler onRefuse = null)
        {
            string refuseDesc = string.IsNullOrEmpty(refuse) ? 
                Locale.L(StringConstants.ButtonTextCancel) : refuse;
            var onRefuseButton = new DialogButtonContent(refuseDesc, true, onRefuse);

            string adviceDesc = string.IsNullOrEmpty(advice) ? 
                Locale.L(StringConstants.ButtonTextConfirm) : advice;
            var onAdviceButton = new DialogButtonContent(adviceDesc, true, onAdvice);

            // GUIPresetDialog binds contents to controls by index and clears everything if the
            // counts differ, so the prompt window needs exactly four controls in this order:
            // label, label, refuse, advice.
            var cmd = new Cmd
            {
                Contents = new DialogContent[]
                {
                    new DialogLabelContent(title),
                    new DialogLabelContent(message),
                    onRefuseButton, onAdviceButton,
                },
            };
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(cmd, null);
        }

        /// <summary>
        /// Binds this dialog command to CmdDialogPrompt so navigation opens the prompt window.
        /// </summary>
        public new class Cmd : GUISembleDialog.Cmd
        {
            public Cmd() : base(CmdID.CmdDialogPrompt) { }
        }
    }
}
