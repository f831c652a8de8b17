/*
 * Builds a robot hero's attributes from a hero id and a level. Robot default values are set first.
 * The hero's robot attribute config is then searched for an entry at exactly that level, and its
 * attributes are set over the defaults. New overwrites both fields on a reused instance.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class RobotAttributeMessage : AttributeMessage
	{
		#region Members

		private RobotAttributeMessage(int heroId, int level)
			: base(AttributeTarget.Hero, AttributeSource.Robot)
		{
			this.HeroId = heroId;
			this.Level = level;
		}

		public int HeroId { get; set; }
		public int Level { get; set; }

		#endregion

		#region Methods

		public static RobotAttributeMessage New(int heroId, int level)
		{
			var instance = AttributeMessage.ReUse<RobotAttributeMessage>();
			if (instance != null)
			{
				instance.HeroId = heroId;
				instance.Level = level;
			}
			else
			{
				instance = new RobotAttributeMessage(heroId, level);
			}

			return instance;
		}

		public override void FillCurrentAttributes(IDictionary<AttributeType, double> map)
		{
			var attributes = Config.robotdefaultheroattributevalues.attris;

			SetAttributes(map, attributes);

			// A missing hero config or robot attribute config leaves only the defaults.
			ConfHero confHero = Config.Get<ConfHero>(HeroId);
			if (confHero == null)
			{
				return;
			}

			ConfRobotHeroAttribute confRobotHeroAttribute = Config.Get<ConfRobotHeroAttribute>(confHero.robotAttrId);
			if (confRobotHeroAttribute == null)
			{
				return;
			}

			ConfDataRobotHeroAttOfLevel confDataRobotHeroAttOfLevel = null;
			ConfDataRobotHeroAttOfLevel[] levelDescArr = confRobotHeroAttribute.level_attrs;
			int len = levelDescArr == null ? 0 : levelDescArr.Length;
			// The loop stops at the first entry whose level matches. With no match, the variable
			// still holds the last entry, which is why the level is checked again below.
			for (int i = 0; i < len; i++)
			{
				confDataRobotHeroAttOfLevel = levelDescArr[i];
				if (confDataRobotHeroAttOfLevel.level == this.Level)
				{
					break;
				}
			}
			// Example: entries at levels 1, 2 and 3 with Level 5 end the loop on level 3, fail
			// this check and keep only the defaults. A null or empty array leaves the variable
			// null.
			if (confDataRobotHeroAttOfLevel == null || confDataRobotHeroAttOfLevel.level != this.Level)
			{
				return;
			}

			ConfAttribute[] attrs = confDataRobotHeroAttOfLevel.attributes;
			SetAttributes(map, attrs);
		}

		#endregion
	}
}
