/*
 * Fires the fight tutorial whose id the descriptor holds and completes at once, without waiting
 * for the tutorial itself.
 */
using CALTAVIA;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
	/// <summary>
	/// 触发教学动作
	/// </summary>
	public class DoTriggerTutorial : ActionBase<DoTriggerTutorialDescriptor>
	{
		public override ActionType type
		{
			get { return ActionType.DoTriggerTutorial; }
		}

		protected override void _OnStart()
		{
			CALTAVIA.Singleton<FightTutorialManager>.Instance.TriggerTutorial(_descriptor.id);
			_Complete();
		}

		protected override void _PrepareRecycle()
		{
		}
	}
}
