/*
 * Supplies the fight library's callbacks into the game, along with the scene loading it uses.
 * UnityFightExteranlAPI forwards stage changes, device and screen queries, loading priority and
 * cheats to game systems, and relays ranking updates from WorshipTool as immediate stage events.
 * UnityFightSceneSystem replaces all loaded scenes with a stage's scene and installs that stage's
 * navigation mesh.
 */
using System;
using Client;
using Client.Character;
using CALTAVIA.FFFight;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using Metadata;
using UnityEngine;
using Random = UnityEngine.Random;

namespace CALTAVIA.Fight {
    /// <summary>
    /// Unity实现战斗库需要的部分功能接口（战斗库到代码库的回调)
    /// </summary>
    public class UnityFightExteranlAPI : Singleton<UnityFightExteranlAPI>, IFightExternalAPI {
        public UnityFightExteranlAPI() {
            // Subscribed once, when the singleton is built; each received ranking entry is fired
            // to the stage at once.
            WorshipTool.OnRecvMonumentList += OnRecvRankingListChanged;
        }

        public void ChangeGameStage(WormholeExit exit) {
            Game.Game.Instance.ChangeStage(exit);
        }

        public bool IsBattle() {
            return Game.Game.Instance.GetFSMState() == GameFSMStateType.Battle;
        }

        public void DebugBreak() {
            Debug.Break();
        }

        public void SetLoadingPriority(int priority) {
            // The int is cast directly to ThreadPriority, so callers pass that enum's numeric
            // values. The loader and WWW priorities both get the same value.
            ResourceManAsync.Instance.SetLoadingPriority((ThreadPriority)priority);
            ResourceManAsync.Instance.SetWWWThreadPriority((ThreadPriority)priority);
        }

        public void ResetLoadingPriority() {
            // High-quality devices go back to High priority, and every other quality goes back to
            // Normal.
            ResourceManAsync.Instance.SetLoadingPriority(DeviceClassifier.DeviceQuality == DeviceQuality.High ? ThreadPriority.High : ThreadPriority.Normal);
            ResourceManAsync.Instance.SetWWWThreadPriority(DeviceClassifier.DeviceQuality == DeviceQuality.High ? ThreadPriority.High : ThreadPriority.Normal);
        }

        public bool IsLowDevice() {
            return Os.DeviceQuality == DeviceQuality.Low;
        }

        public void KillAllEnemys() {
            Singleton<Game.Game>.Instance.KillAllEnemys();
        }

        public PlayerInfo GetRankingPlayerInfo(RankingType type) {
            return WorshipTool.GetTopOnePlayerInfo(type);
        }

        private void OnRecvRankingListChanged(RankingType type, PlayerInfo info) {
            StageEventManager.Instance.FireEvent(RankingListChangedEvent.Create(type, info), StageEventManager.Usage.Immediate);
        }

        public DeviceQuality GetOSQuity() {
            return Os.DeviceQuality;
        }

        public bool IsLimitMemoryDevice() {
            // Unlike IsLowMemoryDevice, this is true only on Android hardware, not on a simulator.
            return Os.IsLimitedSystemMemory && PlatformInfo.Platform==Platform.Android && PlatformInfo.IsSimulator == false;
        }

        public float CalcScreenScaleFactor() {
            return ResolutionAdjuster.CalcScreenScaleFactor();
        }

        public bool IsLowMemoryDevice() {
            return Os.IsLimitedSystemMemory;
        }

        public int GetScreenOriginalHeight() {
            return ResolutionAdjuster.OrgScreenHeight;
        }

        public int GetScreenOriginalWidth() {
            return ResolutionAdjuster.OrgScreenWidth;
        }
    }

    /// <summary>
    /// 战斗场景加载流程
    /// </summary>
    public class UnityFightSceneSystem : Singleton<UnityFightSceneSystem>, IFightSceneSystem {
        private Scene scene;

        public void LoadMainScene(Stage stage) {
            // Every scene is unloaded before the new one loads, so the stage's scene is the only
            // one left as main scene.
            SceneManager.Instance.UnloadAll();
            int sceneId = stage.sceneId;
            StageTemplate template = stage.template;
            // Scene data is looked up by the stage's sceneId, while the navmesh override comes
            // from the stage template.
            SceneDataTemplate data = Config.Get<SceneDataTemplate>(sceneId);
            scene = SceneManager.Instance.Load(data, null);
            SceneManager.Instance.SetMainScene(scene, 0);


            // A non-empty override on the template replaces the scene's own navmesh file.
            if (!string.IsNullOrEmpty(template.overrideSceneNavimesh)) {
                NavigationMan.Instance.SetNavimesh(DetourNavimeshLoader.Load(template.overrideSceneNavimesh));
            } else {
                NavigationMan.Instance.SetNavimesh(DetourNavimeshLoader.Load(data.navimesh));
            }
        }

        public void UnloadAll() {
            SceneManager.Instance.UnloadAll();
        }

        public void SetCurSceneLightData(int index, float tweenTime) {
            SceneManager.Instance.SetCurSceneLightData(index, tweenTime);
        }

        public Scene MainScene {
            get { return scene;}
        }

        /// <summary>
        /// Returns false when there is no override, or when the override file does not exist
        /// (logging the stage id and path). It returns true only when the override file exists.
        /// </summary>
        static bool CheckNavimeshFile(int stageId, string overrideSceneNavimesh) {
            if (string.IsNullOrEmpty(overrideSceneNavimesh)) {
                return false;
            } else {
                string overridePath = AppConfig.path.GetNavimeshFile(overrideSceneNavimesh);
                if (!FileUtils.FileExists(overridePath)) {
                    LogMan.Error("@关卡策划：找不到关卡{0}的覆盖寻路文件 {1}", stageId, overridePath);
                    return false;
                }
            }
            return true;
        }
    }
}
