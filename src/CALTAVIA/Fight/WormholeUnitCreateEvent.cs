/*
 * Raised as WormholeUnitSpawn with the stage unit passed in; it is built with new, not pooled.
 */
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
    public class WormholeUnitCreateEvent : Client.StageEvent
    {
        public StageUnit unit;

        public WormholeUnitCreateEvent(StageUnit target ) : base(Metadata.StageEventType.WormholeUnitSpawn)
        {
            unit = target;
        }

        public override string ToString()
        {
            // This needs unit to be set, since it reads unit.UnitId; unit 21 adds "UnitID:21".
            return base.ToString() + string.Format("UnitID:{0}", unit.UnitId);
        }
    }
}
