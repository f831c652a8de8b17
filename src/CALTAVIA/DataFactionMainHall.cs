/*
 * Main hall facility that also tracks a level used for donation calculations.
 */
namespace CALTAVIA
{
    public class DataFactionMainHall : DataFactionFacility
    {
        public int LevelInDonationCalculation { get; private set; }

        public DataFactionMainHall(ConfFactionFacility conf)
            : base(conf)
        {
            LevelInDonationCalculation = 1;
        }

        /// <summary>
        /// Takes the highest index whose finish time is at or before the start of today and uses
        /// index + 2. For example, [a, b, c] with only c after today gives 3. Null, empty or no
        /// match gives 1.
        /// </summary>
        public void DeduceLevelInDonationCalculation(long[] finishTimes)
        {
            int highestLevel = finishTimes == null ? 0 : finishTimes.Length;
            long today = Bean<TimeMan>.Instance.BeginningOfToday();
            for (int i = highestLevel - 1; i >= 0; --i)
            {
                long time = finishTimes[i];
                if (time <= today)
                {
                    LevelInDonationCalculation = i + 2;
                    return;
                }
            }

            LevelInDonationCalculation = 1;
        }
    }
}
