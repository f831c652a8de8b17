/*
 * Owns one FightCore and its Unity-side companion UnityFightCore and drives them through a fight's
 * life. LoadFightConfig loads the databases, the stage is created and initialized, then StartFight
 * runs, Tick runs each frame, and EndFight closes the fight. OnInit plugs Unity implementations
 * into the fight managers and registers the core with FightCoreMan. Calls that reach both parts
 * forward to the core first and the Unity layer second. StartFight and EndFight also raise
 * OnStartFight and OnEndFight and toggle network auto-reconnect.
 */
using System.IO;
using System.Collections.Generic;
using FFFightServer;
using CALTAVIA.Game;
using Client;

namespace CALTAVIA.Fight
{
    public class UnityFightMan : Bean<UnityFightMan>
    {
        public FightCore Core { get { return fight; } }

        public override void OnInit()
        {
            SetupVirutalManagers();
            FightCoreMan.Instance.SetCore(fight);
        }

        /// <summary>
        /// This method is static and public, so it can be called apart from OnInit.
        /// StageCollisionManager is the only manager given a new instance instead of a shared
        /// Instance.
        /// </summary>
        public static void SetupVirutalManagers()
        {
            StageModelViewManager.Instance.Setup(UnityStageModelViewSystem.Instance);
            FightAnimationManager.Instance.Setup(UnityFightAnimationSystem.Instance);
            FightAudioManager.Instance        .Setup(UnityFightAudioSystem.Instance);
            FightCameraManager.Instance       .Setup(UnityFightCameraSystem.Instance);
            FightExteranlAPI.Instance         .Setup(UnityFightExteranlAPI.Instance);
            Unique.FightGFXManager.Instance   .Setup(Unique.UnityFightGFXSystem.Instance);
            FightSceneManager.Instance        .Setup(UnityFightSceneSystem.Instance);
            FightTutorialManager.Instance     .Setup(UnityFightTutorialSystem.Instance);
            FightUIManager.Instance           .Setup(UnityFightUISystem.Instance);
            StageCollisionManager.Instance    .Setup(new UnityStageCollisionSystem());
            TimeScaleManager.Instance.Setup(CALTAVIA.Game.UnityTimeScaleSystem.Instance);
        }

        public void LoadFightConfig()
        {
            LoadEffectDatabase();
            LoadSkillDatabase();
            LoadGFXActionDatabase();

            // The audio database is loaded through ResourceManAsync with a callback, so
            // SceneSFXManager may receive it after this method returns. The other three databases
            // are loaded by direct calls.
            CALTAVIA.Unity.ResourceManAsync.Instance.LoadBinaryFile(Unique.Constants.ExportedAudioDatabaseName, LoadSceneSFXDatabase);
        }

        void LoadSceneSFXDatabase(Stream stream)
        {
            Unique.Audio.SceneSFXManager.Instance.LoadBinary(stream);
        }

        void LoadGFXActionDatabase()
        {
            Unique.GFXActionDataManager.Instance.LoadGFXActionDatabaseBinary(Unique.Constants.ExportedGFXActionDatabaseName);
        }

        void LoadSkillDatabase()
        {
            SkillEditorDataManager.Instance.ReadBinary(Unique.Constants.ExportedSkillDatabaseName);
        }

        void LoadEffectDatabase()
        {
            EffectDataManager.Instance.ReadBinary(Unique.Constants.ExportedEffectDatabaseName);
        }

        public void StartFight(int stageId, DataDungeon dungeon, List<FightRoleInfo> roleInfos, TowerAttrFixData attrFixData, float cd = 0f)
        {
            // With no dungeon, the stage id is logged instead and DungeonId below becomes 0.
            LogMan.Log("StartFight {0}", dungeon == null ? stageId : dungeon.id);

            // FightRecordCore.StartFight copies these three values into the start record, so they
            // are set for this fight before the record manager and the core start.
            FightCommonStatus.Instance.DungeonId = dungeon == null ? 0 : dungeon.id;
            FightCommonStatus.Instance.IsPVP = StageManager.Instance.IsPVP();
            FightCommonStatus.Instance.IsStripped = StageManager.Instance.IsStripped();

            FightRecordMan.Instance.OnWillStartFight();

            fight.Init(new FightCore.InitParam
            {
                randSeed = 0,
                countdown = cd,
                dungeon = dungeon,
                roleInfos = roleInfos,
                attrFixData = attrFixData
            });
            unityfight.Init();
            // Elapsed time restarts at 0, and Tick adds each frame's delta to it.
            time = 0f;

            FightCoreMan.Instance.StartFight();

            if (OnStartFight != null)
                OnStartFight();

            // Auto-reconnect is turned off for every fight except co-op dungeon battles; a stage
            // without a dungeon counts as non-co-op.
            if( dungeon == null || !DungeonPlayTypeUtility.IsCoopBattle( dungeon.playType ))
            {
                Bean<NetworkMan>.Instance.AutoReconnect = false;
            }
        }

        public void EndFight()
        {
            LogMan.Log("EndFight");

            FightRecordMan.Instance.OnWillEndFight();

            fight.Uninit();
            unityfight.Uninit();

            FightCoreMan.Instance.EndFight();

            if (OnEndFight != null)
                OnEndFight();

            // Auto-reconnect is restored unconditionally, whatever value StartFight left.
            Bean<NetworkMan>.Instance.AutoReconnect = true;
        }

        public void Tick(float delta)
        {
            time += delta;
            // Within each frame the core ticks before the Unity layer.
            fight.Tick(delta);
            unityfight.Tick(delta);
        }

        public void CreateStage(int stageID, int dungeonID = 0)
        {
            fight.CreateStage(stageID, dungeonID);
        }

        public void InitStage()
        {
            // Stage data is loaded before it is initialized.
            fight.LoadStage();
            fight.InitStage();
        }

        public void FinalizeStage()
        {
            fight.FinalizeStage();
        }

        public void InitOnStart()
        {
            fight.InitOnStart();
            unityfight.InitOnStart();
        }

        public void InitAfterBoot()
        {
            fight.InitAfterBoot();
            unityfight.InitAfterBoot();
        }

        public void OnDrawGizmos()
        {
            unityfight.OnDrawGizmos();
        }

        public FFAction OnStartFight;
        public FFAction OnEndFight;

        private FightCore fight = new FightCore();
        private UnityFightCore unityfight = new UnityFightCore();
        private float time;
    }
}
