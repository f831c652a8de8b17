/*
 * Raised as WormholeUnitDestroy with the stage unit passed in; the field stays writable.
 */
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
    public class WormholeUnitDestroyEvent : Client.StageEvent
    {
        public StageUnit unit;

        public WormholeUnitDestroyEvent(StageUnit target ) : base(Metadata.StageEventType.WormholeUnitDestroy)
        {
            unit = target;
        }

        public override string ToString()
        {
            // This needs a non-null unit because UnitId is read; unit 33 adds "UnitID:33".
            return base.ToString() + string.Format("UnitID:{0}", unit.UnitId);
        }
    }
}
