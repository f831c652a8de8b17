/*
 * Decides whether each configured daily play is open right now, counts how many times each was
 * played today, and counts hint badges for the daily-play entry. Per-day state lives in the shared
 * DataRun.dailyPlay object: it is loaded on role login and cleared on logout, and its play counts
 * are emptied by an across-day callback registered at login. Every unlock check needs the module
 * unlocked, the current date inside the configured range and a matching weekday, then the time of
 * day inside the configured window. A low-level exception allows a non-matching weekday. ShowHint
 * builds on that unlock check and delegates per play type to other managers, and
 * DailyPlayTotalHints sums the hints over all configs.
 */
using System;
using System.Text;

namespace CALTAVIA
{
    /// <summary>
    /// 今日玩法，如通天塔、竞技场等
    /// </summary>
    public class DailyPlayMan : Bean<DailyPlayMan>
    {
        /// <summary>
        /// Invoked by UpdatePlayTimes with the play id after every count change.
        /// </summary>
        public FFAction<int> OnDailyPlayTimesChanged;
        /// <summary>
        /// The DataRun.dailyPlay object captured in OnInit. Login writes into that same object
        /// through the singleton.
        /// </summary>
        private DataDailyPlayRun cachedData;
        /// <summary>
        /// Id returned by TimeMan for the across-day callback. It is 0 when nothing is registered
        /// and is compared in RefreshDataStatus.
        /// </summary>
        private int refreshTimeEventUID;

        public override void OnInit()
        {
            base.OnInit();
            this.cachedData = Singleton<DataRun>.Instance.dailyPlay;
            // Subscribed once in OnInit, so these handlers run for every login and logout in the
            // session.
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += this.RecvRoleLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += this.RecvRoleLogout;
        }

        private void RecvRoleLoginSuccess(NetRoleData role)
        {
            Singleton<DataRun>.Instance.dailyPlay.SetData(role.dailyPlay);
            // Registered on each login and removed on logout, so each session has its own id.
            this.refreshTimeEventUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(this.RefreshDataStatus, false);
        }

        private void RecvRoleLogout()
        {
            // Clears all cached daily data. The id is reset to 0 after unregistering so that a
            // stale callback id no longer matches.
            this.cachedData.Clear();
            Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(this.refreshTimeEventUID);
            this.refreshTimeEventUID = 0;
        }
        /// <summary>
        /// 刷新数据的状态(跨天刷新)
        /// </summary>
        /// <param name="uid"></param>
        private void RefreshDataStatus(int uid)
        {
            // Only this manager's own registration clears data. Only the play-count dictionary is
            // emptied; the first-login fields are left as they are.
            if(uid == this.refreshTimeEventUID)
            {
                if(this.cachedData != null && this.cachedData.playTimesDict != null)
                {
                    this.cachedData.playTimesDict.Clear();
                }
            }
        }

        /// <summary>
        /// 检测（启服玩家）限定模式玩法是否已解锁，目前只用于判断此玩法是否是即将开始
        /// 如果此玩法是限定模式的玩法，且当前日期处于该模式下，则已解锁
        /// </summary>
        public bool IsDailyPlayUnlocked(DailyPlayType dailyPlayType)
        {
            // True as soon as any config of the given type passes the config-level check. False
            // when no config has that type.
            var dailyPlayDict = Config.ReadFullDict<ConfDailyPlay>();
            if(dailyPlayDict != null && dailyPlayDict.Keys != null)
            {
                foreach(var item in dailyPlayDict.Values)
                {
                    if(item.play_type == dailyPlayType && this.IsDailyPlayUnlocked(item))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检测（启服玩家）每日玩法是否已解锁
        /// 包括受功能开放限制的以及受日期范围限定的
        /// </summary>
        public bool IsDailyPlayUnlocked(ConfDailyPlay conf)
        {
            // Checks run in order: module unlocked, then begin_date ≤ now < end_date, then the
            // weekday. A matching weekday leaves only the half-open time window [begin_time,
            // end_time) to decide. On another weekday, a player whose first login level today was
            // below the module's unlock level may still enter within the window, but only if that
            // first login was recorded today.
            if(conf == null)
                return false;

            // 功能开发验证
            if(!Bean<ModuleMan>.Instance.IsModuleUnlocked(conf.module))
                return false;

            var now = Bean<TimeMan>.Instance.Now;
            long timeOfDay = Bean<TimeMan>.Instance.TimeOfDay(now);

            // 限定模式验证
            if(Bean<TimeMan>.Instance.IsNoLaterThan(conf.begin_date, now) && Bean<TimeMan>.Instance.IsEarlierThan(now, conf.end_date))
            {
                // May be null when the module has no access config, and then the low-level
                // exception is skipped.
                ConfAccess comfirmAccess = Config.Get_E<ModuleName, ConfAccess>(conf.module);
                if(TaskMan.DayOfWeekCompatible(conf.days_of_week, Bean<TimeMan>.Instance.DayOfWeek(now)))
                {
                    // Half-open window. If begin_time parses to 10 and end_time to 20 in
                    // TimeOfDay's units, then 10 is open and 20 is closed.
                    if(TimeUtil.ParseFormattedTimeSpan(conf.begin_time) <= timeOfDay && timeOfDay < TimeUtil.ParseFormattedTimeSpan(conf.end_time))
                        return true;
                }
                else if(comfirmAccess != null && this.cachedData.firstLoginLevelOfToday < comfirmAccess.unlock_condition.role_level)
                {
                    // The stored first-login date must equal the start of today, so the exception
                    // lapses once the day changes.
                    if(this.cachedData.firstLoginDateOfToday == Bean<TimeMan>.Instance.BeginningOfToday())
                    {
                        if(TimeUtil.ParseFormattedTimeSpan(conf.begin_time) <= timeOfDay && timeOfDay < TimeUtil.ParseFormattedTimeSpan(conf.end_time))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 可个别玩法特殊判断（可扩展）
        /// </summary>
        /// <param name="dailyPlayId"></param>
        /// <param name="desc">提示语</param>
        public bool IsDailyPlayUnlockedSpecially(int dailyPlayId, out string desc)
        {
            // Set empty first so that desc is defined on every return path.
            desc = string.Empty;
            var conf = Config.Get<ConfDailyPlay>(dailyPlayId);
            if(conf == null)
                return false;
            // Both the text and the result come from HeroTrialMan.
            if(conf.play_type == DailyPlayType.HeroTrial)
            {
                desc = Bean<HeroTrialMan>.Instance.GetDailyPlayIconDes();
                return Bean<HeroTrialMan>.Instance.IsDailyPlayOpenninig();
            }
            if(conf.play_type == DailyPlayType.Tournament)
            {
                // The tournament is gated only while its module is masked. Otherwise it counts as
                // unlocked with an empty desc.
                if(Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_TOP_TOURNAMENT))
                {
                    desc = Bean<TournamentMan>.Instance.GetTournamentLockDesc();
                    return Bean<TournamentMan>.Instance.IsUnlocked();
                }
                return true;
            }
            if(conf.play_type == DailyPlayType.ServerBattle)
            {
                // The unlock date comes from the Lua side. A negative remaining time selects the
                // no-season text; otherwise the remaining time is formatted into the prompt. The
                // returned flag comes from a separate Lua call, not from leftTime.
                var unlockDate = (long)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.ServerBattleMan", "GetUnlockDate");
                var leftTime = Bean<TimeMan>.Instance.TillThen(unlockDate);
                desc = leftTime < 0 ? Locale.L("ui.server.battle.seaon.is.null") : Locale.L("ui.remaining.open.time", TimeUtil.FormatTimeSpanDetailSecondSignificant(leftTime));
                return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ServerBattleMan", "IsUnlocked");
            }
            // Play types without a special rule count as unlocked.
            return true;
        }

        /// <summary>
        /// 每日玩法是否已解锁(日期+功能开放限制), desc:是否开放
        /// </summary>
        public bool IsDailyPlayUnlocked(int dailyPlayId, out string desc)
        {
            // Applies the same rules as IsDailyPlayUnlocked(conf) but also fills desc. A locked
            // module gives the module's unlock prompt. A weekday mismatch with no low-level
            // exception gives the list of play days. Every other failure gives the generic
            // date-condition text, which covers being outside the date range or outside the time
            // window.
            desc = string.Empty;
            var dailyPlay = Config.Get<ConfDailyPlay>(dailyPlayId);
            if (dailyPlay == null)
                return false;

            //功能开放验证
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(dailyPlay.module))
            {
                desc = Bean<ModuleMan>.Instance.FormatModuleUnlockShortPrompt(dailyPlay.module);
                return false;
            }

            var now = Bean<TimeMan>.Instance.Now;
            var timeOfDay = Bean<TimeMan>.Instance.TimeOfDay(now);
            //date
            if (Bean<TimeMan>.Instance.IsNoLaterThan(dailyPlay.begin_date, now) && Bean<TimeMan>.Instance.IsEarlierThan(now, dailyPlay.end_date))
            {
                ConfAccess comfirmAccess = Config.Get_E<ModuleName, ConfAccess>(dailyPlay.module);
                if (TaskMan.DayOfWeekCompatible(dailyPlay.days_of_week, Bean<TimeMan>.Instance.DayOfWeek(now)))
                {
                    if (TimeUtil.ParseFormattedTimeSpan(dailyPlay.begin_time) <= timeOfDay && timeOfDay < TimeUtil.ParseFormattedTimeSpan(dailyPlay.end_time))
                        return true;
                }
                else if (comfirmAccess != null && cachedData.firstLoginLevelOfToday < comfirmAccess.unlock_condition.role_level)
                {
                    if (cachedData.firstLoginDateOfToday == Bean<TimeMan>.Instance.BeginningOfToday())
                    {
                        if (TimeUtil.ParseFormattedTimeSpan(dailyPlay.begin_time) <= timeOfDay && timeOfDay < TimeUtil.ParseFormattedTimeSpan(dailyPlay.end_time))
                            return true;
                    }
                }
                else
                {
                    desc = GetPlayDateDescription(dailyPlay);
                    return false;
                }
            }

            desc = Locale.L("dailydungeon_date_condition");
            return false;
        }

        /// <summary>
        /// 获得每日玩法剩余的可玩次数
        /// </summary>
        public int GetRemainPlayTimes(ConfDailyPlay conf)
        {
            // Remaining plays are play_times minus the plays used, floored at 0. For example, 3
            // allowed and 5 used gives 0, and a play with no entry gives the full play_times.
            if(conf == null)
                return 0;
            if(this.cachedData.playTimesDict.ContainsKey(conf.id))
            {
                return Math.Max(0, conf.play_times - this.cachedData.playTimesDict[conf.id]);
            }
            return conf.play_times;
        }

        /// <summary>
        /// 根据配置，获得玩法描述
        /// </summary>
        private string GetPlayDateDescription(ConfDailyPlay conf)
        {
            if (conf == null)
                return string.Empty;

            // The pooled builder is reset to length 0 because a reused instance may still hold
            // text. It is returned to the pool only after the result string has been built.
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            bool isFirstTime = true;
            // i runs from 1 to 7, and i % 7 turns 7 into 0, so Monday (1) is listed first and
            // Sunday (0) last. A play on Monday and Sunday yields week.1, the split text, then
            // week.0.
            for (int i = 1; i < 8; i++)
            {
                if (TaskMan.DayOfWeekCompatible(conf.days_of_week, (System.DayOfWeek)(i % 7)))
                {
                    if (isFirstTime)
                        isFirstTime = false;
                    else
                    {
                        sb.Append(Locale.L("dailydungeon.split"));
                    }
                    sb.Append(Locale.L("dailydungeon.week." + (i%7).ToString()));
                }
            }
            var result = Locale.L("dailydungeon.play_date", sb.ToString());
            ObjectPool<StringBuilder>.Dealloc(sb);
            return result;
        }

        public bool IsDailyDungeonLevelEnough(ConfDailyDungeon conf)
        {
            // Compares the role level with the module's unlock level directly, rather than asking
            // IsModuleUnlocked as the methods below do.
            return conf != null && Bean<RoleMan>.Instance.GetLevel() >= Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(conf.module);
        }

        /// <summary>
        /// 每日副本的模块是否解锁
        /// </summary>
        public bool IsDailyDungeonUnlocked(ConfDailyDungeon conf)
        {
            return conf != null && Bean<ModuleMan>.Instance.IsModuleUnlocked(conf.module);
        }

        /// <summary>
        /// 每日副本的模块是否解锁
        /// </summary>
        public bool IsDailyDungeonUnlocked(ConfDailyDungeon conf, out string desc)
        {
            desc = string.Empty;
            if(conf == null)
                return false;
            // The module prompt is filled even when the module is already unlocked.
            desc = Bean<ModuleMan>.Instance.FormatModuleUnlockShortPrompt(conf.module);
            return Bean<ModuleMan>.Instance.IsModuleUnlocked(conf.module);
        }

        /// <summary>
        /// 根据副本id，检测其是否是每日副本
        /// 剧情副本除外
        /// </summary>
        public bool IsDailyDungeon(int dungeonId)
        {
            // Linear scan over every daily dungeon config; the first match returns true.
            var dungeons = Config.ReadFullDict<ConfDailyDungeon>();
            if(dungeons == null)
                return false;
            foreach(var dungeon in dungeons.Values)
            {
                if(dungeon != null && dungeon.dungeon_id == dungeonId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据配置，转换成翻倍类型
        /// </summary>
        public ConfFortuneDoubleAward.DoubleAwardType SwitchDoubleAwardType(ConfDailyPlay conf)
        {
            if(conf != null)
                return this.SwitchDoubleAwardType(conf.play_type);
            // A null config maps to NONE.
            return ConfFortuneDoubleAward.DoubleAwardType.NONE;
        }

        /// <summary>
        /// 根据配置，转换成翻倍类型
        /// </summary>
        public ConfFortuneDoubleAward.DoubleAwardType SwitchDoubleAwardType(DailyPlayType dailyPlayType)
        {
            switch(dailyPlayType)
            {
                case DailyPlayType.Arena:
                    return ConfFortuneDoubleAward.DoubleAwardType.ARENA;
                case DailyPlayType.Tower:
                    return ConfFortuneDoubleAward.DoubleAwardType.PLAYTOWER;
                case DailyPlayType.BountyMission:
                    return ConfFortuneDoubleAward.DoubleAwardType.BOUNTY_MISSION;
                case DailyPlayType.HeroTrial:
                    return ConfFortuneDoubleAward.DoubleAwardType.HEROTRIAL;
                case DailyPlayType.TeamDungeon:
                    return ConfFortuneDoubleAward.DoubleAwardType.TEAM_DUNGEOM;
            }
            // Any play type not listed above gets no double-award type.
            return ConfFortuneDoubleAward.DoubleAwardType.NONE;
        }

        /// <summary>
        /// 根据玩法id，更新其每日玩的数目
        /// </summary>
        public void UpdatePlayTimes(int dailyPlayId, int count = 1)
        {
            // Adds count to an existing entry; a missing entry starts at count. The event fires
            // even when count is 0.
            if(this.cachedData.playTimesDict.ContainsKey(dailyPlayId))
            {
                this.cachedData.playTimesDict[dailyPlayId] += count;
            }
            else
            {
                this.cachedData.playTimesDict[dailyPlayId] = count;
            }
            if(this.OnDailyPlayTimesChanged != null)
            {
                this.OnDailyPlayTimesChanged(dailyPlayId); 
            }
        }

        /// <summary>
        /// 每日玩法总计消息
        /// </summary>
        public int DailyPlayTotalHints()
        {
            // Counts the configs for which ShowHint is true. Each DailyDungeon config it visits
            // also rewrites currentDailyDungeons as a side effect.
            int num = 0;
            var dailyPlayDict = Config.ReadFullDict<ConfDailyPlay>();
            if (dailyPlayDict != null && dailyPlayDict.Keys != null)
            {
                foreach (var item in dailyPlayDict.Values)
                {
                    if (this.ShowHint(item))
                    {
                        num++;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// 用于测试消息是否正常显示
        /// </summary>
        public void DailyPlayHintTest()
        {
            // Only logs the play types that would show a hint; no state is changed.
            var dailyPlayDict = Config.ReadFullDict<ConfDailyPlay>();
            if (dailyPlayDict != null && dailyPlayDict.Keys != null)
            {
                foreach (var item in dailyPlayDict.Values)
                {
                    if (this.ShowHint(item))
                    {
                        LogMan.Warning("{0}存在红点", item.play_type);
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否显示消息
        /// </summary>
        public bool ShowHint(ConfDailyPlay conf)
        {
            // The unlock check gates every play type before its own hint rule runs.
            if (!this.IsDailyPlayUnlocked(conf))
                return false;

            switch(conf.play_type)
            {
                case DailyPlayType.Arena:
                    return Bean<TrialMan>.Instance.GetArenaPromptCount() > 0;
                case DailyPlayType.BountyMission:
                    return (Bean<TrialMan>.Instance.BountyMission as TrialBountyMissionModule).CanPlay;
                case DailyPlayType.TeamDungeon:
                    return Bean<TeamDungeonMan>.Instance.NumOfNewIndicator() > 0;
                case DailyPlayType.Tower:
                    return Bean<TrialMan>.Instance.GetTowerPromptCount() > 0;
                case DailyPlayType.TreasurePlunder:
                    return Bean<TreasurePlunderMan>.Instance.ShowHint;
                case DailyPlayType.DailyDungeon:
                {
                    // SetDailyDungeons(conf.id) fills currentDailyDungeons for this play before
                    // the loop. A hint shows if any of those entries passes DailyDungeonShowHint.
                    Singleton<DataRun>.Instance.dailyPlay.SetDailyDungeons(conf.id);
                    for(int i = 0; i < Singleton<DataRun>.Instance.dailyPlay.currentDailyDungeons.Count; i++)
                    {
                        var item = Singleton<DataRun>.Instance.dailyPlay.currentDailyDungeons[i];
                        if(this.DailyDungeonShowHint(item))
                            return true;
                    }
                    return false;
                }
                case DailyPlayType.Farm:
                    return Bean<FarmMan>.Instance.GetReadyOrHarvestCount() + Bean<FarmMan>.Instance.GetFarmSkillCouldBuyCount() > 0;
                case DailyPlayType.TradeCard:
                    return Bean<TradeCardMan>.Instance.CheckBonusIsExchange();
                case DailyPlayType.HeroTrial:
                    return Bean<HeroTrialMan>.Instance.NeedShowHint();
                case DailyPlayType.Tournament:
                    // While the tournament module is masked, only the C# manager's hint counts.
                    // Otherwise the Lua top-tournament hint can also turn it on.
                    if (Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_TOP_TOURNAMENT))
                        return Bean<TournamentMan>.Instance.ShowHint();
                    else
                        return Bean<TournamentMan>.Instance.ShowHint() || Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.TopTournamentMan", "ShowHint");
                case DailyPlayType.EndlessChallenge:
                    return Bean<EndlessChallengeMan>.Instance.ForDailyPlayHint();
                default:
                {
                    // Plays that have a dungeon-hint entry use the dungeon rule. All others fall
                    // back to the module's new-indicator count.
                    if(Singleton<DataRun>.Instance.dailyPlay.dungeonHintDict.ContainsKey(conf.id))
                        return this.DailyDungeonShowHint(conf);
                    return Bean<ModuleMan>.Instance.NumOfNewIndicator(conf.module) > 0;
                }
            }
        }
        /// <summary>
        /// 判断每日副本是否显示消息
        /// </summary>
        private bool DailyDungeonShowHint(ConfDailyPlay conf)
        {
            // All four conditions must hold: unlocked, plays remaining, a hint entry exists, and
            // that entry is true. The ContainsKey test keeps the indexer from throwing on a
            // missing id.
            return this.IsDailyPlayUnlocked(conf) && this.GetRemainPlayTimes(conf) > 0 && Singleton<DataRun>.Instance.dailyPlay.dungeonHintDict.ContainsKey(conf.id) && Singleton<DataRun>.Instance.dailyPlay.dungeonHintDict[conf.id] == true;
        }
        /// <summary>
        /// 根据玩法类型获得其玩法id
        /// </summary>
        public int GetDailyPlayId(DailyPlayType type)
        {
            // Returns the first config of the type in dictionary enumeration order, or 0 when
            // there is none.
            var dailyPlayDict = Config.ReadFullDict<ConfDailyPlay>();
            if (dailyPlayDict != null && dailyPlayDict.Keys != null)
            {
                foreach (var item in dailyPlayDict.Values)
                {
                    if (item.play_type == type)
                        return item.id;
                }
            }
            return 0;
        }
        /// <summary>
        /// 获得特殊描述
        /// </summary>
        public string GetSpecailDesc(DailyPlayType type)
        {
            // Tournament text exists only while its module is masked. WorldBoss and TopArena copy
            // their config constant through a pooled builder before formatting. Any other type
            // returns null, so callers must handle null.
            if(type == DailyPlayType.Tournament)
            {
                if(Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_TOP_TOURNAMENT))
                    return Locale.L("ui.tournament.open.weekly", Bean<TournamentMan>.Instance.GetDailyOpenTime());
                else
                    return null;
            }
            if (DailyPlayType.WorldBoss == type)
            {
                var st = ObjectPool<StringBuilder>.Alloc();
                st.Length = 0;
                st.Append(Config.worldbossconst);
                string worldbossName = st.ToString();
                ObjectPool<StringBuilder>.Dealloc(st);
                return Locale.L("ui.world.boss.open.time", worldbossName);
            }
            if (DailyPlayType.TopArena == type)
            {
                var st = ObjectPool<StringBuilder>.Alloc();
                st.Length = 0;
                st.Append(Config.toparenaconst);
                string worldbossName = st.ToString();
                ObjectPool<StringBuilder>.Dealloc(st);
                return Locale.L("ui.top.arena.open.time", worldbossName);
            }
            if (DailyPlayType.HeroTrial == type)
            {
                return Bean<HeroTrialMan>.Instance.GetDailyPlaySpDes();
            }
            return null;
        }

        public static string GetDifficultyLocale(DailyDungeonDifficulty difficulty)
        {
            // The key is built from the enum's integer value, so a difficulty whose value is 2
            // reads "dailydungeon.difficulty.2".
            return Locale.L(string.Format("dailydungeon.difficulty.{0}", (int)difficulty));
        }
    }
}
