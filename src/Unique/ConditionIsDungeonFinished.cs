/*
 * Condition that asks the dungeon manager whether the descriptor's dungeon is finished, false
 * while no manager instance exists.
 */
namespace Unique
{
	using Metadata;
	using CALTAVIA;

	public class ConditionIsDungeonFinished : Condition<IsDungeonFinishedDescriptor> 
	{
		protected override bool _CalculateImpl()
		{
			if(Bean<DungeonMan>.Instance == null)
				return false;
			return Bean<DungeonMan>.Instance.IsFinished(_descriptor.dungeonID);
		}

		protected override void _Stop()
		{
		}
	}
}
