namespace CALTAVIA
{
    /// <summary>
    /// Faction facility restaurant
    /// </summary>
    public class DataFactionFacilityRestaurant : DataFactionFacility
    {
        /// <summary>
        /// Data faction facility restaurant
        /// </summary>
        public DataFactionFacilityRestaurant(ConfFactionFacility conf) : base(conf)
        {
        }

        /// <summary>
        /// Unhandled Events
        /// </summary>
        public override int UnhandledEvents
        {
            get
            {
                var dataFactionRun = Singleton<DataRun>.Instance.factionRestaurant;
                // Shows one pending event either while waiting for a seat before eating today, or
                // while a feast is active. The count never exceeds 1.
                if (dataFactionRun.isWaiting && !dataFactionRun.HasEatenFeastToday)
                {
                    return 1;
                }
                else if (dataFactionRun.HasFeast)
                {
                    return 1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Set sat down flag
        /// </summary>
        public void SetSatDown(bool yesISee)
        {
        }

        /// <summary>
        /// Set known feast flag
        /// </summary>
        public void SetKnownFeast(bool known)
        {
        }
    }
}
