/*
 * Condition that holds while a current dungeon exists and has a recommended player set; building
 * and stopping do nothing.
 */
using CALTAVIA;

namespace Unique
{
	using Metadata;
	public class ConditionHasRecommendPlayer : Condition<HasRecommendPlayerDescriptor> 
	{
		protected override void _OnBuildCompleted( )
		{
		}
		
		protected override bool _CalculateImpl()
		{
			return Singleton<DataRun>.Instance.dungeons.curDungeon != null && Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player != null;
		}

		protected override void _Stop()
		{
		}
	}
}
