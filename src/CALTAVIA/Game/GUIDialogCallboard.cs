/*
 * A notice dialog. Its Cmd carries a title, content, button text and content alignment, and OnShow
 * copies them into the labels. The close collider finishes the window with null. Command calls
 * GetCmd on every access and caches nothing.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDialogCallboard : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public string Title;
            public string Content;
            /// <summary>
            /// The button text defaults to the localized common back key and is looked up when the
            /// Cmd is constructed. Alignment defaults to left.
            /// </summary>
            public string Next = Locale.L("ui.common.back");
            public NGUIText.Alignment Alignment = NGUIText.Alignment.Left;

            public Cmd()
                : base(CmdID.CmdDialogCallboard)
            { }
        }

        public UILabel Title;
        public UILabel Content;

        public UILabel Next;
        public Collider Close;

        /// <summary>
        /// 当前指令
        /// </summary>
        /// <value>The command.</value>
        Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        protected override void OnInit()
        {
            Close.OnClick(OnClickClose);
        }

        protected override void OnShow()
        {
            var _cmd = Command;
            // Without a Cmd the labels keep their previous text.
            if (_cmd == null) return;

            Title.SetTextEx(_cmd.Title);
            Content.SetTextEx(_cmd.Content);
            
            Next.SetTextEx(_cmd.Next);

            // Alignment is applied on every show, so a setting from a previous Cmd does not carry
            // over.
            Content.alignment = _cmd.Alignment;
        }

        protected override void OnHide()
        {
        }

        void OnClickClose()
        {
            Finish(null);
        } 
    }
}
