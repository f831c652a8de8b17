/*
 * FarmAreaData holds one farm area's progress and derives its displayed state, reward count and
 * assistant flags from config, the current time and dungeon progress; FarmAwardsData pairs a bonus
 * with a critical flag for the award display. An area is filled either from server history, which
 * marks it farming, or from config with state FS_NONE. The State getter lazily resolves FS_NONE
 * and caches the result, while a farming area is reported as harvestable once its duration passes,
 * without changing the stored state. Rewards accrue one awardsList entry per configured interval.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using LANRAREL.Realm;
using System;

namespace CALTAVIA
{
    public class FarmAwardsData
    {
        public bool isCritical;
        public ConfBonus bonus;
    }
    public class FarmAreaData 
    {
        public int id;
        public DataFarmRun.FarmState state;
        public long startTime;
        public long totalSeconds;
        public int heroCfgId;
        public List<GBonus> awardsList;
        public List<GBonus> friendHelpBonus;

        public long StartDate
        {
            get { return this.startTime; }
        }

        /// <summary>
        /// Cached on the first read using the id at that moment, so id must be set before the first
        /// access; SetAreaDataFromLocal presets the cache.
        /// </summary>
        public ConfFarmArea Conf
        {
            get
            {
                if (cachedConf == null)
                {
                    cachedConf = Config.Get<ConfFarmArea>(id,true);
                }
                return cachedConf;
            }
        }

        /// <summary>
        /// 获得经营剩余时间
        /// </summary>
        public long GetTimeLeft()
        {
            // Goes negative once farming is done: start 1000, total 3600, now 5000 gives -400.
            return startTime + totalSeconds - Bean<TimeMan>.Instance.Now;
        }

        /// <summary>
        /// 领取成功，状态更新到准备
        /// </summary>
        public void OnGetAwardsSuccess()
        {
            this.state = DataFarmRun.FarmState.FS_READY;
        }

        /// <summary>
        /// 从服务器数据中设置・数据
        /// </summary>
        public void SetAreaDataFromServer(GFarmingHistoryStatus serverData)
        {
            // Server data always stores FS_FARMING; the State getter reports FS_HARVEST when it is
            // due.
            this.id = serverData.farmAreaId;
            this.state = DataFarmRun.FarmState.FS_FARMING;
            this.heroCfgId = serverData.heroId;
            this.farmingAssistants = serverData.assistants;
            this.startTime = serverData.farmingStartedTime;
            this.totalSeconds = serverData.farmingDuration;
            this.awardsList = serverData.farmingAwards;
        }

        /// <summary>
        /// 从本地数据中设置数据
        /// </summary>
        public void SetAreaDataFromLocal(ConfFarmArea conf)
        {
            this.id = conf.id;
            this.state = DataFarmRun.FarmState.FS_NONE;
            cachedConf = conf;
        }

        /// <summary>
        /// Recurses up the chain of prerequisite areas: an area is locked if its predecessor is
        /// locked or the predecessor's dungeon is unfinished. A pre_area_id of 0 or below, or a
        /// predecessor missing from FarmMan, counts as unlocked.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                if (Conf.pre_area_id > 0)
                {
                    FarmAreaData __preArea = Bean<FarmMan>.Instance.GetFarmAreaData(Conf.pre_area_id);
                    if (__preArea != null)
                    {
                        return __preArea.IsLocked || !Bean<DungeonMan>.Instance.IsFinished(__preArea.Conf.dungeon_id);
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Ids of assistants bought with money, which IsSkillBought checks for assistants not
        /// unlocked by a dungeon.
        /// </summary>
        public List<int> activedAssistants = new List<int>();
        public List<int> farmingAssistants = new List<int>(); // 经营中使用的助手，用于计算每小时的收益多少个菇
        public long GetAwardsInterval()
        {
            return Conf.award_interval;
        }
        /// <summary>
        /// Only FS_NONE is written back: once it resolves to LOCKED, UNCONQUER or READY it stays
        /// there until something resets it, for example ResetLocalState for the first two.
        /// </summary>
        public DataFarmRun.FarmState State
        {
            get
            {
                if (state == DataFarmRun.FarmState.FS_NONE )
                {
	                if (IsLocked)
	                {
	                    state = DataFarmRun.FarmState.FS_LOCKED;
	                }
	                else
	                {
	                    if (Bean<DungeonMan>.Instance.IsFinished(Conf.dungeon_id))
                        {
                            state = DataFarmRun.FarmState.FS_READY;
	                    }
                        else
                        {
                            state = DataFarmRun.FarmState.FS_UNCONQUER;
	                    }
	                }
                }
                else if (state == DataFarmRun.FarmState.FS_FARMING)
                {
                    // Example: start 1000, total 3600, now 4600 gives 3600 ≥ 3600 and therefore
                    // FS_HARVEST.
                    if (Bean<TimeMan>.Instance.Now - startTime >= totalSeconds)
                    {
                        return DataFarmRun.FarmState.FS_HARVEST;
                    }
                    return DataFarmRun.FarmState.FS_FARMING;
                }
                return state;
            }
        }

        /// <summary>
        /// Returns the first GetFarmRewardCount entries in a pooled list that the caller must
        /// dispose.
        /// </summary>
        public TempList<GBonus> GetCurrentAwards()
        {
            var result = TempList<GBonus>.Alloc();
            var count = GetFarmRewardCount();
            if (awardsList != null)
                result.AddRange(awardsList.GetRange(0, count));
            return result;
        }

        /// <summary>
        /// Counts whole intervals elapsed, capped at the list size: interval 600 with 1500 seconds
        /// passed gives 2. Past the total it returns every entry, and a start in the future clamps
        /// to 0. In farming states awardsList must be non-null and the interval nonzero.
        /// </summary>
        public int GetFarmRewardCount()
        {
            if (State == DataFarmRun.FarmState.FS_FARMING || State == DataFarmRun.FarmState.FS_HARVEST)
            {
                long passed = Bean<TimeMan>.Instance.Now - startTime;
                if (passed > totalSeconds)
                    return awardsList.Count;
                else
                {
                    var times = System.Math.Min (passed / GetAwardsInterval (), awardsList.Count);
                    if (times < 0)
                        times = 0;
                    return (int)times;
                }
            }
            return 0;
        }
        ConfFarmArea cachedConf = null;

        /// <summary>
        /// Returns true as soon as one configured assistant passes FarmMan's indicator check;
        /// locked and unconquered areas always return false.
        /// </summary>
        public bool IsAllSkillIndicatorValidate()
        {
            if (State !=DataFarmRun.FarmState.FS_LOCKED && State != DataFarmRun.FarmState.FS_UNCONQUER)
            {
                foreach (var farmingAssistant in Conf.assistants)
                {
                    if (Bean<FarmMan>.Instance.IsSkillIndicatorValidate(this.id, farmingAssistant))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when any assistant is dungeon-unlocked, visible and not yet counted as bought.
        /// </summary>
        public bool IsExpandSkillIndicatorValidate()
        {
            if (State !=DataFarmRun.FarmState.FS_LOCKED && State != DataFarmRun.FarmState.FS_UNCONQUER)
            {
                foreach (var farmingAssistant in Conf.assistants)
                {
                    if (Bean<FarmMan>.Instance.IsDungeonOpenAssistant(farmingAssistant) 
                        && Bean<FarmMan>.Instance.IsSkillVisible(farmingAssistant) 
                        && !IsSkillBought(farmingAssistant))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Dungeon-unlocked assistants count as bought only when the dungeon in condition_value is
        /// finished, regardless of purchases; other assistants count only if their id is in
        /// activedAssistants.
        /// </summary>
        public bool IsSkillBought(ConfFarmArea.ConfFarmAssistant conf)
        {
            if (conf == null) return false;

            var boughtByMoney = activedAssistants != null && activedAssistants.Contains(conf.assistant_id);
            if (Bean<FarmMan>.Instance.IsDungeonOpenAssistant(conf))
            {
                return Bean<DungeonMan>.Instance.IsFinished(conf.condition_value);
            }
            else
            {
                return boughtByMoney;
            }
        }

        /// <summary>
        /// Returns at the first assistant with this id that is of the critical type and has benefit
        /// items, collecting the first award's bonus from each random-drop config found. It returns
        /// null when no such assistant exists, and the caller must dispose the list.
        /// </summary>
        public TempList<ConfBonus> GetFarmSkillCriticalBonus(int skillId)
        {
            ConfFarmArea.ConfFarmAssistant[] __assistants = Conf.assistants;
            int __assistCount = __assistants.Length;
            for (int __i = 0; __i < __assistCount; __i++)
            {
                if (__assistants[__i] == null || __assistants[__i].assistant_id != skillId)
                    continue;
                if (__assistants[__i].type == ConfFarmArea.FarmAssistantType.FAT_AWARDS_CRITICAL)
                {
                    if (__assistants[__i].benefit_items != null && __assistants[__i].benefit_items.Length > 0)
                    {
                        var results = TempList<ConfBonus>.Alloc();
                        foreach (var item in __assistants[__i].benefit_items)
                        {
                            ConfRandomDropAward __award = Config.Get<ConfRandomDropAward>(item,true);
                            if (__award != null)
                            {
                                if (__award.awards != null && __award.awards.Length > 0)
                                {
                                    results.Add(__award.awards[0].bonus);
                                }
                            }
                        }
                        return results;
                    }
                }
            }
            return null;
        }
    }
}
