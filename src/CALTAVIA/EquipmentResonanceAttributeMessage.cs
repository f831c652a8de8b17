/*
 * Adds a troop member's equipment resonance bonuses: a strengthen resonance tier and a refine
 * resonance tier, each looked up by level through ResonanceMan.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class EquipmentResonanceAttributeMessage : TroopMemberAttributeMessage
	{
		private EquipmentResonanceAttributeMessage (int troopIndex) : base (3008, troopIndex)
		{ }

		public static EquipmentResonanceAttributeMessage New (int troopIndex)
		{
			EquipmentResonanceAttributeMessage message = ReUse<EquipmentResonanceAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new EquipmentResonanceAttributeMessage (troopIndex); }
			return message;
		}

		/// <summary>
		/// Nothing is added unless equipment resonance is open for this member. Each tier is added
		/// only when a config exists for its level, so one can apply without the other.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			if (!EquipmentMan.Instance.CanEquipmentResonanceOpen (TroopIndex))
			{ return; }

			int level = ResonanceMan.Instance.GetEquipStrengthenResonanceLevel (TroopIndex);
			ConfEquipmentStrengthenResonance conf = ResonanceMan.Instance.GetEquipmentStrengthenResonanceConf (level);
			if (conf != null)
			{ AddAttributes (map, conf.resonance_attrs); }

			level = ResonanceMan.Instance.GetEquipRefineResonanceLevel (TroopIndex);
			ConfEquipmentRefineResonance conf2 = ResonanceMan.Instance.GetEquipmentRefineResonanceConf (level);
			if (conf2 != null)
			{ AddAttributes (map, conf2.resonance_attrs); }
		}
	}
}
