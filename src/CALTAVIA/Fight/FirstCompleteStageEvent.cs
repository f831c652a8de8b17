namespace CALTAVIA.Fight
{
    /// <summary>
    /// The stage was cleared for the first time (StageEventType.FirstCompleteStage).
    /// </summary>
    public class FirstCompleteStageEvent : Client.StageEvent
    {
        public FirstCompleteStageEvent() : base(Metadata.StageEventType.FirstCompleteStage)
        {
        }
    }
}
