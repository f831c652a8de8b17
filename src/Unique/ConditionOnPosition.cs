/*
 * Condition that holds while the subject battle unit is strictly within the radius of a fixed
 * centre, measured on the horizontal plane; a missing subject gives false.
 */
namespace Unique
{
	using Metadata;
	using UnityEngine;
	using Unique.StageUnits;
	using Client;
	using Client.Character;
	using Client.StageUnits;
	using CALTAVIA; 


	public class ConditionOnPosition : Condition<OnPositionDescriptor> 
	{
		protected override void _OnBuildCompleted()
		{}

		protected override bool _CalculateImpl()
		{
			FFVector3 pos = _descriptor.center.value;
			float radius = _descriptor.radius;

			BattleStageUnit su = _finder.GetActor(_descriptor.subject) as BattleStageUnit;
			if(su != null)
			{
				FFVector3 suPos = su.GetPosition();
				// Zeroing both heights ignores vertical offset, so a unit standing 3 above the
				// centre still counts as distance 0.
				suPos.y=0;
				pos.y=0;
				if(FFVector3.Distance(suPos, pos) < radius)
					return true;
			}

			return false;
		}

		protected override void _Stop()
		{}

		public void Tick( float deltaTime )
		{			
		}
	}
}
