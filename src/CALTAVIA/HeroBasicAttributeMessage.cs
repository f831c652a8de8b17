/*
 * Builds one hero's own attributes from configuration. The sources are defaults, star base values,
 * level growth, grade talent and personal bonuses, star bonuses, and bonuses from unlocked skills.
 * New binds the hero, overwriting it on a reused instance, and SelectHeroes reports that hero to
 * the caller's list. If any required config is missing, the fill ends early and leaves the map as
 * it was.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class HeroBasicAttributeMessage : HeroAttributeMessage
	{
		#region Members

		private HeroBasicAttributeMessage(DataHero hero)
			: base(AttributeSource.HeroBasic)
		{
			this.Hero = hero;
		}

		public DataHero Hero { get; set; }

		#endregion

		#region Methods

		public static HeroBasicAttributeMessage New(DataHero hero)
		{
			HeroBasicAttributeMessage message = AttributeMessage.ReUse<HeroBasicAttributeMessage>();
			if (message != null)
			{
				message.Hero = hero;
			}
			else
			{
				message = new HeroBasicAttributeMessage(hero);
			}

			return message;
		}

		/// <summary>
		/// Adds nothing to the list when no hero is bound.
		/// </summary>
		public override void SelectHeroes(IList<DataHero> heroList)
		{
			if (Hero != null)
			{
				heroList.Add(Hero);
			}
		}

		public override void FillCurrentAttributes(IDictionary<AttributeType, double> map)
		{
			if (this.Hero == null)
			{
				return;
			}
			
			// calculate attributes from data
			var confGrade = Hero.ConfHeroGrade;
			if (confGrade == null)
			{
				return;
			}

			var confStar = this.Hero.ConfHeroStar;
			if (confStar == null)
			{
				return;
			}

			var confBase = Config.Get<ConfHeroAttributeBase>(confStar.attr_init_id);
			if (confBase == null)
			{
				return;
			}

			var confAttrUpgrade = Config.Get<ConfHeroAttributeUpgrade>(confStar.attr_growth_id);
			if (confAttrUpgrade == null)
			{
				return;
			}

			var confDefault = Config.heroattributedefaultconst;
			if (confDefault == null || confDefault.attributes == null)
			{
				return;
			}

			// Defaults are set first and star base values second, so both are in place before any
			// bonus is added on top.
			this.SetAttributes(map, confDefault.attributes);
			this.SetAttributes(map, confBase.attributes);

			// attrs from level
			this.AddAttributes(map, confAttrUpgrade.attributes, this.Hero.level - 1);
			this.AddAttributes(map, confGrade.talent_attrs);
			this.AddAttributes(map, confGrade.personal_attrs);

			// A star without its own attribute config adds no star bonus.
			var confStarAttr = Config.Get<ConfHeroStarAttr>(this.Hero.Star, false);
			if (confStarAttr != null)
			{
				this.AddAttributes(map, confStarAttr.star_attrs);
			}

			// attributes from skills
			int skillCount = this.Hero.SkillCount;
			// Locked skill slots are skipped. A slot whose skill data cannot be found is logged
			// with the hero config id and slot index, then skipped.
			for (int i = 0; i < skillCount; ++i)
			{
				if (!this.Hero.IsSkillUnlockedByIndex(i))
				{
					continue;
				}

				var commonData = this.Hero.GetCurrentSkillCommonData(i);
				if (commonData == null)
				{
					LogMan.Error("＠策划大大，GetCurrentSkillCommonData: hero id = {0}, skill slot index = {1}，取不到任何东西的啦ヽ(≧□≦)ノ",
				        this.Hero.realCfgId,
				        i);
					continue;
				}

				this.AddAttributes(map, commonData.personal_attrs);
			}
		}

		/// <summary>
		/// Drops the hero reference; New supplies a new hero when the instance is reused.
		/// </summary>
		protected override void StripOffReferences ()
		{
			this.Hero = null;
		}

		#endregion
	}
}
