/*
 * Runs the trial features (bounty missions, arena and tower) by keeping one module object per
 * trial type together with the trial and PVP run data from DataRun. OnInit fetches that data,
 * builds the three modules into a dictionary and subscribes to login, logout and config reload,
 * and each of these events is passed on to the modules. Request methods look up a module by type
 * and give it a request kind plus an optional argument. Getters read the cached trial data
 * directly. The peak PVP setup splits attacker and defender heroes into fixed-size teams and
 * stores them in the PVP data for the fight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
    /// 试炼管理器，包括试炼系统下所有的子功能，通用的对外接口也必须统一走该管理器
	/// </summary>
	public class TrialMan : Bean<TrialMan>
	{
        /// <summary>
        /// Raised by MarkArenaHighRankAwardGotListChanged, and only when at least one handler is
        /// attached.
        /// </summary>
        public FFAction OnArenaHighRankAwardGotListChanged;

        /// <summary>
        /// Raised by MarkTowerHighPointAwardGotListChanged, with the same null check.
        /// </summary>
        public FFAction OnTowerHighPointAwardGotListChanged;

        /// <summary>
        /// Keyed by trial type and filled by the three Init methods during OnInit. Every lookup
        /// below checks ContainsKey first, so a missing type yields null or 0, or the call does
        /// nothing.
        /// </summary>
        Dictionary<TrialType, TrialSubBaseModule> cachedModuleDic;
        /// <summary>
        /// Trial run data taken from the DataRun singleton in OnInit. Several getters below read it
        /// without a null guard, so they need OnInit to have run first.
        /// </summary>
        DataTrialRun cachedData;
        /// <summary>
        /// PVP run data from the same singleton. The SetPVP/SetPeakPVP methods write attacker and
        /// defender info into it, and logout clears it.
        /// </summary>
        DataPVPRun cachedPVPData;

		/// <summary>
		/// Fired through OnTrialPromptChanged so listeners can refresh prompt counts.
		/// </summary>
		public FFAction OnTrialPromptChangedEvent;

        // 当前挑战的那一组塔层数 Id
        public int CurPlayingTowerChapterId { get { return cachedData.playingTowerChapterId; } }
        // 当前正在挑战的某一章节的id
        public int CurPlayingTowerChapterDungeonId
        {
            get
            {
                // A chapter id of 0 or below means no tower chapter is being played, so no dungeon
                // lookup is attempted.
                if (cachedData.playingTowerChapterId <= 0)
                {
                    return 0;
                }
                else
                {
                    // The dungeon id comes from the tower config row of the playing chapter. An id
                    // without a config row falls through to 0, the same as "not playing".
                    ConfTowerMain confTowerMain = Config.Get<ConfTowerMain>(cachedData.playingTowerChapterId);
                    if (confTowerMain != null)
                    {
                        return confTowerMain.dungeonId;
                    }
                }
                return 0;
            }
        }

        // 赏金任务模块
        public TrialSubBaseModule BountyMission
        {
            get
            {
                // After OnInit all three module entries exist, so these accessors return null only
                // when called before initialisation.
                if (cachedModuleDic.ContainsKey(TrialType.BountyMission))
                {
                    return cachedModuleDic[TrialType.BountyMission];
                }
                return null;
            }
        }
        
        // 爬塔模块
        public TrialSubBaseModule Tower
        {
            get
            {
                if (cachedModuleDic.ContainsKey(TrialType.Tower))
                {
                    return cachedModuleDic[TrialType.Tower];
                }
                return null;
            }
        }

        // 竞技场模块
		public TrialSubBaseModule Arena
        {
            get
            {
                if (cachedModuleDic.ContainsKey(TrialType.Arena))
                {
                    return cachedModuleDic[TrialType.Arena];
                }
                return null;
            }
        }

        // 当前副本等级
        public int CurTowerDifficultyGrade
        {
            get
            {
        		// Without trial data the grade falls back to 1, while the pass and star counters
        		// below fall back to 0.
        		if (cachedData == null) {
        			return 1;
        		}

                return cachedData.curDifficultyGrade;
            }
        }

        // 爬塔已经通过的最后一层
        public int CurPassMaxTowerChapterId
        {
            get
            {
        		if (cachedData == null) {
        			return 0;
        		}

                return cachedData.MaxPassedChapterId;
            }
        }

        // 当前排名
        public int CurArenaRank{
            get {
        		if (cachedData == null) {
        			return 1; // 1是竞技场第一排名
        		}
        		return cachedData.CurRank;
            }
        }

        // 最高历史排名
        public int CurHistoryHighRank
        {
            get
            {
        		if (cachedData == null) {
        			return 1; // 1是竞技场第一排名
        		}

                return cachedData.highRankReward;
            }
        }

        // 历史总累积的赏金任务星级，某个赏金任务结束之后立刻本地加星数
        public int TotalBountyMissionStarCount
        {
            get
            {
        		if (cachedData == null) {
        			return 0;
        		}

                return cachedData.totalBountyMissionStarCount;
            }
        }
        
        // 塔的点数历史最高纪录
        public long TowerPointMaxHistoricalRecord {
            get {
        		// Unlike the getters above, this property and those after it assume cachedData is
        		// set and have no fallback value.
        		return cachedData.towerPointMaxHistoricalRecord;
            }
        }

        // 今日重置次数是否还有剩余
        public bool IsTowerResetCountEnough {
            get {
                // True while today's resets are below the configured daily maximum. For example,
                // with a maximum of 3, a count of 2 gives true and a count of 3 gives false.
                return cachedData.towerResetCountToday < Config.towerconst.tower_max_reset_count_pre_day;
            }
        }

        // 当前重置等级
        public int CurTowerResetLevel {
            get {
                return cachedData.resetLevel;
            }
        }
        
        // 是否需要显示属性加成UI
        public bool ShowTowerAttrUpEffect {
            get {
                return cachedData.showTowerAttrUp;
            }
        }

        public override void OnInit()
        {
            // The data references are fetched before the modules are built, so module Init code
            // runs after cachedData and cachedPVPData are set.
            cachedData = Singleton<DataRun>.Instance.trials;
            cachedPVPData = Singleton<DataRun>.Instance.pvp;

            // The dictionary must exist before the Init methods run, because each one adds its
            // module with Add. A second Add for the same type in the same dictionary would throw.
            cachedModuleDic = new Dictionary<TrialType, TrialSubBaseModule>();
            // 实例化各子系统模块

            InitBountyMission();
            InitArena();
            InitTower();
            
            // From here on, login success, logout and config reload are routed to
            // RecvRoleBasicLoginSuccess, RecvRoleLogout and OnConfigLoadOrReload.
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;

			// SetPeakPVPPlayerData calls through this delegate, which wraps
			// SetPeakPVPPlayerDataImpl. The public entry therefore works only after OnInit has
			// created it.
			Fix_SetPeakPVPPlayerData = new LuaFixDelegateVoid<FightRoleInfo, DungeonPlayType>(this, SetPeakPVPPlayerDataImpl);
        }

        // 释放赏金任务请求锁
        public void ReleaseBountyMissionRequesting()
        {
            if(cachedModuleDic.ContainsKey(TrialType.BountyMission))
            {
                // Passed straight to the bounty module. The call is skipped when that module is
                // not registered.
                cachedModuleDic[TrialType.BountyMission].ReleaseRequestingLock();
            }
        }

        // 请求竞技场数据
        public void RequestArenaMatchData()
        {
            if (cachedModuleDic.ContainsKey(TrialType.Arena))
            {
                // Each Request method follows the same pattern: find the module for its trial type
                // and pass a request kind. The argument is either null or the id or count received
                // by the method.
                cachedModuleDic[TrialType.Arena].RequestData(ETrialRequestType.ArenaMatchData, null);
            }
        }

        // 请求爬塔层数据
        public void RequestTowerChapterData()
        {
            if (cachedModuleDic.ContainsKey(TrialType.Tower))
            {
                cachedModuleDic[TrialType.Tower].RequestData(ETrialRequestType.TowerChapterData, null);
            }
        }

        // 请求领取爬塔点数奖励
        public void RequestTowerPointMissionAward(int id)
        {
            if (cachedModuleDic.ContainsKey(TrialType.Tower))
            {
                cachedModuleDic[TrialType.Tower].RequestData(ETrialRequestType.TowerGetPointMissionAward, id);
            }
        }
        
        // 请求领取竞技场高排名奖励
        public void RequestArenaHighRankAward(int id)
        {
            if (cachedModuleDic.ContainsKey(TrialType.Arena))
            {
                cachedModuleDic[TrialType.Arena].RequestData(ETrialRequestType.ArenaHighRankAward, id);
            }
        }

        // 请求赏金任务购买次数
        public void RequestBountyMissionBuyCount(int count)
        {
            if (cachedModuleDic.ContainsKey(TrialType.BountyMission))
            {
                cachedModuleDic[TrialType.BountyMission].RequestData(ETrialRequestType.BountyMissionBuyCount, count);
            }
        }
        
        // 请求赏金任务每日重置
        public void RequsetBountyMissionReset()
        {
            if (cachedModuleDic.ContainsKey(TrialType.BountyMission))
            {
                cachedModuleDic[TrialType.BountyMission].RequestData(ETrialRequestType.RequsetBountyMissionEveryDayReset, null);
            }
        }

		public void OnTrialPromptChanged()
		{
			
			// Handlers are invoked only when at least one is attached, which avoids a null
			// delegate call.
			if(OnTrialPromptChangedEvent != null)
			{
				OnTrialPromptChangedEvent();
			}
		}

        public void FinishBountyMission(int index)
        {
        	// With no trial data the call is silently ignored, but a missing mission array is
        	// logged as a crash before returning.
        	if (cachedData == null) {
        		return;
        	}

        	if (cachedData.bountyMissionArray == null) {
        		LogMan.Crash("FinishBountyMission called but cachedData.bountyMissionArray == null! ");
        		return;
        	}

            // The incoming index is 1-based and is turned into an array slot by the pre-decrement.
            // For example, index 1 reads slot 0, and index 0 becomes -1 and returns early.
            if (--index < 0 || index >= cachedData.bountyMissionArray.Length)
            {
                return;
            }
            TrialBountyMissionItem data = cachedData.bountyMissionArray[index];
            if (data == null)
            {
                return;
            }

            // The star value comes from the mission's config row. An unknown mission id is logged
            // and no stars are added.
            ConfBountyMissionMainData confBountyMissionMainData = Config.Get<ConfBountyMissionMainData>(data.bountyMissionId);
            if (confBountyMissionMainData == null)
            {
                LogMan.Crash("data.bountyMissionId is invalid! {0} ", data.bountyMissionId);
                return;
            }
            // Stars are added locally right away, using the mission's configured star level. A
            // mission with startLevel 3 raises the total by 3.
            cachedData.totalBountyMissionStarCount += confBountyMissionMainData.startLevel;

            // 通知任务刷新对应的数据

            // 特定挑战赏金任务进度增加本次星级数
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BOUNTY_MISSION_STAR, 0, confBountyMissionMainData.startLevel);
            // 通知全局累积赏金任务星星数条件
            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_BOUNTY_MISSION_STAR, true));
        }

        public void SynTowerPointMaxHistoricalRecord(long value)
        {
            // The value is stored as given, with no comparison against the current record.
            cachedData.towerPointMaxHistoricalRecord = value;
        }

        public void MarkArenaHighRankAwardGotListChanged()
        {
            if(OnArenaHighRankAwardGotListChanged != null)
            {
                OnArenaHighRankAwardGotListChanged();
            }
        }

        public void MarkTowerHighPointAwardGotListChanged()
        {
            if (OnTowerHighPointAwardGotListChanged != null)
            {
                OnTowerHighPointAwardGotListChanged();
            }
        }

        // 检查竞技场某个高排名奖励是否已经领取过
        public bool CheckArenaHighRankAwardHasGot(int id)
        {
            // Both award checks are answered by the trial data object itself.
            return cachedData.CheckArenaHighRankAwardHasGot(id);
        }

        // 查找某个爬塔点数任务是否已经完成
        public bool GetTowerPointMissionFinishState(int id)
        {
            return cachedData.GetTowerPointMissionFinishState(id);
        }

        // 获取爬塔可领取奖励个数
        public int GetTowerPromptCount()
        {
            if(cachedModuleDic.ContainsKey(TrialType.Tower))
            {
                // The prompt count comes from the tower module. It is 0 when the module is absent.
                return cachedModuleDic[TrialType.Tower].GetPromptCount();
            }
            return 0;
        }

        // 获取竞技场可领取奖励个数
        public int GetArenaPromptCount()
        {
            if (cachedModuleDic.ContainsKey(TrialType.Arena))
            {
                return cachedModuleDic[TrialType.Arena].GetPromptCount();
            }
            return 0;
        }
        
        // 获取爬塔界面武将的生命值加成值
        public int GetTowerHeroAttrHpFixValue(int index)
        {
            // The index is passed through unchanged to the current bonus data. The Old variants
            // below read the snapshot taken in SetShowTowerAttrFixDataUpFlag.
            return cachedData.towerFixData.GetHeroHpFixValue(index);
        }

        // 获取爬塔界面武将的体力值加成值
        public int GetTowerHeroAttrMpFixValue(int index)
        {
            return cachedData.towerFixData.GetHeroMpFixValue(index);
        }
        
        // 获取爬塔界面武将的生命值加成值(战斗前)
        public int GetTowerHeroAttrHpFixValueOld(int index)
        {
        	// The snapshot exists only after SetShowTowerAttrFixDataUpFlag(true) has run once.
        	// Until then the pre-battle values read as 0.
        	if (cachedData.towerFixDataOld == null) {
        		return 0;
        	}
            return cachedData.towerFixDataOld.GetHeroHpFixValue(index);
        }

        // 获取爬塔界面武将的体力值加成值(战斗前)
        public int GetTowerHeroAttrMpFixValueOld(int index)
        {
        	if (cachedData.towerFixDataOld == null) {
        		return 0;
        	}

            return cachedData.towerFixDataOld.GetHeroMpFixValue(index);
        }
        
        // 获取爬塔界面兽灵的攻击力加成值
        public int GetTowerEidolonApFixValue()
        {
            // The beast-spirit attack bonus is also read from the current bonus data, not from the
            // snapshot.
            return cachedData.towerFixData.GetEidolonApFixValue();
        }

        // 获取爬塔属性加成数据
        public TowerAttrFixData GetTowerAttrFixData()
        {
            return cachedData.towerFixData;
        }

        // 角色登录成功
        void RecvRoleBasicLoginSuccess(NetRoleData data)
        {
            // Each registered module is told about the login. Null entries are skipped.
            foreach (KeyValuePair<TrialType, TrialSubBaseModule> item in cachedModuleDic)
            {
                if (item.Value != null)
                {
                    item.Value.OnLoginSuccess();
                }
            }
        }

        // 角色注销
        void RecvRoleLogout()
        {
            // Both data objects are cleared in place on logout. The tower module also gets UnInit,
            // but only when the Tower entry is a TrialTowerModule.
            cachedData.Clear();
            cachedPVPData.Clear();
            TrialTowerModule towerInfo = Tower as TrialTowerModule;
            if (towerInfo != null) towerInfo.UnInit();
        }

        // 服务器发送过来的PVP防守方数据
        public void SetPVPPlayerData(FightRoleInfo defenderPlayerData, DungeonPlayType playType)
        {
            // The attacker is always built from the local player for the given play type. The
            // defender object is stored as received, and its camp is overwritten to Bad.
            cachedPVPData.attackerFightRoleInfo = FightRoleInfo.CreateSelfRoleInfo(playType);
            cachedPVPData.attackerFightRoleInfo.camp = EffectCampType.Good;
            cachedPVPData.defenderFightRoleInfo = defenderPlayerData;
            cachedPVPData.defenderFightRoleInfo.camp = EffectCampType.Bad;
        }

		// 颠峰竞技场的
		public LuaFixDelegateVoid<FightRoleInfo, DungeonPlayType> Fix_SetPeakPVPPlayerData;
        public void SetPeakPVPPlayerData( FightRoleInfo defenderPlayerData, DungeonPlayType playType)
		{
			// The call is forwarded through the delegate with the same arguments.
			Fix_SetPeakPVPPlayerData.Call(defenderPlayerData, playType);
		}
		public void SetPeakPVPPlayerDataImpl(FightRoleInfo defenderPlayerData, DungeonPlayType playType)
        {
            // The setup matches SetPVPPlayerData. The code below then splits both sides into teams
            // in attackerFightRoleInfos and defenderFightRoleInfos.
            cachedPVPData.attackerFightRoleInfo = FightRoleInfo.CreateSelfRoleInfo(playType);
            cachedPVPData.attackerFightRoleInfo.camp = EffectCampType.Good;
            cachedPVPData.defenderFightRoleInfo = defenderPlayerData;
            cachedPVPData.defenderFightRoleInfo.camp = EffectCampType.Bad;

            // Team size and team count come from the peak arena config. For example, 3 heroes per
            // team and 2 teams give 6 hero slots per side.
            int heroNumberPerTeam = Config.fightpeakarenaconst.per_team_heroes;
            int maxTeamCount = Config.fightpeakarenaconst.max_team_count;

            bool hasMainHero = false;
            
            // 按每队固定数量武将，生成多个队伍
            List<DataHero> dataHeros = cachedPVPData.attackerFightRoleInfo.dataHeros;
            // Attacker heroes are split by list order, not by troopIndex. With 3 per team, team 0
            // takes list indices 0 to 2 and team 1 takes 3 to 5. Missing or null entries are
            // skipped.
            for (int i = 0; i < maxTeamCount; i++)
            {
                bool currentTeamHasMainHero = false;
				// Each team starts as a clone of the full attacker info with its hero list
				// emptied. Only the chunk's heroes and their summed fight power are then filled
				// in.
				FightRoleInfo fightRoleInfo = cachedPVPData.attackerFightRoleInfo.CloneRoleInfo();
                fightRoleInfo.dataHeros.Clear();
                int startIndex = heroNumberPerTeam * i;
                long teamFightPower = 0;
                for (int j = startIndex; j < startIndex + heroNumberPerTeam; j++)
                {
                    if (dataHeros.Count > j && dataHeros[j] != null)
                    {
                        if(dataHeros[j].IsMainHero)
                        {
                            currentTeamHasMainHero = true;
                            hasMainHero = true;
                        }
                        teamFightPower += dataHeros[j].FightPower;
                        fightRoleInfo.dataHeros.Add(dataHeros[j]);
                    }
                }
                // A team without the main hero gets a placeholder role id of -100 minus the team
                // index, so team 0 gets -100 and team 1 gets -101. It keeps the attacker's server
                // id.
                if(!currentTeamHasMainHero)
                {
                    // 是一个空角色id
                    fightRoleInfo.SetRoleID(-100 - i, cachedPVPData.attackerFightRoleInfo.playerId.serverId);
                }

                // An empty team is still recorded as null, so position i in the list always
                // matches team index i.
                if (fightRoleInfo.dataHeros.Count > 0)
                {
                    fightRoleInfo.fightPower = teamFightPower;
                    cachedPVPData.attackerFightRoleInfos.Add(fightRoleInfo);
                }
                else
                {
                    cachedPVPData.attackerFightRoleInfos.Add(null);
                }
            }

            // If no team held the main hero, the first non-null team is given the player's real
            // role id. All other teams keep their placeholder ids.
            if (!hasMainHero)
            {
                for (int i = 0; i < cachedPVPData.attackerFightRoleInfos.Count; i++)
                {
                    if (cachedPVPData.attackerFightRoleInfos[i] != null)
                    {
                        cachedPVPData.attackerFightRoleInfos[i].SetRoleID(cachedPVPData.attackerFightRoleInfo.playerId.roleId, cachedPVPData.attackerFightRoleInfo.playerId.serverId);
                        break;
                    }
                }
            }

            
            // The flag is reset so the defender pass tracks its own main hero.
            hasMainHero = false;

            // 站位数据，将站位为空的地方补充null
            List<DataHero> newDHs = new List<DataHero>();
            dataHeros = cachedPVPData.defenderFightRoleInfo.dataHeros;
            // The defender list is rebuilt as teams times heroes-per-team slots, all starting as
            // null. Each hero is then placed by its 1-based troopIndex.
            for (int i = 0; i < maxTeamCount * heroNumberPerTeam; i++)
            {
                newDHs.Add(null);
            }
            for (int i = 0; i < dataHeros.Count; i++)
            {
                // A troopIndex larger than the slot count is skipped. With 6 slots, troopIndex 7
                // is dropped, while troopIndex 6 fits in slot 5.
                if (newDHs.Count < dataHeros[i].troopIndex)
                {
                    // 这里数据不合法
                    continue;
                }

                // troopIndex 4 lands in slot 3, the first position of team 1 when teams have 3
                // heroes. troopIndex 0 or below is clamped into slot 0, and a later hero on the
                // same slot replaces an earlier one.
                int index = dataHeros[i].troopIndex - 1;
                index = FFMathf.Max(0, index);
                newDHs[index] = dataHeros[i];
            }
            dataHeros = newDHs;

            // 生成多个防守队伍
            for (int i = 0; i < maxTeamCount; i++)
            {
                // From here the defender teams are built the same way as the attacker teams, but
                // over the slot list, so empty positions stay empty inside a team.
                bool currentTeamHasMainHero = false;
				FightRoleInfo fightRoleInfo = cachedPVPData.defenderFightRoleInfo.CloneRoleInfo();
                fightRoleInfo.dataHeros.Clear();
                int startIndex = heroNumberPerTeam * i;
                long teamFightPower = 0;
                for (int j = startIndex; j < startIndex + heroNumberPerTeam; j++)
                {
                    if (dataHeros.Count > j && dataHeros[j] != null)
                    {
                        if (dataHeros[j].IsMainHero)
                        {
                            currentTeamHasMainHero = true;
                            hasMainHero = true;
                        }
                        teamFightPower += dataHeros[j].FightPower;
                        fightRoleInfo.dataHeros.Add(dataHeros[j]);
                    }
                }
                // Defender placeholder ids are -200 minus the team index, which keeps them apart
                // from the attacker placeholders starting at -100.
                if (!currentTeamHasMainHero)
                {
                    // 是一个空角色id
                    fightRoleInfo.SetRoleID(-200 - i, cachedPVPData.defenderFightRoleInfo.playerId.serverId);
                }

                if (fightRoleInfo.dataHeros.Count > 0)
                {
                    fightRoleInfo.fightPower = teamFightPower;
                    cachedPVPData.defenderFightRoleInfos.Add(fightRoleInfo);
                }
                else
                {
                    cachedPVPData.defenderFightRoleInfos.Add(null);
                }
            }
            // As on the attacker side, the first non-null defender team takes the real role id
            // when no team contained the main hero.
            if (!hasMainHero)
            {
                for (int i = 0; i < cachedPVPData.defenderFightRoleInfos.Count; i++)
                {
                    if (cachedPVPData.defenderFightRoleInfos[i] != null)
                    {
                        cachedPVPData.defenderFightRoleInfos[i].SetRoleID(cachedPVPData.defenderFightRoleInfo.playerId.roleId, cachedPVPData.defenderFightRoleInfo.playerId.serverId);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same team split as SetPeakPVPPlayerDataImpl, with two differences. Both sides
        /// are supplied by the caller rather than the attacker being built from the local player.
        /// Every role id set here uses the current server id from ServerMan instead of the players'
        /// own server ids.
        /// </summary>
        public void SetFakePeakPVPPlayerData(FightRoleInfo attackerPlayerData, FightRoleInfo defenderPlayerData)
        {
            cachedPVPData.attackerFightRoleInfo = attackerPlayerData;
            cachedPVPData.attackerFightRoleInfo.camp = EffectCampType.Good;
            cachedPVPData.defenderFightRoleInfo = defenderPlayerData;
            cachedPVPData.defenderFightRoleInfo.camp = EffectCampType.Bad;

            // The team size and team count come from the same peak arena config, so the slot
            // layout matches the real setup.
            int heroNumberPerTeam = Config.fightpeakarenaconst.per_team_heroes;
            int maxTeamCount = Config.fightpeakarenaconst.max_team_count;

            bool hasMainHero = false;

            // 按每队固定数量武将，生成多个队伍
            List<DataHero> dataHeros = cachedPVPData.attackerFightRoleInfo.dataHeros;
            for (int i = 0; i < maxTeamCount; i++)
            {
                bool currentTeamHasMainHero = false;
                FightRoleInfo fightRoleInfo = cachedPVPData.attackerFightRoleInfo.CloneRoleInfo();
                fightRoleInfo.dataHeros.Clear();
                int startIndex = heroNumberPerTeam * i;
                long teamFightPower = 0;
                for (int j = startIndex; j < startIndex + heroNumberPerTeam; j++)
                {
                    if (dataHeros.Count > j && dataHeros[j] != null)
                    {
                        if (dataHeros[j].IsMainHero)
                        {
                            currentTeamHasMainHero = true;
                            hasMainHero = true;
                        }
                        teamFightPower += dataHeros[j].FightPower;
                        fightRoleInfo.dataHeros.Add(dataHeros[j]);
                    }
                }
                if (!currentTeamHasMainHero)
                {
                    // 是一个空角色id
                    fightRoleInfo.SetRoleID(-100 - i, Bean<ServerMan>.Instance.GetCurrentServerId());
                }

                if (fightRoleInfo.dataHeros.Count > 0)
                {
                    fightRoleInfo.fightPower = teamFightPower;
                    cachedPVPData.attackerFightRoleInfos.Add(fightRoleInfo);
                }
                else
                {
                    cachedPVPData.attackerFightRoleInfos.Add(null);
                }
            }

            if (!hasMainHero)
            {
                for (int i = 0; i < cachedPVPData.attackerFightRoleInfos.Count; i++)
                {
                    if (cachedPVPData.attackerFightRoleInfos[i] != null)
                    {
                        cachedPVPData.attackerFightRoleInfos[i].SetRoleID(cachedPVPData.attackerFightRoleInfo.playerId.roleId, Bean<ServerMan>.Instance.GetCurrentServerId());
                        break;
                    }
                }
            }


            hasMainHero = false;

            // 站位数据，将站位为空的地方补充null
            List<DataHero> newDHs = new List<DataHero>();
            dataHeros = cachedPVPData.defenderFightRoleInfo.dataHeros;
            // Defender heroes are again placed by 1-based troopIndex into a null-filled slot list.
            // Out-of-range indices are skipped and low ones are clamped to slot 0.
            for (int i = 0; i < maxTeamCount * heroNumberPerTeam; i++)
            {
                newDHs.Add(null);
            }
            for (int i = 0; i < dataHeros.Count; i++)
            {
                if (newDHs.Count < dataHeros[i].troopIndex)
                {
                    // 这里数据不合法
                    continue;
                }

                int index = dataHeros[i].troopIndex - 1;
                index = FFMathf.Max(0, index);
                newDHs[index] = dataHeros[i];
            }
            dataHeros = newDHs;

            // 生成多个防守队伍
            for (int i = 0; i < maxTeamCount; i++)
            {
                bool currentTeamHasMainHero = false;
                FightRoleInfo fightRoleInfo = cachedPVPData.defenderFightRoleInfo.CloneRoleInfo();
                fightRoleInfo.dataHeros.Clear();
                int startIndex = heroNumberPerTeam * i;
                long teamFightPower = 0;
                for (int j = startIndex; j < startIndex + heroNumberPerTeam; j++)
                {
                    if (dataHeros.Count > j && dataHeros[j] != null)
                    {
                        if (dataHeros[j].IsMainHero)
                        {
                            currentTeamHasMainHero = true;
                            hasMainHero = true;
                        }
                        teamFightPower += dataHeros[j].FightPower;
                        fightRoleInfo.dataHeros.Add(dataHeros[j]);
                    }
                }
                if (!currentTeamHasMainHero)
                {
                    // 是一个空角色id
                    fightRoleInfo.SetRoleID(-200 - i, Bean<ServerMan>.Instance.GetCurrentServerId());
                }

                if (fightRoleInfo.dataHeros.Count > 0)
                {
                    fightRoleInfo.fightPower = teamFightPower;
                    cachedPVPData.defenderFightRoleInfos.Add(fightRoleInfo);
                }
                else
                {
                    cachedPVPData.defenderFightRoleInfos.Add(null);
                }
            }
            if (!hasMainHero)
            {
                for (int i = 0; i < cachedPVPData.defenderFightRoleInfos.Count; i++)
                {
                    if (cachedPVPData.defenderFightRoleInfos[i] != null)
                    {
                        cachedPVPData.defenderFightRoleInfos[i].SetRoleID(cachedPVPData.defenderFightRoleInfo.playerId.roleId, Bean<ServerMan>.Instance.GetCurrentServerId());
                        break;
                    }
                }
            }
        }

        // 检查某个塔层是否显示武将，为加成属性屏蔽主角色展示用
        public static bool CheckTowerChapterHasMainHero(int chapterId)
        {
            // A null or empty config list means every chapter shows the main hero. Otherwise only
            // chapter ids found in the list return false.
            if (Config.towerconst.towerHideMainHeroChapterIds == null
                || Config.towerconst.towerHideMainHeroChapterIds.Length == 0)
            {
                return true;
            }
            int count = Config.towerconst.towerHideMainHeroChapterIds.Length;
            for (int i = 0; i < count; ++i)
            {
                if (Config.towerconst.towerHideMainHeroChapterIds[i] == chapterId)
                {
                    return false;
                }
            }
            return true;
        }
        
        // 同步爬塔属性加成数据到客户端
        public void SynTowerAttrFixData(TowerAttrFixData data)
        {
            // Null data is logged and ignored, so the previous bonus data stays in place.
            if(data == null)
            {
                LogMan.Crash("SynTowerAttrFixData called but data is null!");
                return;
            }
			cachedData.towerFixData = data;
            // The fight index is refreshed after every replacement of towerFixData.
            cachedData.UpdateTowerFixDataFightIndex();
        }

        //【客户端手动同步】整理规则：设置塔加成属性界面是否需要播放属性加成动效，动态不需要额外参数，默认为播放生命值和体力值动态
        public void SetShowTowerAttrFixDataUpFlag(bool show)
        {
            if(show)
            {
                // The snapshot object is created once and then reused, with CopyFrom overwriting
                // its contents. Later Syn calls replace towerFixData with a new reference, so the
                // snapshot keeps the values from before the fight.
                if(cachedData.towerFixDataOld == null)
                {
                    cachedData.towerFixDataOld = new TowerAttrFixData();
                }
                cachedData.towerFixDataOld.CopyFrom(cachedData.towerFixData);
                cachedData.showTowerAttrUp = true;
            }
            else
            {
                // Turning the flag off leaves the existing snapshot untouched.
                cachedData.showTowerAttrUp = false;
            }
        }
        
        // 同步战斗中途爬塔属性加成数据到客户端
        public void SynTowerDungeonOverAttrFixData(TowerAttrFixData data, bool win)
        {
            if (data == null)
            {
                LogMan.Crash("SynTowerDungeonOverAttrFixData called but data is null!");
                return;
            }
			// The end-of-dungeon sync applies the same replace-then-refresh steps as
			// SynTowerAttrFixData.
			cachedData.towerFixData = data;
            cachedData.UpdateTowerFixDataFightIndex();
        }

        // 爬塔排行榜上的爬塔排名
        public FFAction<int> OnTowerRankChanged;
        public void SynTowerRankValue(int towerRank)
        {
            // The rank is stored through the trial data. Listeners then receive the new rank on
            // every call.
            var changed = cachedData.SynTowerRank(towerRank);
            if (OnTowerRankChanged != null)
            {
                OnTowerRankChanged(towerRank);
            }
        }
        
        void OnConfigLoadOrReload(bool isFirstLoad)
        {
            foreach (KeyValuePair<TrialType, TrialSubBaseModule> item in cachedModuleDic)
            {
                if (item.Value != null)
                {
                    // The first-load flag is passed on to every registered module.
                    item.Value.OnConfigLoaded(isFirstLoad);
                }
            }
        }
        
        void InitBountyMission()
        {
            TrialBountyMissionModule bountyMissionModule = new TrialBountyMissionModule();
            // Each module is initialised before it is registered. This method and the two below
            // run in the order called from OnInit.
            bountyMissionModule.Init();
            cachedModuleDic.Add(TrialType.BountyMission, bountyMissionModule);
        }

        void InitArena()
        {
            TrialArenaModule arenaModule = new TrialArenaModule();
            arenaModule.Init();
            cachedModuleDic.Add(TrialType.Arena, arenaModule);
        }

        void InitTower()
        {
            TrialTowerModule towerModule = new TrialTowerModule();
            towerModule.Init();
            cachedModuleDic.Add(TrialType.Tower, towerModule);
        }
	};
}
