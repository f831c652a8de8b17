/*
 * Carries a wave increment and a description that, unlike the wave change event, is stored as
 * given without Locale.L.
 */
using UnityEngine;

namespace CALTAVIA.Fight
{
	public class FightWaveIncreaseEvent : Client.StageEvent
	{
		public FightWaveIncreaseEvent(int increment, string text = "") : base( Metadata.StageEventType.FightWaveIncrease )
		{
			this.increment = increment;
			desc = text;
		}

		public readonly int increment;
		public readonly string desc;
	}
}
