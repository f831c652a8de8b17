/*
 * Raised as WeaknessDamage, this pairs the stage unit with the damage info passed in; both
 * references are fixed at construction.
 */
using Unique.StageUnits;
namespace CALTAVIA.Fight
{
    public class WeaknessDamageEvent : Client.StageEvent
    {
        public WeaknessDamageEvent (StageUnit unit, DamageInfo info) : base(Metadata.StageEventType.WeaknessDamage)
        {
            weakUnit = unit;
            damageInfo = info;
        }

        public readonly StageUnit weakUnit;
        public readonly DamageInfo damageInfo;
    }
}
