/*
 * Reports the current and total wave counts; the description text is passed through Locale.L once,
 * when the event is built.
 */
using UnityEngine;

namespace CALTAVIA.Fight
{
	public class FightWaveChangeEvent : Client.StageEvent
	{
		public FightWaveChangeEvent(int cur, int tal, string text = "") : base(Metadata.StageEventType.FightWaveChange)
		{
			this.current = cur;
			this.total = tal;
			desc = Locale.L( text );
		}
		
		public readonly int current;
		public readonly int total;
		public readonly string desc;
	}
}
