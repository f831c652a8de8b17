/*
 * Decides which game modules are unlocked or visible for the current role, and tracks which ones
 * became unlocked since the last check. Rules come from per-module access config conditions: role
 * level, finished dungeon and task, VIP, faction and homeland main-building levels. Several
 * modules are overridden by live state or Lua calls, and a separate mask config turns features off
 * outright. OnInit caches the managers that the condition check reads and hooks the first role
 * login, which takes a baseline snapshot of unlocked modules. Later NewOpenedModules calls diff
 * against that snapshot, raise OnModuleOpened for each new module and store the new state, while
 * two formatters turn unmet conditions into localized text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL;

namespace CALTAVIA
{
    public class ModuleMan : Bean<ModuleMan>
    {
        /// <summary>
        /// Receives the text built by ShowModuleLockedPrompt. When this is null, no prompt is
        /// formatted at all.
        /// </summary>
        public FFAction<string> OnShowModuleLockedPrompt = null;

        /// <summary>
        /// Raised by NewOpenedModules once for each module that was unlocked since the previous
        /// baseline. CheckOpenedModules never raises it.
        /// </summary>
        public FFAction<ModuleName> OnModuleOpened;

        /// <summary>
        /// These mask flags read the function-mask config on every access. Nothing is cached here.
        /// </summary>
        public bool EidolonCoupleIsMask
        {
            get { return Config.accessfunctionmaskconst.disable_eidolon_couple; }
        }

        public bool ChatSpeechIsMask
        {
            get { return Config.accessfunctionmaskconst.disable_chat_speech; }
        }

        public bool ChatReportIsMask
        {
            get { return Config.accessfunctionmaskconst.disable_chat_report; }
        }

        public bool RoleInfoAboutIsMask
        {
            get { return Config.accessfunctionmaskconst.disable_roleinfo_about; }
        }

        public bool SummonCoinIsMask
        {
            get { return Config.accessfunctionmaskconst.disable_summon_coin; }
        }

        /// <summary>
        /// True only when the mask config has a modules list containing the module; a null list
        /// means nothing is masked. The next three checks follow the same rule for their own lists.
        /// </summary>
        public bool CheckModuleIsMask(ModuleName moduleName)
        {
            if (null != Config.accessfunctionmaskconst.modules && Config.accessfunctionmaskconst.modules.Contains(moduleName)) return true;
            return false;
        }

        public bool CheckDailyPlayTypeIsMask(DailyPlayType dailyType)
        {
            if (null != Config.accessfunctionmaskconst.dailyplaytypes && Config.accessfunctionmaskconst.dailyplaytypes.Contains(dailyType)) return true;
            return false;
        }

        public bool CheckTaskIsMask(int taskId)
        {
            if (null != Config.accessfunctionmaskconst.tasks && Config.accessfunctionmaskconst.tasks.Contains(taskId)) return true;
            return false;
        }

        public bool CheckFortuneIsMask(int activityId)
        {
            if (null != Config.accessfunctionmaskconst.activities && Config.accessfunctionmaskconst.activities.Contains(activityId)) return true;
            return false;
        }

        /// <summary>
        /// An entry masks only when both ids match. For example, an entry for stage 3, wormhole 2
        /// does not mask stage 3, wormhole 1. Null entries and a null array are skipped.
        /// </summary>
        public bool CheckWormHoleIsMask(int stageId, int wormHoleId)
        {
            if (null != Config.accessfunctionmaskconst.wormholes)
            {
                for (int i = 0, LMT = Config.accessfunctionmaskconst.wormholes.Length; i < LMT; ++i)
                {
                    ConfFunctionMaskConst.StageWormHole swh = Config.accessfunctionmaskconst.wormholes[i];
                    if (null != swh && swh.stage == stageId && swh.wormhole == wormHoleId) return true;
                }
            }
            return false;
        }

        public bool horizontalFold = true;

        /// <summary>
        /// Caches the role data and managers read by IsConditionAchieved, so that method depends on
        /// OnInit having run. It also empties the baseline and arms neverBackup, so the next
        /// basic-login success takes a fresh snapshot.
        /// </summary>
        public override void OnInit()
        {
            role = Singleton<DataRun>.Instance.role;
            dungeonMan = Bean<DungeonMan>.Instance;
            taskMan = Bean<TaskMan>.Instance;
            vipMan = Bean<VIPMan>.Instance;

            beforeOpenedModuleList.Clear();
            neverBackup = true;

            UserMan userMan = Bean<UserMan>.Instance;
            userMan.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
        }

        /// <summary>
        /// Runs on every basic-login success but acts only the first time after OnInit. It writes
        /// the current unlocked set straight into the baseline, so modules already open at login
        /// are not reported as new by NewOpenedModules.
        /// </summary>
        private void RecvRoleBasicLoginSuccess(NetRoleData obj)
        {
            if(neverBackup)
            {
                neverBackup = false;
                CheckOpenedModules(true);
            }
        }

        public void ShowModuleLockedPrompt(ModuleName module)
        {
            if (null != OnShowModuleLockedPrompt) OnShowModuleLockedPrompt(FormatModuleUnlockPrompt(module));
        }

        /// <summary>
        /// Returns the configured role level, or defaultValue when there is no config or no unlock
        /// condition. The eidolon module always returns defaultValue without reading config.
        /// </summary>
        public int GetModuleUnlockedLevel(ModuleName module, int defaultValue = 1)
        {
            if (module == ModuleName.MODULE_NAME_EIDOLON) return defaultValue;

            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            if(null != conf && null != conf.unlock_condition) return conf.unlock_condition.role_level;
            return defaultValue;
        }

        /// <summary>
        /// Returns 0 when there is no config or condition. This matches IsConditionAchieved, which
        /// treats a non-positive dungeon id as no requirement.
        /// </summary>
        public int GetModuleUnlockedDungeonId(ModuleName module)
        {
            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            if (null != conf && null != conf.unlock_condition) return conf.unlock_condition.finish_dungeon_id;
            return 0;
        }

        public int GetModuleIdByName(ModuleName module)
        {
            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            if(null != conf)
            {
                return conf.id;
            }
            return 0;
        }

        public int GetModuleUnlockedVipLevel(ModuleName module, int defaultValue = 0)
        {
            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            if (null != conf && null != conf.unlock_condition) return conf.unlock_condition.vip_level;
            return defaultValue;
        }

        public int GetModuleUnlockedFactionLevel(ModuleName module, int defaultValue = 1)
        {
            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            if (null != conf && null != conf.unlock_condition) return conf.unlock_condition.faction_level;
            return defaultValue;
        }

        /// <summary>
        /// A module with no access config or no unlock condition counts as unlocked; otherwise its
        /// condition must be met. Four modules then AND in a live check: owning at least one
        /// eidolon, one of two Lua cross-server states, or the web-navigation client version check.
        /// These checks can only narrow the config result.
        /// </summary>
        public bool IsModuleUnlocked(ModuleName module)
        {
            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            bool result = (null == conf || null == conf.unlock_condition) || IsConditionAchieved(conf.unlock_condition);
            if (module == ModuleName.MODULE_NAME_EIDOLON)
            {
                result &= Bean<EidolonMan>.Instance.EidolonCount > 0;
            }
            else if(module == ModuleName.MODULE_NAME_WILL_CROSS_SERVER)
            {
                result &= Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.CrossServerMan", "IsOpenDay");
            }
            else if(module == ModuleName.MODULE_NAME_CROSSED_SERVER)
            {
                result &= Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.CrossServerMan", "BossIsKilled");
            }
            else if (module == ModuleName.MODULE_NAME_WEB_NAVIGATION)
            {
                result &= Bean<WebNavigationMan>.Instance.IsClientVersionValidate();
            }
            return result;
        }

        /// <summary>
        /// Visibility reads visibie_condition, not the unlock condition. Eidolon and the two charge
        /// modules return from live state alone and never read config.
        /// </summary>
        public bool IsModuleVisible(ModuleName module)
        {
            if (module == ModuleName.MODULE_NAME_EIDOLON)
            {
                return Bean<EidolonMan>.Instance.EidolonCount > 0;
            }
            else if(module == ModuleName.MODUEL_NAME_CHARGE_GIFT_BAG)
            {
                return null != Bean<ChargeMan>.Instance.RecommendGiftbag;
            }
            else if(module == ModuleName.MODUEL_NAME_CHARGE_FIRST)
            {
                return Bean<ChargeMan>.Instance.GetChargeFirstRemainedTime() > 0;
            }

            // For the remaining modules, no config or no visibility condition means visible.
            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            bool result = (null == conf || null == conf.visibie_condition) || IsConditionAchieved(conf.visibie_condition);

            if(module == ModuleName.MODULE_NAME_WILL_CROSS_SERVER)
            {
                // Shown only while it is unlocked and the crossed-server module is not. Since the
                // crossed-server branch below needs that module unlocked, the two never report
                // visible together.
                return result && IsModuleUnlocked(ModuleName.MODULE_NAME_WILL_CROSS_SERVER) && !IsModuleUnlocked(ModuleName.MODULE_NAME_CROSSED_SERVER);
            }
            else if(module == ModuleName.MODULE_NAME_CROSSED_SERVER)
            {
                return result && IsModuleUnlocked(ModuleName.MODULE_NAME_CROSSED_SERVER);
            }
            else if (module == ModuleName.MODULE_NAME_WEB_NAVIGATION)
            {
                result &= Bean<WebNavigationMan>.Instance.IsClientVersionValidate();
            }
            return result;
        }

        /// <summary>
        /// Asks the Lua UI manager, passing the module as its integer value.
        /// </summary>
        public bool IsLuaModule(ModuleName module)
        {
            return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.Unity.UIMan", "IsLuaModule", (int)module);
        }

        /// <summary>
        /// Lua numbers arrive as double, so the first return value is cast through double to int; a
        /// Lua 3 arrives as 3.0 and yields 3. A null result or a non-number gives 0.
        /// </summary>
        public int NumOfNewIndicator(ModuleName module, int id = 0)
        {
            var ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ModuleMan", "NumOfNewIndicator", (int)module, id);
            return (null != ret && ret[0] is double) ? (int)(double)ret[0] : 0;
        }

		//主线玩法 主线奇遇活动红点
		public bool IfFirstMainFortuneNew()
		{
			// True only when the first Lua return value is a boolean true. A null result or any
			// other type gives false.
			var ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ModuleMan","NumOfFirstMainFortuneNew");
			return (null != ret && ret[0] is bool) && (bool)ret[0];
		}

        /// <summary>
        /// Same rule as IfFirstMainFortuneNew, using a different Lua function.
        /// </summary>
        public bool IfFirstMainFortuneForChargeNew()
        {
            var ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ModuleMan", "NumOfFirstMainFortuneForChargeNew");
            return (null != ret && ret[0] is bool) && (bool)ret[0];
        }

        /// <summary>
        /// Adds one localized line per unmet condition, in a fixed order: role level, dungeon,
        /// task, VIP, faction, homeland main building. The lines are merged by a template chosen by
        /// their count, with the module name as the last argument. Met conditions add nothing, and
        /// a module with no condition or all conditions met gets the "none" text. showDungeonName
        /// picks the dungeon's full name over its short name.
        /// </summary>
        public string FormatModuleUnlockPrompt(ModuleName module, bool showDungeonName = true)
        {
            // Both formatters reuse this buffer, so it is cleared first and the result is fully
            // built from it before returning.
            tempUnlockPrompts.Clear();

            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);

            if (null != conf && null != conf.unlock_condition)
            {
                if (conf.unlock_condition.role_level > 0)
                {
                    if (Bean<RoleMan>.Instance.GetLevel() < conf.unlock_condition.role_level) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.level", conf.unlock_condition.role_level.ToString()));
                }

                if (conf.unlock_condition.finish_dungeon_id > 0)
                {
                    ConfDungeon dungeon = Config.Get<ConfDungeon>(conf.unlock_condition.finish_dungeon_id, true);
                    if (!Bean<DungeonMan>.Instance.IsFinished(conf.unlock_condition.finish_dungeon_id))
                    {
                        if (showDungeonName)
                        {
                            tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.finish.dungeon", Locale.L(dungeon.name)));
                        }
                        else
                        {
                            tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.finish.dungeon", Locale.L(dungeon.short_name)));
                        }
                    }
                }

                if (conf.unlock_condition.finish_task_id > 0)
                {
                    ConfTask task = Config.Get<ConfTask>(conf.unlock_condition.finish_task_id, true);
                    if (!Bean<TaskMan>.Instance.IsTaskFinished(conf.unlock_condition.finish_task_id)) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.finish.task", Locale.L(task.name)));
                }

                if (conf.unlock_condition.vip_level > 0)
                {
                    if (Bean<VIPMan>.Instance.GetVIPLevel() < conf.unlock_condition.vip_level) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.vip.level", conf.unlock_condition.vip_level.ToString()));
                }

                if(conf.unlock_condition.faction_level > 0)
                {
                    // A line is added only for a decent faction member whose faction is below the
                    // level. A role that is not a decent member gets no line here, while
                    // IsConditionAchieved still counts the condition as unmet for that role.
                    if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction && Bean<LocalUserFactionMan>.Instance.MyFaction.Level < conf.unlock_condition.faction_level) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.faction.level", conf.unlock_condition.faction_level.ToString()));
                }

                if (conf.unlock_condition.homeland_main_level > 0)
                {
                    // Asks the Lua building manager whether the main building has reached the
                    // level. A false result adds the line with the raw level value.
                    if (!Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.HomeLandBuildingMan", "IsMainBuildingReachLevel", conf.unlock_condition.homeland_main_level))
                        tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.homeland.main.building.level", conf.unlock_condition.homeland_main_level));
                }
            }

            int count = tempUnlockPrompts.Count;
            if (count > 0)
            {
		        // A module may replace the whole list with its own locale key. This applies only
		        // when at least one condition is unmet and the key is non-empty.
		        if(null != conf && conf.use_specfic_unlock_prompt && !string.IsNullOrEmpty(conf.specfic_unlock_prompt_locale)) return Locale.L(conf.specfic_unlock_prompt_locale);
				// Templates cover one to four lines, and anything larger uses the five-line
				// template. With six condition kinds the count can reach six, in which case the
				// sixth line is left out.
				switch (count)
				{
					case 1:
				       // conf cannot be null here, because lines are only added inside the conf
				       // check above.
				       return Locale.L("ui.module.unlock.access.prompt.1", tempUnlockPrompts[0], conf.Name);
					case 2:
						return Locale.L("ui.module.unlock.access.prompt.2", tempUnlockPrompts[0], tempUnlockPrompts[1], conf.Name);
					case 3:
						return Locale.L("ui.module.unlock.access.prompt.3", tempUnlockPrompts[0], tempUnlockPrompts[1], tempUnlockPrompts[2], conf.Name);
					case 4:
						return Locale.L("ui.module.unlock.access.prompt.4", tempUnlockPrompts[0], tempUnlockPrompts[1], tempUnlockPrompts[2], tempUnlockPrompts[3], conf.Name);
					default:
						return Locale.L("ui.module.unlock.access.prompt.5", tempUnlockPrompts[0], tempUnlockPrompts[1], tempUnlockPrompts[2], tempUnlockPrompts[3], tempUnlockPrompts[4], conf.Name);
				}
			}

            return Locale.L("ui.module.unlock.access.none");
        }

        /// <summary>
        /// Walks the same conditions as FormatModuleUnlockPrompt but uses the short locale keys and
        /// the dungeon's short name. The module-name slot in each template gets an empty string.
        /// The homeland line keeps the full-length key. With formatAll false, only the first unmet
        /// line is shown.
        /// </summary>
        public string FormatModuleUnlockShortPrompt(ModuleName module, bool formatAll = true)
        {
            tempUnlockPrompts.Clear();

            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, false);

            if (null != conf && null != conf.unlock_condition)
            {
                if (conf.unlock_condition.role_level > 0)
                {
                    if (Bean<RoleMan>.Instance.GetLevel() < conf.unlock_condition.role_level) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.level.short", conf.unlock_condition.role_level.ToString()));
                }

                if (conf.unlock_condition.finish_dungeon_id > 0)
                {
                    ConfDungeon dungeon = Config.Get<ConfDungeon>(conf.unlock_condition.finish_dungeon_id, true);
                    if (!Bean<DungeonMan>.Instance.IsFinished(conf.unlock_condition.finish_dungeon_id)) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.finish.dungeon.short", Locale.L(dungeon.short_name)));
                }

                if (conf.unlock_condition.finish_task_id > 0)
                {
                    ConfTask task = Config.Get<ConfTask>(conf.unlock_condition.finish_task_id, true);
                    if (!Bean<TaskMan>.Instance.IsTaskFinished(conf.unlock_condition.finish_task_id)) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.finish.task.short", Locale.L(task.name)));
                }

                if (conf.unlock_condition.vip_level > 0)
                {
                    if (Bean<VIPMan>.Instance.GetVIPLevel() < conf.unlock_condition.vip_level) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.vip.level.short", conf.unlock_condition.vip_level.ToString()));
                }

                if (conf.unlock_condition.faction_level > 0)
                {
                    if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction && Bean<LocalUserFactionMan>.Instance.MyFaction.Level < conf.unlock_condition.faction_level) tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.faction.level.short", conf.unlock_condition.faction_level.ToString()));
                }

                if (conf.unlock_condition.homeland_main_level > 0)
                {
                    if (!Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.HomeLandBuildingMan", "IsMainBuildingReachLevel", conf.unlock_condition.homeland_main_level))
                        tempUnlockPrompts.Add(Locale.L("ui.module.unlock.access.homeland.main.building.level", conf.unlock_condition.homeland_main_level));
                }
            }

            int count = tempUnlockPrompts.Count;
            if (count > 0)
            {
                // Checks the short specific key, which is separate from the key the long formatter
                // checks.
                if(null != conf && conf.use_specfic_unlock_prompt && !string.IsNullOrEmpty(conf.specfic_unlock_prompt_short_locale)) return Locale.L(conf.specfic_unlock_prompt_short_locale);
                else
                {
                    if(formatAll)
                    {
                        switch (count)
                        {
                            case 1:
                                return Locale.L("ui.module.unlock.access.prompt.1", tempUnlockPrompts[0], "");
                            case 2:
                                return Locale.L("ui.module.unlock.access.prompt.2", tempUnlockPrompts[0], tempUnlockPrompts[1], "");
                            case 3:
                                return Locale.L("ui.module.unlock.access.prompt.3", tempUnlockPrompts[0], tempUnlockPrompts[1], tempUnlockPrompts[2], "");
                            case 4:
                                return Locale.L("ui.module.unlock.access.prompt.4", tempUnlockPrompts[0], tempUnlockPrompts[1], tempUnlockPrompts[2], tempUnlockPrompts[3], "");
                            default:
                                return Locale.L("ui.module.unlock.access.prompt.5", tempUnlockPrompts[0], tempUnlockPrompts[1], tempUnlockPrompts[2], tempUnlockPrompts[3], tempUnlockPrompts[4], "");
                        }
                    }
                    // Reached only when formatAll is false. For example, if both the level and VIP
                    // conditions are unmet, only the level line is shown.
                    return Locale.L("ui.module.unlock.access.prompt.1", tempUnlockPrompts[0], "");
                }
            }

            // Returned when the module has no config or no condition, or when every condition is
            // met.
            return Locale.L("ui.module.unlock.access.none.short");
        }

        public bool IsModuleOpenShowing = false;

        /// <summary>
        /// Rebuilds afterOpenedModuleList from every access config entry whose unlock condition is
        /// absent or met. Eidolon goes through IsModuleUnlocked so its eidolon-count rule applies,
        /// but the cross-server and web-navigation checks of IsModuleUnlocked are not applied here.
        /// With backupImmediately, this set also becomes the baseline, which is how the first login
        /// keeps already-open modules from being reported as new.
        /// </summary>
        public void CheckOpenedModules(bool backupImmediately = false)
        {
            afterOpenedModuleList.Clear();

            var enumerator = Config.accesscontrols.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
				if(enumerator.Current.module == ModuleName.MODULE_NAME_EIDOLON)
				{
					if(IsModuleUnlocked(enumerator.Current.module)) afterOpenedModuleList.Add(enumerator.Current.module);
				}
				else if (null == enumerator.Current.unlock_condition || IsConditionAchieved(enumerator.Current.unlock_condition))
				{
					afterOpenedModuleList.Add(enumerator.Current.module);
				}
			}

			if (backupImmediately) CopyAfterToBefore();
      	}

        /// <summary>
        /// Diffs the fresh unlocked set against the baseline. Each module present now but absent
        /// before is collected and raised through OnModuleOpened, and then the fresh set becomes
        /// the baseline. A module is therefore reported once per transition; one that relocks and
        /// unlocks again is reported again. The returned list is a reused field that the next call
        /// clears, so callers that keep it must copy it.
        /// </summary>
        public List<ModuleName> NewOpenedModules()
        {
            CheckOpenedModules();

            newOpenedModuleList.Clear();

            var enumerator = afterOpenedModuleList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!beforeOpenedModuleList.Contains(enumerator.Current))
                {
                    newOpenedModuleList.Add(enumerator.Current);
				    if(null != OnModuleOpened)
					{
						OnModuleOpened(enumerator.Current);
					}
                }
            }

            // The baseline is replaced only after every new module has been reported.
            CopyAfterToBefore();

            return newOpenedModuleList;
        }

        /// <summary>
        /// Copies element by element into the existing baseline list rather than sharing the
        /// reference. This keeps the two lists separate, so the next CheckOpenedModules clear of
        /// the after-list leaves the baseline intact.
        /// </summary>
        private void CopyAfterToBefore()
        {
            beforeOpenedModuleList.Clear();
            var enumerator = afterOpenedModuleList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                beforeOpenedModuleList.Add(enumerator.Current);
            }
        }

        /// <summary>
        /// Every requirement must hold. A non-positive dungeon, task, VIP, faction or homeland
        /// value means no requirement, and role level is always compared, so a role_level of 0
        /// always passes. For example, role_level 10 and vip_level 0 pass for a level-12 role
        /// without reading VIP. A faction requirement fails for a role that is not a decent faction
        /// member.
        /// </summary>
        public bool IsConditionAchieved(ConfAccess.ConfCondition conditon)
        {
            return (role.level >= conditon.role_level
            && (conditon.finish_dungeon_id <= 0 || dungeonMan.IsFinished(conditon.finish_dungeon_id))
            && (conditon.finish_task_id <= 0 || taskMan.IsTaskFinished(conditon.finish_task_id))
            && (conditon.vip_level <= 0 || vipMan.GetVIPLevel() >= conditon.vip_level)
            && (conditon.faction_level <= 0 || (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction && Bean<LocalUserFactionMan>.Instance.MyFaction.Level >= conditon.faction_level))
            && (conditon.homeland_main_level <= 0 || Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.HomeLandMan", "IsMainBuildingReachLevel", conditon.homeland_main_level))
            );
        }

        /// <summary>
        /// Returns the same lookup every method here uses. Callers above treat a null result as no
        /// config.
        /// </summary>
        public ConfAccess GetModuleCondition(ModuleName module)
        {
            return Config.Get_E<ModuleName, ConfAccess>(module, false);
        }

        /// <summary>
        /// Set in OnInit for IsConditionAchieved; null before that.
        /// </summary>
        private DataRoleRun role;
        private DungeonMan dungeonMan;
        private TaskMan taskMan;
        private VIPMan vipMan;

        /// <summary>
        /// True from OnInit until the first basic-login success takes the baseline snapshot.
        /// </summary>
        private bool neverBackup = true;
        /// <summary>
        /// Baseline of unlocked modules that NewOpenedModules diffs against.
        /// </summary>
        private List<ModuleName> beforeOpenedModuleList = new List<ModuleName>();
        /// <summary>
        /// Latest unlocked set, rebuilt by each CheckOpenedModules call.
        /// </summary>
        private List<ModuleName> afterOpenedModuleList = new List<ModuleName>();
        /// <summary>
        /// Buffer returned by NewOpenedModules and cleared on each call.
        /// </summary>
        private List<ModuleName> newOpenedModuleList = new List<ModuleName>();
        /// <summary>
        /// Scratch list of requirement lines shared by the two prompt formatters.
        /// </summary>
        private List<string> tempUnlockPrompts = new List<string>();
    }
}
