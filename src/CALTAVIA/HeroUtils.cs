/*
 * Helpers that sit between hero UI code and HeroMan, the config tables and localization. The troop
 * and assist helpers build or edit arrays of hero uuids, with 0 for an empty slot, and return them
 * through their parameters. Every skill text helper ends in GetSkillDescByRatio, which computes
 * damage from hero attributes and config coefficients and fills a localized format string.
 * GetDisplayAttrs returns a pooled TempList that the caller then owns, while the other TempLists
 * here are disposed inside their own methods.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CALTAVIA
{
	public static class HeroUtils
	{
		/// <summary>
		/// Places uuid at troop slot index, editing the given arrays in place. If the hero is
		/// already in the troop it swaps places with whatever held index; if it is an assist, its
		/// assist slot is cleared to 0. Example: troop [A,B,C] with C moved to slot 0 gives
		/// [C,B,A]. Returns false for an index out of range or when the hero already sits at index.
		/// </summary>
		public static bool GetSwitchedHeroTroop(int index, long uuid, long[] troop, long[] assist)
		{
			var result 
				= (0 <= index)
				&& (index < Config.heroconst.hero_count_per_troop);

			if (!result) 
				return false;

			// Membership is checked through HeroMan, but the position is looked up in the passed
			// troop array, so that array needs to contain uuid.
			if (Bean<HeroMan>.Instance.IsInTroop(uuid))
			{
				var oldIndex = ArrayExtension.IndexOfEx(troop, uuid);

				if (oldIndex == index) 
					return false;

				// The displaced hero moves into the slot being vacated, which completes the swap.
				troop[oldIndex] = troop[index];

			}
			else if (Bean<HeroMan>.Instance.IsInAssists(uuid))
			{
				var oldIndex = ArrayExtension.IndexOfEx(assist, uuid);
				// Clearing the assist slot keeps the hero from sitting in both lists.
				assist[oldIndex] = 0;
			}
			
			troop[index] = uuid;
			return true;
		}

		public static bool GetSwitchedHeroAssist(int index, long uuid, out long[] troop, out long[] assist)
		{
			// Fresh copies of HeroMan's current lists are returned even when index is out of
			// range. Only assist[index] is replaced, and the hero is not removed from any other
			// slot.
			troop = Bean<HeroMan>.Instance.GetTroopHeroUUIDs().ToArray();
			assist = Bean<HeroMan>.Instance.GetAssistHeroUUIDs().ToArray();
			
			var result 
				= (0 <= index)
				&& (index < assist.Length);
			
			if (result) 
				assist[index] = uuid;
			
			return result;
		}

		public static bool GetQuickAssist(out long[] troop, out long[] assist)
		{
			var countOfSlots 	= Config.heroconst.hero_assist_count_per_troop;
			troop 		= Bean<HeroMan>.Instance.GetTroopHeroUUIDs().ToArray();
			// The slot count comes from config, not from the length of HeroMan's current assist
			// list.
			assist 		= new long[countOfSlots];

			using (var candidate = Bean<HeroMan>.Instance.GetAssistCandicates(true))
			{
				for(int i = 0; i < countOfSlots; i ++)
				{
					// Slot i takes candidate i only when slot i is unlocked, so a locked slot
					// leaves its candidate unused instead of shifting it to the next slot; slots
					// without a candidate stay 0.
					var unlock = Bean<HeroMan>.Instance.IsAssistSlotUnlocked(i) && i < candidate.Count;
					assist[i] = unlock ? candidate[i].uuid : 0;
				}
			}

			// This method never fails, and the out arrays are always filled.
			return true;
		}

		/**
		 * 判断英雄是否携带了某个特定英雄的天启羁绊,只要上阵和助阵有这个英雄任意一个满足条件则true
		 */
		public static bool IsDestinyInList(long heroUUID, long[] troop, long[] assists)
		{
			// An unknown hero, or a hero without a destiny, returns false at once.
			var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(heroUUID);
			var isTrue = hero != null && hero.HasDestiny;

			if (isTrue)
			{
				// The destiny target is a config id, which is matched against the cfgId of the
				// heroes in either list.
				var destinyCfgId = hero.Conf.destiny_hero_id;
				var res1 = IsDestinyInList(destinyCfgId, troop);
				var res2 = IsDestinyInList(destinyCfgId, assists);
				return res1 || res2;
			}

			return false;
		}
		
		/**
		 * 判断列表中是否存在英雄可以激活特定英雄的天启,只要有一个满足则true
		 */
		public static bool IsDestinyInList(long target, long[] list)
		{
			var count = list.Length;
			for (var i = 0; i < count; i++)
			{
				// Entries that do not resolve to a hero are skipped, and the first cfgId match
				// returns true.
				var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(list[i]);
				if (hero != null && target == hero.cfgId)
				{
					return true;
				}
			}
			return false;
		}

		public static bool CanHeroFragmentCompose(DataItemHeroFragment fragment)
		{
			if (fragment == null)
				return false;
			
			// Only the main pack count is checked; composing is possible once it reaches the
			// fragment's required count.
			var countInPack = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, fragment.id);
			var countToConvert = fragment.ConfFragment.req_fragment_count_to_convert;
			return countInPack >= countToConvert;
		}

		//和Config.itemheroFragment.Values.FirstOrNotfound规则一致
		public static ConfItemHeroFragment GetHeroRelatedFragment(int heroId)
		{
			// Returns the first fragment whose hero_id matches, in the dictionary's enumeration
			// order, or null when none does.
			var emumerator = Config.ReadFullDict<ConfItemHeroFragment>().Values.GetEnumerator();
			ConfItemHeroFragment target = null;
			while (emumerator.MoveNext())
			{
				if (emumerator.Current.hero_id == heroId)
				{
					target = emumerator.Current;
					break;
				}
			}
			return target;
		}

		/// <summary>
		/// 获取英雄详情面板显示的英雄属性
		/// </summary>
		public static TempList<DataFightAttrForDisplay> GetDisplayAttrs(DataHero hero)
		{
			// The result list is not disposed here, so ownership passes to the caller, unlike
			// allRules, which the using block releases.
			var resultHolder = TempList<DataFightAttrForDisplay>.Alloc();

			using (var allRules = TempList<ConfAttrDisplayRule>.Alloc())
			{
				//填充并过滤
				var i = 0;
				var count = Config.attrdisplayrules.Length;
				for (; i < count; i++)
				{
					var rule = Config.attrdisplayrules[i];
					// showInHeroInfo serves as both a filter and an order key: 0 or less hides the
					// attribute, and a positive value sets its position after the sort.
					if (rule.showInHeroInfo > 0)
					{
						allRules.Add(rule);
					}
				}

				//排序
				allRules.Sort((l, r) => l.showInHeroInfo - r.showInHeroInfo);

				//创建结果
				var j = 0;
				var countOfRules = allRules.Count;
				for (; j < countOfRules; j++)
				{
					var rule = allRules[j];
					// For each rule type, the value is read from the hero at call time, in sorted
					// rule order. Example: rules with keys 3, 1 and 2 appear in the order 1, 2, 3.
					var result = new DataFightAttrForDisplay
					{
						type = rule.type,
						value = hero.GetAttributeValue(rule.type)
					};
					resultHolder.Add(result);
				}
			}

			return resultHolder;
		} 
		
		
		public static int GetUpgradableSkillIndex(DataHero hero, bool with_access_control = true)
		{
			// With access control on, a locked skill-levelup module makes every hero report -1.
			if(with_access_control
			   && !Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HERO_SKILL_LEVELUP))
				return -1;

			var skills		= hero.AllSkillData;
			var count 		= skills.Count;
			for (var i = 0; i < count; i++)
			{
				//未解锁或已满级
				var skill 	= skills[i];
				// A skill qualifies when it is unlocked, not at max level, and GetUpgradeErrorInfo
				// returns null or empty; the first such index is returned.
				if ((skill.IsUnlocked) &&
				    (!skill.IsMaxLevel)) 
				{
					var error	= skill.GetUpgradeErrorInfo();
					if (string.IsNullOrEmpty(error))
						return i;
				}
			}

			return -1;
		}

		public static bool HasHeroAbleToUpgradeSkill()
		{
			var heroList		= Bean<HeroMan>.Instance.GetTroopCache();
			// True if any hero in the troop cache has a skill that passes GetUpgradableSkillIndex,
			// including its module check.
			var condition 	= heroList.Exists( x => GetUpgradableSkillIndex(x) >= 0 );
			return condition;
		}


		public static HeroSkillData GetSkillDataBySlotIndex(DataHero hero, int slotIdx)
		{
			var skills = hero.AllSkillData;
			// A slot out of range gives null instead of throwing.
			if ((slotIdx < 0) || !(slotIdx < skills.Count))
				return null;
			return skills[slotIdx];
		}

		public static void CalSkillLevelUpBonus(DataHero hero, List<ConfBonus> bonuses)
		{
			// Collects the costs already paid for each skill's current level and appends them to
			// bonuses without merging duplicates.
			var currentSkills = hero.AllSkillIds;
			var numberOfSkills = currentSkills.Length;
			for (var i = 0; i < numberOfSkills; i++)
			{
				var skillId = currentSkills[i];
				var skillCfg = Config.Get<ConfHeroSkillLevelUp>(skillId);
				var currentLvl = hero.GetSkillLevelById(skillId);

				// Levels 1 up to currentLvl - 1 are added, so a level 4 skill adds the cost
				// entries of levels 1, 2 and 3, and a level 1 skill adds nothing.
				for (var lvl = 1; lvl < currentLvl; lvl++)
				{
					var skillLvlData = skillCfg.GetSkillLevelupData(lvl);
					// Missing level data or a missing cost array counts as no cost.
					var skillCosts = skillLvlData != null ? skillLvlData.costs : null;
					var costsCount = skillCosts != null ? skillCosts.Length : 0;
					for (var x = 0; x < costsCount; x++)
					{
						var cost = skillCosts[x];
						var bonus = new ConfBonus
						{
							bonus_id = cost.cost_id,
							bonus_type = cost.cost_type,
							bonus_count = cost.cost_count
						};
						bonuses.Add(bonus);
					}
				}
			}
		}
		
		public static string FormatStarName(int star)
		{
			var heroQuality = Config.heroconst.GetHeroQualityByStar(star);
			// Quality 1 maps to White, and each higher quality moves one RaffleColorType value
			// further; a value outside the named colours gives an empty colour string.
			var color =  CrystalTransportTool.GetColorString((RaffleColorType)(int)RaffleColorType.White + (heroQuality - 1));
			var starCount = Config.heroconst.GetHeroStarDisplayCount(star);
			
			return Locale.L("ui.hero.star.name.format", color, starCount);
		}

		/// <summary>
		/// Builds the damage formula text. Example: base 100, first param 1.5 and coe 0.8 give
		/// "80+120%" followed by the localized attribute name.
		/// </summary>
		static string GetDamageDesc(SkillCommonData data, float coe)
		{
			var builder = new StringBuilder();

			if (data.DamageBaseValue != 0)
			{
				builder.AppendFormat("{0}", (int)(data.DamageBaseValue * coe));
			}
			
			if (data.DamageAttributeParam1 != (sfloat)0)
			{
				builder.AppendFormat("+{0}%{1}", (int)(data.DamageAttributeParam1 * (coe*100)), Locale.L(data.DamageAttributeType1.ToString()));
			}
			
			if (data.DamageAttributeParam2 != (sfloat)0)
			{
				builder.AppendFormat("+{0}%{1}", (int)(data.DamageAttributeParam2 * (coe*100)), Locale.L(data.DamageAttributeType2.ToString()));
			}

			// A zero base leaves the text starting with '+', which TrimStart removes; "+50%" plus
			// the name becomes "50%" plus the name.
			return builder.ToString().TrimStart('+');
		}

		/// <summary>
		/// Uses the same layout as GetDamageDesc, built from the buff damage fields.
		/// </summary>
		static string GetBuffDamageDesc(SkillCommonData data, float coe)
		{
			var builder = new StringBuilder();

			if (data.BuffDamageBaseValue != (sfloat)0)
			{
				builder.AppendFormat("{0}", (int)(data.BuffDamageBaseValue * coe));
			}
			
			if (data.BuffDamageAttribute1Param != (sfloat)0)
			{
				builder.AppendFormat("+{0}%{1}", (int)(data.BuffDamageAttribute1Param * (coe*100)), Locale.L(data.BuffDamageAttribute1.ToString()));
			}
			
			if (data.BuffDamageAttribute2Param != (sfloat)0)
			{
				builder.AppendFormat("+{0}%{1}", (int)(data.BuffDamageAttribute2Param * (coe*100)), Locale.L(data.BuffDamageAttribute2.ToString()));
			}

			return builder.ToString().TrimStart('+');
		}

		public static string GetSkillDesc(int skillId, IAttributeProvider hero, int skillLevel, bool skillDestinyActived)
		{
			// Missing skill config or level data logs a warning and yields an empty string.
			var skillCommon = Config.Get<ConfSkill>(skillId);
			if (skillCommon == null)
			{
				LogMan.Warning("the skill is empty" + skillId);
				return string.Empty;
			}
			var skillData = skillCommon.GetSkillCommonData(skillLevel);
			if (skillData == null)
			{
				LogMan.Warning("the skill common data is empty" + skillLevel);
				return string.Empty;
			}
			
			// Destiny activation switches the description key here and also the coefficients later
			// on.
			var format = skillDestinyActived? skillCommon.destiny_desc: skillCommon.desc;
			return GetSkillDesc(hero, skillCommon, skillData, Locale.L(format), skillDestinyActived);
		}

		static string GetSkillDesc(IAttributeProvider hero, ConfSkill skillConf, SkillCommonData commonData, string format, bool skillDestinyActived)
		{
			// A ratio of 1 leaves the config coefficients unchanged.
			return GetSkillDescByRatio(hero, skillConf, commonData, format, skillDestinyActived, 1.0f);
		}

		public static string GetSkillLevelupDesc(IAttributeProvider hero, ConfSkill conf, int level, bool isDestinyActived)
		{
			// A null config or hero, or no data for the level, gives an empty string; the
			// levelup_desc key supplies the format.
			if (conf == null || hero == null)
			{
				return string.Empty;
			}
			var data = conf.GetSkillCommonData(level);
			if (data == null)
			{
				return string.Empty;
			}
			return GetSkillDesc(hero, conf, data, Locale.L(conf.levelup_desc), isDestinyActived);
		}

		public static string GetSkillComboDesc(IAttributeProvider hero, ConfSkill conf, int level, SkillComboInfo info, bool isDestinyActived)
		{
			if (conf == null || hero == null)
			{
				return string.Empty;
			}
			var data = conf.GetSkillCommonData(level);
			if (data == null)
			{
				return string.Empty;
			}
			// Combo text uses the combo format keys and scales the coefficients by
			// combo_value_corrected.
			return GetSkillDescByRatio(hero, conf, data, 
				isDestinyActived ?
				Locale.L(info.combo_value_destiny) : Locale.L(info.combo_value_no_destiny), 
				isDestinyActived, info.combo_value_corrected);
		}

		static string GetSkillDescByRatio(IAttributeProvider hero, ConfSkill skillConf, SkillCommonData commonData, string format, bool skillDestinyActived, float ratio)
		{
			// The config coefficients are percentages scaled by ratio, and they are divided by 100
			// before use.
			var coeDamage1 = ratio * (skillDestinyActived ? skillConf.destiny_base_coe : skillConf.no_destiny_base_coe);
			var coeDamage2 = ratio * (skillDestinyActived ? skillConf.destiny_buff_coe : skillConf.no_destiny_buff_coe);

			// Damage is (base + param1 × attr1 + param2 × attr2) × coe / 100. Example: base 100,
			// param1 1.5, attr1 200, param2 0 and coe 80 give 400 × 0.8 = 320.
			var damage 	= (commonData.DamageBaseValue + 
				(commonData.DamageAttributeParam1 * hero.GetAttributeValue(commonData.DamageAttributeType1) + 
				commonData.DamageAttributeParam2 * hero.GetAttributeValue(commonData.DamageAttributeType2))) * (coeDamage1 / 100.0f);
			var buffDamage 	= (commonData.BuffDamageBaseValue + 
				(commonData.BuffDamageAttribute1Param * hero.GetAttributeValue(commonData.BuffDamageAttribute1) + 
				 commonData.BuffDamageAttribute2Param * hero.GetAttributeValue(commonData.BuffDamageAttribute2))) * (coeDamage2 / 100.0f);
			var coolTime = commonData.CoolTime;

			// Both damages are computed before this check, but an empty format still returns an
			// empty string.
			if (string.IsNullOrEmpty(format))
			{
				return string.Empty;
			}

			// Format arguments: {0} is the damage and {2} the buff damage, each rounded by
			// Convert.ToInt64 to the nearest integer with halves going to even; {1} and {3} are
			// their formula texts, and {4} is the cooldown.
			var desc = string.Format(format, 
				System.Convert.ToInt64(damage), 
				GetDamageDesc(commonData, coeDamage1 / 100.0f), 
				System.Convert.ToInt64(buffDamage), 
				GetBuffDamageDesc(commonData, coeDamage2 / 100.0f), coolTime);
			return desc;
		}

		/// <summary>
		/// 获取英雄相关羁绊及相关英雄的配置列表
		/// </summary>
		/// <returns>按照链接组的顺序</returns>
		public static HeroRelationData[] GetRelations(DataHero hero, bool isShowDetail, bool isRelationOnlyShowHero = false)
		{
			// A null hero returns null rather than an empty array.
			if (hero == null) return null;
			
			var groups = hero.Conf.hero_link_groups;
			var len = groups.Length;
			
			using (var resultHolder = TempList<HeroRelationData>.Alloc())
			{
				for (var i = 0; i < len; i++)
				{
					var group = groups[i];
					if (group == null) continue;

					var relationIds = group.hero_link_ids;
					var n = relationIds.Length;
					var activeFlag = false;
					// groupStart marks where this group's entries begin, so Count > groupStart
					// means the group already has an entry.
					var groupStart = resultHolder.Count;
					
					for (var j = 0; j < n; j++)
					{
						var relationId = relationIds[j];
						var conf = Config.Get<ConfHeroRelation>(relationId);
						if (conf == null) continue;

						var isHero = conf.type == ConfHeroRelation.HeroRelationType.HRT_HERO;
						if (isRelationOnlyShowHero && !isHero) continue;

						// In detail mode, every relation up to and including the first active one
						// is added. In summary mode, the first relation is added, later inactive
						// ones are skipped, and an active one replaces the entry. Either way the
						// group stops at its first active relation, so a summary group shows that
						// relation, or its first relation if none is active.
						activeFlag = Bean<HeroMan>.Instance.IsHeroRelationActive(hero, relationId);
						if (!isShowDetail && resultHolder.Count > groupStart)
						{
							if (activeFlag)
								resultHolder.RemoveAt(resultHolder.Count - 1);
							else
								continue;
						}
						
						resultHolder.Add(new HeroRelationData
						{
							OnlyShowGroupName = !isShowDetail,
							IsActive = activeFlag,
							Group = group,
							Conf = conf,
							Hero = hero
						});
						
						if (activeFlag) break;
					}
				}

				// The array is copied before the using block gives the temporary list back.
				return resultHolder.ToArray();
			}
		}

		public static string GetSkillBasicDescription(int skillid)
		{
			var skillConf = Config.Get<ConfSkill>(skillid);
			if (skillConf != null)
			{
				return Locale.L(skillConf.basic_description);
			}
			return string.Empty;
		}

		public static string GetSuperWeaponDescription(int skillId, int heroId)
		{
			var skillConf = Config.Get<ConfSkill>(skillId);
			var hero = Config.Get<ConfHero>(heroId);
			if (skillConf != null && hero != null)
			{
				// The text comes from the hero's first innate skill; skillId only has to resolve
				// to a config.
				var innateSkill = hero.innate_skills;
				if (innateSkill != null && innateSkill.Length > 0)
				{
					var targetSkillCfg = Config.Get<ConfSkill>(innateSkill[0].id);
					if (targetSkillCfg != null)
						return targetSkillCfg.SuperWeaponDescription;
				}
			}
			
			return string.Empty;
		}

		public static ConfHeroRelation GetRelationById(int relationId)
		{
			return Config.Get<ConfHeroRelation>(relationId);
		}

		public static ConfSkill GetSkillConfById(int skillId)
		{
			return Config.Get<ConfSkill>(skillId);
		}
	}
}
