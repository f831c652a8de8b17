/*
 * Two assist messages aimed at AssistAll. One adds the team attributes of a hero's unlocked
 * skills; the other adds the team attributes of the hero's grade configuration. Both hold one hero
 * and report its uuid as Extra, so bridges for different heroes differ. Neither contributes
 * anything unless that hero is currently in the assists.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	//assist attribute message

	public abstract class AssistEntireAttributeMessage : AttributeMessage
	{
		protected AssistEntireAttributeMessage(int source) : base(AttributeTarget.AssistAll, source) { }
	}

	// 辅助-其他将（personal skill）
	public class AssistSkillAttributeMessage : AssistEntireAttributeMessage
	{
		private AssistSkillAttributeMessage(DataHero hero) : base(5001) { Hero = hero; }
		public DataHero Hero { get; set; }
		public override long Extra { get { return Hero == null ? 0 : Hero.uuid; } }

		public static AssistSkillAttributeMessage New(DataHero hero)
		{
			var message = ReUse<AssistSkillAttributeMessage>();
			if (message != null)
			{
				message.Hero = hero;
			}
			else
			{
				message = new AssistSkillAttributeMessage(hero);
			}
			return message;
		}
		public static AssistSkillAttributeMessage New(int assistIndex)
		{
			// Looks up the hero at the given assist index. If the lookup returns null, the message
			// holds a null hero and fills nothing.
			var hero = Bean<HeroMan>.Instance.GetAssistHero(assistIndex);
			return New(hero);
		}

		public override void FillCurrentAttributes(IDictionary<AttributeType, double> map)
		{
			// IsInAssists is checked on every fill, so a message kept after its hero leaves the
			// assists adds nothing.
			if (Hero == null || !Bean<HeroMan>.Instance.IsInAssists(Hero)) return;
			var count = Hero.SkillCount;
			for (var i = 0; i < count; ++i)
			{
				var skill = Hero.GetCurrentSkillCommonData(i);
				// Only unlocked skills count. The skill data is fetched for each index but used
				// only when that skill is unlocked.
				if (Hero.IsSkillUnlockedByIndex(i))
					AddAttributes(map, skill.team_attrs);
			}
		}

		protected override void StripOffReferences()
		{
			Hero = null;
		}
	}

	// 辅助-其他将（星级辅助光环）
	public class HeroGradeAssistAuraAttributeMessage : AssistEntireAttributeMessage
	{
		private HeroGradeAssistAuraAttributeMessage(DataHero hero) : base(5002) { Hero = hero; }
		public DataHero Hero { get; set; }
		public override long Extra { get { return Hero == null ? 0 : Hero.uuid; } }

		public static HeroGradeAssistAuraAttributeMessage New(DataHero hero)
		{
			var message = ReUse<HeroGradeAssistAuraAttributeMessage>();
			if (message != null)
			{
				message.Hero = hero;
			}
			else
			{
				message = new HeroGradeAssistAuraAttributeMessage(hero);
			}
			return message;
		}
		public static HeroGradeAssistAuraAttributeMessage New(int assistIndex)
		{
			var hero = Bean<HeroMan>.Instance.GetAssistHero(assistIndex);
			return New(hero);
		}

		public override void FillCurrentAttributes(IDictionary<AttributeType, double> map)
		{
			if (Hero == null || !Bean<HeroMan>.Instance.IsInAssists(Hero)) return;
			var gradeConf = Hero.ConfHeroGrade;
			// A hero without grade configuration adds nothing.
			if (gradeConf == null) return;
			AddAttributes(map, gradeConf.team_attrs);
		}

		protected override void StripOffReferences()
		{
			Hero = null;
		}
	}
}
