/*
 * Raised as WeaknessStart and holds the given stage unit, fixed at construction.
 */
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
	public class WeaknessStartEvent : Client.StageEvent
	{
		public WeaknessStartEvent (StageUnit unit) :base(Metadata.StageEventType.WeaknessStart)
		{
			weakUnit = unit;
		}
		
		public readonly StageUnit weakUnit;
	}
}
