/*
 * A single-button message dialog. The Cmd picks one of two CmdIDs by isOverUILock and carries the
 * content and OK text. OnShow binds the OK button once and fills the labels, and OK finishes the
 * window with null.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDialogMessage : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public readonly string content;
            public readonly string ok;

            public Cmd(string content, string ok, bool isOverUILock)
                : base(isOverUILock ? CmdID.CmdDialogOkayOverUILock : CmdID.CmdDialogOkay)
            {
                this.content = content;
                this.ok = ok;
            }

            /// <summary>
            /// Returns false for every argument, so no two message Cmds ever compare equal, not
            /// even a Cmd with itself.
            /// </summary>
            public override bool Compare(CmdBase obj)
            {
                return false;
            }
        }

        public UILabel labelContent;
        public UILabel labelOK;

        public Collider btnOK;


        bool started;

        /// <summary>
        /// Start can run both as Unity's start message and from OnShow. The started flag makes the
        /// click handler register only once, whichever call comes first.
        /// </summary>
        void Start()
        {
            if (started) return;

            started = true;

            btnOK.OnClick(OnClickOK);
        }

        protected override void OnShow()
        {
            Start();

            labelContent.SetTextEx(Command.content);
            labelOK.SetTextEx(Command.ok);
        }

        void OnClickOK()
        {
            Finish(null);
        }

        Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }
    }
}
