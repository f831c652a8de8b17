/*
 * Carries the previous and current stage ids of a main city stage change, both fixed at
 * construction.
 */
namespace CALTAVIA.Fight
{
	public class MainCityChangeStageEvent : Client.StageEvent
	{
		public MainCityChangeStageEvent(int pre, int cur) : base(Metadata.StageEventType.MainCityChangeStage)
		{
            preStageID = pre;
			curStageID = cur;
		}
		
		public readonly int preStageID;
		public readonly int curStageID;

	} 
}
