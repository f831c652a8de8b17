/*
 * Shows a tracking tip window: OnRefresh turns on each of four banners whose tracking type matches
 * the command's showType. OnShow sets a deadline 1.5 seconds ahead, and Update calls Finish once
 * Time.time passes it.
 */
using CALTAVIA.Game;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUITrackShowTip : GUIWindow
	{
		public GameObject taskStart;
		public GameObject taskComplete;
		public GameObject achievementLevelUp;
		public GameObject crystalExploreRobberShow;
		private Cmd Command { get { return GetCmd<Cmd>(); } }
		protected override void OnShow()
		{
			base.OnShow();
			timeToHide = Time.time + 1.5f;
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
			taskStart.SetActiveEx(Command.showType == TrackingType.TRACKING_TASK_ACCEPT);
			taskComplete.SetActiveEx(Command.showType == TrackingType.TRACKING_TASK_FINISH);
			achievementLevelUp.SetActiveEx(Command.showType == TrackingType.TRACKING_ACHIEVEMENT_POINT_AWARD_GOT);
			crystalExploreRobberShow.SetActiveEx(Command.showType == TrackingType.TRACKING_CRYSTAL_EXPLORE_ROBBER_SHOW);
		}

		private void Update()
		{
			if(timeToHide > 0 && timeToHide < Time.time)
			{
				Finish(null, false);
			}
		}
		/// <summary>
		/// Deadline in Time.time seconds; Update acts only while it is positive, and OnShow
		/// overwrites it.
		/// </summary>
		float timeToHide = 1f;

		/// <summary>
		/// Carries the banner type under CmdTrackTip; the parameterless constructor leaves showType
		/// at its default value.
		/// </summary>
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdTrackTip) { }
			public Cmd(TrackingType showType) : this()
			{
				this.showType = showType;
			}

			public TrackingType showType;

		}
	}
}
