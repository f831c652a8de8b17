/*
 * A faction player record that also stores when that player last applied.
 */
namespace CALTAVIA
{
    public class DataFactionApplicant : DataFactionPlayer
    {

        public DataFactionApplicant(long playerId)
            : base(playerId)
        {

        }

        public long LastAppliedAt { get; set; }
    }
}
