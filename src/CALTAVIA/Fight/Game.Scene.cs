/*
 * Runs the skill editor's game loop as a singleton. Init takes shared data, effect, sub-caster,
 * NPC and camera managers and loads the exported GFX action, skill and effect databases. It then
 * creates a simulator player manager, places the host player and sets a follow camera on it;
 * InitByOther instead receives ready-made managers and loads nothing. Each frame Tick advances
 * input, the host controller, players, NPCs, sub-casters, models, GFX and finally the camera.
 * Dispose releases the sub-caster, player and NPC managers, so one of the two init methods must
 * run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Metadata;

using CALTAVIA.Unity;

using Unique;


using Unique.Cameras;

using Unique.StageUnits;
using Client.Character;
using Client.StageUnits;


namespace CALTAVIA.Fight
{
    public class SkillEditorGame : IDisposable
    {
        /// <summary>
        /// The single instance lives in the nested Creator class's static readonly field; the
        /// private constructor blocks any other instance.
        /// </summary>
        public static SkillEditorGame Instance { get { return Creator._instance; } }

        private SkillEditorGame()
        {
        }

        private GFXActionDataManager _gfxActionDataManager = GFXActionDataManager.Instance;

        #region Init

        private UnityEngine.MonoBehaviour _main;
        private SkillEditorDataManager _skillDataManager;
        private EffectDataManager _effectDataManager;
        private SubCasterManager _skillSubCasterManager;
        private PlayerManager _playerManager;
        private NPCManager _npcManager;
        private SmartCamera _camera;

        /// <summary>
        /// Only stores the given managers: no databases are read, input is not reset and neither
        /// the host player nor the camera is set up, unlike Init.
        /// </summary>
        public void InitByOther(
            MonoBehaviour coroutineRunner,
            SkillEditorDataManager skillDataManager,
            EffectDataManager effectDataManager,
            SubCasterManager skillSubCasterManager,
            PlayerManager playerManager,
            NPCManager npcManager,
            SmartCamera camera
            )
        {
            _main = coroutineRunner;
            _skillDataManager = skillDataManager;
            _effectDataManager = effectDataManager;
            _skillSubCasterManager = skillSubCasterManager;
            _playerManager = playerManager;
            _npcManager = npcManager;
            _camera = camera;
        }

        public void Init(MonoBehaviour main)
        {
            _main = main;
            _skillDataManager = SkillEditorDataManager.Instance;
            _effectDataManager = EffectDataManager.Instance;
            _skillSubCasterManager = SubCasterManager.Instance;

            // The simulator manager's constructor registers itself as PlayerManager.Instance, so
            // code that reads that static sees this object.
            _playerManager = new SkillSimulatorPlayerManager();
            _npcManager = NPCManager.Instance;

            _camera = SmartCamera.Instance;

            // Databases are read and input reset before the player manager is initialised and the
            // host player placed.
            _OnInitialResourcesLoaded();
            VirtualJoystick.Reset();

            _playerManager.Init();
            HostPlayer hostPlayer = _playerManager.GetHostPlayer();
            // The host player starts at the fixed position (60, 0, 50).
            hostPlayer.Avatar.Position = new Vector3(60, 0, 50);
            HostPlayerController.SetHostPlayer(hostPlayer);
            // Skills are reloaded a second time here, after the call at the end of
            // _OnInitialResourcesLoaded.
            ReloadHostPlayerSkill();

            _camera.SetCamera(Camera.main);

            // The camera follows the avatar's transform from 6 units away, offset 2 units up and
            // pitched 30 degrees about the x axis.
            _camera.FollowTarget(hostPlayer.Avatar.GetSimpleTransform(), true);
            _camera.SetFollowDistance(6f);
            _camera.SetFollowRelativePosition(Vector3.up * 2);
            _camera.SetFollowRelativeRotation(Quaternion.AngleAxis(30, Vector3.right));
        }

        private void _OnInitialResourcesLoaded()
        {
            GFXActionDataManager.Instance.LoadGFXActionDatabaseBinary(Constants.ExportedGFXActionDatabaseName);

            _skillDataManager.ReadBinary(Constants.ExportedSkillDatabaseName);

            _effectDataManager.ReadBinary(Constants.ExportedEffectDatabaseName);

            ReloadHostPlayerSkill();
        }
        #endregion

        /// <summary>
        /// Always returns null, even when the routine was started, so the result cannot be used to
        /// stop or wait on it; without a runner the routine is silently not started.
        /// </summary>
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            if (_main != null)
            {
                _main.StartCoroutine(routine);
            }

            return null;
        }

        /// <summary>
        /// The camera ticks last, after input, controller, units, models and GFX have updated for
        /// this frame.
        /// </summary>
        public void Tick(float deltaTime)
        {
            VirtualJoystick.Tick(deltaTime);
            HostPlayerController.Tick(deltaTime);
            _playerManager.Tick(deltaTime);
            _npcManager.Tick(deltaTime);
            _skillSubCasterManager.Tick(deltaTime);
            ModelManager.Instance.Tick(deltaTime);
            GFXManager.Instance.Tick(deltaTime);
            _camera.Tick(deltaTime);
        }

        public void Dispose()
        {
            _skillSubCasterManager.Dispose();
            _playerManager.Dispose();
            _npcManager.Dispose();
        }

        #region 辅助功能

        public void ReloadHostPlayerSkill()
        {
            // The host comes from HeroManager, not from _playerManager; processors are cleared
            // before skills are reloaded.
            Hero host = HeroManager.Instance.GetHostLeader();
            host.ClearProcessor();
            host.ReloadSkill();
        }

        public void DebugDraw()
        {
            HeroManager.Instance.GetHostLeader().DebugDraw();

            // Reads NPCManager.Instance directly, which may differ from _npcManager after
            // InitByOther; each entry is a key/value pair whose Value is the NPC.
            var enumerator = NPCManager.Instance.GetEnumerator();
            while (enumerator.MoveNext())
            {
                NPC npc = enumerator.Current.Value;
                npc.DebugDraw();
            }
        }

        public void OnDrawGizmos()
        {
            _skillSubCasterManager.OnDrawGizmos();
        }

        #endregion




        class Creator
        {
            public static readonly SkillEditorGame _instance = new SkillEditorGame();
        }
    }

    /// <summary>
    /// A PlayerManager whose only addition is registering itself as PlayerManager.Instance when
    /// constructed.
    /// </summary>
    class SkillSimulatorPlayerManager : PlayerManager
    {
        public SkillSimulatorPlayerManager()
        {
            Instance = this;
        }
    }
}
