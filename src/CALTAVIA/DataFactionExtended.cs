/*
 * Holds a faction's secondary figures, such as ranking, funds, fight power, bulletin, notification
 * and advertising state, today's donation tallies and the applied war season round.
 */
namespace CALTAVIA
{
    public class DataFactionExtended
    {
        public int Ranking { get; set; }
        public long Funds { get; set; }
        public int FightPower { get; set; }
        public string Bulletin { get; set; }
        public int RemainingNotificationCount { get; set; }
        public long LastAdvertisedAt { get; set; }
        public int DonationProgressToday { get; set; }
        public int DonorCountToday { get; set; }
        public long AppliedWarSeasonRound { get; set; }
    }
}
