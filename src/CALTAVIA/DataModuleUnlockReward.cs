/*
 * Wraps one module-unlock reward config and derives its display text and unlock state from it. The
 * constructor reduces the config's unlock condition to a bit mask of the requirements it has.
 * ExtractMostImportantBit then picks the single active method from that mask, preferring dungeon
 * progress over role level. ConvertUnlockMethodType rebuilds the mask from only the requirements a
 * probe reports as still unmet, so the probe, range and condition-text methods all follow the
 * updated method. Lock state is read from ModuleMan, and Acquired is set only by callers.
 */
using UnityEngine;
using System;

namespace CALTAVIA {
	public class DataModuleUnlockReward {
		/// <summary>
		/// Flag values let both requirements sit in one mask; a config needing both gives RoleLevel
		/// | DungeonProgress = 3.
		/// </summary>
		[Flags]
		public enum UnlockMethod {
			None = 0,
			RoleLevel = 1,
			DungeonProgress = 2,
		}
		public ConfAccess Conf { get; private set; }
		/// <summary>
		/// The single method the rest of the class acts on; None means no requirement is tracked.
		/// </summary>
		UnlockMethod unlockMethod;
		/// <summary>
		/// Holds every requirement present at construction, or after conversion every requirement
		/// still unmet; both paths rebuild it from None.
		/// </summary>
		UnlockMethod unlockMethodMask;

		public UnlockMethod Method { get { return unlockMethod; } }
		public int Ordinal { get; set; }
		public string Name {
			get {
				return Conf == null ? string.Empty : Locale.L(Conf.name);
			}
		}
		public string Icon { get { return Conf == null ? string.Empty : Conf.icon; } }
		public string ConditionText { get { return GetConditionText(false); } }
		public string FullConditionText { get { return GetConditionText(true); } }
		public string Description { get { return Conf == null ? string.Empty : Locale.L(Conf.preview_desc); } }
		public ConfBonus[] Bonuses { get { return Conf == null ? null : Conf.unlock_rewards; } }
		/// <summary>
		/// Conf cannot be null once the constructor returns, so in practice the result comes from
		/// ModuleMan's unlock state for the config's module.
		/// </summary>
		public bool Locked { get { return Conf == null ? true : !Bean<ModuleMan>.Instance.IsModuleUnlocked(Conf.module); } }
		/// <summary>
		/// Available means unlocked but not yet acquired.
		/// </summary>
		public bool Available { get { return !Locked && !Acquired; } }
		public bool Acquired { get; set; }

		public DataModuleUnlockReward(ConfAccess config) {
			if (config == null) {
				throw new ArgumentNullException("config");
			}
			Conf = config;
			unlockMethodMask = UnlockMethod.None;

			if (Conf.unlock_condition == null) {
				unlockMethod = UnlockMethod.None;
			}
			else {
				// A positive id or level marks a requirement as present; zero or negative means
				// none. Example: finish_dungeon_id 105 and role_level 20 give mask 3 and method
				// DungeonProgress.
				if (config.unlock_condition.finish_dungeon_id > 0)
					AddFlag(ref unlockMethodMask, UnlockMethod.DungeonProgress);
				if (Conf.unlock_condition.role_level > 0)
					AddFlag(ref unlockMethodMask, UnlockMethod.RoleLevel);

				unlockMethod = ExtractMostImportantBit();
			}
		}

		/// <summary>
		/// Checks only the active method. Dungeon progress needs the current dungeon id to be
		/// strictly past the required one; role level needs the level reached or exceeded. Method
		/// None gives false.
		/// </summary>
		public bool IsPartiallyUnlocked(ModuleUnlockProbeParams probeParams) {
			if (Conf == null || Conf.unlock_condition == null)
				return false;

			else if (unlockMethod == UnlockMethod.DungeonProgress) {
				return probeParams.CurrentDungeonId > Conf.unlock_condition.finish_dungeon_id;
			}
			else if (unlockMethod == UnlockMethod.RoleLevel) {
				return probeParams.CurrentRoleLevel >= Conf.unlock_condition.role_level;
			}
			return false;
		}

		// 检查条件是否在指定的探测范围内
		public bool IsWithinProbeRange(ModuleUnlockProbeParams probeParams) {
			// Both range checks test whether the requirement lies between the current and probed
			// values. The dungeon check includes the current dungeon, because a dungeon only
			// counts as met once the current id is past it.
			if (Conf == null) {
				return false;
			}
			else if (unlockMethod == UnlockMethod.RoleLevel) {
				return IsRoleLevelConditionsWithinRange(probeParams);
			} else if (unlockMethod == UnlockMethod.DungeonProgress) {
				return IsDungeonConditionsWithinRange(probeParams);
			}
			return false;
		}

		// 根据探测级别转换条件类型
		// 例如，如果探测级别在关卡之上而角色级别以下，则关卡成就条件应该变为“角色等级”条件类型
		public void ConvertUnlockMethodType(ModuleUnlockProbeParams probeParams) {
			if (Conf == null || Conf.unlock_condition == null)
				return;

			// Starting from None drops requirements already met, so a config whose conditions are
			// all met ends with method None. Example: dungeon 105 with current dungeon 106, and
			// level 20 with current level 15, leaves only RoleLevel.
			this.unlockMethodMask = UnlockMethod.None;

			if (Conf.unlock_condition.finish_dungeon_id > 0 && !IsDungeonConditionsMet(probeParams))
				AddFlag(ref this.unlockMethodMask, UnlockMethod.DungeonProgress);

			if (Conf.unlock_condition.role_level > 0 && !IsRoleLevelConditionsMet(probeParams))
				AddFlag(ref this.unlockMethodMask, UnlockMethod.RoleLevel);

			this.unlockMethod = ExtractMostImportantBit();
		}

		/// <summary>
		/// Dungeon progress wins when both bits are set because it is tested first; swapping the
		/// tests would change which condition is checked and shown.
		/// </summary>
		UnlockMethod ExtractMostImportantBit() {
			if (CheckFlag(unlockMethodMask, UnlockMethod.DungeonProgress)) {
				return UnlockMethod.DungeonProgress;
			}
			else if (CheckFlag(unlockMethodMask, UnlockMethod.RoleLevel)) {
				return UnlockMethod.RoleLevel;
			}
			return UnlockMethod.None;
		}

		void AddFlag(ref UnlockMethod mask, UnlockMethod flag) {
			mask |= flag;
		}

		bool CheckFlag(UnlockMethod mask, UnlockMethod flag) {
			// Only called with single non-zero flags; with None the test would always be true.
			return (mask & flag) == flag;
		}

		bool IsDungeonConditionsWithinRange(ModuleUnlockProbeParams probeParams) {
			int requiredDungeonId = Conf.unlock_condition.finish_dungeon_id;
			// Example: required 105, current 100 and probe 110 give true; required 99 gives false
			// because it is behind the current dungeon.
			return requiredDungeonId >= probeParams.CurrentDungeonId && requiredDungeonId <= probeParams.ProbeDungeonId;
		}

		bool IsRoleLevelConditionsWithinRange(ModuleUnlockProbeParams probeParams) {
			int requiredRoleLevel = Conf.unlock_condition.role_level;
			// The current level is excluded because it already meets the condition: required 20
			// with current 20 gives false.
			return requiredRoleLevel > probeParams.CurrentRoleLevel && requiredRoleLevel <= probeParams.ProbeRoleLevel;
		}

		bool IsDungeonConditionsMet(ModuleUnlockProbeParams probeParams) {
			// Strictly below, matching the dungeon test in IsPartiallyUnlocked.
			return Conf.unlock_condition.finish_dungeon_id < probeParams.CurrentDungeonId;
		}

		bool IsRoleLevelConditionsMet(ModuleUnlockProbeParams probeParams) {
			return Conf.unlock_condition.role_level <= probeParams.CurrentRoleLevel;
		}

		/// <summary>
		/// The text follows the active method, so calling it after ConvertUnlockMethodType can give
		/// a different string.
		/// </summary>
		string GetConditionText(bool longVersion) {
			string conditionText = string.Empty;
			if (Conf == null || Conf.unlock_condition == null) {
				return conditionText;
			}

			switch (unlockMethod) {
				case UnlockMethod.DungeonProgress:
					ConfDungeon dungeon = Config.Get<ConfDungeon>(Conf.unlock_condition.finish_dungeon_id);
					// A missing dungeon row leaves the text empty.
					if (dungeon != null) {
						// The long form adds the level only when it is above 1, so a level-1
						// requirement is not mentioned.
						if (longVersion && Conf.unlock_condition.role_level > 1) {
							conditionText = Locale.L("ui.module_unlock_reward.condition.dungeon_and_role_level",
									Locale.L(dungeon.short_name), Conf.unlock_condition.role_level);
						}
						else {
							conditionText = Locale.L("ui.module_unlock_reward.condition.dungeon", Locale.L(dungeon.short_name));
						}
					}
					break;
				case UnlockMethod.RoleLevel:
					conditionText = Locale.L("ui.module_unlock_reward.condition.role_level", Conf.unlock_condition.role_level);
					break;
				// With no tracked requirement, only the eidolon and title modules get a fixed
				// text; every other module returns empty.
				case UnlockMethod.None:
					if (Conf.module == ModuleName.MODULE_NAME_EIDOLON)
						conditionText = Locale.L("ui.module_unlock_reward.condition.eidolon");
					else if (Conf.module == ModuleName.MODULE_NAME_TITLE)
						conditionText = Locale.L("ui.module_unlock_reward.condition.title");
					break;
			}

			return conditionText;
		}
	}
}
