/*
 * Window announcing a newly unlocked farm area, opened with a Cmd carrying the area id. OnShow
 * loads the farm map scene, shows the area name, starts the map's unlock animation and hides the
 * window. PlayShowAnim later reveals the window and closes it after one second, and closing starts
 * the map's second unlock stage. OnRefresh also settles the exploration tutorial on the first area
 * unlock.
 */
using CALTAVIA;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUINewFarmUnlock : CALTAVIA.Unity.GUIWindow
	{
		public class Cmd : CALTAVIA.Unity.CmdBase
		{
			public int areaId;

			public Cmd(int areaId)
				: base(CmdID.CmdNewFarmUnlock)
			{
				this.areaId = areaId;
			}
		}

		public UILabel desc;
		
		private int currentIdx;
		protected override void OnRefresh()
		{
			base.OnRefresh();
			var c = this.GetCmd<Cmd>();
			if (c != null)
			{
				var areaConf = Config.Get<ConfFarmArea>(c.areaId);
				Global.Assert(areaConf != null);
				desc.SetTextEx(areaConf.AreaName);
			
			}
			// 如果是第一次解锁新地图 判断是否完成解锁地图引导 如果没有 回到引导流程
			if(Bean<FarmMan>.Instance.IsFirstAreaUnlock() && !Bean<TutorialMan>.Instance.IsTutorialFinished(Config.tutorialconst.farm_explore_tutorial_id))
			{
				// The tutorial is marked done if the player already has farm time or an area being
				// farmed; otherwise it is forced to trigger.
				if(Bean<RoleMan>.Instance.FarmTotalSecond > 0 || Bean<FarmMan>.Instance.GetFarmingAreaCount()>0){
					Bean<TutorialMan>.Instance.SetTutorialFinishedAndCommit (Config.tutorialconst.farm_explore_tutorial_id);
				}else {
					Bean<TutorialMan>.Instance.CheckAndForceSpecialTriggerTutorial(Config.tutorialconst.farm_explore_tutorial_id);
				}
			}
		}
		
		private void OnCloseClicked()
		{
			Finish();
			if(FarmMap3D.Instance){
				FarmMap3D.Instance.PlayShowFarmUnlockMap2nd(currentIdx);
			}
		}
		
		protected override void OnPreloadBeforeShow( System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> operations)
		{
			FarmMap3D.PreloadBeforeShow(operations);
		}

		protected override void OnShow()
		{
			base.OnShow();
			FarmMap3D.LoadScene(this);
			var c = this.GetCmd<Cmd>();
			if (c != null)
			{
				var areaConf = Config.Get<ConfFarmArea>(c.areaId);
				Global.Assert(areaConf != null);
				// Area ids start at 1 and map indexes at 0, so area 3 becomes index 2;
				// OnCloseClicked reuses this index.
				currentIdx = c.areaId - 1;
				desc.SetTextEx(areaConf.AreaName);
				if(FarmMap3D.Instance){
					FarmMap3D.Instance.PlayMapUnlockAnim(currentIdx);
				}
				this.SetActiveEx(false);
			}
		}

		//guide
		public override GameObject GetButton(string buttonAlias,int param)
		{
			// Both aliases return the whole window, but only ClickAnyWhere closes it in
			// DoTutorialStep.
			if (buttonAlias == "ClickAnyWhere")
			{
				return this.gameObject;
			}
			else if (buttonAlias == "WholeUI")
			{
				return this.gameObject;
			}
			else
				return null;
		}

		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickAnyWhere")
			{
				this.OnCloseClicked();
			}
		}
		
		public void PlayShowAnim()
		{
			this.SetActiveEx(true);
			Bean<TimeMan>.Instance.AddWaitTimeAction(1f,this.OnCloseClicked);
		}
	}
}
