/*
 * Debug console page that draws two IMGUI tabs and is rebuilt on every OnGUI pass. The Performance
 * tab shows memory figures. Its toggles write straight into static flags and manager singletons,
 * and its buttons run one-shot actions such as unloading, dumping and config loading. The Setting
 * tab writes quality choices into SettingsMan through rows of marked buttons. OnEnterPage caches
 * the UI root that the blur and UI-visibility switches need. The viewport test helpers share
 * cloned cameras found by name, so initialisation must run before the other camera modes.
 */
using Client;
using Client.Character;
using Client.Stages;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using Metadata;
using Unique;
using Unique.Cameras;
using Unique.StageUnits;
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using System.Text;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Console page titled "Performance". It switches between the two tabs through tabType and
    /// keeps a few page-local values that the text and number fields edit.
    /// </summary>
    public class ConsolePagePerformance : ConsolePage
    {
        /// <summary>
        /// Public static switches, written only from the toggles at the end of the performance tab
        /// in this page.
        /// </summary>
        public static bool DisableHeroSceneModel = false;
        public static bool DisableHeroPreload = false;
        public static bool DisableHeroPanePreload = false;

        /// <summary>
        /// Selects which tab OnGUI draws below the tab bar.
        /// </summary>
        enum TabType
        {
            Performance,
            Setting,
        }

        public ConsolePagePerformance() : base("Performance") { }

        /// <summary>
        /// Tracks only the pauses requested through this page. SwitchPauseFight flips it and then
        /// pauses or resumes to match, and the "暂停战斗" label reads it.
        /// </summary>
        static bool _stagePaused = false;

        /// <summary>
        /// Static so the static Switch methods can reach it. It stays null until OnEnterPage finds
        /// the object.
        /// </summary>
        private static GameObject uiroot;

        /// <summary>
        /// Builds a button label from a state, e.g. ("GBlur", true) gives "GBlur:On" and ("GBlur",
        /// false) gives "GBlur:Off".
        /// </summary>
        private string GetDesc(string title, bool v)
        {
            return string.Format("{0}:{1}", title, v ? "On" : "Off");
        }

        public override void OnEnterPage()
        {
            // The search runs only while the cache is empty, so a missing root is searched for
            // again on each later entry. The leading slash limits the match to a top-level object.
            if (null == uiroot)
                uiroot = GameObject.Find("/ui_root");
        }

        /// <summary>
        /// Starts as true and is flipped by the GBlur button before SetGaussianBlur applies it.
        /// </summary>
        private bool _gaussianBlurOn = true;
        /// <summary>
        /// Walks the direct children of the UI root and skips those inactive themselves. Under each
        /// remaining child it enables or disables every renderer whose shared material uses the
        /// named blur shader. Renderers under a skipped child keep whatever state they had. Does
        /// nothing while the root is uncached.
        /// </summary>
        private void SetGaussianBlur(bool state)
        {
            if (null == uiroot)
                return;

            Transform root = uiroot.transform;
            for (int i = 0; i != root.childCount; ++i)
            {
                Transform child = root.GetChild(i);
                if (!child.GetActiveSelfEx())
                    continue;

                // Passing true also collects renderers on inactive descendants, so blur panels
                // that are currently hidden are switched too.
                Renderer[] rens = child.GetComponentsInChildren<Renderer>(true);
                if (null == rens || 0 == rens.Length)
                    continue;

                foreach (Renderer ren in rens)
                {
                    // Each link from renderer to shader name is null-checked before the exact
                    // string comparison.
                    if (null != ren && null != ren.sharedMaterial && null != ren.sharedMaterial.shader
                        && ren.sharedMaterial.shader.name == "TelroNix/FF_GFX/SimpleGrabPassBlur")
                    {
                        ren.enabled = state;
                    }
                }
            }
        }

        /// <summary>
        /// Comma-separated model names typed into the "模型:" field and read by the load button.
        /// </summary>
        private string loadModel;

        /// <summary>
        /// Expands the reflected QualitySettings list while true.
        /// </summary>
        private bool _showQualitySettings = false;

        /// <summary>
        /// Number of robots requested per press of the simulate-load button. Default 20.
        /// </summary>
        private int _spawnRobotAroundPlayerSize = 20;
        private void OnSpawnRobotAroundPlayer()
        {
            Bean<CityMan>.Instance.CreateRobotAroundPlayer(_spawnRobotAroundPlayerSize);
        }

        /// <summary>
        /// Interval edited by the float field. It reaches CityMan only when the "设置间隔" button calls
        /// SetSpawnAroundPlayerCD, not while typing.
        /// </summary>
        private float _spawnAroundPlayerCD = 1;
        private void SetSpawnAroundPlayerCD()
        {
            Bean<CityMan>.Instance.SetAroundPlayerLoadCD(_spawnAroundPlayerCD);
        }

        /// <summary>
        /// Draws the tab bar, then only the tab that tabType selects. Because IMGUI calls this on
        /// every GUI event, every label and toggle below is rebuilt from live state each time.
        /// </summary>
        public override void OnGUI()
        {
            GUILayout.BeginHorizontal("box");
            Button("Performance", () => { tabType = TabType.Performance; });
            Button("Setting", () => { tabType = TabType.Setting; });
            GUILayout.EndHorizontal();

            if (tabType == TabType.Performance)
            {
                OnGUIPerformance();
            }
            else if (tabType == TabType.Setting)
            {
                OnGUISetting();
            }
        }

        private TabType tabType = TabType.Performance;
        /// <summary>
        /// Performance tab, laid out top to bottom as stacked boxes and button grids. Each control
        /// reads its current value and assigns the returned value straight back.
        /// </summary>
        public void OnGUIPerformance()
        {
            using (new GUILayout.VerticalScope("box"))
            {
                GUILayout.Label(CPUInfo.FormatCpuFreqInfo());
            }

            using (new GUILayout.VerticalScope("box"))
            {
                // Mono heap in use versus reserved, each passed through BytesFormatString.
                GUILayout.Label(string.Format("heap {0} /{1}",
                     StringUtil.BytesFormatString(Profiler.GetMonoUsedSize()),
                     StringUtil.BytesFormatString(Profiler.GetMonoHeapSize())));

                // Shows "0" when no stream reader exists instead of calling GetDebugInfo.
                GUILayout.Label("StreamMemory: " + (Config.streamReader != null ? Config.streamReader.GetDebugInfo() : "0"));
            
                // Lua heap in KB, or 0 when LuaMan has no instance. The label divides by 1024, so
                // 3072 KB shows "LuaMemory: 3.00M".
                var currentLuaMemory = Bean<LuaMan>.Instance == null ? 0 : Bean<LuaMan>.Instance.GetHeapSizeKb();

                GUILayout.Label(string.Format("LuaMemory: {0:F2}M", currentLuaMemory / 1024.0));
            }

            using (new GUILayout.VerticalScope("box"))
            {
                // GUILayout.Toggle returns the clicked value, so storing it back makes the
                // checkbox persist between passes.
                _showQualitySettings = GUILayout.Toggle(_showQualitySettings, "QualitySettings ");
                if (_showQualitySettings)
                {
                    // Reflection lists every public static property of QualitySettings. Each one
                    // is drawn by StaticPropertyField, so the list follows whatever the engine
                    // version exposes.
                    var properties = typeof(QualitySettings).GetProperties(
                        BindingFlags.Static
                        | BindingFlags.Public);

                    foreach (var p in properties)
                    {
                        StaticPropertyField(p);
                    }
                }
            }

            Bean<ConsoleCore>.Instance.DrawHeaderWidgetOptions();

            using (new GUILayout.HorizontalScope())
            {
                // These toggles write into static and singleton flags, so a click takes effect at
                // once with no confirm step.
                Singleton<PerformanceSettingMan>.Instance.ParticleEnable = GUILayout.Toggle(Singleton<PerformanceSettingMan>.Instance.ParticleEnable, "粒子特效");
                StagePreLoader.MainCityPreloadUnit = GUILayout.Toggle(StagePreLoader.MainCityPreloadUnit, "预加载主城单位");
                StagePreLoader.BattlePreloadUnit = GUILayout.Toggle(StagePreLoader.BattlePreloadUnit, "预加载战斗单位");
                StagePreLoader.DisablePreload = GUILayout.Toggle(StagePreLoader.DisablePreload, "禁用预加载");
                PrefabPool.NoPool = GUILayout.Toggle(PrefabPool.NoPool, "关Pool");
                AppConfig.boot.cache_stage_asset = GUILayout.Toggle(AppConfig.boot.cache_stage_asset, "启用Cache");
            }

            GUILayout.Label("日志:");
            using (new GUILayout.HorizontalScope("box"))
            {
                LogMan.EnableLog = GUILayout.Toggle(LogMan.EnableLog, "启用");
                // Greys out the console-output toggle while logging is off. Restoring GUI.enabled
                // to true keeps every later control clickable.
                GUI.enabled = LogMan.EnableLog;
                LogToUnityConsole.EnableConsoleLog = GUILayout.Toggle(LogToUnityConsole.EnableConsoleLog, "输出到系统");
                GUI.enabled = true;
            }

            using (new GUILayout.HorizontalScope())
            {
                Bean<CityMan>.Instance.LoadAroundPlayer = GUILayout.Toggle(Bean<CityMan>.Instance.LoadAroundPlayer, "加载玩家");
                // Edits only the page field. The next button is what pushes it to CityMan.
                _spawnAroundPlayerCD = FloatField("加载间隔", _spawnAroundPlayerCD);
                Button("设置间隔", SetSpawnAroundPlayerCD);
                // Robot count for the simulate-load button, passed unchanged to
                // CreateRobotAroundPlayer.
                _spawnRobotAroundPlayerSize = IntField("模拟加载个数", _spawnRobotAroundPlayerSize);
                Button("模拟加载", OnSpawnRobotAroundPlayer);
            }

            GUILayout.Label("UnloadUnused");
            using (new GUILayout.HorizontalScope("box"))
            {
                // Three independent switches: one inside the release manager, and two on the Game
                // singleton labelled for a timed run and a per-frame run.
                ResourceReleaseMan.DEBUG_enableUnloadUnused = GUILayout.Toggle(ResourceReleaseMan.DEBUG_enableUnloadUnused, "ResMan中使用");
                Singleton<CALTAVIA.Game.Game>.Instance.Debug_Resource_Unload = GUILayout.Toggle(Singleton<CALTAVIA.Game.Game>.Instance.Debug_Resource_Unload, "2分钟一次");
                Singleton<CALTAVIA.Game.Game>.Instance.Debug_Resource_Unload2 = GUILayout.Toggle(Singleton<CALTAVIA.Game.Game>.Instance.Debug_Resource_Unload2, "每帧一次");
            }

            GUILayout.Label("LuaGC");
            using (new GUILayout.HorizontalScope("box"))
            {
                PlatformOptions.luaGCOnUnloadWindow = GUILayout.Toggle(PlatformOptions.luaGCOnUnloadWindow, "UI GC");
                PlatformOptions.luaGCBackground = GUILayout.Toggle(PlatformOptions.luaGCBackground, "BG GC");
                // IntField binds the background Lua GC strength directly to the platform option.
                PlatformOptions.luaGCBackgroundPower = IntField("BG GC强度", PlatformOptions.luaGCBackgroundPower);
            }

            GUILayout.Label("Scene(含UI中Scene) / Pool");
            using (new GUILayout.HorizontalScope("box"))
            {
                CALTAVIA.Fight.Scene.staticBatching = GUILayout.Toggle(CALTAVIA.Fight.Scene.staticBatching, "mesh合并");
                CALTAVIA.Fight.Scene.removeBatchedSceneMesh = GUILayout.Toggle(CALTAVIA.Fight.Scene.removeBatchedSceneMesh, "合并后卸载mesh");
                PrefabPoolMan.CleanPreloadPool = GUILayout.Toggle(PrefabPoolMan.CleanPreloadPool, "清理预加载Pool");
                // Read-only line showing the pool clean interval and the current pool count.
                GUILayout.Label(string.Format("清理间隔{0},Pool数量{1}", PrefabPoolMan.AutoCleanTime, PrefabPoolMan.GetPoolCount()));
            }

            using (new GUILayout.HorizontalScope())
            {
                // These flags are written straight into AppConfig.boot, the same object that holds
                // cache_stage_asset and use_lod.
                AppConfig.boot.debug_load_character = GUILayout.Toggle(AppConfig.boot.debug_load_character, "模型Debug");
                AppConfig.boot.dont_load_host = GUILayout.Toggle(AppConfig.boot.dont_load_host, "不加载主角");
                AppConfig.boot.dont_load_hero = GUILayout.Toggle(AppConfig.boot.dont_load_hero, "不加载英雄");
                AppConfig.boot.dont_load_npc = GUILayout.Toggle(AppConfig.boot.dont_load_npc, "不加载NPC");
                AppConfig.boot.dont_load_scene = GUILayout.Toggle(AppConfig.boot.dont_load_scene, "不加载场景");
                AppConfig.boot.dont_load_others = GUILayout.Toggle(AppConfig.boot.dont_load_others, "不加载其他");
                loadModel = TextField("模型:", loadModel);
                // Splits loadModel on commas and loads each name as a separate NPC-tagged model.
                // Each uses scale 1.0 and high prefab quality and is placed at the host leader's
                // position. For example, "a,b" loads two models stacked at the same spot.
                Button("加载", () =>
                {
                    string[] ss = loadModel.Split(',');
                    foreach (string s in ss)
                    {
                        // The host leader is fetched again for every name inside the loop.
                        Hero host = Singleton<HeroManager>.Instance.GetHostLeader();
                        Model m = new Model(ResourceGameObjectTag.NPC);
                        ModelInfo mi = ModelInfo.Create(s, 1.0f, PrefabQuality.High);
                        m.Load(mi, false);
                        m.SetPosition(host.Position);
                    }
                }
                );

            }

            using (new GUILayout.HorizontalScope())
            {
                // Each button forces its data manager to load all of its configuration entries at
                // once.
                Button("加载所有GFXAction配置", () => { GFXActionDataManager.Instance.LoadAll(); });
                Button("加载所有技能配置", () => { SkillEditorDataManager.Instance.LoadAll(); });
                Button("加载所有特效配置", () => { EffectDataManager.Instance.LoadAll(); });
            }

            GUILayout.Label("Texture Size:");
            // masterTextureLimit drops that many top mip levels: 0 keeps full size, 1 halves, 2
            // quarters and 3 eighths. A 1024 texture under "Quarter" samples at 256.
            DrawBtnGrids(
                  new Cmd("Full", () => { QualitySettings.masterTextureLimit = (0); })
                , new Cmd("Half", () => { QualitySettings.masterTextureLimit = (1); })
                , new Cmd("Quarter", () => { QualitySettings.masterTextureLimit = (2); })
                , new Cmd("Eighth", () => { QualitySettings.masterTextureLimit = (3); })
                );


            // Each choice sets both the loading priority and the WWW thread priority to the same
            // level, so the two never differ when set from here.
            DrawBtnGrids(
                  new Cmd("BelowNormal", () =>
                  {
                      Singleton<ResourceManAsync>.Instance.SetLoadingPriority(ThreadPriority.BelowNormal);
                      Singleton<ResourceManAsync>.Instance.SetWWWThreadPriority(ThreadPriority.BelowNormal);
                  })
				, new Cmd("Normal", () =>
                  {
                      Singleton<ResourceManAsync>.Instance.SetLoadingPriority(ThreadPriority.Normal);
                      Singleton<ResourceManAsync>.Instance.SetWWWThreadPriority(ThreadPriority.Normal);
                  })
                , new Cmd("High", () =>
                  {
                      Singleton<ResourceManAsync>.Instance.SetLoadingPriority(ThreadPriority.High);
                      Singleton<ResourceManAsync>.Instance.SetWWWThreadPriority(ThreadPriority.High);
                  })
                );

            // A "*" marks the active load mode. Each choice is followed by SaveGlobal on the
            // global data.
            DrawBtnGrids(
                 new Cmd((Bean<SettingsMan>.Instance.dataSaveGlobal.forceUseWWW ? "" : "*") + "默认加载", () => { Bean<SettingsMan>.Instance.dataSaveGlobal.forceUseWWW = false; Bean<SettingsMan>.Instance.SaveGlobal(); })
                 , new Cmd((Bean<SettingsMan>.Instance.dataSaveGlobal.forceUseWWW ? "*" : "") + "WWW加载", () => { Bean<SettingsMan>.Instance.dataSaveGlobal.forceUseWWW = true; Bean<SettingsMan>.Instance.SaveGlobal(); })
                );

            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    Bean<UIMan>.Instance.FpsVisible = GUILayout.Toggle(Bean<UIMan>.Instance.FpsVisible, "Fps");
                    Singleton<FrameProfiler>.Instance.Enable = GUILayout.Toggle(Singleton<FrameProfiler>.Instance.Enable, "详细日志");
                    // Checked means Info and unchecked means Warning. Any other stored level shows
                    // as unchecked and is replaced by Warning on the next pass.
                    Singleton<FrameProfiler>.Instance.LogLevel = GUILayout.Toggle(Singleton<FrameProfiler>.Instance.LogLevel == LogMan.Tag.Info, "Info级日志") ? LogMan.Tag.Info : LogMan.Tag.Warning;
                }

                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("列出：");
                    EditToggleForTag(ref Singleton<FrameProfiler>.Instance.LogWhenProblem, Problem.Type.LongFrame, "帧卡顿");
                    // The GC entry covers three problem flags at once. It shows checked when any
                    // of them is set, and clicking sets or clears all three together.
                    EditToggleForTag(ref Singleton<FrameProfiler>.Instance.LogWhenProblem, Problem.Type.GC | Problem.Type.LuaGC | Problem.Type.UnloadUnused, "GC");
                    EditToggleForTag(ref Singleton<FrameProfiler>.Instance.LogWhenProblem, Problem.Type.AssetLoad, "读asset");
                    EditToggleForTag(ref Singleton<FrameProfiler>.Instance.LogWhenProblem, Problem.Type.AssetInstantiate, "asset实例化");
                }

                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("捕获模式（前者更精确，但是有17B每帧的GC，后者无GC）：");
                    // The two toggles share one bool and act as a radio pair. The second shows the
                    // negation, and because it runs after the first, it reads the value the first
                    // may have just changed.
                    Singleton<FrameProfiler>.Instance.UserEndOfFrame = GUILayout.Toggle(Singleton<FrameProfiler>.Instance.UserEndOfFrame, "帧结束");
                    Singleton<FrameProfiler>.Instance.UserEndOfFrame = !GUILayout.Toggle(!Singleton<FrameProfiler>.Instance.UserEndOfFrame, "Update");
                }
            }

            // The frame-rate button alternates between 30 and -1 (the platform default), and its
            // label shows On only at exactly 30. GBlur flips the field before applying it, so the
            // renderers follow the new value.
            DrawBtnGrids(
                  new Cmd(GetDesc("开关ui", Bean<UIMan>.Instance.PerformanceVisible), () => { Bean<UIMan>.Instance.PerformanceVisible = !Bean<UIMan>.Instance.PerformanceVisible; })
                , new Cmd(GetDesc("限制帧率", Application.targetFrameRate == 30), () => { Application.targetFrameRate = Application.targetFrameRate == 30 ? -1 : 30; })
                , new Cmd(GetDesc("GBlur", _gaussianBlurOn), () => { _gaussianBlurOn = !_gaussianBlurOn; SetGaussianBlur(_gaussianBlurOn); })
                );

            DrawBtnGrids
            (
                  new Cmd("GC", () => { ResourceReleaseMan.Instance.DEBUG_UnloadAll(); System.GC.Collect(); ResourceReleaseOperation.Unity_Resources_UnloadUnusedAssets(); })               
                , new Cmd("PrefabPoolMan", () => { PrefabPoolMan.ForceClearAll(ResourceUsage.UsageType.All); })
                , new Cmd("UnloadUnusedSoloObject", () => { Singleton<ResourceManAsync>.Instance.UnloadUnusedSoloObject(ResourceUsage.UsageType.All); })
                , new Cmd("uiDump", () => { InstanceChecker.RemoveUnused(); InstanceChecker.Report(); })
                , new Cmd("CheckUnloadableAtlas", CheckUnloadableAtlas)
                , new Cmd("kill bg UI", () => { Bean<UIMan>.Instance.architectureMan.UnloadWindows(true); })
                , new Cmd("Hierarchy查看", DumpHierarchy)
                , new Cmd("查看Config大小", () => { LogMan.Info(Config.streamReader.PrintSize()); })
                , new Cmd(GetDesc("暂停加载", GameBattleLoadingState.PauseBeforeLoad ), () => { GameBattleLoadingState.PauseBeforeLoad = ! GameBattleLoadingState.PauseBeforeLoad; })
            );

            // Each label reads its flag while the grid is drawn, and each action flips that flag.
            DrawBtnGrids
            (
                  new Cmd(GetDesc("暂停战斗", _stagePaused), SwitchPauseFight)
                , new Cmd(GetDesc("战斗特效", Bean<SettingsMan>.Instance.SkillGfxOn), SwitchFightGfx)
                , new Cmd(GetDesc("场景特效", Singleton<DataRun>.Instance.graphics.sceneGfxSwitchOn), SwitchSceneGfx)
                , new Cmd(GetDesc("伤害字", Singleton<DataRun>.Instance.graphics.dynamicInfoSwitchOn), SwitchDynamicInfo)
                , new Cmd(GetDesc("后处理", Singleton<DataRun>.Instance.graphics.skillPostEffectSwitchOn), SwitchPostEffect)
                , new Cmd(GetDesc("动画", Singleton<DataRun>.Instance.graphics.animSwitchOn), SwitchAnimEnable)
            );

            // Drawn only when the UI root is cached and a current scene exists, because all three
            // labels read from those objects.
            if(null!= uiroot && Singleton<SceneManager>.Instance.CurrentScene != null)
            {
                DrawBtnGrids(
                      new Cmd(GetDesc("UI", uiroot.activeSelf), SwitchUIVisible)
                    , new Cmd(GetDesc("Scene", Singleton<SceneManager>.Instance.CurrentScene.GetVisible()), SwitchSceneVisible)
                    , new Cmd(GetDesc("Units", Singleton<StageUnitManager>.Instance.AllUnitHided), SwitchUnitsVisible)
                );
            }

            GUILayout.Label("UI Anim");
            // The values are the inverse of the labelled speed-up: 0.5 for 2x and 0.667 for about
            // 1.5x. 0 is labelled "No", and 1.0 is normal.
            DrawBtnGrids(
                  new Cmd("Normal", () => { Bean<UIMan>.Instance.architectureMan.SetUIAnimationSpeed(1.0f); })
                , new Cmd("1.5xFast", () => { Bean<UIMan>.Instance.architectureMan.SetUIAnimationSpeed(0.667f); })
                , new Cmd("2xFast", () => { Bean<UIMan>.Instance.architectureMan.SetUIAnimationSpeed(0.5f); })
                , new Cmd("No", () => { Bean<UIMan>.Instance.architectureMan.SetUIAnimationSpeed(0.0f); })
                );

            GUILayout.Label("抗锯齿");
            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    // Each button writes its sample count directly to
                    // QualitySettings.antiAliasing, with 0 meaning off.
                    if (GUILayout.Button("no MSAA"))
                        QualitySettings.antiAliasing = 0;
                    if (GUILayout.Button("2xMSAA"))
                        QualitySettings.antiAliasing = 2;
                    if (GUILayout.Button("4xMSAA"))
                        QualitySettings.antiAliasing = 4;
                    if (GUILayout.Button("8xMSAA"))
                        QualitySettings.antiAliasing = 8;
                }
            }

            GUILayout.Label("贴图mipmap Bias[贴图尺寸 低 --> 高]");
            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    // A positive bias samples smaller mips and looks blurrier, while a negative
                    // bias looks sharper. The buttons run from the blurriest on the left to the
                    // sharpest on the right.
                    if (GUILayout.Button("2"))
                        SetTextureMipBias(2.0f);
                    if (GUILayout.Button("1"))
                        SetTextureMipBias(1.0f);
                    if (GUILayout.Button("标准"))
                        SetTextureMipBias(0.0f);
                    if (GUILayout.Button("-0.3"))
                        SetTextureMipBias(-0.3f);
                    if (GUILayout.Button("-0.5"))
                        SetTextureMipBias(-0.5f);
                    if (GUILayout.Button("-1"))
                        SetTextureMipBias(-1.0f);
                    if (GUILayout.Button("-1.5"))
                        SetTextureMipBias(-1.5f);
                }
            }

            GUILayout.Label("关卡1视角 - 性能测试");
            using (new GUILayout.HorizontalScope("box"))
            {
                // True once the cloned background camera exists, which means initialisation has
                // run. Initialisation is clickable only before that, and the other modes only
                // after.
                bool xxx = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_bg") != null;

                GUI.enabled = !xxx;
                if (GUILayout.Button("初始化"))
                    ViewPortTestInit();
                GUI.enabled = xxx;
                if (GUILayout.Button("裁切重叠"))
                    ViewPortTestOverlapDepth();
                if (GUILayout.Button("裁切分开"))
                    ViewPortTestDifferentDepth();
                if (GUILayout.Button("单相机"))
                    ViewPortTestSingleCam();
                if (GUILayout.Button("原始相机"))
                    ViewPortTestRevert();
                GUI.enabled = true;
            }

            GUILayout.Label("加载调试");
            // Each button flips one SettingsMan load-debug flag through the methods in the region
            // below.
            DrawBtnGrids(
                  new Cmd(GetDesc("加载日志", Bean<SettingsMan>.Instance.DEBUG_PrintBundleLoadLog), () => SwitchPrintLoadLog())
                , new Cmd(GetDesc("登陆加载", Bean<SettingsMan>.Instance.AllowLoadResidentBundles), () => SwitchLoadResidentBundles())
                , new Cmd(GetDesc("卸UIAsset", Bean<SettingsMan>.Instance.UnloadUIAssetBundle), () => SwitchUnloadUIAssetBundle())
            );

            using (new GUILayout.HorizontalScope())
            {
                // Writes the three public static switches declared at the top of the class.
                DisableHeroSceneModel = ToggleField("关英雄台子", DisableHeroSceneModel);
                DisableHeroPreload = ToggleField("不存队伍", DisableHeroPreload);
                DisableHeroPanePreload = ToggleField("不载飞字", DisableHeroPanePreload);
            }			
        }

        /// <summary>
        /// Collects the atlas names of every UISprite, including inactive ones, under the active
        /// scene's root objects. It then logs each atlas in DEBUG_Atlases whose name is not in that
        /// set, and logs nothing when every atlas is in use. Objects in other loaded scenes,
        /// including DontDestroyOnLoad ones, are not scanned.
        /// </summary>
        private void CheckUnloadableAtlas()
        {
            GameObject[] roots = UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
            HashSet<string> used = new HashSet<string>();
            for (int k = 0; k != roots.Length; ++k)
            {
                GameObject r = roots[k];
                if (r == null)
                    continue;

                Component[] sprites = r.GetComponentsInChildren(typeof(UISprite), true);
                if (sprites == null)
                    continue;

                foreach (Component comp in sprites)
                {
                    UISprite t = comp as UISprite;
                    if (t == null || t.atlas == null)
                        continue;

                    // Because this is a set, an atlas shared by many sprites is recorded once.
                    used.Add(t.atlas.name);
                }
            }

            StringBuilder sb = new StringBuilder();
            foreach (var pair in AtlasResourcesMan.Instance.DEBUG_Atlases)
            {
                if (!used.Contains(pair.Value.name))
                    sb.AppendLine(pair.Value.name);
            }

            if (sb.Length != 0)
            {
                Debug.Log("Atlas can be unloaded:\n" + sb);
            }
        }

        /// <summary>
        /// FindObjectsOfTypeAll also returns loaded textures outside the scene. Textures loaded
        /// after the click keep their own bias.
        /// </summary>
        private void SetTextureMipBias(float level)
        {
            var textures = Resources.FindObjectsOfTypeAll<Texture2D>();
            foreach (Texture2D t in textures)
            {
                t.mipMapBias = level;
            }
        }

        /// <summary>
        /// Clones the main 3d_camera twice under the same parent, both at local position (0,-0.7,3)
        /// with a 350° pitch. It names the clones so every later mode can find them by path, then
        /// applies the overlap mode. Finally it moves the scene's sky, building and structure
        /// branches to layer 31, which only the background camera and the widened main camera
        /// render.
        /// </summary>
        private void ViewPortTestInit()
        {
            var main = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera");
            GameObject cameraBg = UnityEngine.Object.Instantiate(main, main.transform.position, main.transform.rotation) as GameObject;
            cameraBg.transform.parent = main.transform.parent;
            cameraBg.transform.localPosition = new Vector3(0, -0.7f, 3f);
            cameraBg.transform.localEulerAngles = new Vector3(350, 0, 0);
            cameraBg.name = "3d_camera_bg";

            GameObject cameraScene = UnityEngine.Object.Instantiate(main, main.transform.position, main.transform.rotation) as GameObject;
            cameraScene.transform.parent = main.transform.parent;
            cameraScene.transform.localPosition = cameraBg.transform.localPosition;
            cameraScene.transform.localEulerAngles = cameraBg.transform.localEulerAngles;
            cameraScene.name = "3d_camera_scene";

            // These lookups rely on the names assigned just above.
            var smartCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera").GetComponent<Camera>();
            var bgCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_bg").GetComponent<Camera>();
            var sceneCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_scene").GetComponent<Camera>();
            // Adding bit 31 lets the main camera still draw the moved objects after a revert.
            smartCam.cullingMask |= (1 << 31);
            // The background camera renders only layer 31 and the Water layer. It clears nothing,
            // so it draws over whatever is already in the buffer.
            bgCam.cullingMask = (1 << 31) | (1 << LayerMask.NameToLayer("Water"));
            bgCam.clearFlags = CameraClearFlags.Nothing;
            // The scene camera clears only depth and draws at depth 2, so its near objects land on
            // top of the background image.
            sceneCam.clearFlags = CameraClearFlags.Depth;
            sceneCam.depth = 2;

            ViewPortTestOverlapDepth();

            // Assumes scene_0/scene holds a first child with "location" and "sky" beneath it. Any
            // of these Find calls returns null when that hierarchy differs.
            var scene = GameObject.Find("scene_0/scene").transform.GetChild(0);
            var location = scene.Find("location");
            var sky = scene.Find("sky");
            SetLayer(sky.gameObject, 31);
            SetLayer(location.Find("building").gameObject, 31);
            SetLayer(location.Find("structure").gameObject, 31);
        }

        /// <summary>
        /// Sets the layer depth-first on the object and every descendant, whether active or not.
        /// </summary>
        private void SetLayer(GameObject o, int layer)
        {
            o.layer = layer;
            for (int i = 0; i != o.transform.childCount; ++i)
            {
                SetLayer(o.transform.GetChild(i).gameObject, layer);
            }
        }

        /// <summary>
        /// Turns off the main camera. The background camera covers 0.03 to 500 and the scene camera
        /// reaches 50. Clearing the background layers from the scene camera means each object is
        /// drawn by exactly one camera, so a building at 20 m comes from the background camera
        /// only.
        /// </summary>
        private void ViewPortTestOverlapDepth()
        {
            var smartCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera").GetComponent<Camera>();
            var bgCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_bg").GetComponent<Camera>();
            var sceneCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_scene").GetComponent<Camera>();

            smartCam.enabled = false;

            bgCam.enabled = true;
            bgCam.nearClipPlane = 0.03f;
            bgCam.farClipPlane = 500;

            sceneCam.enabled = true;
            sceneCam.farClipPlane = 50;
            // Clearing with the inverse mask undoes the bits that the other modes add.
            sceneCam.cullingMask &= ~bgCam.cullingMask;
        }

        /// <summary>
        /// The background camera now starts at 49.95 and the scene camera ends at 50, which splits
        /// the view by distance with a 0.05 overlap at the seam. The scene camera also takes back
        /// the background layers, so near buildings are drawn by it.
        /// </summary>
        private void ViewPortTestDifferentDepth()
        {
            var smartCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera").GetComponent<Camera>();
            var bgCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_bg").GetComponent<Camera>();
            var sceneCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_scene").GetComponent<Camera>();
            smartCam.enabled = false;

            bgCam.enabled = true;
            bgCam.nearClipPlane = 49.95f;
            bgCam.farClipPlane = 500;

            sceneCam.enabled = true;
            sceneCam.farClipPlane = 50;
            sceneCam.cullingMask |= bgCam.cullingMask;
        }

        /// <summary>
        /// Only the scene camera stays on. It is stretched to 500 and given every background layer,
        /// so a single camera covers the whole range.
        /// </summary>
        private void ViewPortTestSingleCam()
        {
            var smartCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera").GetComponent<Camera>();
            var bgCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_bg").GetComponent<Camera>();
            var sceneCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_scene").GetComponent<Camera>();
            smartCam.enabled = false;

            bgCam.enabled = false;

            sceneCam.enabled = true;
            sceneCam.farClipPlane = 500;
            sceneCam.cullingMask |= bgCam.cullingMask;
        }

        /// <summary>
        /// Re-enables only the main camera. The clones and the layer-31 changes remain, so the
        /// other modes can be re-entered without initialising again.
        /// </summary>
        private void ViewPortTestRevert()
        {
            var smartCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera").GetComponent<Camera>();
            var bgCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_bg").GetComponent<Camera>();
            var sceneCam = GameObject.Find("Unique.Cameras.SmartCamera/3d_camera_scene").GetComponent<Camera>();

            smartCam.enabled = true;

            bgCam.enabled = false;
            sceneCam.enabled = false;
        }

        /// <summary>
        /// Setting tab. Sections are grouped with ConsoleContentSettingArea, and in each button row
        /// a "*" marks the current value.
        /// </summary>
        public void OnGUISetting()
        {
            GUILayout.BeginVertical("box");
            // Every draw of this tab sets the global preset to Customize before the preset buttons
            // read it.
            Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Customize;

            using (new ConsoleContentSettingArea("全局"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("[全局设置]", GUILayout.Width(50));
                    DrawBtnGrids(new Cmd(Bean<SettingsMan>.Instance.GlobalSetting == GlobalSettingType.Default ? "*default" : "default", () => { Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Default; }),
                                 new Cmd(Bean<SettingsMan>.Instance.GlobalSetting == GlobalSettingType.Low ? "*low" : "low", () => { Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Low; }),
                                 new Cmd(Bean<SettingsMan>.Instance.GlobalSetting == GlobalSettingType.Mid ? "*mid" : "mid", () => { Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Mid; }),
                                 new Cmd(Bean<SettingsMan>.Instance.GlobalSetting == GlobalSettingType.High ? "*high" : "high", () => { Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.High; }),
                                 new Cmd(Bean<SettingsMan>.Instance.GlobalSetting == GlobalSettingType.Customize ? "*customize" : "customize", () => { Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Customize; }));
                }
            }

            using (new ConsoleContentSettingArea("主城"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("[分辨率]", GUILayout.Width(50));
                    // Each button captures the local copy of its value, so every closure writes
                    // its own option. With options 720 and 1080 and a current value of 1080, the
                    // labels read "720" and "*1080".
                    List<SettingValue> vs = Singleton<PerformanceSettingMan>.Instance.GetResolutions();
                    ConsolePage.Cmd[] cmds = new ConsolePage.Cmd[vs.Count];
                    for (int i = 0; i < vs.Count; ++i)
                    {
                        int value = vs[i].value;
                        string desc = (Bean<SettingsMan>.Instance.Resolution == value ? "*" : "") + value;
                        cmds[i] = new Cmd(desc, () => { Bean<SettingsMan>.Instance.Resolution = value; });
                    }

                    DrawBtnGrids(cmds);
                }

                using (new GUILayout.HorizontalScope())
                {
                    // Shows the current player count against the city's limit.
                    GUILayout.Label(string.Format("[主城人数] {0}/{1}", PlayerManager.Instance.GetPlayerCount(), Bean<CityMan>.Instance.GetPlayerLimitCount()), GUILayout.Width(80));
                    if (GUILayout.Button("高级称号"))
                    {
                        Bean<CityMan>.Instance.FakeGorgeousTitle();
                    }
                    if (GUILayout.Button("重置称号"))
                    {
                        Bean<CityMan>.Instance.ResetTitle();
                    }

                    Bean<SettingsMan>.Instance.OnlyShowTitle = ToggleField("OnlyTitle", Bean<SettingsMan>.Instance.OnlyShowTitle);

                    AppConfig.boot.use_lod = ToggleField("LOD", AppConfig.boot.use_lod);

					// The toggle and the count field write CityMan's debug player-limit fields
					// directly.
					Bean<CityMan>.Instance.Debug_Limit_Player_Count = ToggleField("测试", Bean<CityMan>.Instance.Debug_Limit_Player_Count);
                    Bean<CityMan>.Instance.Debug_Limit_Player_Count_Num = IntField("人数:", Bean<CityMan>.Instance.Debug_Limit_Player_Count_Num);

                    // Each button stores a main-city player count option in SettingsMan.
                    SettingValue[] vs = Singleton<PerformanceSettingMan>.Instance.GetMainCityPlayerCount();
                    ConsolePage.Cmd[] cmds = new ConsolePage.Cmd[vs.Length];
                    for (int i = 0; i < vs.Length; ++i)
                    {
                        int value = vs[i].value;
                        cmds[i] = new Cmd(((Bean<SettingsMan>.Instance.MainCityPlayerCount == value) ? "*" : "") + value, () => { Bean<SettingsMan>.Instance.MainCityPlayerCount = value; });
                    }

                    DrawBtnGrids(cmds);
                }

                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("[帧率]", GUILayout.Width(50));
                    // Each button stores one of the FPS options as MaxFPSValue.
                    SettingValue[] vs = Singleton<PerformanceSettingMan>.Instance.GetFPS();
                    ConsolePage.Cmd[] cmds = new ConsolePage.Cmd[vs.Length];
                    for (int i = 0; i < vs.Length; ++i)
                    {
                        int value = vs[i].value;
                        cmds[i] = new Cmd(((Bean<SettingsMan>.Instance.MaxFPSValue == value) ? "*" : "") + value, () => { Bean<SettingsMan>.Instance.MaxFPSValue = value; });
                    }

                    DrawBtnGrids(cmds);
                }
            }

            using (new ConsoleContentSettingArea("特效"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    // Stored as an int: the toggle maps checked to 1 and unchecked to 0. Any other
                    // stored value shows as off and becomes 0 on this same pass.
                    Bean<SettingsMan>.Instance.AntiAliasing = ToggleField("Anti-Aliasing", Bean<SettingsMan>.Instance.AntiAliasing == 1) ? 1 : 0;
                    Bean<SettingsMan>.Instance.ShowFPS = ToggleField("FPS", Bean<SettingsMan>.Instance.ShowFPS);
                }

                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("[后处理]", GUILayout.Width(50));
                    // The post-processing choice is stored as the option's index, not its value.
                    // Desc supplies the label.
                    SettingValue[] vs = Singleton<PerformanceSettingMan>.Instance.GetPostProcessors();
                    ConsolePage.Cmd[] cmds = new ConsolePage.Cmd[vs.Length];
                    for (int i = 0; i < vs.Length; ++i)
                    {
                        int index = i;
                        cmds[i] = new Cmd(Bean<SettingsMan>.Instance.PostProcessorQuality == index ? "*" + vs[i].Desc : vs[i].Desc, () => { Bean<SettingsMan>.Instance.PostProcessorQuality = index; });
                    }

                    DrawBtnGrids(cmds);
                }

                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("[特效]", GUILayout.Width(50));
                    // Particle quality, like post-processing, is stored as the option index.
                    SettingValue[] vs = Singleton<PerformanceSettingMan>.Instance.GetParticleQuality();
                    ConsolePage.Cmd[] cmds = new ConsolePage.Cmd[vs.Length];
                    for (int i = 0; i < vs.Length; ++i)
                    {
                        int index = i;
                        cmds[i] = new Cmd(Bean<SettingsMan>.Instance.ParticleSystemQuality == i ? "*" + vs[i].Desc : vs[i].Desc, () => { Bean<SettingsMan>.Instance.ParticleSystemQuality = index; });
                    }

                    DrawBtnGrids(cmds);
                }

                using (new GUILayout.HorizontalScope())
                {
                    // Shadow quality is handled like anti-aliasing: only 1 reads as on, and any
                    // other value is written back as 0.
                    bool res = ToggleField("[阴影]", Bean<SettingsMan>.Instance.ShadowQuality == 1);
                    Bean<SettingsMan>.Instance.ShadowQuality = res ? 1 : 0;
                }
            }

            using (new ConsoleContentSettingArea("摄像机"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("[裁切模式]", GUILayout.Width(50));
                    // The distance is stored only when it differs beyond ExtendedFloat's zero
                    // tolerance. If cull mode is on, the second camera is reactivated at once with
                    // the new distance; otherwise the value waits for the next "On".
                    float distance = FloatField("Distance:", _cameraCullDistance);
                    if (false == Unique.ExtendedFloat.IsZero(_cameraCullDistance - distance))
                    {
                        _cameraCullDistance = distance;
                        if (SmartCamera.Instance.CullModeEnable)
                        {
                            SmartCamera.Instance.ActiveSecondCamera(_cameraCullDistance);
                        }
                    }
                    DrawBtnGrids(
                        new Cmd((SmartCamera.Instance.CullModeEnable ? "*" : "") + "On", () => { SmartCamera.Instance.ActiveSecondCamera(_cameraCullDistance); }),
                        new Cmd((SmartCamera.Instance.CullModeEnable ? "" : "*") + "Off", () => { SmartCamera.Instance.DeactiveSecondCamera(); })
                    );
                }
            }

            GUILayout.EndVertical();

        }

        /// <summary>
        /// Cull distance used by the camera section. It starts at 50.
        /// </summary>
        private float _cameraCullDistance = 50;

        #region 加载调试
        /// <summary>
        /// Flips whether resident bundles may load.
        /// </summary>
        private void SwitchLoadResidentBundles()
        {
            Bean<SettingsMan>.Instance.AllowLoadResidentBundles = !Bean<SettingsMan>.Instance.AllowLoadResidentBundles;
        }

        /// <summary>
        /// Flips bundle-load logging.
        /// </summary>
        private void SwitchPrintLoadLog()
        {
            Bean<SettingsMan>.Instance.DEBUG_PrintBundleLoadLog = !Bean<SettingsMan>.Instance.DEBUG_PrintBundleLoadLog;
        }

        /// <summary>
        /// Flips unloading of UI asset bundles.
        /// </summary>
        private void SwitchUnloadUIAssetBundle()
        {
            Bean<SettingsMan>.Instance.UnloadUIAssetBundle = !Bean<SettingsMan>.Instance.UnloadUIAssetBundle;
        }
        #endregion

        #region 性能调试
        /// <summary>
        /// Flips the page's pause flag, then pauses or resumes the Stage type with the Console
        /// reason to match it.
        /// </summary>
        public static void SwitchPauseFight()
        {
            _stagePaused = !_stagePaused;
            if (_stagePaused)
                Singleton<StagePausePolicy>.Instance.Pause(StagePausePolicy.Type.Stage, StagePausePolicy.Reason.Console);
            else
                Singleton<StagePausePolicy>.Instance.Resume(StagePausePolicy.Type.Stage, StagePausePolicy.Reason.Console);
        }

        public static void SwitchFightGfx()
        {
            Bean<SettingsMan>.Instance.SkillGfxOn = !Bean<SettingsMan>.Instance.SkillGfxOn;
        }

        /// <summary>
        /// Flips the scene effects flag and pushes it to the current scene when one exists.
        /// Otherwise only the flag changes.
        /// </summary>
        public static void SwitchSceneGfx()
        {
            Singleton<DataRun>.Instance.graphics.sceneGfxSwitchOn = !Singleton<DataRun>.Instance.graphics.sceneGfxSwitchOn;
            if (Singleton<SceneManager>.Instance.CurrentScene != null)
                Singleton<SceneManager>.Instance.CurrentScene.EnableGfx(Singleton<DataRun>.Instance.graphics.sceneGfxSwitchOn);
        }

        public static void SwitchDynamicInfo()
        {
            Singleton<DataRun>.Instance.graphics.dynamicInfoSwitchOn = !Singleton<DataRun>.Instance.graphics.dynamicInfoSwitchOn;
        }

        public static void SwitchPostEffect()
        {
            Singleton<DataRun>.Instance.graphics.skillPostEffectSwitchOn = !Singleton<DataRun>.Instance.graphics.skillPostEffectSwitchOn;
        }

        public static void SwitchAnimEnable()
        {
            Singleton<DataRun>.Instance.graphics.animSwitchOn = !Singleton<DataRun>.Instance.graphics.animSwitchOn;
        }

        /// <summary>
        /// Shows or hides the whole cached UI root. It does nothing while the root is uncached.
        /// </summary>
        public static void SwitchUIVisible()
        {
            if (null != uiroot)
            {
                uiroot.SetActive(!uiroot.activeSelf);
            }
        }

        public static void SwitchSceneVisible()
        {
            Singleton<SceneManager>.Instance.CurrentScene.SetVisible( ! Singleton<SceneManager>.Instance.CurrentScene.GetVisible() );
        }

        /// <summary>
        /// Uses the manager's temporary hide and show pair, chosen by its own AllUnitHided flag.
        /// </summary>
        public static void SwitchUnitsVisible()
        {
            if (Singleton<StageUnitManager>.Instance.AllUnitHided)
                Singleton<StageUnitManager>.Instance.ShowAllUnitAfterTemporialHide();
            else
                Singleton<StageUnitManager>.Instance.HideAllUnitTemporial();
        }

        /// <summary>
        /// Builds a text dump of every root of the active scene between start and end markers and
        /// logs it as one message. The pooled builder is cleared first because a reused one may
        /// still hold old text, and it is returned to the pool after logging.
        /// </summary>
        public static void DumpHierarchy()
        {
            GameObject[] roots = UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            sb.AppendLine("HierarchyDump Start");
            for (int k = 0; k != roots.Length; ++k)
            {
                DumpGameObject(roots[k], sb);
            }
            sb.AppendLine("HierarchyDump End");
            LogMan.Log(sb.ToString());
            ObjectPool<StringBuilder>.Dealloc(sb);
        }

        /// <summary>
        /// Writes one line per object, indented four spaces per depth. Objects inactive themselves
        /// are shown in brackets, and components are listed in braces with disabled Behaviours
        /// bracketed. For example, an inactive "Cam" at depth 1 gives "    [Cam]    {Camera(FOV:60,
        /// ...)}". Children follow recursively at depth + 1.
        /// </summary>
        static void DumpGameObject(GameObject gameobj, StringBuilder sb, int layer = 0)
        {
            for (int i = 0; i < layer; ++i)
                sb.Append("    ");

            // activeSelf is checked, not activeInHierarchy, so a child under an inactive parent
            // shows without brackets unless it is inactive itself.
            if (!gameobj.activeSelf)
            {
                sb.AppendFormat("[{0}]", gameobj.name);
            }
            else
            {
                sb.Append(gameobj.name);
            }

            Component[] components = gameobj.gameObject.GetComponents(typeof(Component));
            if (null != components && 0 < components.Length)
            {
                bool first = true;
                for (int i = 0; i < components.Length; ++i)
                {
                    Component comp = components[i];
                    // Transform, and RectTransform as its subclass, are left out of the list.
                    if (comp is Transform)
                        continue;

                    if (first)
                        sb.Append("    {");
                    first = false;
                        
                    // A null result formats as empty, so most components print only their type
                    // name.
                    string sContent = DumpComponentExtraInfo(comp);
                    // Only Behaviours have an enabled flag; other components always print as
                    // enabled.
                    if (!(comp is Behaviour) || (comp as Behaviour).enabled)
                    {
                        sb.AppendFormat("{0}{1}, ", comp.GetType().Name, sContent);
                    }
                    else
                    {
                        sb.AppendFormat("[{0}{1}], ", comp.GetType().Name, sContent);
                    }
                }
                if (!first)
                {
                    // Removes the trailing ", " left by the last component before closing the
                    // brace.
                    sb.Remove(sb.Length - 2, 2);
                    sb.Append("}");
                }
            }

            sb.AppendLine();

            int mChildCount = gameobj.transform.childCount;
            if (0 < mChildCount)
            {
                for (int index = 0; index < mChildCount; ++index)
                {
                    DumpGameObject(gameobj.transform.GetChild(index).gameObject, sb, layer + 1);
                }
            }
        }

        /// <summary>
        /// Adds camera clipping and culling data or the panel sort order, and returns null for
        /// every other component type.
        /// </summary>
        static string DumpComponentExtraInfo(Component component)
        {
            if (component is Camera)
            {
                Camera cam = component as Camera;
                return string.Format("(FOV:{0}, Culling:{1}, Near:{2}, Far:{3}, Depth:{4})", cam.fieldOfView, cam.cullingMask, cam.nearClipPlane, cam.farClipPlane, cam.depth);
            }
            else if (component is UIPanel)
            {
                UIPanel panel = component as UIPanel;
                return string.Format("(SortOrder:{0})", panel.sortingOrder);
            }
            else
                return null;

        }

        /// <summary>
        /// The checkbox shows checked when any bit of the tag is set. Ticking it sets all of the
        /// tag's bits, and unticking it clears them all.
        /// </summary>
        private void EditToggleForTag(ref Problem.Type filter, Problem.Type tag, string name)
        {
            if (GUILayout.Toggle((filter & tag) != 0, name))
                filter |= tag;
            else
                filter &= ~tag;
        }
        #endregion
    }
}
