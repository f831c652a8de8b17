/*
 * Tracks the stage and dungeon of the current fight: it builds the Stage object from config,
 * reports the dungeon's play type, advances stage time, raises the battle-complete callback once,
 * and scales hero damage and player fight power by level and fight-power suppression tables. All
 * stage time, delta, dungeon id and per-stage data are kept in the shared stage run data taken
 * from DataFightRun in the constructor, not in this class. CreateStage must run first because it
 * caches the play type and dungeon id that ActiveStageAchievements, InitDungeonRepress and
 * InitDynamicInfo read. Static helpers raycast against stage collision to clamp movement and snap
 * points to the ground. StageAchievement decides completion from sub-achievements, either all of
 * them or a parsed boolean expression over their ids.
 */
using System;
using System.Collections.Generic;
using Metadata;
using Client.Character;
using Client;
using CALTAVIA;
using Client.Stages;
using Client.StageUnits;
using Unique;
using Unique.Collections;
using Unique.StageUnits;
using Unique.Expression2;
namespace CALTAVIA.Fight
{
    public class StageManager : ITickable, IDisposable
    {
        /// <summary>
        /// Ground-snapping height used by GetReachablePosition and GetReachablePositionForCharacter
        /// whenever the caller's offsetHeight is zero.
        /// </summary>
        public const float CharacterControllerSkinWidth = 0.05f;
        #region Properties
        /// <summary>
        /// Built when the type is first used, so the constructor reads DataFightRun's stage data at
        /// that moment.
        /// </summary>
        private static readonly StageManager instance = new StageManager();
        public static StageManager Instance
        {
            get { return instance; }
        }
        #endregion
        /// <summary>
        /// Shared stage run data. Every read and write of stage time, delta, dungeon id and
        /// per-stage data goes through this reference.
        /// </summary>
        private readonly DataStageSystemRun data = null;
        private FightCore core = null;
        /// <summary>
        /// Invoked by NotifyBattleRealComplete with (finished, win). While it is null, completion
        /// is not latched and hasFinished stays false.
        /// </summary>
        public Action<bool, bool> OnBattleComplete = null;

        /// <summary>
        /// Cleared by ActiveStageAchievements and set just before OnBattleComplete is invoked, so
        /// each activation reports completion at most once.
        /// </summary>
        private bool hasFinished = false;
        public bool HasFinished
        {
            get { return hasFinished; }
        }
        /// <summary>
        /// Set when a finished, won battle ends in a dungeon that DungeonMan does not yet list as
        /// finished. CreateStage resets it, and SetStageComplete fires its events only while it is
        /// true.
        /// </summary>
        public bool IsFirstComplete = false;


        public bool IsInCutSceneAnim
        {
            get;
            set;
        }

        /// <summary>
        /// The speed index is stored in SettingsMan in two slots, one for PVP and one for
        /// everything else. The slot is chosen from the play type on each access, so a change of
        /// play type also changes which value is read or written.
        /// </summary>
        public int CurrentAccelerateIndex
        {
            get
            {
                if(IsPVP())
                {
                    return Bean<SettingsMan>.Instance.PVPSpeedIndex;                  
                }
                else
                    return Bean<SettingsMan>.Instance.PVESpeedIndex;
            }
            set
            {
                if (IsPVP())
                {
                    Bean<SettingsMan>.Instance.PVPSpeedIndex = value;
                }
                else
                    Bean<SettingsMan>.Instance.PVESpeedIndex = value;
            }
        }

        public string CurrentFootStepEvent
        {
            get
            {
                // The dungeon's footstep event wins only in a battle stage whose dungeon defines a
                // non-empty name. Otherwise the stage template's event is used, which needs
                // CurrentStage to be set.
                if (IsBattleStage() && CurrentDungeonTemplate != null && !CurrentDungeonTemplate.footStepEventName.IsNullOrEmpty())
                {
                    return CurrentDungeonTemplate.footStepEventName;
                }
                return CurrentStageTemplate.footStepEventName;
            }
        }

        public Metadata.StageAudioMetadata CurrentAudioMeta
        {
            get
            {
                // Same precedence as CurrentFootStepEvent: the dungeon's audio in battle stages
                // when present, otherwise the stage template's audio, which needs a current stage.
                if (IsBattleStage() && CurrentDungeonTemplate != null && CurrentDungeonTemplate.audioMeta != null)
                {
                    return CurrentDungeonTemplate.audioMeta;
                }
                return CurrentStageTemplate.AudioData;
            }
        }

        public Stage CurrentStage
        {
            get;
            set;
        }

        public Client.Stages.StageData CurrentStageData
        {
            get
            {
                return data.cur;
            }
        }

        public void SetCore(FightCore core)
        {
            this.core = core;
        }

        public Metadata.StageTemplate CurrentStageTemplate
        {
            get
            {
                if (CurrentStage != null)
                {
                    return CurrentStage.template;
                }
                return null;
            }
        }

        public void SetStageDeltaTime(float delta)
        {
            data.stageDeltaTime = delta;
        }

        public void Tick(float delta)
        {
            SetStageDeltaTime(delta);
            data.stageTime += delta;
            data.cur.Tick(delta);
        }

        public float time
        {
            get
            {
                return data.stageTime;
            }
        }

        public float deltaTime
        {
            get
            {
                return data.stageDeltaTime;
            }
        }

        public int CurrentDungeonID
        {
            get
            {
                return data.currentDungeonID;
            }
        }

        public ConfDungeon CurrentDungeonTemplate
        {
            get
            {
                // Looked up again on every access from the stored dungeon id. Callers null-check
                // the result, for example when there is no dungeon.
                return Config.Get<ConfDungeon>(data.currentDungeonID, false);
            }
        }

        public int CurrentStageID
        {
            get
            {
                // 0 when no stage has been created or after Dispose.
                return CurrentStage == null ? 0 : CurrentStage.template.id;
            }
        }

        public float CurrentStageProgressRate
        {
            get
            {
                // Forwards to the per-stage data. It reads 0 and ignores writes when that data is
                // absent.
                return CurrentStageData == null ? 0 : CurrentStageData.CurrentStageProgressRate;
            }
            set
            {
                if (CurrentStageData != null)
                {
                    CurrentStageData.CurrentStageProgressRate = value;
                }
            }
        }

        /// <summary>
        /// Scales healing in PVP by time elapsed on the battle countdown. The loop keeps the last
        /// config row whose time is at or below the elapsed time and stops at the first later row,
        /// so rows are expected in ascending time order. Example: rows (0s, 1.0), (60s, 0.8),
        /// (120s, 0.5) with 90s elapsed keep the 60s row and return 0.8. Returns 1 outside PVP,
        /// without a fight manager, or before any row's time is reached.
        /// </summary>
        public float PVPHealRate
        {
            get
            {
                if (!IsPVP() || Bean<UnityFightMan>.Instance == null)
                    return 1f;

                float passedTime = Bean<UnityFightMan>.Instance.Core.GetCountdownPassedTime();
                var dict = Config.ReadFullDict<Metadata.ConfPVPHealRate>();
                var enumerator = dict.Values.GetEnumerator();

                Metadata.ConfPVPHealRate healRateConf = null;

                while (enumerator.MoveNext())
                {
                    var rateConf = enumerator.Current;
                    if (rateConf.time <= passedTime)
                    {
                        healRateConf = rateConf;
                    }
                    else
                    {
                        break;
                    }
                }

                return healRateConf != null ? healRateConf.rate : 1f;
            }
        }
        /// <summary>
        /// Play type cached by CreateStage and reset to None by Dispose. GetPlayType returns it
        /// only while a stage exists.
        /// </summary>
        private DungeonPlayType playType = DungeonPlayType.None;
        public StageManager()
        {
            data = Singleton<DataFightRun>.Instance.stage;
        }

        public void Dispose()
        {
            // Only the Stage is disposed. Stage time, the dungeon id and per-stage data in the
            // shared run data stay as they are.
            if (CurrentStage != null)
            {
                CurrentStage.Dispose();
                CurrentStage = null;
            }
            playType = DungeonPlayType.None;
            LogMan.Log("StageManager Dispose");
        }

        /// <summary>
        /// 创建关卡
        /// </summary>
        public Stage CreateStage(int stageId, int dungeonID = 0)
        {
            // The play type is read from DungeonMan and cached before the template check, so even
            // a failed creation replaces the cached value.
            playType = _GetDungeonPlayType();
            StageTemplate tempStageTemplate = Config.Get<StageTemplate>(stageId);
            if (tempStageTemplate == null)
            {
                // An unknown stage id logs a crash and returns null. CurrentStage and the dungeon
                // id are left unchanged.
                LogMan.Crash("stage:{0}不存在，对应dungeon为:{1}",stageId,dungeonID);
                return null;
            }

            // The dungeon id is stored before the stage is built so that dungeon-based queries
            // answer for the new stage.
            data.currentDungeonID = dungeonID;
            ConfTaskStep currentTaskStep = null;
            int curTaskID = 0;
            // When TaskMan reports a task step tied to this dungeon and stage, a DivisionStage
            // carrying the task id and step is built. Otherwise a plain Stage is built.
            if (Bean<TaskMan>.Instance != null && Bean<TaskMan>.Instance.CheckBattleRelatedTaskStepData(dungeonID, stageId, out curTaskID, out currentTaskStep))
            {
                CurrentStage = new DivisionStage(tempStageTemplate, curTaskID, currentTaskStep);
            }
            else
            {
                CurrentStage = new Stage(tempStageTemplate);
            }
            // Publishes the template id through StageUnitStatus's static field for code that reads
            // it there.
            StageUnitStatus.CurrentStageTemplateID = CurrentStage.template.id;
            IsFirstComplete = false;
            return CurrentStage;
        }

        public bool IsPVE()
        {
            // Any play type that is neither PVP nor co-op counts as PVE, including None.
            var playType = GetPlayType();
            if (!DungeonPlayTypeUtility.IsPVP(playType) && !DungeonPlayTypeUtility.IsCoopBattle(playType))
                return true;

            return false;
        }

        public bool IsCanSkip()
        {
            // Skipping is allowed only in PVP that is not a tower fight.
            return (IsPVP() && !IsTower());
        }

        public bool IsCrystalTransport()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsCrystalTransport(playType);
        }

        public bool IsPVP()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsPVP(playType);
        }

        public bool IsServerBattle()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsServerBattle(playType);
        }

        public bool IsTopTournamet()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsTopTournament(playType);
        }

        public bool IsPeakPVP()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsPeakPVP(playType);
        }

        public bool IsStripped()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsStripped(playType);
        }

        public bool IsAdaptiveAttributeStage()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsAdaptiveAttributeStage(playType);
        }

        public bool IsTower()
        {
            return DungeonPlayTypeUtility.IsTower(GetPlayType());
        }

        public bool IsTripleRoomFight()
        {
            return DungeonPlayTypeUtility.IsTripleRoomFight(GetPlayType());
        }

        public bool IsPeakFight()
        {
            return DungeonPlayTypeUtility.IsPeakFight(GetPlayType());
        }

        public bool IsRandomTripleTeam()
        {
            return DungeonPlayTypeUtility.IsTeamRandomBattle(GetPlayType());
        }

        public bool IsFarm()
        {
            return DungeonPlayTypeUtility.IsFarm(GetPlayType());
        }

        public bool IsEnemyInvasion()
        {
            return DungeonPlayTypeUtility.IsEnemyInvasion(GetPlayType());
        }

        public bool IsFactionRoutine()
        {
            return DungeonPlayTypeUtility.IsFactionRoutine(GetPlayType());
        }

        public bool CanPauseDungeon()
        {
            // Pausing is refused in co-op battles, faction routines and crystal transport.
            return !IsCoopBattle() && !IsFactionRoutine() && !IsCrystalTransport();
        }

        public bool IsCoopBattle(DungeonPlayType playType)
        {
            return DungeonPlayTypeUtility.IsCoopBattle(playType);
        }

        public bool IsCoopBattle()
        {
            return DungeonPlayTypeUtility.IsCoopBattle(GetPlayType());
        }

        public bool IsTeamCoopBattle()
        {
            return DungeonPlayTypeUtility.IsTeamCoopBattle(GetPlayType());
        }

        public bool IsCanAccelerate()
        {
            var playType = GetPlayType();
            // A stage with no dungeon template cannot accelerate, because the lookup does not fail
            // loudly.
            var dungeonTemplate = CurrentDungeonTemplate;
            return IsCanAccelerate(playType) && dungeonTemplate != null && dungeonTemplate.auto_attack_type != 0;
        }

        /// <summary>
        /// The co-op and PVP checks use the current play type through GetPlayType. The Tournament
        /// and faction-routine checks use the argument.
        /// </summary>
        public bool IsCanAccelerate(DungeonPlayType type)
        {
            return 
                !IsCoopBattle() &&  
                type != DungeonPlayType.Tournament && 
                !IsPVP() && 
                type != DungeonPlayType.FactionRoutineDungeon;
        }

        public bool IsCoopBossBattle()
        {
            return DungeonPlayTypeUtility.IsCoopBossBattle(GetPlayType());
        }

        public bool IsBattleStage()
        {
            var playType = GetPlayType();
            return IsBattleStage(playType);
        }

        public bool IsBattleStart()
        {
            // True when no fight manager exists. Otherwise it is the fight core's real-start flag.
            return Bean<UnityFightMan>.Instance == null || Bean<UnityFightMan>.Instance.Core.BattleRealStart;
        }

        public bool IsBattleStage(DungeonPlayType type)
        {
            // Every play type except None counts as a battle stage.
            return type != DungeonPlayType.None;
        }

        public bool IsShowStatistic()
        {
            var playType = GetPlayType();
            return IsShowStatistic(playType);
        }

        /// <summary>
        /// Statistics are shown for co-op battles other than triple-room fights, judged from the
        /// current play type.
        /// </summary>
        public bool IsShowStatistic(DungeonPlayType type)
        {
            return IsCoopBattle() && !IsTripleRoomFight();
        }

        /// <summary>
        /// With a stage present, the play type cached at creation is returned. Otherwise DungeonMan
        /// is asked directly, and None is returned when it does not exist.
        /// </summary>
        public DungeonPlayType GetPlayType()
        {
            if (CurrentStage != null)
                return playType;

            return _GetDungeonPlayType();
        }

        public bool IsWorldBossBattle()
        {
            var playType = GetPlayType();
            return DungeonPlayTypeUtility.IsWorldBossBattle(playType);
        }

        /// <summary>
        /// Priority, first match wins: PVP forces auto skills; a tutorial that hides auto-fight
        /// forces manual; the dungeon's forced-auto or manual-only setting applies; otherwise the
        /// player's saved setting is used. The dungeon template is dereferenced without a null
        /// check, so a valid current dungeon id is needed when the first two checks fail.
        /// </summary>
        public FightStatus GetStageInitialFightStatus()
        {
            if (IsPVP())
                return FightStatus.ForceAutoSkill;
            if (Bean<CALTAVIA.Game.TutorialMan>.Instance.NeedHideAutoFightOnShow())
                return FightStatus.Manual;
            
            ConfDungeon template = Config.Get<ConfDungeon>(CurrentDungeonID);
            if (template.auto_attack_type == AutoAttackType.AUTO_ATTACK_FORCE_AUTO)
                return FightStatus.ForceAutoSkill;
            if (template.auto_attack_type == AutoAttackType.AUTO_ATTACK_MANUAL_ONLY)
                return FightStatus.Manual;
            
            return Bean<SettingsMan>.Instance.GetFightStatus();
        }

        public void ActiveStageAchievements()
        {
            // The per-stage data is initialized from CurrentStage first, so the dungeon
            // achievements added next go into data already bound to this stage. Clearing
            // hasFinished last allows a new completion to be reported.
            data.cur.Init(CurrentStage);
            _InitDungeonAchievement();
            hasFinished = false;
        }

        public void InactiveStageAchievements()
        {
            // Only the per-stage data is cleared. hasFinished keeps its value.
            data.cur.Clear();
        }

        public void SetStageComplete()
        {
            if (CurrentStage == null)
                return;

            if (!IsFirstComplete)
                return;

            // Both events fire immediately, and only when a stage exists and a winning
            // NotifyBattleRealComplete has set IsFirstComplete.
            Singleton<StageEventManager>.Instance.FireEvent(new FirstCompleteStageEvent(), StageEventManager.Usage.Immediate);
            Singleton<StageEventManager>.Instance.FireEvent(StageEventType.StageCompletedChanged, StageEventManager.Usage.Immediate);
        }

        public void NotifyBattleComplete(bool finished, bool win)
        {
            // In a peak fight each round only fires PeakOneBattleFinishedEvent, and the completion
            // callback is not reached. Other play types complete for real.
            if (IsPeakFight())
            {
                Singleton<StageEventManager>.Instance.FireEvent(new PeakOneBattleFinishedEvent(win), StageEventManager.Usage.Immediate);
            }
            else
                NotifyBattleRealComplete(finished, win);
        }

        public void NotifyBattleRealComplete(bool finished, bool win)
        {
            // A second report for the same activation is logged as an error and has no other
            // effect.
            if (hasFinished)
            {
                LogMan.Error("Error!Dungeon ID {0} already has finished!!!", CurrentDungeonID);
            }
            else
            {
                // IsFirstComplete is decided before the callback runs, so a handler can read it.
                // The non-short-circuit & between two bools gives the same result as &&.
                if (finished & win && !Bean<DungeonMan>.Instance.IsFinished(data.currentDungeonID))
                    IsFirstComplete = true;
                if (OnBattleComplete != null)
                {
                    // hasFinished is set before Invoke, so a re-entrant report from inside the
                    // handler hits the guard above.
                    hasFinished = true;
                    OnBattleComplete.Invoke(finished, win);
                }
            }
        }

        public void MoveHostHeroToEndAnimPostion()
        {
            // Needs a current stage and a host leader. The hero is placed at the stage template's
            // end-animation position, with its rotation built from Euler angles.
            Client.Character.Hero hero = Singleton<Client.Character.HeroManager>.Instance.GetHostLeader();
            hero.Rotation = FFRotation1.Euler(CurrentStage.template.endAnimRotation);
            hero.Position = CurrentStage.template.endAnimPostion;
        }

        public void Init()
        {
            // Init and UnInit both reset only the accumulated stage time. The last delta is kept.
            data.stageTime = 0;
        }

        public void UnInit()
        {
            data.stageTime = 0;
        }

        public bool IsShowDestiny()
        {
            // Newbie dungeons never show destiny. Elsewhere it is shown when HeroMan reports an
            // active destiny.
            if (IsNewbieDungeon())
                return false;
            
            if (Bean<HeroMan>.Instance.HasDestinyActive())
            {
                return true;
            }

            return false;
        }

        public bool IsNewbieDungeon()
        {
            // A dungeon counts as newbie when either of the two role-creation-process checks
            // matches the current dungeon id.
            return Config.rolecreateprocess.IsLongProcessFakeDungeon(CurrentDungeonID) ||
                Config.rolecreateprocess.IsShortProcessNewBieDungeon1(CurrentDungeonID);
        }

        public void InitDungeonRepress()
        {
            // Level repression runs before fight-power suppression. Level repression multiplies
            // the heroes' current factors, so calling this again compounds the scaling.
            InitDungeonLevelRepress();
            InitDungeonFightPowerRepress();
        }

        public void InitDungeonLevelRepress() 
        {
            // No dungeon (id 0 or less) means no repression.
            if (CurrentDungeonID <= 0)
                return;

            //找到对应的difficult
            var dungeonTemplate = Config.Get<ConfDungeon>(CurrentDungeonID);
            if (dungeonTemplate == null) 
                return;

            var requiredLevel = dungeonTemplate.req_role_level;
            //如果req_level为0，表示该难度的副本不需要压制
            if (requiredLevel == 0)
                return;
            
            HostPlayerInfo hostPlayerInfo = PlayerInfoManager.Instance.GetHostPlayerInfo();
            // A positive difference means the host is above the dungeon's required level. For
            // example, level 35 against required 40 gives -5.
            int requiredLevelDifference = hostPlayerInfo.Level - requiredLevel;

            var dict = Config.ReadFullDict<ConfDungeonLevelRepress>();
            var enumerrator = dict.Values.GetEnumerator();

            ConfDungeonLevelRepress conf = null;

            // Walks the rows in dictionary order, expected ascending by level_difference. Rows
            // below the host's difference are kept as candidates. The first row at or above it
            // ends the walk and replaces the candidate when no candidate exists yet, or when that
            // row is strictly above and the candidate is negative. Examples with rows -10, -5, 0,
            // 5, 10: difference -7 picks -5, and difference 3 picks 0. If every row is below, the
            // last row is kept.
            while (enumerrator.MoveNext())
            {
               var repressConf = enumerrator.Current;
                
                var diff = repressConf.level_difference - requiredLevelDifference;
                if (diff >= 0) 
                {
                    if (conf == null) 
                        conf = repressConf;

                    if (diff > 0 && conf.level_difference < 0) 
                    {
                        conf = repressConf;
                    }
                    break;

                } 
                else 
                {
                    conf = repressConf;
                }
            }

            if (conf == null) 
                return;

            // Scaling applies to every hero-type stage unit registered with StageUnitManager, not
            // only the host's.
            var stageUnits = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeHero);
            var heroUnitEnumerator = stageUnits.GetEnumerator();

            while (heroUnitEnumerator.MoveNext()) {

                var stageUnit = heroUnitEnumerator.Current.Value;
                HeroUnit heroStageUnit = stageUnit as HeroUnit;
                if (heroStageUnit != null)
                {
                    float damage_factor = heroStageUnit.Character.GetDamageFactor();
                    float hurt_factor = heroStageUnit.Character.GetHurtFactor();
                    // A negative row (under-leveled) lowers damage dealt and raises damage taken;
                    // otherwise the reverse. Example: derate 0.2, deepen 0.3 and both factors at 1
                    // give damage 0.8 and hurt 1.3 when under-leveled, or damage 1.3 and hurt 0.8
                    // otherwise.
                    if (conf.level_difference < 0) 
                    { 
                        damage_factor *= (1 - conf.damage_derate);
                        hurt_factor *= (1 + conf.damage_deepen);
                    } 
                    else
                    {
                        damage_factor *= (1 + conf.damage_deepen);
                        hurt_factor *= (1 - conf.damage_derate);
                    }
                    heroStageUnit.Character.SetDamageFactor(damage_factor);
                    heroStageUnit.Character.SetHurtFactor(hurt_factor);
                }
            }
        }
        private DungeonPlayType _GetDungeonPlayType()
        {
            if (Bean<DungeonMan>.Instance == null)
                return DungeonPlayType.None;
            return Bean<DungeonMan>.Instance.GetCurDungeonPlayType();
        }
        
        /// <summary>
        /// Chooses a suppression mode from the play type. Nothing is applied without a dungeon or
        /// in a peak fight. Tower, farm and enemy-invasion PVP compare two players against the PVE
        /// table. Other PVP uses the level-bucketed PVP table. Co-op applies PVE suppression to
        /// each real player, and anything else applies it to the host. Peak PVP uses
        /// ApplyPeakPVPFightPowerSuppress, which this method does not call.
        /// </summary>
        public void InitDungeonFightPowerRepress()
        {
            if (CurrentDungeonID <= 0)
                return;

            if (IsPeakFight())
            {
                return;
            }
            else if (IsPVP())
            { 
                if (IsTower() || IsFarm() || IsEnemyInvasion())
                    _ApplyPVEPVPFightPowerSuppress();
                else
                    _ApplyPVPFightPowerSuppress();
            }
            else if (IsCoopBattle())
            {
                _ApplyCoopFightPowerSuppress();
            }
            else
            {
                _ApplyPVEFightPowerSuppress(PlayerManager.Instance.GetHostPlayer());
            }
        }
       
        private void _ApplyCoopFightPowerSuppress()
        {
            var enumerator = PlayerManager.Instance.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Players without a current leader, or whose leader is a shadow, are skipped.
                if (enumerator.Current.Value.CurrentLeader != null)
                {
                    if (!enumerator.Current.Value.CurrentLeader.IsShadow)
                        _ApplyPVEFightPowerSuppress(enumerator.Current.Value);
                }
            }
        }

        private void _ApplyPVEFightPowerSuppress(Player player)
        {
            if (Config.pvefightpowersuppress == null)
                return;
            var dungeonTemplate = Config.Get<ConfDungeon>(CurrentDungeonID);
            long requestedFightPower = 0;
            
            // Hero trials take the required power from HeroTrialMan. Other dungeons take
            // req_fight_power from the dungeon template.
            if (GetPlayType() == DungeonPlayType.HeroTrial)
            {
                requestedFightPower = Bean<HeroTrialMan>.Instance.GetRealHeroTrialRecommendFightPower(CurrentDungeonID);
            }
            else
            {
                if (dungeonTemplate != null)
                {
                    requestedFightPower = dungeonTemplate.req_fight_power;
                }
            }
            // Suppression needs a dungeon template with suppression enabled and a positive
            // requirement. The flag passed on is true when the player is stronger than the
            // requirement and false when weaker or equal.
            if (dungeonTemplate != null && dungeonTemplate.fight_power_suppress_active && requestedFightPower > 0)
            {
                FightPowerSuppressData tempData = _GetFightPowerSuppressData(player.FightPower,
                    requestedFightPower, Config.pvefightpowersuppress.data);
                if (tempData != null)
                {
                    if (player.FightPower > requestedFightPower)
                    {
                        player.ApplyFightPowerSuppressData(tempData, true);
                    }
                    else
                    {
                        player.ApplyFightPowerSuppressData(tempData, false);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the attacker and defender recorded in the PVP run data and compares their
        /// fight-power norms. The side with the higher norm, or the defender on a tie, receives the
        /// suppression row with the flag set.
        /// </summary>
        public void ApplyPeakPVPFightPowerSuppress()
        {
            if (Config.peakpvpfightpowersuppress == null)
                return;
            Client.Character.Player attackerPlayer = null;
            Client.Character.Player defentderPlayer = null;
            FightRoleInfo attackerInfo = Singleton<DataRun>.Instance.pvp.attackerFightRoleInfo;
            FightRoleInfo defenderInfo = Singleton<DataRun>.Instance.pvp.defenderFightRoleInfo;

            attackerPlayer = Client.Character.PlayerManager.Instance.GetRemoteOrHost(attackerInfo.playerId);
            defentderPlayer = Client.Character.PlayerManager.Instance.GetRemoteOrHost(defenderInfo.playerId);
            Global.Assert(attackerPlayer != null && defentderPlayer != null);
            var attackerNorm = attackerPlayer.GetNormOfFightPower();
            var defenderNorm = defentderPlayer.GetNormOfFightPower();
            Client.Character.Player player = attackerNorm > defenderNorm ? attackerPlayer : defentderPlayer;
            FightPowerSuppressData tempData = _GetFightPowerSuppressData(attackerNorm, 
                defenderNorm, Config.peakpvpfightpowersuppress.data);

            if (tempData != null)
            {
                player.ApplyFightPowerSuppressData(tempData, true);
            }
        }

        private void _ApplyPVPFightPowerSuppress()
        {
            if (Config.pvpfightpowersuppress == null)
                return;
            Client.Character.Player _attacker = null;
            Client.Character.Player _defender = null;

            int level = PlayerManager.Instance.GetHostPlayer().Level;
            SortedTable<PlayerId, Client.Character.Player>.Enumerator enumerator = PlayerManager.Instance.GetEnumerator();
            // Attacker and defender are the first two players in PlayerManager's sorted order. Any
            // others are ignored.
            while (enumerator.MoveNext())
            {
                if (_attacker == null)
                {
                    _attacker = enumerator.Current.Value;
                }
                else if (_defender == null)
                {
                    _defender = enumerator.Current.Value;
                }
                else
                {
                    break;
                }
            }
            Global.Assert(_attacker != null && _defender != null);
            // The stronger player receives suppression. On equal fight power that is the defender.
            Client.Character.Player player = _attacker.FightPower > _defender.FightPower ? _attacker : _defender;
            PVPFightPowerSuppressData[] tempData = Config.pvpfightpowersuppress.data;
            int bestFeat = -1;
            FightPowerSuppressData[] tempSubData = null;
            // Picks the bucket with the highest player_level strictly below the host's level.
            // Example: buckets at 0, 30 and 60 with host level 45 pick 30. If no bucket qualifies,
            // tempSubData stays null and nothing is applied.
            for (int i = 0; i < tempData.Length; i++)
            {
                if (level > tempData[i].player_level && tempData[i].player_level > bestFeat)
                {
                    tempSubData = tempData[i].data;
                    bestFeat = tempData[i].player_level;
                }
            }
            FightPowerSuppressData data = _GetFightPowerSuppressData(_attacker.FightPower, _defender.FightPower,
                tempSubData);
            if (data != null)
            {
                player.ApplyFightPowerSuppressData(data, true);
            }
        }

        private void _ApplyPVEPVPFightPowerSuppress()
        {
            if (Config.pvefightpowersuppress == null)
            {
                return;
            }
            Client.Character.Player attacker = null;
            Client.Character.Player defender = null;

            int level = PlayerManager.Instance.GetHostPlayer().Level;
            SortedTable<PlayerId, Client.Character.Player>.Enumerator enumerator = PlayerManager.Instance.GetEnumerator();
            // Same first-two-players pairing as the PVP path, but rows come from the PVE
            // suppression table with no level bucket.
            while (enumerator.MoveNext()) {
                if (attacker == null) {
                    attacker = enumerator.Current.Value;
                } else if (defender == null) {
                    defender = enumerator.Current.Value;
                } else {
                    break;
                }
            }

            Global.Assert(attacker != null && defender != null);
            Client.Character.Player player = attacker.FightPower > defender.FightPower ? attacker : defender;
            FightPowerSuppressData data = _GetFightPowerSuppressData(attacker.FightPower, defender.FightPower,
                Config.pvefightpowersuppress.data);
            if (data != null) {
                player.ApplyFightPowerSuppressData(data, true);
            }
        }

        /// <summary>
        /// Returns the row whose fight_power_dif is the largest positive value strictly below the
        /// relative power gap, or null when none qualifies or conf is null.
        /// </summary>
        private FightPowerSuppressData _GetFightPowerSuppressData(long power1, long power2, FightPowerSuppressData[] conf)
        {
            if (conf == null)
                return null;

            // Relative gap is |power1 - power2| divided by the smaller power. Example: 15000 vs
            // 10000 gives 0.5, and rows 0.1, 0.3 and 0.6 select 0.3. Equal powers give 0 and no
            // row. A zero smaller power makes the float division infinite, which selects the
            // largest row; both zero gives NaN, which selects none.
            float fightPowerDif = (float) Math.Abs(power1 - power2)/ (float)Math.Min(power1, power2);
            float defaultValue = 0;
            FightPowerSuppressData tempSubData = null;
            for (int i = 0; i < conf.Length; i++)
            {
                if (fightPowerDif > conf[i].fight_power_dif && conf[i].fight_power_dif > defaultValue)
                {
                    tempSubData = conf[i];
                    defaultValue = conf[i].fight_power_dif;
                }
            }
            return tempSubData;
        }

         public void InitDynamicInfo()
        {
            // Needs CurrentStage to be set. It passes the shared per-stage data to the stage.
            CurrentStage.InitDynamicInfo(data.cur);
        }

        public bool IsCanCastEidolon() {
            ConfDungeon confDungeon = CurrentDungeonTemplate;
            // Eidolon casting follows the dungeon config and is refused when there is no dungeon
            // template.
            if(confDungeon != null)
            {
                return confDungeon.castEidolon;
            }
            return false;
        }

        private void _InitDungeonAchievement()
        {
            if (CurrentDungeonID <= 0)
                return;

            ConfDungeon conf = Config.Get<ConfDungeon>(CurrentDungeonID);
            if (conf != null)
            {
                // A complete_stage of 0 or less attaches the completion achievements to every
                // stage of the dungeon. Otherwise they go only to the matching stage id.
                if (conf.complete_stage <= 0 || conf.complete_stage == CurrentStageID)
                {
                    for (int i = 0; i < conf.complete_achievements.Length; i++)
                    {
                        CurrentStageData.AddAchievement(AchievementUsageType.UsageType.StageComplete, conf.complete_achievements[i]);
                    }
                }

                // Failure achievements follow the same rule, using failed_stage.
                if (conf.failed_stage <= 0 || conf.failed_stage == CurrentStageID)
                {
                    for (int i = 0; i < conf.failed_achievements.Length; i++)
                    {
                        CurrentStageData.AddAchievement(AchievementUsageType.UsageType.StageFaild, conf.failed_achievements[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Clamps a move so a body of physicsRadius stops short of scene, wall and dynamic
        /// obstacles, without snapping to ground. The ray reaches offset length plus radius. On a
        /// hit, the point is pulled back along the direction by 1.01 × radius / |cos|, where cos is
        /// between the hit normal and the direction. Example: radius 0.5 head-on pulls back 0.505,
        /// and at cos 0.5 it pulls back 1.01. A hit nearer than that, or cos 0 (infinite
        /// pull-back), returns the start point.
        /// </summary>
        public static FFVector3 GetReachablePositionNoOnGround(FFVector3 startPoint, FFVector3 offset, float physicsRadius,
            float offsetHeight = 0)
        {
            FFVector3 targetPoint = startPoint + offset;
            FFVector3 dir = offset.normalized;
            FFRaycastHit raycastHit;
            if (Singleton<StageCollisionManager>.Instance.Raycast(startPoint, dir, out raycastHit,
                offset.magnitude + physicsRadius, LayerConstants.SceneLayerMask | LayerConstants.WallForCameraAndUnitLayerMask | LayerConstants.DynamicObjectLayerMask))
            {
                float cos = System.Math.Abs(FFVector3.Dot(raycastHit.normal, dir));
                float subMagnitude = (1.01f * physicsRadius) / cos;
                if ((raycastHit.point - startPoint).sqrMagnitude < subMagnitude * subMagnitude)
                {
                    return startPoint;
                }
                targetPoint = raycastHit.point - (subMagnitude) * dir;
            }

            return targetPoint;
        }
        /// <summary>
        /// Same obstacle clamp as GetReachablePositionNoOnGround, after which the point is snapped
        /// to ground at offsetHeight, or at the skin width when offsetHeight is zero.
        /// </summary>
        public static FFVector3 GetReachablePosition(FFVector3 startPoint, FFVector3 offset, float physicsRadius,
            float offsetHeight = 0)
        {
            FFVector3 targetPoint = startPoint + offset;
            FFVector3 dir = offset.normalized;
            FFRaycastHit raycastHit;
            if (Singleton<StageCollisionManager>.Instance.Raycast(startPoint, dir, out raycastHit,
                offset.magnitude + physicsRadius, LayerConstants.SceneLayerMask | LayerConstants.WallForCameraAndUnitLayerMask | LayerConstants.DynamicObjectLayerMask))
            {
                float cos = System.Math.Abs(FFVector3.Dot(raycastHit.normal, dir));
                float subMagnitude = (1.01f * physicsRadius) / cos;
                if ((raycastHit.point - startPoint).sqrMagnitude < subMagnitude * subMagnitude)
                {
                    return startPoint;
                }
                targetPoint = raycastHit.point - (subMagnitude) * dir;
            }

			return GetCharacterPositionOnGround(targetPoint, offsetHeight.IsZero() ? CharacterControllerSkinWidth : offsetHeight);
        }

		public static FFVector3 GetReachablePositionForCharacter(FFVector3 startPoint, FFVector3 offset, float physicsRadius,
			float offsetHeight = 0)
		{
            // Vertical motion is dropped first, so movement is horizontal and the ground snap sets
            // the height. This variant also collides with the IgnoreSubCaster layer.
            offset.y = 0;
			FFVector3 targetPoint = startPoint + offset;
			FFVector3 dir = offset.normalized;
			FFRaycastHit raycastHit;
            if (Singleton<StageCollisionManager>.Instance.Raycast(startPoint, dir, out raycastHit,
                offset.magnitude + physicsRadius, LayerConstants.SceneLayerMask | LayerConstants.WallForCameraAndUnitLayerMask | LayerConstants.DynamicObjectLayerMask | LayerConstants.IgnoreSubCasterLayerMask))
			{
				float cos = System.Math.Abs(FFVector3.Dot(raycastHit.normal, dir));
				float subMagnitude = (1.01f * physicsRadius) / cos;
				if ((raycastHit.point - startPoint).sqrMagnitude < subMagnitude * subMagnitude)
				{
					return startPoint;
				}
				targetPoint = raycastHit.point - (subMagnitude) * dir;
			}
			return GetCharacterPositionOnGround(targetPoint,
                offsetHeight.IsZero() ? CharacterControllerSkinWidth : offsetHeight);
		}

        /// <summary>
        /// Any obstacle hit within offset length plus radius means unreachable. Ground is not on
        /// the tested layers.
        /// </summary>
        public static bool IsReachable(FFVector3 startPoint, FFVector3 offset, float physicsRadius = 0)
        {
            FFVector3 dir = offset.normalized;
            FFRaycastHit raycastHit;
            if (Singleton<StageCollisionManager>.Instance.Raycast(startPoint, dir, out raycastHit,
                offset.magnitude + physicsRadius, LayerConstants.SceneLayerMask | LayerConstants.WallForCameraAndUnitLayerMask | LayerConstants.DynamicObjectLayerMask))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Casts down from 5 units above the point for 200 units against ground, so it covers
        /// heights from 5 above to 195 below. On a hit it returns the hit point raised by
        /// offsetHeight. If that misses, it casts up from 5 units below and raises the hit by
        /// offsetHeight plus the hit collider's box y size. If both miss, the input point is
        /// returned.
        /// </summary>
        public static FFVector3 GetCharacterPositionOnGround(FFVector3 pos, float offsetHeight)
        {
            FFVector3 vec = FFVector3.up * 5f;
            FFRaycastHit raycastHit;
            if (Singleton<StageCollisionManager>.Instance.Raycast(pos + vec, -FFVector3.up, out raycastHit, 200.0f,
                LayerConstants.GroundLayerMask))
            {
                return raycastHit.point + offsetHeight * FFVector3.up;
            }
            if (Singleton<StageCollisionManager>.Instance.Raycast(pos - vec, FFVector3.up, out raycastHit, 200.0f,
                LayerConstants.GroundLayerMask))
            {
                return raycastHit.point + (offsetHeight + raycastHit.boxColliderSize.y) * FFVector3.up;
            }
            return pos;
        }

        /// <summary>
        /// Same two raycasts as GetCharacterPositionOnGround. hasHit tells the caller whether a
        /// returned point came from ground or is the unchanged input.
        /// </summary>
        public static FFVector3 GetCharacterPositionOnGroundWithHit(FFVector3 pos, out bool hasHit, float offsetHeight)
        {
            FFVector3 vec = FFVector3.up * 5f;
            FFRaycastHit raycastHit;
            if (Singleton<StageCollisionManager>.Instance.Raycast(pos + vec, -FFVector3.up, out raycastHit, 200.0f,
                LayerConstants.GroundLayerMask))
            {
                hasHit = true;
                return raycastHit.point + offsetHeight * FFVector3.up;
            }
            
            if (Singleton<StageCollisionManager>.Instance.Raycast(pos - vec, FFVector3.up, out raycastHit, 200.0f,
                LayerConstants.GroundLayerMask))
            {
                hasHit = true;
                return raycastHit.point + (offsetHeight + raycastHit.boxColliderSize.y) * FFVector3.up;
            }
            
            hasHit = false;
            return pos;
        }
    }

    /// <summary>
    /// One stage achievement made of sub-achievements. Completion is latched once reached and can
    /// no longer change.
    /// </summary>
    public class StageAchievement : IVariableProvider
    {
        private Metadata.StageAchievementTemplate _template;
        /// <summary>
        /// _isCompleted is the permanent latch. _currentCompleted holds the latest evaluation,
        /// which may still change.
        /// </summary>
        private bool _isCompleted = false;
        private bool _currentCompleted = false;

        /// <summary>
        /// Keyed by descriptor id, which is the row index in the template.
        /// </summary>
        public readonly Dictionary<int, SubAchievement> _achievements = null;
        /// <summary>
        /// Created only when at least one sub-achievement is tickable. Otherwise it stays null.
        /// </summary>
        private readonly List<ITickableSubAchievement> _tickables = null;

        private IVariableExpression _expression = null;

        public StageAchievement(Metadata.StageAchievementTemplate template)
        {
            _template = template;
            // Reads template.Length rows from datas, so datas needs at least that many entries.
            StageSubAchievementDescriptor[] descriptors = new StageSubAchievementDescriptor[template.Length];

            for (int i = 0; i < descriptors.Length; i++)
            {
                var data = template.datas[i];
                descriptors[i] = new StageSubAchievementDescriptor(i, data.type, data.param, data.param2);
            }

            _achievements = new Dictionary<int, SubAchievement>();
            if (!template.expression.IsNullOrEmpty())
            {
                // When the parsed result is not an IVariableExpression, the cast leaves
                // _expression null and completion falls back to requiring all sub-achievements.
                _expression = Parser.BuildExpression(template.expression) as IVariableExpression;
            }

            for (int i = 0; i < descriptors.Length; i++)
            {
                var subAchievement = _Create(descriptors[i]);
                _achievements[descriptors[i].id] = subAchievement;

                // Each sub-achievement syncs its current value and subscribes during construction,
                // so tracking starts at once. Inactive undoes the subscriptions.
                subAchievement.SyncCurrent();
                subAchievement.Subscribe();
                if (subAchievement is ITickableSubAchievement)
                {
                    if (_tickables == null)
                    {
                        _tickables = new List<ITickableSubAchievement>();
                    }
                    _tickables.Add(subAchievement as ITickableSubAchievement);
                }
            }
        }

        public void Inactive()
        {
            // Unsubscribes every sub-achievement. It is called when completion is latched.
            var enumerator = _achievements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.Unsubscribe();
            }
        }

        public void Tick(float deltaTime)
        {
            if (_tickables != null && _tickables.Count > 0)
            {
                for (int i = 0; i < _tickables.Count; ++i)
                {
                    _tickables[i].Tick(deltaTime);
                }
            }
        }

        /// <summary>
        /// Expression variables refer to sub-achievement ids, which are template row indices. An
        /// unknown id is logged and evaluates to false.
        /// </summary>
        public bool GetVariableValue(int key)
        {
            if (_achievements.ContainsKey(key))
            {
                return _achievements[key].IsCompleted;
            }
            LogMan.Error("stage achievement {0} condition expression error! condition not exsit! key = {1}", _template.id, key);
            return false;
        }

        public string GetDescription()
        {
            return Singleton<StageAchievementManager>.Instance.GetAchievementDescription(_template.id);
        }

        private static SubAchievement _Create(StageSubAchievementDescriptor data)
        {
            return Singleton<StageSubAchievementFactory>.Instance.Create(data);
        }

        public string GetCompletedReason()
        {
            // Completed sub-achievements' texts are concatenated in dictionary order with no
            // separator.
            string result = string.Empty;
            var enumerator = _achievements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.IsCompleted)
                {
                    result += enumerator.Current.Value.ToString();
                }
            }
            return result;
        }

        private void _Complete()
        {
            Inactive();
            _isCompleted = true;
        }

        /// <summary>
        /// Without an expression, all sub-achievements must be complete, and the loop stops at the
        /// first incomplete one. Completion latches only if no checked sub-achievement reports
        /// ResultMayChange. An empty set counts as complete and latches on the first check. With an
        /// expression, latching never happens, so the expression is re-evaluated on every query.
        /// </summary>
        private void _CheckCompleted()
        {
            bool isAllComplete = true;
            bool neverComplete = false;

            if (_expression == null)
            {
                var enumerator = _achievements.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    isAllComplete &= enumerator.Current.Value.IsCompleted;
                    neverComplete |= enumerator.Current.Value.ResultMayChange;
                    if (!isAllComplete)
                        break;
                }
            }
            else
            {
                neverComplete = true;
                isAllComplete = _expression.GetValue(this);
            }

            _currentCompleted = isAllComplete;
            if (isAllComplete && !neverComplete)
            {
                _Complete();
            }
        }

        public Metadata.StageAchievementTemplate TemplateData
        {
            get
            {
                return _template;
            }
        }

        /// <summary>
        /// Until latched, every read re-evaluates completion, and a read can latch it and
        /// unsubscribe the sub-achievements.
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                if (!_isCompleted)
                {
                    _CheckCompleted();
                    return _currentCompleted;
                }
                return _isCompleted;
            }
        }

        public Dictionary<int, SubAchievement> GetSubAchievement()
        {
            return _achievements;
        }

        /// <summary>
        /// Joins each sub-achievement's progress message with commas in dictionary order, and
        /// returns an empty string when there are none.
        /// </summary>
        public string GetProgress()
        {
            if (_achievements == null)
                return "";
            var enumerator = _achievements.GetEnumerator();
            if (!enumerator.MoveNext())
                return "";

            string temp = enumerator.Current.Value.GetProgressMessage();
            while (enumerator.MoveNext())
            {
                temp = string.Format("{0},{1}", temp, enumerator.Current.Value.GetProgressMessage());
            }
            return temp.IsNullOrEmpty() ? "" : temp;
        }
    }
}
