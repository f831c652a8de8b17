/*
 * Builds the grow-advice list and decides whether the fight-power level award can be claimed. On
 * login the current fight-power level is derived from role data and clamped to the number of
 * target configs, and that level selects which advice systems apply. UpdateCurRecommendValues
 * fills moduleName2CurRecommendValue with the player's current value for each module.
 * RefreshRecommendSystems then sorts the systems and wraps each one in GrowAdviceItemData; both
 * steps read that dictionary, so the update must run first. Claiming the award goes through the
 * network, and the reply advances the level and re-reads the values.
 */
using System.Collections.Generic;
using System;

namespace CALTAVIA
{
	public class GrowAdviceMan : Bean<GrowAdviceMan>
	{
		/// <summary>
		/// Upper bound on stars per system, reached once the current value equals the expected
		/// value.
		/// </summary>
		private const double MAX_STAR = 5d;

		/// <summary>
		/// Filled only by UpdateCurRecommendValues, for the systems of the current level; reading a
		/// module not in it throws KeyNotFoundException.
		/// </summary>
		private Dictionary<ModuleName, double> moduleName2CurRecommendValue = new Dictionary<ModuleName, double>();

		private List<ModuleName> cachedModuleNames = new List<ModuleName>();

		/// <summary>
		/// Set when the level would pass the last target config; while it is true,
		/// MeetBonusCondition returns false.
		/// </summary>
		public bool completeAllFightLevels = false;

		// for external

		public List<GrowAdviceItemData> growAdvices = new List<GrowAdviceItemData>();

		private static readonly RecommendValueComparer recommendValueComparer = new RecommendValueComparer();

		/// <summary>
		/// The larger of the stored historical maximum and the current fight power, so a drop in
		/// current power does not lower progress toward the target.
		/// </summary>
		public long HistoricalMaxFightPower
		{
			get
			{
				DataRoleRun _runRole = Bean<RoleMan>.Instance.GetRole();
				return Math.Max(_runRole.historical_max_fightpower, Bean<FightPowerMan>.Instance.FightPower);
			}
		}

		public FFAction refresh;

		/// <summary>
		/// Snapshot of one system taken when it is built: the star count and current value are read
		/// from moduleName2CurRecommendValue at that moment and do not follow later updates.
		/// </summary>
		public class GrowAdviceItemData
		{
			public ConfGrowAdviceSystem confSystem;
			public int starCount;
			public long curRecommendValue;
			public GrowAdviceItemData(ConfGrowAdviceSystem system)
			{
				starCount = Bean<GrowAdviceMan>.Instance.CalcalateStarCount(system);
				confSystem = system;
				// The double value is cast to int, so a fractional value is truncated before it is
				// compared with expected_value.
				curRecommendValue = (int)Bean<GrowAdviceMan>.Instance.moduleName2CurRecommendValue[system.module_name];
			}
			public bool IsComplete()
			{
				return curRecommendValue >= confSystem.expected_value;
			}
		}

		/// <summary>
		/// Orders systems for display: unfinished before finished, unlocked modules before locked
		/// ones, then lower progress ratio first, and finally by module name so that equal entries
		/// keep a fixed order.
		/// </summary>
		private class RecommendValueComparer : IComparer<ConfGrowAdviceSystem>
		{
			private bool IsCompleted(ConfGrowAdviceSystem system)
			{
				return Bean<GrowAdviceMan>.Instance.moduleName2CurRecommendValue[system.module_name] >= system.expected_value;
			}

			public int Compare(ConfGrowAdviceSystem lhv, ConfGrowAdviceSystem rhv)
			{
				if (IsCompleted(lhv) && !IsCompleted(rhv))
					return 1;
				else if (!IsCompleted(lhv) && IsCompleted(rhv))
					return -1;

				if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(lhv.module_name) && Bean<ModuleMan>.Instance.IsModuleUnlocked(rhv.module_name))
					return 1;
				else if (Bean<ModuleMan>.Instance.IsModuleUnlocked(lhv.module_name) && !Bean<ModuleMan>.Instance.IsModuleUnlocked(rhv.module_name))
					return -1;

				// Ratio of current to expected value; for example 150 of 300 gives 0.5, which
				// sorts before 240 of 300 (0.8).
				double lhvStarCount = Bean<GrowAdviceMan>.Instance.moduleName2CurRecommendValue[lhv.module_name] / lhv.expected_value;
				double rhvStarCount = Bean<GrowAdviceMan>.Instance.moduleName2CurRecommendValue[rhv.module_name] / rhv.expected_value;

				int cmpResult = lhvStarCount < rhvStarCount ? -1 : lhvStarCount > rhvStarCount ? 1 : 0;

				if (cmpResult == 0)
					cmpResult = (lhv.module_name < rhv.module_name) ? -1 : (lhv.module_name > rhv.module_name) ? 1 : 0;
				return cmpResult;
			}
		}

		public override void OnInit()
		{
			Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
		}

		public bool CanGetAwards()
		{
			UpdateCurRecommendValues();
			RefreshRecommendSystems();

			return MeetBonusCondition();
		}

		public bool MeetBonusCondition()
		{
			// True only when every listed system is complete (also when the list is empty, since 0
			// >= 0), the historical maximum reaches the current level's target, and levels remain.
			return CompleteSystems >= growAdvices.Count && HistoricalMaxFightPower >= GrowAdviceTarget.target_fight_power && !completeAllFightLevels;
		}

		private void RecvRoleBasicLoginSuccess(NetRoleData r)
		{
			// The stored fightpower_level plus one is the level to work on. For example, with 10
			// target configs and a stored level of 10, the value 11 is clamped to 10 and
			// completeAllFightLevels is set.
			CurFightPowerLevel = Singleton<DataRun>.Instance.role.fightpower_level + 1;//也可以为直接为nextUnAwardedFightPowerLevel赋值，经过思考有了以下两行代码，这样写会更灵活，零值或是0xff这样的假值不需要特殊处理
			int maxLevelCount = Config.ReadFullDict<ConfGrowAdviceTarget>().Count;
			completeAllFightLevels = false;
			if (CurFightPowerLevel > maxLevelCount)
			{
				CurFightPowerLevel = maxLevelCount;
				completeAllFightLevels = true;
			}

			// for cache

			foreach(var pair in Config.ReadFullDict<ConfGrowAdvice>())
			{
				for(int i = 0; i < pair.Value.systems.Length; ++i)
				{
					cachedModuleNames.Add(pair.Value.systems[i].module_name);
				}
			}
		}

		/// <summary>
		/// Null when no advice config exists for CurFightPowerLevel.
		/// </summary>
		public ConfGrowAdviceSystem[] ConfAdviceSystems { get { return confGrowAdvice == null ? null : confGrowAdvice.systems; } }

		private ConfGrowAdvice confGrowAdvice { get { return Config.Get<ConfGrowAdvice>(CurFightPowerLevel); } }

		public int CurFightPowerLevel { get; set; }

		/// <summary>
		/// Sum of starCount over growAdvices, recomputed by RefreshRecommendSystems.
		/// </summary>
		public int CurTotalStarCount { get; set; }

		public int CompleteSystems
		{
			get
			{
				int count = 0;
				for (int i = 0; i < growAdvices.Count; ++i)
				{
					if (growAdvices[i].IsComplete())
						++count;
				}
				return count;
			}
		}

		public ConfGrowAdviceTarget GrowAdviceTarget { get { return Config.Get<ConfGrowAdviceTarget>(CurFightPowerLevel); } }

		public void UpdateCurRecommendValues()
		{
			// Cleared first so that only the modules of the current level's systems remain.
			moduleName2CurRecommendValue.Clear();
			for (int i = 0; i < ConfAdviceSystems.Length; ++i)
			{
				moduleName2CurRecommendValue[ConfAdviceSystems[i].module_name] = GetCurRecommendValue(ConfAdviceSystems[i].module_name);
			}
		}

		/// <summary>
		/// Maps each module to the player's aggregate for it, such as the summed troop hero levels.
		/// Modules not listed give -1, which stays below any non-negative expected value.
		/// </summary>
		private double GetCurRecommendValue(ModuleName module)
		{
			switch (module)
			{
				case ModuleName.MODULE_NAME_DUNGEON:
					return Bean<RoleMan>.Instance.Exp;
				case ModuleName.MODULE_NAME_HERO_AWAKEN:
					return Bean<HeroAwakenMan>.Instance.GetCurAwakenCost();// 唤醒值之和
				case ModuleName.MODULE_NAME_EIDOLON:
					return Bean<EidolonMan>.Instance.GetEidolonLevelSum();//圣物等级之和
				case ModuleName.MODULE_NAME_CAPTAIN:
					return Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE);//声望之和
				case ModuleName.MODULE_NAME_HERO_CALL_UP:
					return Bean<HeroMan>.Instance.GetTroopHeroQualificationSum();//英雄资质
				case ModuleName.MODULE_HERO_LEVELUP:
					return Bean<HeroMan>.Instance.GetTroopHeroLevelSum();//英雄等级
				case ModuleName.MODULE_HERO_ASSIST:
					return Bean<HeroMan>.Instance.GetAssistHeroLevelSum();//英雄等级（助战英雄）
				case ModuleName.MODULE_HERO_SKILL_LEVELUP:
					return Bean<HeroMan>.Instance.GetTroopSkillLevelSum();//技能等级
				case ModuleName.MODULE_HERO_EVOLVE:
					return Bean<HeroMan>.Instance.GetTroopHeroGradeSum();//英雄阶数
				case ModuleName.MODULE_EQUIP_QUALITY:
					return Bean<EquipmentMan>.Instance.GetTroopEquipmentsTotalQualifications();//装备资质
				case ModuleName.MODULE_EQUIP_STRENGTHEN:
					return Bean<EquipmentMan>.Instance.GetTroopEquipmentsStrengthenTotalLevel_();//强化等级
				case ModuleName.MODULE_EQUIP_REFINE:
					return Bean<EquipmentMan>.Instance.GetTroopEquipmentsRefineTotalLevel();//精炼等级
				case ModuleName.MODULE_NAME_TREASURE_PLUNDER:
					return Bean<TreasureMan>.Instance.GetTroopTreasuresTotalQulaity();//宝物资质
				case ModuleName.MODULE_TREASURE_STRENGTHEN:
					return Bean<TreasureMan>.Instance.GetTroopTreasuresStrengthenTotalLevel();//宝物强化
				case ModuleName.MODULE_TREASURE_REFINE:
					return Bean<TreasureMan>.Instance.GetTroopTreasuresRefineTotalLevel();//宝物洗炼
				case ModuleName.MODULE_NAME_GEM_LEVELUP:
					return ItemGemMan.GetGrowAdviceGemStrengthValue();//宝石镶嵌
				case ModuleName.MODULE_NAME_GEM_SYNTH:
					return ItemGemMan.GetGrowAdviceGemQualityValue();//宝石合成
				default:
					return -1;
			}
		}

		public void RefreshRecommendSystems()
		{
			if (ConfAdviceSystems == null)
				return;

			growAdvices.Clear();
			// Array.Sort reorders the array returned by ConfAdviceSystems in place. The comparer
			// reads moduleName2CurRecommendValue and the module unlock state.
			Array.Sort(ConfAdviceSystems, recommendValueComparer);
			for (int i = 0; i < ConfAdviceSystems.Length; ++i)
			{
				if (CanBeShownInList(ConfAdviceSystems[i]))
				{
					GrowAdviceItemData data = new GrowAdviceItemData(ConfAdviceSystems[i]);
					growAdvices.Add(data);
				}
			}
			CurTotalStarCount = 0;
			for (int i = 0; i < growAdvices.Count; ++i)
			{
				CurTotalStarCount += growAdvices[i].starCount;
			}
		}

		private bool CanBeShownInList(ConfGrowAdviceSystem system)
		{
			return true;
		}

		public bool CanJump(ModuleName module)
		{
			// Jumping to equipment quality, strengthen or refine needs at least one equipped item
			// in the troop.
			if (module == ModuleName.MODULE_EQUIP_QUALITY || module == ModuleName.MODULE_EQUIP_STRENGTHEN || module == ModuleName.MODULE_EQUIP_REFINE)//未装备要屏蔽提升资质/强化/精炼
			{
				List<long> equipList = Bean<EquipmentMan>.Instance.GetTroopEquipments();
				return equipList != null && equipList.Count > 0;
			}
			else if (module == ModuleName.MODULE_HERO_LEVELUP )//未招募要屏蔽英雄提升升级的跳转
			{
				var _lstHero = Bean<HeroMan>.Instance.GetTroopCache();
				// Requires more than one hero in the troop cache.
				return _lstHero != null && _lstHero.Count > 1;
			}
			else if (module == ModuleName.MODULE_TREASURE_STRENGTHEN || module == ModuleName.MODULE_TREASURE_REFINE)//未装备宝物要屏蔽强化精炼跳转
			{
				List<long> treasureList = Bean<TreasureMan>.Instance.GetTroopTreasures();
				return treasureList.Count > 0;
			}
			else
				return true;
		}

		private int CalcalateStarCount(ConfGrowAdviceSystem system)
		{
			// Scales progress to stars, caps the result at MAX_STAR, then truncates. Current 120
			// against expected 200 gives 5*120/200 = 3 stars; 300 against 200 gives 7.5, capped at
			// 5.
			return (int)Math.Min(MAX_STAR * moduleName2CurRecommendValue[system.module_name] / system.expected_value, MAX_STAR);
		}

		public void CommitGetFightPowerLevelAward()
		{
			// The request carries CurFightPowerLevel, and RecvFightPowerLevelAward runs when the
			// task finishes.
			TaskFightPowerLevelAward task = new TaskFightPowerLevelAward(CurFightPowerLevel);
			task.OnFinish(RecvFightPowerLevelAward);

			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void RecvFightPowerLevelAward(NetworkTask t)
		{
			TaskFightPowerLevelAward task = t as TaskFightPowerLevelAward;

			// Replies that are not accepted or carry no result are ignored, leaving the level
			// unchanged.
			if (task == null || !task.IsAccpeted)
				return;

			TaskFightPowerLevelAward.Result result = task.GetResult() as TaskFightPowerLevelAward.Result;
			if (result == null)
				return;

			// The tracker is started before the rewards are synced and stopped after, bracketing
			// the item changes.
			Bean<TrackerMan>.Instance.StartTrack();
			Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.costOrBonus);
			Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);

			// Advance to the next target if one exists; at the last level, stay there and mark all
			// levels complete.
			if (CurFightPowerLevel < Config.ReadFullDict<ConfGrowAdviceTarget>().Count)
			{
				CurFightPowerLevel++;
				completeAllFightLevels = false;
			}
			else
			{
				completeAllFightLevels = true;
			}

			UpdateCurRecommendValues();//为了应对切换账号时候的红点需求

			if (refresh != null)
				refresh();//刷新活动界面显示防止删除领取按钮
		}
	}
}
