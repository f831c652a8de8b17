/*
 * Confirmation window that lists the costs a mail asks for before its attachment is claimed. The
 * opening Cmd supplies the cost list, which OnShow loads into the list view. It also supplies an
 * onConfirm callback that runs only from the confirm button; both buttons then close the window.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIMailCostDisplay : GUIWindow
    {
        public GameObject btnClose;
        public GameObject btnConfirm;
		public UIListView list;

		UILayoutViewDataProvider dataProvider = new UILayoutViewDataProvider(UILayoutViewOption.None);
		
		protected override void OnInit()
		{
			base.OnInit();
			UIEventUtils.OnClick(btnClose, OnCloseClick);
			UIEventUtils.OnClick(btnConfirm, OnConfirmClick);
		}

		private void OnConfirmClick()
		{
			var cmd = this.GetCmd<Cmd>();
			if (cmd != null)
			{
				if(cmd.onConfirm != null)
				{
					cmd.onConfirm();
				}
			}
			Finish();
		}

		private void OnCloseClick()
		{
			Finish();
		}

		protected override void OnShow()
		{
			base.OnShow();
			Cmd cmd = this.GetCmd<Cmd>();
			if (cmd != null && cmd.costs != null)
			{
				// Nothing is loaded when costs is null, which leaves the list as it was.
				dataProvider.Set(cmd.costs);
				list.SetData(dataProvider,true,true);
			}
        }

		public class Cmd : CmdBase
		{
			public List<ConfCost> costs;
			public FFAction onConfirm;
			public Cmd() : base(CmdID.CmdMailCostDisplay)
			{
			}
		}
	} 
}
