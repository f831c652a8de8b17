/*
 * Plain event raised as OnBuffStatusHide, holding the target character and the integer buff type
 * passed in.
 */
using UnityEngine;
using Client.Character;
namespace CALTAVIA.Fight
{
	public class BuffStatusHideEvent : Client.StageEvent
	{
		public BuffStatusHideEvent(Character target, int t):base( Metadata.StageEventType.OnBuffStatusHide )
		{
			Target = target;
            buffType = t;
		}
		
		public Character Target;
        public int buffType;
	}
}
