/*
 * Shows a regulation text whose locale key comes in the Cmd, and closes when the close button is
 * clicked.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDialogNormalRegulation : GUIWindow
    {
        public UILabel descLabel;
        public GameObject closeButton;

        private bool started;

        public class Cmd : CmdBase
        {
            public readonly string descLocale;

            public Cmd(string descLocale)
                : base(CmdID.CmdDialogNormalRegulation)
            {
                this.descLocale = descLocale;
            }
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// Runs from OnShow as well as from Unity, and the started flag keeps the close binding to
        /// a single registration however often the window is shown.
        /// </summary>
        void Start()
        {
            if (started)
                return;

            started = true;
            closeButton.OnClick(OnClickClose);
        }

        protected override void OnShow()
        {
            Start();

            // The Cmd holds a locale key rather than display text, so it is translated through
            // Locale.L before it reaches the label.
            descLabel.SetTextEx(Locale.L(Command.descLocale));
        }

        private void OnClickClose()
        {
            Finish();
        }
    }
}
