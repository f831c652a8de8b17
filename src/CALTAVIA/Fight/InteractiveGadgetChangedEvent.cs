/*
 * Raised as InteractiveGadgetChanged and holds the gadget passed in, which cannot be reassigned
 * afterwards.
 */
using UnityEngine;

namespace CALTAVIA.Fight
{
	public class InteractiveGadgetChangedEvent : Client.StageEvent
	{
		public InteractiveGadgetChangedEvent(Client.StageUnits.Gadget g) : base(Metadata.StageEventType.InteractiveGadgetChanged)
		{
			this.gadget = g;
		}
		
		public readonly Client.StageUnits.Gadget gadget;
	}
}
