/*
 * Shows a two-button warning dialog whose title, body, button captions and optional left and right
 * callbacks come from its Cmd. OnInit binds the OK, cancel and close colliders once. OnShow fills
 * the labels and chooses the layout status from which callbacks are present. A button click closes
 * the window before it runs the matching callback, while the close button only closes it.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIDialogPackageWarning : GUIWindow
	{
		/// UI
		public UILabel content_lab;
		public UILabel title_lab;
		public UILabel yes_lab;
		public UILabel no_lab;
		public UnityEngine.Collider btnOK;
		public UnityEngine.Collider btnCancle;
        public UITransformStatus ui_Status;
        public UnityEngine.Collider btnClose;


        protected override void OnInit()
        {
            InitEventHandler();              
        }
        void InitEventHandler()
        {
			// OK is wired to the right-hand action and cancel to the left-hand one.
			btnOK.OnClick(OnActRight);
			btnCancle.OnClick(OnActLeft);
            btnClose.OnClick(() => { Finish(); });
        }

        /// <summary>
        /// Finish is called before the callback, so the callback runs after this dialog has closed,
        /// which lets it open another window. If the clicked side has no callback, the click only
        /// closes the dialog.
        /// </summary>
        void ClickAct(bool isLeft)
        {
            Finish();
			Cmd cmd = GetCmd<Cmd>();
			if(cmd == null) return;
            if(isLeft && cmd.actionLeft != null)
            {
                cmd.actionLeft();
            }
            else if (!isLeft && cmd.actionRight != null)
            {
                cmd.actionRight();
            }
        }

		void OnActRight()
		{
            ClickAct(false);
		}
		void OnActLeft()
		{
            ClickAct(true);
		}


        protected override void OnShow()
        {
			Cmd cmd = GetCmd<Cmd>();
			if(cmd == null) return;
			content_lab.SetTextEx(cmd.content);
			title_lab.SetTextEx(cmd.title);
			yes_lab.SetTextEx(cmd.ok);
			no_lab.SetTextEx(cmd.cancle);
            // Status 1 is used only when both callbacks are present; any other combination,
            // including none, uses status 0.
            if(cmd.actionLeft != null && cmd.actionRight != null)
            {
                ui_Status.SetStatus(1, true);
            }
            else
            {
                ui_Status.SetStatus(0, true);
            }

        }		

		public class Cmd : CmdBase
		{
			public string content;
			public string title;
			public string ok;
			public string cancle;
            public Action actionLeft;
            public Action actionRight;

            public Cmd(string _title, string _content, string _ok, string _cancle, Action _actionLeft, Action _actionRight)
				: base (CmdID.CmdDialogPackageWarning)
			{
				
				title = _title;
				content = _content;
				cancle = _ok;
				ok = _cancle;
                actionLeft = _actionLeft;
                actionRight = _actionRight;
            }
		}

	}
}
