/*
 * Holds a faction ID together with a time for one record.
 */
namespace CALTAVIA
{
    public class DataFactionApplyRecord
    {
        public long Time { get; set; }

        public long FactionId { get; set; }
    }
}
