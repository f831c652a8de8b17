/*
 * Adds the troop-wide aura that a hero's grade grants, counted only while that hero is in the
 * troop. The hero is given directly or looked up from a troop index through the hero manager. A
 * reused instance receives the new hero, and StripOffReferences clears it.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class HeroGradeTroopAuraAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members

		private HeroGradeTroopAuraAttributeMessage(DataHero hero)
			: base(AttributeSource.HeroGradeTroopAura)
		{
			this.Hero = hero;
		}

		public DataHero Hero { get; set; }

		/// <summary>
		/// Identifies the message by the hero's uuid, or by 0 when no hero is bound.
		/// </summary>
		public override long Extra
		{
			get 
			{ 
				long hero_uuid = 0;
				if (Hero != null)
				{
					hero_uuid = Hero.uuid;
				}
				return hero_uuid;
			}
		}
		#endregion

		#region Methods

		public static HeroGradeTroopAuraAttributeMessage New(DataHero hero)
		{
			HeroGradeTroopAuraAttributeMessage instance = AttributeMessage.ReUse<HeroGradeTroopAuraAttributeMessage>();
			if (instance != null)
			{
				instance.Hero = hero;
			}
			else
			{
				instance = new HeroGradeTroopAuraAttributeMessage(hero);
			}

			return instance;
		}

		public static HeroGradeTroopAuraAttributeMessage New(int troopIndex)
		{
			// If the lookup gives no hero, the fill adds nothing.
			DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
			return New(hero);
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// No hero, no grade config, or a hero outside the troop leaves the map unchanged.
			if (this.Hero == null || null == this.Hero.ConfHeroGrade || !Bean<HeroMan>.Instance.IsInTroop(Hero))
			{
				return;
			}
			
			// calculate attributes from data
			this.AddAttributes(map, Hero.ConfHeroGrade.team_attrs);
		}
		
		protected override void StripOffReferences ()
		{
			this.Hero = null;
		}

		#endregion
	}
}
