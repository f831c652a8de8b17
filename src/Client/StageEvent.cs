namespace Client
{
    /// <summary>
    /// A stage event of one type; subclasses carry the event's data.
    /// </summary>
    public class StageEvent
    {
        public readonly Metadata.StageEventType type;

        public StageEvent(Metadata.StageEventType type)
        {
            this.type = type;
        }
    }
}
