/*
 * Builds robot hero data from config. It turns a DataHero into a remote hero with robot
 * attributes, and it assembles a robot's five-slot troop icons or its slot-1 leader icon from the
 * robot, troop, feature, skill-level and career tables. The icon builders return null if any of
 * those configs is missing.
 */
namespace CALTAVIA
{
	public static class RobotTools
	{
		public static DataHero GetRobotAttributeHeroData(DataHero dataHero, int level,long ownerId)
		{
			// The new hero is owned by ownerId on the current server and takes the given level in
			// place of dataHero.level.
			var dh = new RemotePlayerDataHero(ownerId, Bean<ServerMan>.Instance.GetCurrentServerId())
			{
				cfgId = dataHero.cfgId,
				uuid = dataHero.uuid,
				level = level,
				grade = dataHero.grade,
				troopIndex = dataHero.troopIndex,
				index = dataHero.index,
				upStar = dataHero.upStar,
				augiteId = dataHero.augiteId,
			};
			dh.SetRobotAttributes();
			dh.SetAttributeTestFlag();
			// Carries over only the main-hero flag; other state on dataHero, such as
			// isDungeonHero, is not copied.
			dh.SetMainHeroFlag(dataHero.IsMainHero);
			return dh;
		}

		public static HeroIconViewData[] GetRobotTroop(int robotId, int career)
		{
			var robotMainConf = Config.Get<ConfRobotMain>(robotId);

			if(robotMainConf == null)
				return null;

			var troopConf = Config.Get<ConfRobotTroop>(robotMainConf.troop_id);
			if(troopConf == null)
				return null;

			var featureConf = Config.Get<ConfRobotFeature>(robotMainConf.feature_id);
			if(featureConf == null)
				return null;

			var skillLevelConf = Config.Get<ConfRobotSkillLevel>(robotMainConf.base_level);
			if(skillLevelConf == null)
				return null;

			var careerConf = Config.Get<ConfRoleCareer>(career);
			if(careerConf == null)
				return null;

			// Robots with growth only get a warning; the icons still use base config values.
			if (robotMainConf.grow_up_type != ERobotGrowUpType.None)
			{
				LogMan.Warning("机器人{0}存在成长，显示可能不准确", robotId);
			}

			// fightIndex is 1-based; indexes outside 1..5 are dropped, a later entry with the same
			// index overwrites an earlier one, and unused slots stay null.
			HeroIconViewData[] heros = new HeroIconViewData[5];

			ConfRobotGenderFeature genderFeature;
			// Any gender other than male uses the female feature set.
			if (careerConf.gender == Gender.GENDERTYPE_MALE)
			{
				genderFeature = featureConf.male;
			}
			else
			{
				genderFeature = featureConf.female;
			}

			if (genderFeature != null)
			{
				var heroIconData = new HeroIconViewData()
				{
					isMain = true,
					upStar = GetRobotUpStar(careerConf.hero_id, skillLevelConf.star),
					heroId = careerConf.hero_id,
					faceId = genderFeature.faceId,
					hairColorId = genderFeature.hair_color_id,
					hairId = genderFeature.hair_id,
				};
				// When there is no feature set for the career's gender, the main hero gets no
				// slot.
				if (troopConf.mainHeroFightIndex >= 1 && troopConf.mainHeroFightIndex <= heros.Length)
				{
					heros[troopConf.mainHeroFightIndex - 1] = heroIconData;
				}
			}

			if (troopConf.partnerHeroDatas != null)
			{
				foreach (var partnerData in troopConf.partnerHeroDatas)
				{
					var heroIconData = new HeroIconViewData()
					{
						isMain = false,
						upStar = GetRobotUpStar(partnerData.heroId, skillLevelConf.star),
						heroId = partnerData.heroId,
					};
					if (partnerData.fightIndex >= 1 && partnerData.fightIndex <= heros.Length)
					{
						heros[partnerData.fightIndex - 1] = heroIconData;
					}
				}
			}

			return heros;
		}

		public static HeroIconViewData GetRobotTroopLeader(int robotId,int career)
		{
			var robotMainConf = Config.Get<ConfRobotMain>(robotId);
			if(robotMainConf == null)
				return null;

			var troopConf = Config.Get<ConfRobotTroop>(robotMainConf.troop_id);
			if(troopConf == null)
				return null;

			var featureConf = Config.Get<ConfRobotFeature>(robotMainConf.feature_id);
			if(featureConf == null)
				return null;

			var skillLevelConf = Config.Get<ConfRobotSkillLevel>(robotMainConf.base_level);
			if(skillLevelConf == null)
				return null;

			var careerConf = Config.Get<ConfRoleCareer>(career);
			if(careerConf == null)
				return null;

			if (robotMainConf.grow_up_type != ERobotGrowUpType.None)
			{
				LogMan.Warning("机器人{0}存在成长，显示可能不准确", robotId);
			}

			// The leader is the hero in slot 1. If the main hero holds slot 1 but has no gender
			// feature set, the result is null and partners are not checked.
			if (troopConf.mainHeroFightIndex == 1)
			{
				var genderFeature = careerConf.gender == Gender.GENDERTYPE_MALE ? featureConf.male : featureConf.female;
				if (genderFeature != null)
				{
					var mainheroLeaderData = new HeroIconViewData()
					{
						isMain = true,
						upStar = GetRobotUpStar(careerConf.hero_id, skillLevelConf.star),
						heroId = careerConf.hero_id,
						faceId = genderFeature.faceId,
						hairColorId = genderFeature.hair_color_id,
						hairId = genderFeature.hair_id,
					};
					return mainheroLeaderData;
				}
			}
			else if (troopConf.partnerHeroDatas != null)
			{
				foreach (var partnerData in troopConf.partnerHeroDatas)
				{						
					if (partnerData.fightIndex == 1)
					{
						var heroIconData = new HeroIconViewData()
						{
							isMain = false,
							upStar = GetRobotUpStar(partnerData.heroId, skillLevelConf.star),
							heroId = partnerData.heroId,
						};
						return heroIconData;
					}
				}
			}

			return null;
		}

		public static int GetRobotUpStar(int heroId, int star)
		{
			var heroConf = Config.Get<ConfHero>(heroId);
			// Gives the robot star minus the hero's initial star, floored at 0. For example, star
			// 5 with init_star 3 gives 2, and star 2 gives 0.
			return star - heroConf.init_star > 0 ? star - heroConf.init_star:0;
		}
	}
}
