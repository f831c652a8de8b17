namespace CALTAVIA.Fight
{
    /// <summary>
    /// A hero died; HeroID is its character id.
    /// </summary>
    public sealed class HeroDeadEvent : Client.StageEvent
    {
        public int HeroID { get; private set; }

        public HeroDeadEvent(int heroID) : base(Metadata.StageEventType.HeroDead)
        {
            HeroID = heroID;
        }
    }
}
