/*
 * Holds a faction's identity and size, with member and daily donor limits read from the level
 * config that SetLevel loads; both limits read as 0 until a level has been set.
 */
namespace CALTAVIA
{
    public class DataFactionCore
    {
        public long Uuid { get; private set; }
        public string Name { get; set; }
        public int Badge { get; set; }
        public int Alias { get; set; }
        public int CurrentMemberCount { get; set; }
        public ConfFactionLevel LevelFactors { get; set; }
        public int MaxDonorCount
        {
            get
            {
                if (LevelFactors == null) return 0;
                return LevelFactors.max_donation_daily; 
            }
        }
        public int MaxMemberCount
        {
            get
            {
                if (LevelFactors == null) return 0;
                return LevelFactors.max_member_limit;
            }
        }

        public DataFactionCore(long uuid)
        {
            Uuid = uuid;
        }

        /// <summary>
        /// Replaces LevelFactors with the config entry for the given level, so MaxDonorCount and
        /// MaxMemberCount follow it at once.
        /// </summary>
        public void SetLevel(int level)
        {
            LevelFactors = Config.Get<ConfFactionLevel>(level, true);
        }
    }
}
