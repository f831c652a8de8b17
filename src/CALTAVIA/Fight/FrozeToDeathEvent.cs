namespace CALTAVIA.Fight
{
    /// <summary>
    /// A frozen character died (StageEventType.FrozeToDeath); the freeze death effect stands in
    /// for its body.
    /// </summary>
    public class FrozeToDeathEvent : Client.StageEvent
    {
        public readonly Client.Character.Character character;

        public FrozeToDeathEvent(Client.Character.Character character) : base(Metadata.StageEventType.FrozeToDeath)
        {
            this.character = character;
        }
    }
}
