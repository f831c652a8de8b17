/*
 * Holds a dialog button's label, whether a click closes the window, and an optional click handler;
 * the public read-only properties expose protected values that subclasses may set.
 */
using System;

namespace CALTAVIA.Game
{
    public class DialogButtonContent : DialogContent<GUIDialogButton>, IButtonContent
    {
        public string Text { get { return this.LabelText; } }
        public bool CloseWindowOnClick { get { return this.CloseOnClick; } }

        protected string LabelText { get; set; }
        protected bool CloseOnClick { get; set; }

        protected EventHandler CallbackOnClick { get; set; }

        public DialogButtonContent(string text, bool closeWindow, EventHandler onClick)
        {
            this.LabelText = text;
            this.CloseOnClick = closeWindow;
            this.CallbackOnClick = onClick;
        }

        public void OnClickButton(object sender, EventArgs e)
        {
            // With no handler a click does nothing here; sender and args pass through unchanged.
            if (CallbackOnClick != null)
            {
                CallbackOnClick(sender, e);
            }
        }
    }
}
