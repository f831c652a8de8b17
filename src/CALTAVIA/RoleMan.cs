/*
 * Holds the logged-in role's runtime record, taken from DataRun in OnInit, and exposes it through
 * getters, properties and mutators. Many mutators, such as AddMoney, AddExp and AddPrestige,
 * update the record, post objective messages to TaskMan or attribute messages to FightPowerMan,
 * and then raise OnRoleStatusChange through BroadCastChangeEvent unless a counter has disabled it.
 * SynSpecificalBonusChanged routes each goods type from a server bonus list to the matching
 * mutator, to another manager, or to a Lua function. UserMan events drive the lifecycle: login
 * subscribes a per-second tick that regenerates spirit, stamina and skill points on fixed
 * schedules, and logout clears the record and removes that tick. A TimeMan day-change action and
 * the login handler both compare the server time with the saved last-login time to set
 * IsFirstLoginToday.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using GOctets = LANRAREL.Common.Octets;
using GOctetsList = System.Collections.Generic.List<LANRAREL.Common.Octets>;
using GOctetsStream = LANRAREL.Common.OctetsStream;
using System.Collections.Generic;
using LANRAREL.Realm;
using LuaInterface;

namespace CALTAVIA
{
    public class RoleMan : Bean<RoleMan>
    {
        /// <summary>
        /// Raised by BroadCastChangeEvent after most changes to the role record; it is suppressed
        /// while enableBroadCastChangeEventCount is zero or below.
        /// </summary>
        public FFAction OnRoleStatusChange;
        /// <summary>
        /// Raised from the per-second tick each time one skill point regenerates, separately from
        /// OnRoleStatusChange.
        /// </summary>
        public FFAction OnSkillPointChanged;
        public FFAction OnAchievementPointChange;
        /// <summary>
        /// Raised only when a team random dungeon award count bonus is applied in
        /// SynSpecificalBonusChanged.
        /// </summary>
        public FFAction OnRoomInfoChange;
        public FFAction<RoleLevelUpInfo> OnRoleLevelUp; //等级提升
        /// <summary>
        /// Receives the value before the change and the delta that was added, not the new total:
        /// adding 10 points to 40 passes 40 and 10.
        /// </summary>
        public FFAction<int, int> OnActivityPointChange; //活跃度
        /// <summary>
        /// Cached once in OnInit and not reassigned in this class; logout and role deletion clear
        /// this same object instead of replacing it, so the reference stays in use from one role to
        /// the next.
        /// </summary>
        private DataRoleRun data;

        /// <summary>
        /// Highest level already announced through OnRoleLevelUp; seeded with the role level in
        /// OnInit and used by RoleLevelUp to drop repeat or lower notifications.
        /// </summary>
        private int lastLevel;

        // A count above zero means broadcasting is enabled.
        private int enableBroadCastChangeEventCount = 1;

        /// <summary>
        /// Works as a nesting counter rather than a flag: false decrements and true increments, so
        /// suppressions must be paired. Starting from 1, two callers setting false give -1, one
        /// true gives 0 (still off), and only the second true restores 1. Setting true without a
        /// matching false pushes the count above 1, after which more than one false is needed to
        /// turn broadcasting off.
        /// </summary>
        public bool enableBroadCastChangeEvent
        {
            get
            {
                return enableBroadCastChangeEventCount > 0;
            }
            
            set
            {
                if (value)
                    ++enableBroadCastChangeEventCount;
                else
                    --enableBroadCastChangeEventCount;
            }
        }

        /// <summary>
        /// Set only by UpdateLastLoginTime; it stays false until login or a day change runs that
        /// check.
        /// </summary>
        private bool isFirstLoginToday = false;

        public bool IsFirstLoginToday
        {
            set
            {
                isFirstLoginToday = value;
            }

            get
            {
                return isFirstLoginToday;
            }
        }


        /// <summary>
        /// DataRun's role record must exist before this runs, because it is cached here and its
        /// level seeds lastLevel. The UserMan subscriptions connect login, creation, deletion,
        /// logout and debug commands to this class. The day-change action reuses the same
        /// last-login check that login runs.
        /// </summary>
        public override void OnInit()
        {
            data = Singleton<DataRun>.Instance.role;
            lastLevel = data.level;

            Bean<UserMan>.Instance.OnRoleCreateSuccess += RecvRoleCreateSuccess;
            Bean<UserMan>.Instance.OnRoleLoginSuccess += RecvRoleLoginSuccess;
            Bean<UserMan>.Instance.OnRoleDeleteSuccess += RecvRoleDeleteSuccess;
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            Bean<UserMan>.Instance.OnDebugCommandSuccess += RecvDebugCommandSuccess;
            Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(UpdateLastLoginTime);
        }

        /// <summary>
        /// The integer argument is not read; it lets the method be registered as a TimeMan
        /// day-change action and be called from login with 0. Local settings are loaded first when
        /// absent, because LastLoginTime is read from them and written back to them. The saved time
        /// is overwritten at the end, so a second call on the same server day sets
        /// IsFirstLoginToday back to false. For example, if the role last logged in yesterday, the
        /// first call sets true, and a call an hour later sees the same day and sets false.
        /// </summary>
        void UpdateLastLoginTime(int x)
        {
            if (Bean<SettingsMan>.Instance.dataSaveLocal == null)
                Bean<SettingsMan>.Instance.ReadLocal();

            long lastLoginTime = Bean<TimeMan>.Instance.ServerUtcNow;
            long lastMarkTime = Bean<SettingsMan>.Instance.LastLoginTime;

            if (Bean<TimeMan>.Instance.IsInSameDay(lastLoginTime, lastMarkTime) == false)
            {
                IsFirstLoginToday = true;
            }
            else
            {
                IsFirstLoginToday = false;
            }
            Bean<SettingsMan>.Instance.LastLoginTime = lastLoginTime;
        }

        public DataRoleRun GetRole()
        {
            return data;
        }

        public int GetLevel()
        {
            return data.level;
        }

        public int GetSpirit()
        {
            return data.spirit;
        }

        public int GetStamina()
        {
            return data.stamina;
        }

        /// <summary>
        /// The stored value is shifted by one on the way out, so a stored 0 is reported as level 1.
        /// </summary>
        public int GetFightPowerLevel()
        {
            return data.fightpower_level + 1;
        }

        // 手机是否绑定
        public bool IsCellphoneBind()
        {
            return !Unique.ExtendedString.IsNullOrEmpty(data.phone_number);
        }

        public int GetChatEnergy()
        {
            return data.chatEnergy;
        }

        public int GetSkillPoint()
        {
            return data.skill_point;
        }

        public int GetActivityPoint()
        {
            return data.activity_point;
        }

        public int GetAchievementPoint()
        {
            return data.achievement_point;
        }

        public long GetCurTowerPoint()
        {
            return data.tower_point;
        }

        public int GetFeaturePoint()
        {
            return data.featurePoint;
        }

        public long GetOpenServerTime()
        {
            // Read from the connected server's record in DataRun rather than from the role record.
            return Singleton<DataRun>.Instance.server.connected.bornTime;
        }

        //增加声望接口
        public void AddPrestige(HeroElement element, int count)
        {
            //总声望
            if (element == HeroElement.HERO_ELEMENT_NONE)
            {
                // HERO_ELEMENT_NONE addresses the total prestige, and only this branch posts the
                // global captain prestige objective message.
                data.prestige += count;

                Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_PRESTIGE, true));
            }
            else //各元素声望
            {
                // When the per-element dictionary is null the amount is not stored anywhere, but
                // the attribute message below is still posted.
                if (data.prestige_statistic != null)
                {
                    if (!data.prestige_statistic.ContainsKey(element))
                    {
                        // A first gain for an element creates its entry with only Prestige set,
                        // taking this amount as its starting value.
                        data.prestige_statistic.Add(element, new CaptainElementPrestigeStatistic(element){Prestige= count});
                    }
                    else
                    {
                        var caes = data.prestige_statistic[element];
                        // The entry is modified through the local variable, so the stored entry
                        // object itself changes.
                        caes.Prestige = caes.Prestige + count;
                    }
                }
                Bean<FightPowerMan>.Instance.PostAttributeMessage(CaptainPrestigeAttributeMessage.New(element));
            }

            // Both branches end with the status broadcast.
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Handles element levels only: HERO_ELEMENT_NONE is ignored, a null dictionary stores
        /// nothing, and no change event is raised. A new entry gets only Level set.
        /// </summary>
        public void UpdatePrestigeLevel(HeroElement element, int level)
        {
            if (element != HeroElement.HERO_ELEMENT_NONE)
            {
                if (data.prestige_statistic != null)
                {
                    if (!data.prestige_statistic.ContainsKey(element))
                    {
                        data.prestige_statistic.Add(element, new CaptainElementPrestigeStatistic(element){Level= level});
                    }
                    else
                    {
                        data.prestige_statistic[element].Level = level;
                    }
                }
            }
        }

        /// <summary>
        /// With the default argument this returns the total; an element with no entry, or a null
        /// dictionary, reads as 0.
        /// </summary>
        public int GetPrestige(HeroElement element = HeroElement.HERO_ELEMENT_NONE)
        {
            if (element == HeroElement.HERO_ELEMENT_NONE)
            {
                return data.prestige;
            }
            else
            {
                if (data.prestige_statistic != null && data.prestige_statistic.ContainsKey(element))
                {
                    return data.prestige_statistic[element].Prestige;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Levels exist only per element, so the total (HERO_ELEMENT_NONE) and missing entries both
        /// read as 0.
        /// </summary>
        public int GetPrestigeLevel(HeroElement element = HeroElement.HERO_ELEMENT_NONE)
        {
            if (element != HeroElement.HERO_ELEMENT_NONE)
            {
                if (data.prestige_statistic != null && data.prestige_statistic.ContainsKey(element))
                {
                    return data.prestige_statistic[element].Level;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the stored entry itself, so a caller's changes to it change the role record.
        /// Returns null when the role, the dictionary or the entry is missing.
        /// </summary>
        public CaptainElementPrestigeStatistic GetCaptainElementPrestigeStatistics(HeroElement he)
        {
            if (data != null && data.prestige_statistic != null && data.prestige_statistic.ContainsKey(he))
            {
                return data.prestige_statistic[he];
            }

            return null;
        }

        public DataRoleRun.CashStatus ChargeStatus
        {
            get
            {
                return data.cash_status;
            }
            set
            {
                data.cash_status = value;
            }
        }

        public long RoleId
        {
            get
            {
                return data.id;
            }
        }

        //开服至今天活跃登陆天数
        public int OnlineDayCount
        {
            get
            {
                return data.online_day_count;
            }
        }

        public long Money
        {
            get
            {
                return data.money;
            }
        }

        public int Cash
        {
            get
            {
                return data.cash;
            }
        }

        public long Exp
        {
            get
            {
                return data.exp;
            }
        }

        public int ArenaMoney
        {
            get
            {
                return data.athleticsMoney;
            }
        }

        public int MysteriousMoney
        {
            get
            {
                return data.mysteriousMoney;
            }
        }

        public int SuperWeaponMoney
        {
            get
            {
                return data.superWeaponMoney;
            }
        }

        public int StockFund
        {
            get
            {
                return data.stockFund;
            }
            set
            {
                data.stockFund = value;
            }
        }

        public int PetCoin
        {
            get
            {
                return data.petCoin;
            }
            set
            {
                data.petCoin = value;
            }
        }

        public int TowerMoney
        {
            get
            {
                return data.towerMoney;
            }
        }

        public int FactionMoney
        {
            get
            {
                return data.factionMoney;
            }
        }

        public int ChangeNPCId
        {
            get
            {
                return data.change_npc_id;
            }
        }
        public int ChangeCardId
        {
            get
            {
                return data.change_card_id;
            }
        }

        public int ChargePoint
        {
            get
            {
                return data.chargePoint;
            }
        }

        public int GemCoin
        {
            get
            {
                return data.gemCoin;
            }
        }

        public int SummonCoin
        {
            get
            {
                return data.summon_coin;
            }
        }

        public int ChargeId
        {
            get
            {
                return data.chargeId;
            }
        }

        public int GemLotteryTotalCount
        {
            get
            {
                return data.gem_lottery_whole_count;
            }
        }

        public int FreeLotteryCountWithoutClean
        {
            get
            {
                return data.freeLotteryCountWithoutClean;
            }
        }

        public int EquipmentLotteryTotalCount
        {
            get
            {
                return data.equipment_lottery_whole_count;
            }
        }
        public int PetLotteryTotalCount
        {
            get
            {
                return data.pet_lottery_whole_count;
            }
        }

        public int FarmHelpFriendHistoryNum
        {
            get
            {
                return data.farm_help_friend_history_num;
            }
        }

        public int FactionTrainingHelpOtherHistoryNum
        {
            get
            {
                return data.faction_training_help_other_history_num;
            }
        }

        public long ChargeIdTime
        {
            get
            {
                return data.chargeIdTime;
            }
        }

        /// <summary>
        /// These charge setters store absolute values and raise no event.
        /// </summary>
        public void SetChargePoint(int point)
        {
            data.chargePoint = point;
        }

        public void SetChargeId(int id)
        {
            data.chargeId = id;
        }

        public void SetChargeIdTime(long time)
        {
            data.chargeIdTime = time;
        }

        public int CrossServerBattleHonor
        {
            get
            {
                return data.crossServerBattleHonor;
            }
        }

        public int CrossServerBattleBattleValue
        {
            get
            {
                return data.crossServerBattleBattleValue;
            }
        }

        public int HeroFashionStrengthenLevel
        {
            get
            {
                return data.hero_fashion_strengthen_level;
            }
            set
            {
                data.hero_fashion_strengthen_level = value;
            }
        }

        public int FactionTechPoint
        {
            get
            {
                return data.factionTechPoint;
            }
            set
            {
                data.factionTechPoint = value;
            }
        }

        public int FactionGamblingTodaySendPacketCount
        {
            get
            {
                return data.factionGamblingTodaySendPacketCount;
            }
            set
            {
                data.factionGamblingTodaySendPacketCount = value;
            }
        }

        public long FactionGamblingDiamondEndTime
        {
            get
            {
                return data.factionGamblingDiamondPacketEndTime;
            }
            set
            {
                data.factionGamblingDiamondPacketEndTime = value;
            }
        }

        public int FactionGamblingDiamondTodaySentCount
        {
            get
            {
                return data.factionGamblingDiamondTodayPacketCount;
            }
            set
            {
                data.factionGamblingDiamondTodayPacketCount = value;
            }
        }

        public int FactionWarPointsToday
        {
            get
            {
                return 1;
            }
        }

        public int FactionWarPointsAccmulated
        {
            get
            {
                return 1;
            }
        }

        public int CardExchangeCount
        {
            get
            {
                return data.card_exchange_count;
            }
            set
            {
                data.card_exchange_count = value;
            }
        }

        /// <summary>
        /// Returns the role's own dictionary, so edits made through the getter change the record
        /// directly.
        /// </summary>
        public Dictionary<int, int> CardSysExchangeCounts
        {
            get
            {
                return data.cardExchangeCounts;
            }

            set
            {
                data.cardExchangeCounts = value;
            }
        }

        public int CardFriendExchangeDailyCount
        {
            get
            {
                return data.cardExchangedDailyCount;
            }
            set
            {
                data.cardExchangedDailyCount = value;
            }
        }

        public long LastAcrossDayRefreshTime
        {
            get
            {
                return data.last_across_day_refresh_time;
            }
            set
            {
                data.last_across_day_refresh_time = value;
            }
        }

        public int EidolonActivationCoin
        {
            get
            {
                return data.eidolonActivationCoin;
            }
        }

        /// <summary>
        /// True once the role has been renamed at least once.
        /// </summary>
        public bool HasRoleName()
        {
            return data.rename_count > 0;
        }

        /// <summary>
        /// Logs a warning and returns null when the role, the per-mode table or the entry for this
        /// currency mode is absent.
        /// </summary>
        public HeroLotteryStatistic GetHeroLotteryStatistics(LotteryCurrencyMode cm)
        {
            if (data != null && data.hero_lotteries != null && data.hero_lotteries.ContainsKey(cm))
            {
                return data.hero_lotteries[cm];
            }
            LogMan.Warning("GetHeroLotteryStatistics failed");
            return null;
        }

        /// <summary>
        /// spentCount reports how many free draws were used today. With no cost config the result
        /// is false and spentCount is 0. With config but no statistics, spentCount is set to the
        /// full daily allowance and the result is false. An allowance of -1 means no limit; with an
        /// allowance of 3, a count of 2 returns true and a count of 3 returns false.
        /// </summary>
        public bool HasFreeLotteryOpportunity(out int spentCount, LotteryCurrencyMode cm)
        {
            spentCount = 0;
            ConfHeroLotteryCost confCost = Bean<HeroLotteryMan>.Instance.GetConfCost(cm);
            if (confCost != null)
            {
                HeroLotteryStatistic hs = GetHeroLotteryStatistics(cm);
                if (hs == null)
                {
                    spentCount = confCost.day_free_lottery_count;
                    return false;
                }
                else
                {
                    spentCount = hs.TodayFreeLotteryCount;
                    return confCost.day_free_lottery_count == -1 || hs.TodayFreeLotteryCount < confCost.day_free_lottery_count;
                }
            }
            return false;
        }

        public long FarmTotalSecond
        {
            get
            {
                return data.farm_total_second;
            }
        }

        public int HistoryFactionRoutineDungeonFatalCount
        {
            get
            {
                return data.faction_routine_dungeon_fatal_count;
            }
        }

        public int TournamentWinCount
        {
            get
            {
                return data.tournamentWinCountWithoutClean;
            }
        }

        public int BountyMissionStarHistoryCount
        {
            get
            {
                return data.bounty_mission_star_history_count;
            }
        }

        /// <summary>
        /// Reading this property has a side effect: it first raises the stored historical maximum
        /// to the current friend list size if that is larger, so the value returned never drops
        /// below the live count.
        /// </summary>
        public int FriendHistoryMaxCount
        {
            get
            {
                TryResetFriendHistoryMaxCount(Singleton<DataRun>.Instance.friends.Friends.Count);
                return data.friend_history_max_count;
            }
        }

        /// <summary>
        /// Sums the lifetime draw counts over every currency mode present and skips null entries;
        /// returns 0 when there is no table.
        /// </summary>
        public int GetAllHeroLotteryTimes()
        {
            int heroLotteryTimes = 0;
            if (data.hero_lotteries != null)
            {
                foreach (var hs in data.hero_lotteries)
                {
                    if (hs.Value != null)
                    {
                        heroLotteryTimes += hs.Value.hero_lottery_whole_count;
                    }
                }
            }
            return heroLotteryTimes;
        }

        /// <summary>
        /// Reads only the money-mode entry and returns 0 when that entry or the table is missing;
        /// the cash version below follows the same pattern.
        /// </summary>
        public int GetHeroMoneyLotteryTimes()
        {
            int heroMoneyLotteryTimes = 0;
            if (data.hero_lotteries != null && data.hero_lotteries.ContainsKey(LotteryCurrencyMode.MONEY_LOTTERY) && data.hero_lotteries[LotteryCurrencyMode.MONEY_LOTTERY] != null)
            {
                heroMoneyLotteryTimes += data.hero_lotteries[LotteryCurrencyMode.MONEY_LOTTERY].hero_lottery_whole_count;
            }
            return heroMoneyLotteryTimes;
        }

        public int GetHeroCashLotteryTimes()
        {
            int heroCashLotteryTimes = 0;
            if (data.hero_lotteries != null && data.hero_lotteries.ContainsKey(LotteryCurrencyMode.CASH_LOTTERY) && data.hero_lotteries[LotteryCurrencyMode.CASH_LOTTERY] != null)
            {
                heroCashLotteryTimes += data.hero_lotteries[LotteryCurrencyMode.CASH_LOTTERY].hero_lottery_whole_count;
            }
            return heroCashLotteryTimes;
        }

        public void AddEquipmentLotteryWholeCount(int count)
        {
            data.equipment_lottery_whole_count += count;
        }

        public void AddPetLotteryWholeCount(int count)
        {
            data.pet_lottery_whole_count += count;
        }

        public void AddGemLotteryWholeCount(int count)
        {
            data.gem_lottery_whole_count += count;
        }

        public void AddFarmHelpFriendHistoryNum(int count = 1)
        {
            data.farm_help_friend_history_num += count;
        }

        /// <summary>
        /// Unlike the plain counters around it, this adder, AddTournamentWinCount,
        /// AddFactionRoutineDungeonFatalCount and AddFarmTotalSecond also post a global objective
        /// message so that task progress is recalculated. None of them raise the status event.
        /// </summary>
        public void AddFactionTrainingHelpOtherHistoryNum(int count)
        {
            data.faction_training_help_other_history_num += count;
            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_TRAINING_HELP_OTHER, true));
        }

        public void AddChargePoint(int count)
        {
            data.chargePoint += count;
        }

        public void AddBountyMissionStarHistoryCount(int count)
        {
            data.bounty_mission_star_history_count += count;
        }

        public void AddTournamentWinCount(int count)
        {
            data.tournamentWinCountWithoutClean += count;
            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_WIN_NUM, true));
        }

        public void AddFactionRoutineDungeonFatalCount(int count)
        {
            data.faction_routine_dungeon_fatal_count += count;
            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_ROUTINE_DUNGEON_KILL_BOSS_NUM, true));
        }

        public void AddFarmTotalSecond(long sec)
        {
            data.farm_total_second += sec;
            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HOUR, true));
        }

        /// <summary>
        /// Keeps a high-water mark: only a count larger than the stored one replaces it, and
        /// smaller or equal counts change nothing.
        /// </summary>
        public void TryResetFriendHistoryMaxCount(int count)
        {
            if (count > data.friend_history_max_count)
                data.friend_history_max_count = count;
        }


        /// <summary>
        /// Shared gate for OnRoleStatusChange. Mutators call it after changing the record, and it
        /// does nothing while the counter is disabled or when there is no subscriber.
        /// </summary>
        public void BroadCastChangeEvent()
        {
            if (enableBroadCastChangeEvent)
            {
                if (OnRoleStatusChange != null)
                    OnRoleStatusChange();
            }
        }

        /// <summary>
        /// Not governed by the broadcast counter; it fires whenever there is a subscriber.
        /// </summary>
        public void BroadCaseActivityPointChangeEvent(int oldCount, int count)
        {
            if (OnActivityPointChange != null)
            {
                OnActivityPointChange(oldCount, count);
            }
        }

        public void BroadCastAchievementPointChangeEvent()
        {
            if (OnAchievementPointChange != null)
                OnAchievementPointChange();
        }

        /// <summary>
        /// At or above the configured max level the experience is discarded, not banked. Otherwise
        /// the amount is added, CheckLevel converts as many whole levels as the table allows, and
        /// one status event follows.
        /// </summary>
        public void AddExp(long num)
        {
            if (data.level >= Config.roleconst.max_level)
            {
                return;
            }
            data.exp += num;
            CheckLevel();
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Stores both values as given and raises no event.
        /// </summary>
        public void SetVIP(int vipExp, int vip)
        {
            data.vip_exp = vipExp;
            data.vip = vip;
        }

        /// <summary>
        /// A null list is logged and ignored, and null entries are skipped. Each entry goes through
        /// SynSpecificalBonusChanged in list order, so a list of several entries can raise the
        /// status event once per entry.
        /// </summary>
        public void AddSpecificalBonus(List<GSpecificalBonus> list)
        {
            if (list == null)
            {
                LogMan.Crash("AddSpecificalBonus called but list is null!");
                return;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                GSpecificalBonus sb = list[i];
                if (sb == null)
                    continue;

                SynSpecificalBonusChanged(sb.type, sb.count);
            }
        }

        /// <summary>
        /// Overwrites cash with an absolute value, with no task progress and no status event,
        /// unlike AddMoney with CASH.
        /// </summary>
        public void SetCashWithoutBroadcast(int count)
        {
            data.cash = count;
        }

        /// <summary>
        /// This long overload accepts only MONEY. Any other type is logged as invalid and changes
        /// nothing, but the status event still fires.
        /// </summary>
        public void AddMoney(MoneyType type, long count)
        {
            switch (type)
            {
                case MoneyType.MONEY:
                    {
                        data.money += count;
                        break;
                    }
                default:
                    {
                        LogMan.Crash("AddMoney called but money invalid:{0}", type);
                        break;
                    }
            }
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Handles every currency through one switch and raises the status event once at the end,
        /// including for the invalid and no-op cases. Most fields go through SafeAdd.Add by
        /// reference. MONEY, STOCK_FUND, the cross-server battle value and FACTIONTECHPOINT use
        /// plain addition instead.
        /// </summary>
        public void AddMoney(MoneyType type, int count)
        {
            switch (type)
            {
                case MoneyType.MONEY:
                    {
                        data.money += count;
                        break;
                    }
                case MoneyType.CASH:
                    {
                        SafeAdd.Add(ref data.cash, count);

                        // Cash reports gains and spending to separate objectives and passes
                        // spending as a positive amount, so a count of -50 reports 50 used. A
                        // count of 0 takes the else branch and reports 0 used.
                        if (count > 0)
                            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GET_CASH, 0, count);
                        else
                            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_USE_CASH, 0, -1 * count);
                        break;
                    }
                case MoneyType.ATHLETICSMONEY:
                    SafeAdd.Add(ref data.athleticsMoney, count);
                    // Arena money, like the other shop currencies below that post task updates,
                    // reports only spending; gains are not counted as task progress.
                    if (count < 0)
                    {
                        Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_ARENA_MONEY_COST_NUM, 0, -1 * count);
                    }
                    break;
                case MoneyType.MYSTERIOUSMONEY:
                    {
                        SafeAdd.Add(ref data.mysteriousMoney, count);
                        if (count < 0)
                        {
                            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_MYSTERIOUS_MONEY_COST_NUM, 0, -1 * count);
                        }
                        break;
                    }
                case MoneyType.SUPER_WEAPON_MONEY:
                    {
                        SafeAdd.Add(ref data.superWeaponMoney, count);
                        if (count < 0)
                        {
                            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_SUPERWEAPON_MONEY, 0, -1 * count);
                        }
                        break;
                    }
                case MoneyType.STOCK_FUND:
                    {
                        data.stockFund += count;
                        if (count < 0)
                        {
                            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_STOCK_FUND_COST_NUM, 0, -1 * count);
                        }
                        break;
                    }
                case MoneyType.PETCOIN:
                    {
                        SafeAdd.Add(ref data.petCoin, count);
                        break;
                    }
                case MoneyType.TOWERMONEY:
                    SafeAdd.Add(ref data.towerMoney, count);
                    if (count < 0)
                    {
                        Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_TOWER_MONEY_COST_NUM, 0, -1 * count);
                    }
                    break;
                case MoneyType.FACTIONMONEY:
                    LogMan.DebugLog("公会贡献增加（减少）{0}", count);
                    SafeAdd.Add(ref data.factionMoney, count);
                    break;
                case MoneyType.CROSSSERVERBATTLEHONOR:
                    SafeAdd.Add(ref data.crossServerBattleHonor, count);
                    if (count < 0)
                    {
                        Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_HONOUR_POINT_COST_NUM, 0, -1 * count);
                    }
                    break;
                case MoneyType.CROSSSERVERBATTLEBATTLEVALUE:
                    data.crossServerBattleBattleValue += count;
                    break;
                case MoneyType.CROSSSERVERBATTLEREFRESHVALUE:
                    // Listed so that it does not reach the invalid-type log, but no field changes.
                    break;
                case MoneyType.FACTIONTECHPOINT:
                    data.factionTechPoint += count;
                    break;
                case MoneyType.EIDOLONACTIVATIONCOIN:
                    SafeAdd.Add(ref data.eidolonActivationCoin, count);
                    break;
                case MoneyType.GEMCOIN:
                    SafeAdd.Add(ref data.gemCoin, count);
                    break;
                case MoneyType.SUMMON_COIN:
                    SafeAdd.Add(ref data.summon_coin, count);
                    break;
                default:
                    {
                        LogMan.Crash("AddMoney called but money invalid:{0}", type);
                        break;
                    }
            }
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Chat energy grows with activity: count times the per-point rate, cast to int, which
        /// truncates toward zero. With a rate of 0.5, adding 7 points gives 3 energy. The result is
        /// capped at the configured maximum but has no lower bound here.
        /// </summary>
        public void AddActivityPoint(int count)
        {
            int oldCount = data.activity_point;
            data.activity_point += count;
            data.chatEnergy += (int)(count*Config.chatconst.chat_energy_per_point);
            data.chatEnergy = Math.Min(data.chatEnergy, Config.chatconst.chat_energy_max);
            BroadCastChangeEvent();
            // Called after the status broadcast, with the previous total and the delta.
            BroadCaseActivityPointChangeEvent(oldCount, count);
        }

        public void AddAchievementPoint(int count)
        {
            data.achievement_point += count;
            BroadCastChangeEvent();
            // The general status event fires first, then the achievement-specific one.
            BroadCastAchievementPointChangeEvent();
        }

        /// <summary>
        /// Tower points also feed TrialMan's historical record, which is pushed only when the new
        /// total exceeds it.
        /// </summary>
        public void AddTowerPoint(long count)
        {
            data.tower_point += count;
            if (data.tower_point > Bean<TrialMan>.Instance.TowerPointMaxHistoricalRecord)
            {
                Bean<TrialMan>.Instance.SynTowerPointMaxHistoricalRecord(data.tower_point);
            }
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Sets an absolute value for server sync; unlike AddTowerPoint it leaves the historical
        /// record untouched.
        /// </summary>
        public void SynTowerPoint(long count)
        {
            data.tower_point = count;
            BroadCastChangeEvent();
        }

        public void AddFeaturePoint(int count)
        {
            data.featurePoint += count;
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Only money, cash and experience bonuses are applied; other bonus types are ignored
        /// without logging.
        /// </summary>
        public void AddBonus(ConfBonus bonus)
        {
            if (bonus == null)
                return;

            if (bonus.bonus_type == EGoodsType.GOODS_MONEY)
            {
                AddMoney(MoneyType.MONEY, bonus.bonus_count);
            }
            else if (bonus.bonus_type == EGoodsType.GOODS_CASH)
            {
                AddMoney(MoneyType.CASH, bonus.bonus_count);
            }
            else if (bonus.bonus_type == EGoodsType.GOODS_EXP)
            {
                AddExp(bonus.bonus_count);
            }
        }

        /// <summary>
        /// Applies the entries in order, and the single-bonus overload skips null entries.
        /// </summary>
        public void AddBonus(ConfBonus[] bonuses)
        {
            if (bonuses == null)
                return;

            for (int i = 0, count = bonuses.Length; i < count; ++i)
            {
                AddBonus(bonuses[i]);
            }
        }

        public void SetPhoneNumber(string number)
        {
            data.phone_number = number;
        }

        /// <summary>
        /// The timestamp is assigned before the data object's update call, so that call sees the
        /// new value. The stamina, chat energy and skill point setters below use the same order.
        /// </summary>
        public void SetSpirit(int spirit, long lastUpdateTime)
        {
            data.spirit = spirit;
            data.last_update_spirit_time = lastUpdateTime;
            data.UpdateSpriteDateTime();

            BroadCastChangeEvent();
        }

        public void SetStamina(int stamina, long lastUpdateTime)
        {
            data.stamina = stamina;
            data.last_update_stamina_time = lastUpdateTime;
            data.UpdateStaminaDateTime();
            BroadCastChangeEvent();
        }

        public void SetChatEnergy(int energy, long lastUpdateTime)
        {
            data.chatEnergy = energy;
            data.last_update_chat_energy_time = lastUpdateTime;
            data.UpdateChatEnergyDateTime();

            BroadCastChangeEvent();
        }
        public void SetSkillPoint(int point, long lastUpdateTime)
        {
            data.skill_point = point;
            data.last_update_skill_point_time = lastUpdateTime;
            data.UpdateSkillPointDateTime();
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Sets an absolute value rather than adding one. Only tower points are handled here; every
        /// other type is ignored.
        /// </summary>
        public void SynSpecificalBonus(int type, long count)
        {
            EGoodsType goodstype = (EGoodsType)type;
            switch (goodstype)
            {
                case EGoodsType.GOODS_TOWER_POINT:
                    SynTowerPoint(count);
                    break;
            }
        }

        /// <summary>
        /// Packs the appearance into octets in this argument order: main hero config id, face,
        /// hair, hair color, hero upStar, a fixed 0, and the feature item's id. A missing main hero
        /// or feature item contributes 0 for its fields.
        /// </summary>
        public GOctets GetRoleImageData()
        {
            DataHero dataHero = Bean<HeroMan>.Instance.GetMain();
            int mainHero = dataHero!=null ? dataHero.cfgId: 0;

            int feature = 0;
            // Reads through DataRun rather than the cached field; after OnInit both point at the
            // same role record.
            DataItem featureItem = Bean<ItemMan>.Instance.GetItemByUuid(Singleton<DataRun>.Instance.role.featureId);
            if (featureItem != null)
            {
                feature = featureItem.id;
            }


            return NetDataUtil.ToOctetsData(mainHero, data.face_id, data.hair_id, data.hair_color_id, dataHero != null ? dataHero.upStar : 0, 0, feature);
        }


        /// <summary>
        /// Applies a server-reported delta for one goods type. The long count is cast to int for
        /// every case except tower points, which use the full long value. Types with an empty case
        /// change nothing here. Any type not listed is passed to the Lua function
        /// FF.RoleMan.AddLuaRolePorperty.
        /// </summary>
        public void SynSpecificalBonusChanged(int type, long lcount)
        {
            int count = (int)lcount;
            EGoodsType goodstype = (EGoodsType)type;
            switch (goodstype)
            {
                // Experience deltas are not applied through this path.
                case EGoodsType.GOODS_EXP:
                break;
                case EGoodsType.GOODS_ACTIVITY_POINT:
                    AddActivityPoint(count);
                break;
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                    AddAchievementPoint(count);
                break;
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                    AddMoney(MoneyType.MYSTERIOUSMONEY, count);
                break;
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                    AddMoney(MoneyType.SUPER_WEAPON_MONEY, count);
                break;
                case EGoodsType.GOODS_STOCK_FUND:
                    AddMoney(MoneyType.STOCK_FUND, count);
                break;
                case EGoodsType.GOODS_PET_COIN:
                    AddMoney(MoneyType.PETCOIN, count);
                    break;
                case EGoodsType.GOODS_ARENA_MONEY:
                    AddMoney(MoneyType.ATHLETICSMONEY, count);
                break;
                case EGoodsType.GOODS_TOWER_MONEY:
                    AddMoney(MoneyType.TOWERMONEY, count);
                    break;
                case EGoodsType.GOODS_FACTION_MONEY:
                    AddMoney(MoneyType.FACTIONMONEY, count);
                    break;
                case EGoodsType.GOODS_FACTION_FUNDS:
                    // Faction funds change only while IsDecentMemberOfFaction is true; otherwise
                    // the delta is dropped.
                    if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                    {
                        Bean<LocalUserFactionMan>.Instance.MyFaction.Funds += count;
                    }
                    break;
                case EGoodsType.GOODS_FACTION_WAR_SCORE:
                    Bean<FactionWarMan>.Instance.CurScore += count;
                    break;
                case EGoodsType.GOODS_FACTION_BATTLE_COUNT:
                    Bean<FactionWarMan>.Instance.OnMyBuyBattleCountChanged(count);
                    break;
                case EGoodsType.GOODS_TOP_ARENA_BATTLE_COUNT:
                    // The battle-count callbacks on other managers are invoked only when something
                    // is subscribed.
                    if(Bean<TopArenaMan>.Instance.OnBuyBattleCountChanged != null)
                    {
                        Bean<TopArenaMan>.Instance.OnBuyBattleCountChanged(count);
                    }
                    break;
                case EGoodsType.GOODS_SERVER_BATTLE_CHALLENGE_COUNT:
                    if(Bean<ServerBattleMan>.Instance.OnBuyBattleCountChanged != null)
                    {
                        Bean<ServerBattleMan>.Instance.OnBuyBattleCountChanged(count);
                    }
                    break;
                case EGoodsType.GOODS_TOWER_POINT:
                    AddTowerPoint(lcount);
                    break;
                case EGoodsType.GOODS_PRESTIGE:
                    AddPrestige(HeroElement.HERO_ELEMENT_NONE, count);
                    break;
                case EGoodsType.GOODS_VIP_EXP:
                    Bean<VIPMan>.Instance.AddVIPExp(count);
                    break;
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                    AddMoney(MoneyType.FACTIONTECHPOINT, count);
                    break;
                case EGoodsType.GOODS_HONOUR_POINT:
                    AddMoney(MoneyType.CROSSSERVERBATTLEHONOR, count);
                    break;
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                    AddMoney(MoneyType.EIDOLONACTIVATIONCOIN, count);
                    break;
                case EGoodsType.GOODS_HERO_TRIAL_CLEANOUT_VALUE:
                    // Starts a cleanout in HeroTrialMan; the count is not used.
                    Bean<HeroTrialMan>.Instance.BeginCleanout();
                    break;
                case EGoodsType.GOODS_ENDLESS_CHALLENGE_BATTLE_VALUE:
                    Bean<EndlessChallengeMan>.Instance.OnBuyChallengeCount(count);
                    break;
                case EGoodsType.GOODS_ENDLESS_CHALLENGE_RESET_VALUE:
                    Bean<EndlessChallengeMan>.Instance.OnBuyCleanoutCount();
                    break;
                case EGoodsType.GOODS_GEM_COIN:
                    AddMoney(MoneyType.GEMCOIN, count);
                    break;
                // These resources are not changed by this path.
                case EGoodsType.GOODS_SKILL_POINT:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_CHAT_ENERGY:
                case EGoodsType.GOODS_WORLD_BOSS_CHALLENGE_COUNT:
                    break;
                case EGoodsType.GOODS_CHANGE_MAINHERO_ID:
                    // The delta is added to the main hero's upStar field.
                    DataHero mainhero = Bean<HeroMan>.Instance.GetMain();
                    mainhero.upStar += count;
                    break;
            case EGoodsType.GOODS_TOURNAMENT_CHALLENGE_COUNT:
                    Bean<TournamentMan>.Instance.ChallengeCountChanged(count);
                break;
                case EGoodsType.GOODS_FEATURE_POINT:
                    AddFeaturePoint(count);
                    break;
                case EGoodsType.GOODS_TEAM_RANDOM_DUNGEON_AWARD_COUNT:
                    LogMan.Log("RoleMan Add GOODS_TEAM_RANDOM_DUNGEON_AWARD_COUNT : " + count.ToString());
                    // Forwarded to Lua like the default case, and then OnRoomInfoChange is raised
                    // for its listeners.
                    Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.RoleMan", 
                                                                        "AddLuaRolePorperty", new object[]{ goodstype, count });
                    if( OnRoomInfoChange != null ) OnRoomInfoChange();
                    break;
                case EGoodsType.GOODS_SUMMON_COIN:
                    AddMoney(MoneyType.SUMMON_COIN, count);
                    break;
                case EGoodsType.GOODS_FACTION_GAMBLING:
                    break;
                default:
                    // The goods type and count are boxed into the argument array for the Lua call.
                    Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.RoleMan", 
                                                                        "AddLuaRolePorperty", new object[]{ goodstype, count });
                    break;
            }
        }

        /// <summary>
        /// Each login adds the tick handler and logout removes it. Two logins without a logout in
        /// between would add it twice and run regeneration twice per second.
        /// </summary>
        private void RecvRoleLoginSuccess(NetRoleData income)
        {
            Bean<TimeMan>.Instance.SecondTickEvent += RecvSecondTick;
            UpdateLastLoginTime(0);
        }

        /// <summary>
        /// Copies the returned role exp and level onto the main hero, not onto the role record, and
        /// then broadcasts.
        /// </summary>
        private void RecvDebugCommandSuccess(NetRoleData roleData)
        {
            DataHero dataHero = Bean<HeroMan>.Instance.GetMain();
            if (dataHero != null)
            {
                dataHero.exp = roleData.role.exp;
                dataHero.level = roleData.role.level;
            }
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Clears the record in place and stops the regeneration ticks.
        /// </summary>
        private void RecvRoleLogout()
        {
            data.Clear();
            Bean<TimeMan>.Instance.SecondTickEvent -= RecvSecondTick;
        }

        /// <summary>
        /// Local settings are loaded first if absent, because the chargeBack flag is set on them
        /// and then saved.
        /// </summary>
        private void RecvRoleCreateSuccess(long roleid)
        {
            data.id = roleid;
            if (Bean<SettingsMan>.Instance.dataSaveLocal == null)
                Bean<SettingsMan>.Instance.ReadLocal();
            Bean<SettingsMan>.Instance.dataSaveLocal.chargeBack = true;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        /// <summary>
        /// Clears the record but leaves the tick subscription in place.
        /// </summary>
        private void RecvRoleDeleteSuccess(long roleid)
        {
            data.Clear();
        }

        private void RecvSecondTick()
        {
            TickAutoRecoverItem();
        }

        /// <summary>
        /// Each stat below its cap gains at most one point per tick once the clock reaches its
        /// scheduled time. The next time advances from the previous scheduled time, not from now,
        /// so a stat that is behind catches up one point per second. With a 300-second interval and
        /// the schedule 650 seconds in the past, three consecutive ticks each add a point. Without
        /// a config entry for the current level, nothing regenerates.
        /// </summary>
        private void TickAutoRecoverItem()
        {
            long nowTime = Bean<TimeMan>.Instance.Now;
            int reachElapseSec;
            ConfRoleLevelExp confLevelExp = Config.Get<ConfRoleLevelExp>(data.level);
            if (confLevelExp == null)
            {
                return;
            }

            bool spiritAdded = false;
            if (nowTime >= data.nextUpdateSpiritTime && data.spirit < confLevelExp.spirit_max)
            {
                ++data.spirit;
                reachElapseSec = (int)Config.roleconst.spirit_recover_elapse;
                data.nextUpdateSpiritTime += reachElapseSec;
                spiritAdded = true;
            }

            if (nowTime >= data.nextUpdateStaminaTime && data.stamina < confLevelExp.stamina_max)
            {
                ++data.stamina;
                reachElapseSec = (int)Config.roleconst.stamina_recover_elapse;
                data.nextUpdateStaminaTime += reachElapseSec;
                // The same flag covers stamina, so either regeneration leads to the single status
                // broadcast at the end.
                spiritAdded = true;
            }
            // Skill points use a global cap and their own event instead of the status broadcast.
            if (nowTime >= data.nextUpdateSkillPointTime && data.skill_point < Config.roleconst.MaxSkillPoint)
            {
                ++data.skill_point;
                reachElapseSec = Config.roleconst.SkillPointRecoverElapse;
                data.nextUpdateSkillPointTime += reachElapseSec;
                if (OnSkillPointChanged != null)
                    OnSkillPointChanged();
            }

            if (spiritAdded)
                BroadCastChangeEvent();
        }

        //检查等级提升
        private bool CheckLevel()
        {
            // Recurses once per level gained and subtracts each level's threshold from exp.
            // Example: at level 5 with threshold 100 and exp 250, and a level 6 threshold of 120,
            // the role reaches level 6 with exp 150, then level 7 with exp 30, and the check stops
            // because 30 is below level 7's threshold. A missing entry for the next level stops
            // the climb and leaves the excess exp stored.
            ConfRoleLevelExp curlv = Config.Get<ConfRoleLevelExp>(data.level);
            if (curlv == null) return false;
            if (data.exp >= curlv.exp)
            {
                if (Config.Get<ConfRoleLevelExp>(data.level + 1) == null) return false;

                ++data.level;
                data.exp -= curlv.exp;
                // Spirit and stamina rise by the outgoing level's growth values and are not
                // clamped to the new maximums here.
                data.spirit += curlv.spirit_growth;
                data.stamina += curlv.stamina_growth;
                LogMan.Info("Level Up:{0}", data.level);
                Bean<EnterMan>.Instance.WriteLastServerInfo();
                Bean<FightPowerMan>.Instance.PostAttributeMessage( HeroBasicAttributeMessage.New(Bean<HeroMan>.Instance.GetMain()));
                // TaskMan's level state is marked dirty and the level objective is posted once for
                // each level gained.
                Bean<TaskMan>.Instance.LevelUnhandledDirty = true;
                Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LEVEL, true));
                return CheckLevel();
            }
            return false;
        }
        //检查是否已经最大体力值
        public bool ReachedMaxSpirit()
        {
            // A missing config entry counts as full, so callers treat the stat as capped.
            ConfRoleLevelExp curlv = Config.Get<ConfRoleLevelExp>(data.level);
            if (curlv == null) return true;
            return (data.spirit >= curlv.spirit_max);
        }

        public bool ReachedMaxStamina()
        {
            ConfRoleLevelExp curlv = Config.Get<ConfRoleLevelExp>(data.level);
            if (curlv == null) return true;
            return (data.stamina >= curlv.stamina_max);
        }

        public bool ReachedMaxSkillPoint()
        {
            return data.skill_point >= Config.roleconst.MaxSkillPoint;
        }

        public void RoleLevelUp(RoleLevelUpInfo levelUpInfo)
        {
            // Only levels above the last announced one are passed on, so repeats are dropped.
            // lastLevel advances only when a handler is attached.
            if (levelUpInfo.newLevel > lastLevel)
            {
                if (OnRoleLevelUp != null)
                {
                    lastLevel = levelUpInfo.newLevel;
                    OnRoleLevelUp(levelUpInfo);
                }
            }
        }


        public DateTime GetReachMaxSpriteTime()
        {
            ConfRoleLevelExp curlv = Config.Get<ConfRoleLevelExp>(data.level);
            if (data.spirit >= curlv.spirit_max)
                return DateTime.Now;
            // Seconds until full are the time left to the next scheduled point plus one interval
            // for each further point. With spirit 10 of 15, the next point due in 120 seconds and
            // a 360-second interval, that is 120 + 4 × 360 = 1560 seconds after the local
            // DateTime.Now.
            return DateTime.Now + TimeSpan.FromSeconds(
                data.nextUpdateSpiritTime - Bean<TimeMan>.Instance.Now +
                (curlv.spirit_max - data.spirit - 1) * (int)Config.roleconst.spirit_recover_elapse);
        }

        /// <summary>
        /// Uses the same formula as the spirit estimate, with stamina's cap and interval.
        /// </summary>
        public DateTime GetReachMaxStaminaTime()
        {
            ConfRoleLevelExp curlv = Config.Get<ConfRoleLevelExp>(data.level);
            if (data.stamina >= curlv.stamina_max)
                return DateTime.Now;
            return DateTime.Now + TimeSpan.FromSeconds(
                data.nextUpdateStaminaTime - Bean<TimeMan>.Instance.Now +
                (curlv.stamina_max - data.stamina - 1) * (int)Config.roleconst.stamina_recover_elapse);
        }

        /// <summary>
        /// Uses the same formula with the global skill point cap and recovery interval.
        /// </summary>
        public DateTime GetReachMaxSkillPointTime()
        {
            if (ReachedMaxSkillPoint())
                return DateTime.Now;
            return DateTime.Now + TimeSpan.FromSeconds(
                data.nextUpdateSkillPointTime - Bean<TimeMan>.Instance.Now +
                (Config.roleconst.MaxSkillPoint - data.skill_point - 1) * Config.roleconst.SkillPointRecoverElapse);
        }

        /// <summary>
        /// Costs are keyed by the number of the next rename, so a role with 2 renames looks up
        /// entry 3. When that entry is absent, the entry with the highest key is used, and renames
        /// beyond the table keep the last price.
        /// </summary>
        public ConfCost[] GetRoleRenameCost()
        {
            int roleRenameCount = Bean<RoleMan>.Instance.GetRole().rename_count;
            ConfRoleRename confRoleRename = Config.Get<ConfRoleRename>(roleRenameCount + 1, false);
            if (null == confRoleRename)
            {
                var dict = Config.ReadFullDict<ConfRoleRename>();
                IEnumerator<int> keyItr = dict.Keys.GetEnumerator();
                int maxKey = 0;
                while (keyItr.MoveNext())
                {
                    if (maxKey < keyItr.Current)
                        maxKey = keyItr.Current;
                }
                confRoleRename = dict[maxKey];
            }

            return confRoleRename.costs;
        }

        /// <summary>
        /// True only when the role has a change card with a config entry whose element group
        /// contains the given element; otherwise false.
        /// </summary>
        public bool IsNowChangeNPCMatchElement(int changeCardElement)
        {
            bool isMatch = false;
            if (ChangeCardId > 0)
            {
                ConfItemChangeCard confChangeCard = Config.Get<ConfItemChangeCard>(ChangeCardId, false);
                if (confChangeCard != null && confChangeCard.element_group != null)
                {
                    isMatch = confChangeCard.element_group.ContainsEx(changeCardElement);
                }
            }
           
            return isMatch;
        }

    }
}
