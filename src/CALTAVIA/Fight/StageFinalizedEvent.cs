/*
 * Raised as StageFinalized with one stage id, preStageID, fixed at construction.
 */
namespace CALTAVIA.Fight
{
	public class StageFinalizedEvent : Client.StageEvent
	{
		public StageFinalizedEvent(int pre) : base(Metadata.StageEventType.StageFinalized)
		{
			preStageID = pre;
		}
		
		public readonly int preStageID;

	} 
}
