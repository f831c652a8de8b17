/*
 * One pending join request: faction, time made, and whether it is auto-denied.
 */
namespace CALTAVIA
{
    public struct DataFactionMemberApplication
    {
        private static readonly long AutoDenialTimeLimit;

        static DataFactionMemberApplication()
        {
            // Configured minutes times 60, read once when the type is first used. For example, 30
            // minutes gives 1800, so a request made at 1000 is denied once Now passes 2800.
            AutoDenialTimeLimit = 60 * Config.factionconst.auto_denial_in_mins;
        }

        public long FactionId { get; private set; }
        public long MadeAt { get; private set; }

        public bool IsAutoDenied
        {
            get
            {
                return MadeAt + AutoDenialTimeLimit < Bean<TimeMan>.Instance.Now;
            }
        }

        public DataFactionMemberApplication(long factionId, long time)
            : this()
        {
            FactionId = factionId;
            MadeAt = time;
        }
    }
}
