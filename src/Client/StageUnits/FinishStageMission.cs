/*
 * Advances the current stage to its next mission, but only when the mission now in progress has
 * the descriptor's id. On a mismatch, or when there is no current mission, nothing changes. The
 * action completes in every case.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
	public class FinishStageMission : ActionBase<FinishStageMissionDescriptor>
	{
		public override ActionType type
		{
			get { return ActionType.FinishStageMission; }
		}

		protected override void _OnStart()
		{
			StageAchievement currentAchievement = StageManager.Instance.CurrentStageData.CurrentMission;

			// 【临时规定】显示的关卡任务ID和Action需要执行的任务ID必须一致
			if(currentAchievement != null && currentAchievement.TemplateData.id == _descriptor.id)
				StageManager.Instance.CurrentStageData.ActiveNextMission();

			_Complete();
		}

		protected override void _PrepareRecycle()
		{
		}
	}
}
