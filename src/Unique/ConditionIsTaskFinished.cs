/*
 * Condition that asks the task manager whether the descriptor's task is finished, false while no
 * manager exists.
 */
namespace Unique
{
	using Metadata;
	using CALTAVIA;

	public class ConditionIsTaskFinished : Condition<IsTaskFinishedDescriptor> 
	{
		protected override bool _CalculateImpl()
		{
			if(Bean<TaskMan>.Instance == null)
				return false;
			return Bean<TaskMan>.Instance.IsTaskFinished(_descriptor.taskID);
		}

		protected override void _Stop()
		{
		}
	}
}
