/*
 * Attribute messages for hero relation and skill breakthrough relation bonuses, each tied to one
 * troop member and differing only in the relation type and source code passed to the shared
 * relation logic.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class HeroRelationsAttributeMessage : RelationsAttributeMessage
	{
		private HeroRelationsAttributeMessage (int troopIndex) : base (3001, troopIndex)
		{ }

		/// <summary>
		/// Reuses the instance ReUse returns, updating only its troop index, or else constructs a
		/// new one.
		/// </summary>
		public static HeroRelationsAttributeMessage New (int troopIndex)
		{
			HeroRelationsAttributeMessage message = ReUse<HeroRelationsAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new HeroRelationsAttributeMessage (troopIndex); }
			return message;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			FillRelationAttributes (map, ConfHeroRelation.HeroRelationType.HRT_HERO);
		}
	}

	public class SkillRelationsAttributeMessage : RelationsAttributeMessage
	{
		private SkillRelationsAttributeMessage (int troopIndex) : base (3002, troopIndex)
		{ }

		public static SkillRelationsAttributeMessage New (int troopIndex)
		{
			SkillRelationsAttributeMessage message = ReUse<SkillRelationsAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new SkillRelationsAttributeMessage (troopIndex); }
			return message;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// Selects relations of the skill breakthrough type.
			FillRelationAttributes (map, ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH);
		}
	}
}
