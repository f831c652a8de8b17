/*
 * A facility whose unhandled-event count is set from outside through SetUnHandledEvents and
 * reported by UnhandledEvents, unlike the base class's constant 0.
 */
namespace CALTAVIA
{
    public class DataFactionFacilityResearch : DataFactionFacility
    {
        int unHandledEvents;

        public override int UnhandledEvents { get { return unHandledEvents; } }

        public DataFactionFacilityResearch(ConfFactionFacility conf) : base(conf)
        {

        }

        public void SetUnHandledEvents(int value)
        {
            unHandledEvents = value;
        }
    }
}
