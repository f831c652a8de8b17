/*
 * Raised as WeaknessBreak and holds the stage unit passed in, fixed at construction.
 */
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
	public class WeaknessBreakEvent : Client.StageEvent
	{
		public WeaknessBreakEvent (StageUnit unit) :base(Metadata.StageEventType.WeaknessBreak)
		{
			weakUnit = unit;
		}
		
		public readonly StageUnit weakUnit;
	}
}
