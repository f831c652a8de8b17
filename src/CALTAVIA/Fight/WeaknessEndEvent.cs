/*
 * Raised as WeaknessEnd and holds the given stage unit, which cannot be reassigned afterwards.
 */
using UnityEngine;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
	public class WeaknessEndEvent : Client.StageEvent
	{

		public WeaknessEndEvent (StageUnit unit) :base(Metadata.StageEventType.WeaknessEnd)
		{
			weakUnit = unit;
		}
		
		public readonly StageUnit weakUnit;
	}
}
