/*
 * Counterpart to the hide event, raised as OnBuffStatusShow, holding the target character and the
 * integer buff type given at construction.
 */
using UnityEngine;
using Client.Character;

namespace CALTAVIA.Fight
{
	public class BuffStatusShowEvent : Client.StageEvent
	{
		public BuffStatusShowEvent (Character target, int t) : base(Metadata.StageEventType.OnBuffStatusShow)
		{
			Target = target;
            buffType = t;
		}

		public Character Target;
        public int buffType;
	}
}
