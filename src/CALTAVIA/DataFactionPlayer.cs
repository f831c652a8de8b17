/*
 * Holds the profile shown for a player in faction views: name, hero, level, fight power,
 * appearance, VIP level, login times, online state and join time.
 */
namespace CALTAVIA
{
    public class DataFactionPlayer
    {
        /// <summary>
        /// PlayerId is fixed here; its setter is private, so the object names the same player for
        /// its whole lifetime.
        /// </summary>
        public DataFactionPlayer(long playerId) {
            this.PlayerId = playerId;
        }
        public long PlayerId { get; private set; }

        public string Name { get; set; }
        public int HeroId { get; set; }
        public int Level { get; set; }

        public long FightPower { get; set; }
        public int CareerId { get; set; }
        public int HairId { get; set; }
        public int HairColor { get; set; }
        public int FaceId { get; set; }

        public int VipLevel { get; set; }

        public long LastLoginAt { get; set; }
        public long LastLogoutAt { get; set; }

        public bool IsOnline { get; set; }

        public long LastJoinTime { get; set; }
        public int MainHeroUpStars { get; set; }

        public int TitileId { get; set; }
    }
}
