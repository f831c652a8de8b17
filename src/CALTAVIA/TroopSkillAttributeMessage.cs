/*
 * Adds the troop-wide attributes granted by a hero's unlocked skills, counted only while that hero
 * is in the troop. The hero is given directly or looked up by troop index. A reused instance
 * receives the new hero, and StripOffReferences clears it.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class TroopSkillAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members

		private TroopSkillAttributeMessage(DataHero hero)
			: base(AttributeSource.TroopSkillAttribute)
		{
			this.Hero = hero;
		}

		public DataHero Hero { get; set; }

		/// <summary>
		/// Identifies the message by the hero's uuid, or by 0 when no hero is bound.
		/// </summary>
		public override long Extra {
			get {
					long hero_uuid = 0;
					if (Hero != null) {
				hero_uuid = Hero.uuid;
					}
				return hero_uuid;
			}
		}

		#endregion

		#region Methods

		public static TroopSkillAttributeMessage New(DataHero hero)
		{
			TroopSkillAttributeMessage instance = AttributeMessage.ReUse<TroopSkillAttributeMessage>();
			if (instance != null)
			{
				instance.Hero = hero;
			}
			else
			{
				instance = new TroopSkillAttributeMessage(hero);
			}

			return instance;
		}

		public static TroopSkillAttributeMessage New(int troopIndex)
		{
			// If the troop index gives no hero, the fill adds nothing.
			DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
			return New(hero);
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// No hero, or a hero not in the troop, leaves the map unchanged.
			if (this.Hero == null || !Bean<HeroMan>.Instance.IsInTroop(Hero))
			{
				return;
			}
			
			// attributes from skills
			int skillCount = this.Hero.SkillCount;
			// Each slot's skill data is fetched, but only slots the hero has unlocked add their
			// team attributes.
			for (int i = 0; i < skillCount; ++i)
			{
				SkillCommonData skillData = this.Hero.GetCurrentSkillCommonData(i);
				
				// only apply unlocked skills
				if (this.Hero.IsSkillUnlockedByIndex(i))
					AddAttributes(map, skillData.team_attrs);
			}
		}
		
		protected override void StripOffReferences ()
		{
			this.Hero = null;
		}

		#endregion
	}
}
