/*
 * Task window with two tabs, current and acceptable, each showing a count of new items from
 * TaskMan. The counts update on refresh and whenever TaskMan raises OnTasksChanged, which is
 * subscribed only while the window is shown. The back button finishes the window.
 */
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Client.Character;
using Unique.Cameras;

namespace CALTAVIA.Game 
{
	public class GUITask : GUIWindow 
	{
		public UIToggleTab uiToggleTab;
		public Collider btnBack;
		
		
		/// <summary>
		/// Tab indices used for SelectionIndex and SetIndicatorNum.
		/// </summary>
		const int PageCurrent = 0;
		const int PageAcceptable = 1;
		
		public class Cmd : CmdBase 
		{
			public Cmd() : base(CmdID.CmdTask) {}
		}
		
		private bool started = false;
		TaskMan taskMan;
		
		Cmd Command
		{
			get{ return GetCmd<Cmd>(); }
		}
		
		void Start()
		{
			if ( started ) return;
			started = true;
			
			taskMan = Bean<TaskMan>.Instance;
			
			UIEventUtils.ResetOnClick(btnBack);
			UIEventUtils.OnClick(btnBack, OnBack);
			
			tabEventListener = new TabEventListener{
				onClickItem = OnClickTabItem
			};
		}
		
		protected override void OnShow()
		{
			base.OnShow();
			
			Start();

			// The scene camera is made visible only when a fight stage is loaded.
			if (CALTAVIA.Fight.StageManager.Instance.CurrentStage != null)
				SmartCamera.Instance.Visible = true;
			
			if (uiToggleTab != null)
			{
				uiToggleTab.AddEventListener(tabEventListener);
				// Each showing reopens on the current-tasks tab.
				uiToggleTab.SelectionIndex = PageCurrent;
			}
			
			var taskMan = Bean<TaskMan>.Instance;
			taskMan.OnTasksChanged += OnIndicatorsChanged;
		}
		
		protected override void OnHide()
		{
			if (uiToggleTab != null)
			{
				uiToggleTab.RemoveEventListener(tabEventListener);
			}
			
			var taskMan = Bean<TaskMan>.Instance;
			taskMan.OnTasksChanged -= OnIndicatorsChanged;
		}
		
		protected override void OnRefresh()
		{
			Start();
			OnIndicatorsChanged();
		}

		private TabEventListener tabEventListener;
		
		private void OnClickTabItem(TabEvent evt) 
		{
		}
		
		void OnBack()
		{
			Finish();
		}
		
		public void OnIndicatorsChanged()
		{
			if (uiToggleTab != null)
			{
				// Uses the taskMan field set in Start, so Start must have run first; OnRefresh
				// makes sure it has.
				uiToggleTab.SetIndicatorNum(PageCurrent, taskMan.NumOfNormalNewIndicator());
				uiToggleTab.SetIndicatorNum(PageAcceptable, taskMan.NumOfAcceptableNewIndicator());
			}
		}
	}

}
