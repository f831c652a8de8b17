/*
 * Shows a yes/no message dialog whose title, emoticon-capable body and button captions come from
 * its Cmd. Start, run on the first show, sets up emoticon symbols and binds the buttons once.
 * OnShow fills the labels and shows or hides the yes button. The yes button returns true and the
 * no button returns false, and a background click counts as no when the Cmd allows it.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDialogYesNoMessage : GUIWindow
    {
        public UILabel labelTitle;
        public UIEmoticonLabel labelContent;
        public UILabel labelYes;
        public UILabel labelNo;
        public Collider btnYes;
        public Collider btnNo;

        private bool started = false;

        public class Cmd : CmdBase
        {
            public string title;
            public string content;
            public string yes;
            public string no;
            public bool clickBackgroundAsNo;
            public bool isOverLockUI;
            public bool hasYesNoButton;

            /// <summary>
            /// isOverLockUI chooses the command id and is also stored. This constructor always
            /// shows the yes button.
            /// </summary>
            public Cmd(string title, string content, string yes, string no, bool clickBackgroundAsNo, bool isOverLockUI)
                : base(isOverLockUI ? CmdID.CmdOverLockDialogYesNoMessage : CmdID.CmdDialogYesNoMessage)
            {
                this.title = title;
                this.content = content;
                this.yes = yes;
                this.no = no;
                this.clickBackgroundAsNo = clickBackgroundAsNo;
                this.isOverLockUI = isOverLockUI;
                hasYesNoButton = true;
            }

            /// <summary>
            /// Builds a message-only variant: it always uses the over-lock id, leaves the captions
            /// empty, lets a background click dismiss it and hides the yes button.
            /// </summary>
            public Cmd(string title, string content)
                : base(CmdID.CmdOverLockDialogYesNoMessage)
            {
                this.title = title;
                this.content = content;
                this.yes = string.Empty;
                this.no = string.Empty;
                this.clickBackgroundAsNo = true;
                this.isOverLockUI = true;
                this.hasYesNoButton = false;
            }
        }

        /// <summary>
        /// The started flag limits symbol setup and button binding to one time, even though OnShow
        /// calls this on every show.
        /// </summary>
        void Start()
        {
            if (started)
                return;

            started = true;

            // The content label is given the chat emoticon symbol list so that emoticon symbols in
            // the body can be shown.
            if (labelContent != null)
                labelContent.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);

            btnYes.OnClick(OnClickYes);
            btnNo.OnClick(OnClickNo);
        }

        protected override void OnShow()
        {
            Start();

            var cmd = Command;

            if (cmd == null)
            {
                // Without a Cmd the dialog still shows, with blank text and default localized
                // captions, and an error is logged.
                labelTitle.SetTextEx(string.Empty);
                labelContent.SetTextEx(string.Empty);
                labelYes.SetTextEx(Locale.L("ui.common.button.sure"));
                labelNo.SetTextEx(Locale.L("ui.common.button.cancel"));
                btnYes.SetActiveEx(true);
                LogMan.Error("OnShow: Command is null!!!!");
                return;
            }

            labelTitle.SetTextEx(Command.title);
            labelContent.SetTextEx(Command.content);
            labelYes.SetTextEx(Command.yes);
            labelNo.SetTextEx(Command.no);
            // Only the yes button is toggled; the no button stays active either way.
            btnYes.SetActiveEx(Command.hasYesNoButton);
        }

        public void OnClickYes()
        {
            Finish(true);
        }

        public void OnClickNo()
        {
            Finish(false);
        }

        public override void OnClickLockBack()
        {
            if (Command.clickBackgroundAsNo)
                Finish(false);
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }
    }
}
