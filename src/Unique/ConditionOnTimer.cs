/*
 * Condition that becomes true once stage time reaches a deadline fixed at build time. The deadline
 * is now plus the descriptor's time, or plus the self monster's template timer when the descriptor
 * asks for it and that monster is found.
 */
namespace Unique
{
	using Metadata;
	using Client.StageUnits;

	public class ConditionOnTimer : Condition<OnTimerDescriptor> 
	{
		float finishTime = 0.0f;

		protected override void _OnBuildCompleted()
		{
			float time = _descriptor.time;
			if(_descriptor.useTemplate)
			{				
				Monster self = _finder.GetActor(ObjectData.Self) as Monster;
				if(self != null)
				{
					var npc = self.npc;
					time = npc.TemplateData.AIInfo.aiOnTimerTime;
				}
			}

			finishTime = CALTAVIA.Fight.StageManager.Instance.time + time;		
		}

		protected override bool _CalculateImpl()
		{			
			return CALTAVIA.Fight.StageManager.Instance.time >= finishTime;
		}

		protected override void _Stop()
		{
			
		}
	}
}
