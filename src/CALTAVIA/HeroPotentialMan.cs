/*
 * Decides whether a hero potential slot can be unlocked, builds the matching progress text, and
 * wraps Lua calls that supply potential-hero data. An unlock config id leads to a list of
 * conditions. Each condition is checked by its type, either against the role level or against how
 * many heroes reach a threshold. The description method repeats the same counting so the shown
 * progress matches the unlock check. The Lua wrappers turn the returned object arrays into typed
 * lists, or return an empty list or zero when nothing comes back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
	public class HeroPotentialMan : Bean<HeroPotentialMan>
	{
		/// <summary>
		/// id 为解锁配置表中的 id
		/// </summary>
		public bool IsUnlockSlotConditionsComplete(int id)
		{
			// Ids of zero or below fail before any config lookup.
			if (id <= 0)
			{
				return false;
			}

			// When the config or its conditions are missing, len is 0, the loop is skipped, and
			// the method returns true.
			ConfHeroPotentialUnlock conf = Config.Get<ConfHeroPotentialUnlock>(id, warn: true);
			ConfHeroPotentialSlotUnlockCondition[] conditions = conf?.conditions;
			int len = conditions?.Length ?? 0;
			bool isComplete = true;
			for (int i = 0; i < len; i++)
			{
				var condition = conditions[i];
				// Stops at the first failing condition. For example, with conditions [level 10,
				// two heroes of grade 3] and a role level of 8, the result is false and heroes are
				// never counted.
				isComplete = isComplete && IsUnlockSlotConditionComplete(condition);

				if (!isComplete)
				{
					break;
				}
			}

			return isComplete;
		}

		private bool IsUnlockSlotConditionComplete(ConfHeroPotentialSlotUnlockCondition condtion)
		{
			// A null condition counts as not complete.
			return condtion != null && IsUnlockSlotConditionComplete(condtion.type, condtion.value, condtion.count);
		}

		/// <summary>
		/// value is the threshold. count is how many heroes must reach it, and RoleLevel ignores
		/// count.
		/// </summary>
		public bool IsUnlockSlotConditionComplete(HeroPotentialSlotUnlockConditionType type, int value, int count)
		{
			switch (type)
			{
				case HeroPotentialSlotUnlockConditionType.RoleLevel:
				{
					int currentValue = Bean<RoleMan>.Instance.GetLevel();
					bool isComplete = currentValue >= value;
					return isComplete;
				}

				case HeroPotentialSlotUnlockConditionType.HeroGrade:
				{
					// For example, value 3 and count 2 pass only when at least two heroes have
					// grade 3 or higher.
					int currentCount = Bean<HeroMan>.Instance.GetHeroCount((x) => x.grade >= value);
					bool isComplete = currentCount >= count;
					return isComplete;
				}

				case HeroPotentialSlotUnlockConditionType.HeroStar:
				{
					int currentCount = Bean<HeroMan>.Instance.GetHeroCount((x) => x.Star >= value);
					bool isComplete = currentCount >= count;
					return isComplete;
				}

				case HeroPotentialSlotUnlockConditionType.HeroQualification:
				{
					int currentCount = Bean<HeroMan>.Instance.GetHeroCount((x) => x.Qualification >= value);
					bool isComplete = currentCount >= count;
					return isComplete;
				}
			}

			// Types not listed above log an error and are treated as not met.
			LogMan.Error("type = {0}, unknown", type);
			return false;
		}

		/// <summary>
		/// Uses the same counts as IsUnlockSlotConditionComplete, so the text shows the same
		/// progress that decides the unlock.
		/// </summary>
		public string FormatUnlockSlotConditionDescription(HeroPotentialSlotUnlockConditionType type, int value, int count)
		{
			string m_description = string.Empty;
			int currentValue = 0;
			switch (type)
			{
				case HeroPotentialSlotUnlockConditionType.RoleLevel:
				{
					m_description = "ui.potential.slot.unlock.conditon.role_level";
					currentValue = Bean<RoleMan>.Instance.GetLevel();
					// RoleLevel passes the required level, then the current level, then the
					// required level again. The hero cases pass the required count, the threshold,
					// the current count and the required count.
					return Locale.L(m_description, value, currentValue, value);
				}

				case HeroPotentialSlotUnlockConditionType.HeroGrade:
				{
					m_description = "ui.potential.slot.unlock.conditon.hero_grade";
					currentValue = Bean<HeroMan>.Instance.GetHeroCount((x) => x.grade >= value);
					return Locale.L(m_description, count, value, currentValue, count);
				}

				case HeroPotentialSlotUnlockConditionType.HeroStar:
				{
					m_description = "ui.potential.slot.unlock.conditon.hero_star";
					currentValue = Bean<HeroMan>.Instance.GetHeroCount((x) => x.Star >= value);
					// The star threshold appears as a formatted star name rather than the raw
					// number.
					string starName = HeroUtils.FormatStarName(value);
					return Locale.L(m_description, count, starName, currentValue, count);
				}

				case HeroPotentialSlotUnlockConditionType.HeroQualification:
				{
					m_description = "ui.potential.slot.unlock.conditon.hero_qualification";
					currentValue = Bean<HeroMan>.Instance.GetHeroCount((x) => x.Qualification >= value);
					return Locale.L(m_description, count, value, currentValue, count);
				}
			}

			LogMan.Error("type = {0}, unknown", type);
			return string.Empty;
		}

		public List<long> GetPotentialHeroUUIDs(bool include_empty = false)
		{
			// Each element of the Lua result array is converted to a long. A null or empty result
			// gives an empty list, never null.
			var result = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.HeroPotentialMan", "GetPotentialHeroUUIDs", include_empty);
			var list = new List<long>();

			if (result == null || result.Length == 0)
			{
				return list;
			}

			var it = result.GetEnumerator();
			while (it.MoveNext())
			{
				long uuid = Convert.ToInt64(it.Current);
				list.Add(uuid);
			}

			return list;
		}

		public List<int> GetSlotExclusiveHeroIds(int slot_index)
		{
			// lua 中槽位从 1 开始
			var result = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.HeroPotentialMan", "GetSlotExclusiveHeroIds", slot_index + 1);
			var list = new List<int>();

			if (result == null || result.Length == 0)
			{
				return list;
			}

			var it = result.GetEnumerator();
			while (it.MoveNext())
			{
				int uuid = Convert.ToInt32(it.Current);
				list.Add(uuid);
			}

			return list;
		}

		/// <summary>
		/// Compares only counts, not which heroes they are. It returns true when the sorted hero
		/// list is longer than the potential list fetched with include_empty false.
		/// </summary>
		public bool HasAddableHero()
		{
			List<long> potentialHeroUUIDs = GetPotentialHeroUUIDs(false);
			List<DataHero> sortedAll = Bean<HeroMan>.Instance.GetSortedAll();
			int heroCount = sortedAll.Count;
			int potentialCount = potentialHeroUUIDs.Count;
			return heroCount > potentialCount;
		}

		public long GetHeroPotentialScore(long uuid)
		{
			object[] result = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.HeroPotentialMan", "GetHeroPotentialScore", uuid);
			// A missing Lua result gives a score of 0.
			if (result == null || result.Length == 0) return 0;
			
			long score = Convert.ToInt64(result[0]);
			return score;
		}
	}
}
