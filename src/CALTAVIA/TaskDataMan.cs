/*
 * Caches one integer per global objective condition type so that task objectives can read progress
 * values without querying each manager again. OnInit stores the manager singletons and must run
 * before ComputeUniqueData, which reads a value from the matching manager and stores it only when
 * it is 0 or more. GetUniqueData returns the stored value, or logs and returns -1 when nothing is
 * stored for that type. ClearData empties the cache, so every type reads as -1 until it is
 * computed again.
 */
using System.Collections.Generic;
using CALTAVIA;
using LitJson;

namespace CALTAVIA
{
    public class TaskDataMan : Bean<TaskDataMan>
    {
        private RoleMan roleMan;
        private HeroMan heroMan;
        private EquipmentMan equipmentMan;
        private DungeonMan dungeonMan;
        private VIPMan vipMan;
        private TreasureMan treasureMan;
        private HeroTrialMan heroTrialMan;
        private ItemMan itemMan;
        private ItemGemMan gemMan;
        private ResonanceMan resonanceMan;
        private TournamentMan tournamentMan;
        private EndlessChallengeMan endlessChallengeMan;

        /// <summary>
        /// Holds only values of 0 or more; ComputeUniqueData never stores a negative result, so -1
        /// from GetUniqueData always means not computed or not supported.
        /// </summary>
        private Dictionary<ObjectiveConditionType, int> globalUniqueData = new Dictionary<ObjectiveConditionType, int>();

        /// <summary>
        /// Set to true in OnInit; it is not read anywhere in this code.
        /// </summary>
        public bool NoTaskNoData { get; set; }

        /// <summary>
        /// Stores each manager singleton once, so ComputeUniqueData needs this to have run first.
        /// NoTaskNoData is reset to true here.
        /// </summary>
        public override void OnInit()
        {
            roleMan = Bean<RoleMan>.Instance;
            heroMan = Bean<HeroMan>.Instance;
            equipmentMan = Bean<EquipmentMan>.Instance;
            dungeonMan = Bean<DungeonMan>.Instance;
            vipMan = Bean<VIPMan>.Instance;
            treasureMan = Bean<TreasureMan>.Instance;
            heroTrialMan = Bean<HeroTrialMan>.Instance;
            itemMan = Bean<ItemMan>.Instance;
            gemMan = Bean<ItemGemMan>.Instance;
            resonanceMan = Bean<ResonanceMan>.Instance;
            tournamentMan = Bean<TournamentMan>.Instance;
            endlessChallengeMan = Bean<EndlessChallengeMan>.Instance;

            NoTaskNoData = true;
        }

        /// <summary>
        /// Never recomputes a value: a type that was never passed to ComputeUniqueData, or was
        /// cleared, logs and returns -1.
        /// </summary>
        public int GetUniqueData(ObjectiveConditionType conditionType)
        {
            if (globalUniqueData.ContainsKey(conditionType))
            {
                return globalUniqueData[conditionType];
            }
            else
            {
                LogMan.Log("ObjectiveConditionType-" + conditionType.ToString() + " Not Support In GetUniqueData");
                return -1;
            }
        }

        /// <summary>
        /// Recomputes one condition and overwrites its cached value. The -1 default marks
        /// unsupported types, so they are logged and left uncached.
        /// </summary>
        public void ComputeUniqueData(ObjectiveConditionType conditionType)
        {
            int conditionValue = -1;

            switch (conditionType)
            {
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LEVEL:
                    conditionValue = roleMan.GetLevel();
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN_DAYS:
                    conditionValue = roleMan.OnlineDayCount;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HAS_FACTION:
                    // Stores 1 or 0, and 0 is a valid cached value here.
                    conditionValue = Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction ? 1 : 0;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FIGHT_POWER:
                    // Uses the role's historical maximum fight power, truncated to int, rather
                    // than a current value.
                    conditionValue = (int)this.roleMan.GetRole().historical_max_fightpower;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_VIP_LEVEL:
                    conditionValue = vipMan.GetVIPLevel();
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_MAX_NUM:
                    conditionValue = heroMan.GetTotalHeroCount();
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK:
                    conditionValue = Bean<TrialMan>.Instance.CurHistoryHighRank;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_BOUNTY_MISSION_STAR:
                    conditionValue = Bean<TrialMan>.Instance.TotalBountyMissionStarCount;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT:
                    // Until the role has passed the last tower chapter, one is taken off the
                    // current difficulty grade. For example, with a chapter count of 10, chapter 7
                    // passed and grade 3, the value is 2; once chapter 10 is passed it is 3.
                    if (Bean<TrialMan>.Instance.CurPassMaxTowerChapterId < Config.towerconst.tower_chapter_count)
                    {
                        conditionValue = Bean<TrialMan>.Instance.CurTowerDifficultyGrade - 1;
                    }
                    else
                    {
                        conditionValue = Bean<TrialMan>.Instance.CurTowerDifficultyGrade;
                    }
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HOUR:
                    // Stores the total in seconds as reported by RoleMan, truncated to int, with
                    // no conversion.
                    conditionValue = (int)this.roleMan.FarmTotalSecond;
                    break;
                //------------------------以下为新增--------------------------
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_PRESTIGE:
                    // Asks for prestige with HERO_ELEMENT_NONE.
                    conditionValue = roleMan.GetPrestige(HeroElement.HERO_ELEMENT_NONE);
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE:
                    conditionValue = Bean<WearablesGradingMan>.Instance.LocalEquipmentsScore; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_GRADE:
                    conditionValue = Bean<WearablesGradingMan>.Instance.LocalGemsScore; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_NUM:
                    conditionValue = this.roleMan.FriendHistoryMaxCount; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_LOTTERY:
                    conditionValue = this.roleMan.GemLotteryTotalCount; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_LOTTERY:
                    conditionValue = this.roleMan.EquipmentLotteryTotalCount; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PET_LOTTERY:
                    conditionValue = this.roleMan.PetLotteryTotalCount; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HELP_FRIEND_NUM:
                    conditionValue = this.roleMan.FarmHelpFriendHistoryNum; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_TRAINING_HELP_OTHER:
                    conditionValue = this.roleMan.FactionTrainingHelpOtherHistoryNum; break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_ASSIST_RESONANCE_LEVEL:
                    conditionValue = heroMan.GetCurrentAssistResonanceLevel(); break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK:
                    // Reads the rank from a Lua function; a null or empty result leaves -1, so the
                    // value is logged and not cached.
                    object[] rankResult = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.TopArenaMan", "GetCurMltryRank");
                    if (rankResult != null && rankResult.Length > 0)
                    {   
                        // The first return value is unboxed as double before it is truncated to
                        // int, so it must arrive as a boxed double.
                        conditionValue = (int)((double)rankResult[0]);                        
                    }
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_WIN_NUM:
                    conditionValue = roleMan.TournamentWinCount;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_DAN:
                    ConfTournamentRank currRank = tournamentMan.GetCurrentRank();
                    // A null current rank stores 1 in place of a rank id.
                    conditionValue = currRank != null ? currRank.id : 1;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_ROUTINE_DUNGEON_KILL_BOSS_NUM:
                    conditionValue = this.roleMan.HistoryFactionRoutineDungeonFatalCount;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_PASS:
                    conditionValue = endlessChallengeMan.CurrFloorId;
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM:
                    conditionValue = endlessChallengeMan.HistoryHighestStarCount;
                    break;
                //------------------------以下未实现--------------------------
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ASCENSION_PASS:
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_SYNCRETIC_PASS:
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_STATE_SECRET_TOWER_PASS:
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CANDIDATE_PURE_GOLD:
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_BLACK_MARKET_IP_COIN:
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_AWAKEN:
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_CALL_UP:
                    break;
                case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_POTENTIAL_SLOT:
                    break;
            }

            if (conditionValue < 0)
            {
                LogMan.Log("ObjectiveConditionType-" + conditionType.ToString() + " Not Support In GetUniqueData");
            }
            else
            {
                // Updates the existing entry or adds a new one.
                if (globalUniqueData.ContainsKey(conditionType))
                {
                    globalUniqueData[conditionType] = conditionValue;
                }
                else
                {
                    globalUniqueData.Add(conditionType, conditionValue);
                }
            }
        }

        /// <summary>
        /// After this, GetUniqueData returns -1 for every type until ComputeUniqueData runs again.
        /// </summary>
        public void ClearData()
        {
            globalUniqueData.Clear();
        }
    }
}
