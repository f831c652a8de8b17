/*
 * A yes/no confirmation with a checkbox. The Cmd supplies the texts, the initial check state and a
 * callback, and OnShow applies them. Yes finishes the window with true and then passes the
 * checkbox's current value to yesCallback. No finishes with false and never calls the callback.
 * Command calls GetCmd on every access.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{

    public class GUIDialogCheckbox : GUIWindow
    {

        public class Cmd : CmdBase
        {
            public string content;
            public string checkbox_content;
            public bool isChecked;
            public string yes;
            public string no;
            /// <summary>
            /// Called only from Yes. It receives the checkbox state at click time, which may differ
            /// from isChecked if the player toggled it.
            /// </summary>
            public System.Action<bool> yesCallback;

            public Cmd(string content, string checkbox_content, bool isChecked, string yes, string no, System.Action<bool> yesCallback)
                : base(CmdID.CmdDialogCheckbox)
            {

                this.content = content;
                this.checkbox_content = checkbox_content;
                this.isChecked = isChecked;
                this.yes = yes;
                this.no = no;
                this.yesCallback = yesCallback;
            }
        }

        public UILabel labelContent;
        public UILabel labelCheckboxContent;
        public UILabel labelYes;
        public UILabel labelNo;
        public UIToggle checkbox;
        public Collider btnYes;
        public Collider btnNo;

        protected override void OnInit ()
        {
            btnYes.OnClick(OnClickYes);
            btnNo.OnClick(OnClickNo);
        }

        protected override void OnShow ()
        {
            labelContent.SetTextEx(Command.content);
            labelCheckboxContent.SetTextEx(Command.checkbox_content);
            labelYes.SetTextEx(Command.yes);
            labelNo.SetTextEx(Command.no);
            // The checkbox is reset from the Cmd on every show, so a previous toggle does not
            // carry over.
            checkbox.value = Command.isChecked;
        }

        public void OnClickYes()
        {
            // Finish runs before the callback, and Command is read again afterwards to reach
            // yesCallback.
            Finish(true);

            if (Command.yesCallback != null)
                Command.yesCallback(checkbox.value);
        }

        public void OnClickNo()
        {
            Finish(false);
        }

        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }
    }
}
