/*
 * Runs the game's boot sequence. SetWork installs one ILauncherWork, StartWork starts it once, and
 * Update ticks it every frame until it reports finished; while it runs, its progress ratio and
 * label are pushed to the extract-and-update window if that command is active. An exception from
 * starting or ticking is logged and turned into a message dialog, and confirming that dialog quits
 * the application. The nested Launcher, Configs, Resources, ResourceManager and UI classes hold
 * the individual boot steps. Each step either runs at once or returns an IWait, which is ticked
 * until IsFinished is true; the small IWait classes at the end turn callbacks, frame counts,
 * timers and bundle loads into that polling shape.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
using System.IO;
using Unique;
using Unique.Audio;
using System.Linq;
using CALTAVIA.Generated;
using CALTAVIA.Unity;
using ICSharpCode.SharpZipLib.Zip;


namespace CALTAVIA.Game
{
    public class GameLauncher
    {
        public static bool ForceStepByStep = false;
        /// <summary>
        /// The one boot work being driven. Update sets it back to null once it finishes, and IsDone
        /// reports true from then on.
        /// </summary>
        private static ILauncherWork currentWorks;
        /// <summary>
        /// Set by StartWork and cleared by SetWork, so each newly installed work must be started
        /// exactly once before it is expected to make progress.
        /// </summary>
        private static bool isStarted;
        /// <summary>
        /// Latched after a Tick exception so that a broken work is not ticked again every frame;
        /// only SetWork clears it.
        /// </summary>
        private static bool tickFailed;

        /// <summary>
        /// Replaces the current work and resets both flags. Calling it while an earlier work is
        /// still installed logs a crash report, but the replacement still happens.
        /// </summary>
        public static void SetWork(ILauncherWork works)
        {
            if ( currentWorks != null )
            {
                LogMan.Crash("@王明，在Boot阶段发生了重新启动", new object[0]);
            }
            currentWorks = works;
            tickFailed = false;
            isStarted = false;
        }

        public static ILauncherWork Currentwork
        {
            get
            { 
                return currentWorks;
            }
        }

        public static bool IsStarted()
        {
            return isStarted;
        }

        static private readonly GUIExtractAndUpdate.Cmd cmd = new GUIExtractAndUpdate.Cmd();

        /// <summary>
        /// Asserts the work has not been started, then calls Start. A throw from Start goes through
        /// the same handler as a throw from Tick, but tickFailed stays false, so Update will still
        /// tick the work.
        /// </summary>
        public static void StartWork()
        {
            Global.Assert(!isStarted);
            isStarted = true;
            try {
                currentWorks.Start();}
            catch (System.Exception e)
            {
                HandleWorkException(e);
            }
        }

        /// <summary>
        /// Looks the step name up in testedStepTime and falls back to 0.1 for names that are not
        /// listed. For example, "InitLoadLua" returns 4.82 and an unknown name returns 0.1.
        /// </summary>
        public static float GetTestedStepTime(string name)
        {
            float stepTime;
            if (!testedStepTime.TryGetValue(name, out stepTime))
                return 0.1f;
            return stepTime;
        }

        /// <summary>
        /// Finds the exception to report. A GameLauncherWorkException carries the real source and
        /// says whether it was already logged; a TargetInvocationException is unwrapped one level
        /// to its inner exception. FFException is logged as a warning and its own message is shown,
        /// while any other exception is logged as a crash and a generic localized message is shown.
        /// The dialog's finish callback quits the application, so every reported boot failure ends
        /// the run.
        /// </summary>
        private static void HandleWorkException(Exception e)
        {
            Exception src;
            bool alreadyLogged = false;
            GameLauncherWorkException workException = e as GameLauncherWorkException;
            if (workException != null)
            {
                src = workException.src;
                alreadyLogged = workException.alreadyLogged;
            }
            else
            {
                src = e;
                if (src is System.Reflection.TargetInvocationException)
                    src = src.InnerException;
            }

            if (!alreadyLogged)
            {
                if (src is FFException)
                    LogMan.Warning("GameLauncher: {0}", src);
                else
                    LogMan.Crash("GameLauncher Crashed: {0}", src);
            }

            string message = src is FFException ? src.Message : Locale.L("bool.init.failed.unkonwn");
            UINodeEventListener listener = new UINodeEventListener();
            listener.onNodeFinish = (UINodeEvent evt) => Application.Quit();
            DialogCreator.ShowYesMessage(message, null, listener);
        }

        /// <summary>
        /// Called each frame with the frame delta. It does nothing when no work is installed or the
        /// last Tick threw.
        /// </summary>
        public static void Update(float deltaTime)
        {
            if (currentWorks == null || tickFailed)
                return;

            try
            {
                currentWorks.Tick(deltaTime);
            }
            catch (Exception e)
            {
                tickFailed = true;
                HandleWorkException(e);
                return;
            }

            // A work whose Tick threw is not ticked again until SetWork installs a new work.
            if (currentWorks.IsFinished())
            {
                currentWorks = null;
                return;
            }

            // Progress is current divided by total, clamped to 0..1. A total of 0 or less gives 0
            // rather than a division by zero. For example, total 8 and current 2 give 0.25, and
            // current 10 with total 8 is clamped to 1.
            float total = currentWorks.GetTotal();
            float current = currentWorks.GetCurrent();
            float process = Mathf.Clamp01(total > 0 ? current / total : 0);
            // The window is updated only when the UI manager exists and the extract-and-update
            // command is already active. The shared static cmd instance is reused on every frame
            // instead of allocating a new one.
            if (Bean<CALTAVIA.Unity.UIMan>.Instance != null && Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.IsCmdActive(CmdID.CmdExtractAndUpdate))
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShowOrUpdate<GUIExtractAndUpdate.Cmd>(cmd, (c) => {
                    c.process = process;
                    c.message = currentWorks.GetLabel();
                });
            }
        }

        public static bool IsDone()
        {
            return currentWorks == null;
        }

        public static void StartProfile(string workName)
        {
            LogMan.Log("boot: {0}", workName);
        }

        public static void EndProfile(string workName)
        {
            LogMan.Log("boot: {0} Complete", workName);
        }

        /// <summary>
        /// Fixed value per boot step name, read only through GetTestedStepTime; a step whose name
        /// is missing gets the 0.1 default there.
        /// </summary>
        private static readonly Dictionary<string, float> testedStepTime = new Dictionary<string, float> {
                    { "InitReadSavedGlobalSettings", 0.12f },
                    { "InitSaveLoader", 0 },
                    { "InitAppResourceVersion", 0.1f },
                    { "InitAutoUpdateMan", 0.01f },
                    { "InitQualitySettingTextureSize", 0.01f },
                    { "InitQualitySettingGraphicSwitches", 0 },
                    { "InitPriorityPathMan", 6.58f },
                    { "InitBundleDependency", 0.22f },
                    { "InitBundleDependencyForMain", 0.02f },
                    { "InitBundlePathManForInitLoading", 2.86f },
                    { "InitReadAppConfig", 0.61f },
                    { "InitSetGameLogManParamOnAppConfigRead", 0 },
                    { "InitReadBootLocale", 0.05f },
                    { "InitLoadGlobalBundles", 1.23f },
                    { "InitDeviceModel", 0.02f },
                    { "InitUIManAndLoadBootWindows", 0.35f },
                    { "InitAssetToBundleInfoFromGlobal", 0.01f },
                    { "ShowLauncher", 0.22f },
                    { "InitReadConfig", 2.07f },
                    { "InitEditorReadPatchConfig", 0 },
                    { "InitBundlePathManRegisterBundles", 2.65f },
                    { "InitReadLocale", 0.86f },
                    { "InitReadSensitiveWords", 0.07f },
                    { "InitReadFightConfig", 1.06f },
                    { "InitExtractDownloadedPendingSubPackage", 0 },
                    { "InitSaveCrashReport", 0.02f },
                    { "InitLoadBootStateBundles", 0.73f },
                    { "InitLoadLua", 4.82f },
                    { "InitAudioEngine", 0.43f },
                    { "InitUIManByConfig", 0.04f },
                    { "InitDarkenBlack", 0.03f },
                    { "InitShowConsole", 0.02f },
                    { "InitDownloadServerList", 0.83f },
                    { "InitDownloadAnnouncement", 0.16f },
                    { "InitNotifyConfigLoaded", 0.67f },
                    { "InitPreloadUIEnter", 1.23f },
            };

        public class ResourceManager
        {

            /// <summary>
            /// Chooses the quality level from the device check. A device that needs half-size
            /// textures gets quality level 1 and max_unvisible_win set to 2. Otherwise a device
            /// that started at level 1 is put back to 0, and any other starting level is left as it
            /// is.
            /// </summary>
            public static void InitQualitySettingTextureSize()
            {
                var originalQuality = QualitySettings.GetQualityLevel();
                LogMan.Log("[SetHalfTextureSize] original quality level:{0}", originalQuality);
                if (ResourceManager.NeedToUseHalfTextureSize())
                {
                    Singleton<DataRun>.Instance.graphics.max_unvisible_win = 2;
                    QualitySettings.SetQualityLevel(1);
                    LogMan.Log("[SetHalfTextureSize] quality level set to 1.");
                }
                else
                {
                    if (originalQuality == 1)
                    {
                        LogMan.Log("[SetHalfTextureSize] original quality level is 1, revert to 0");
                        QualitySettings.SetQualityLevel(0);
                    }
                    else
                    {
                        //只有默认的第0阶 和 黑厂默认的第1阶 两种情况，黑厂只有在内存>=2G，但是手机可以被判断为低端机，如小米4C的会变成1
                        LogMan.Log("[SetHalfTextureSize] original quality level is 0, return");
                    }
                }
            }

            /// <summary>
            /// Returns true only when none of these apply: running on a simulator, being classed as
            /// a high-quality device, or lacking the super-limited-memory flag.
            /// </summary>
            private static bool NeedToUseHalfTextureSize()
            {
                if ( PlatformInfo.IsSimulator ) return false;
                if ( DeviceClassifier.DeviceQuality == DeviceQuality.High ) return false;
                //如果是低端机并且手机内存<=1G或者手机内存太小(<=maxMemorySizeForForceHalfTexture)，认为是极度没内存，增加判定的目的是不希望这部分内存过大导致拉高阈值最终导致应该判定为极度缺内存的手机实际上逻辑会走到拉大贴图尺寸这边
                if(!Os.IsSuperLimitedSystemMemory)
                    return false;
                return true;
            }

            public static void InitQualitySettingGraphicSwitches()
            {
                Singleton<DataRun>.Instance.graphics.dynamicInfoSwitchOn = App.Instance.deviceDebug.dynamicInfoSwitchOn;
                Singleton<DataRun>.Instance.graphics.skillPostEffectSwitchOn = App.Instance.deviceDebug.skillPostEffectSwitchOn;
                Singleton<DataRun>.Instance.graphics.animSwitchOn = App.Instance.deviceDebug.animSwitchOn;
                Singleton<DataRun>.Instance.graphics.sceneGfxSwitchOn = App.Instance.deviceDebug.sceneGfxSwitchOn;
            }

            public static void InitPriorityPathMan()
            {
                // The priority path list is cleared before it is set again, so repeating this step
                // does not stack entries from an earlier boot pass.
                Singleton<PriorityPathMan>.Instance.ClearPriorityPaths();
                Singleton<PriorityPathMan>.Instance.SetPriorityAssets();
            }

            public static void ClearBundleDependency()
            {
                Singleton<CALTAVIA.Unity.BundleDependency>.Instance.Clear();
                Singleton<CALTAVIA.Unity.BundleDependencyForMain>.Instance.Clear();
            }

            public static void InitBundleDependency()
            {
                // Both dependency tables load through one StringIntern instance, so a string that
                // appears in both tables is interned by the same interner.
                StringIntern stringIntern = new StringIntern ();
                BundleDependency singleton = Singleton<CALTAVIA.Unity.BundleDependency>.Instance;
                singleton.Load(stringIntern);
                BundleDependencyForMain singletonMain = Singleton<CALTAVIA.Unity.BundleDependencyForMain>.Instance;
                singletonMain.Load (stringIntern);
            }

            /// <summary>
            /// Tears the boot UI and resources down in order: resident bundles, the loading lock,
            /// every shown window, the loaded windows, and then the audio engine. Only after that
            /// does it switch the UI occasion back to the boot set and unload the rest.
            /// </summary>
            public static void UnloadAllResourcesAndGoBack()
            {
                // 加载initLoading之前，卸载外部挂载的bundle，以免和boot加载的bundle发生丢引用的情况
                ResourceManAsync.Instance.UnloadResidentBundles();
                Bean<CALTAVIA.Unity.UIMan>.Instance.ClearLoadingLock ();
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHideAll();
                Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.UnloadWindows(true);
                Unique.Audio.AudioEngine.OnApplicationQuit();

                Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.SwitchUIOccasionAndUnload(ConfWindow.Occasion.OCCASION_BOOT);
            }

            public static void InitBundlePathManForInitLoading()
            {
                // Registers only the bundles that the init-loading stage needs, using both the
                // bundled and the external lists, and clears what was registered before.
                Singleton<BundlePathMan>.Instance.ClearAndRegisterBundles(AppConfig.path.InitLoadingBundles, AppConfig.path.InitLoadingBundlesExternal);
            }

            //加载完Initloading的包之后执行
            public static void InitAssetToBundleInfoFromGlobal()
            {
                //shader的Deserialize依赖当前语言设置，这个不会清理资源，因为shaderdata是全局常驻
                ShaderManager.LoadMetadata();
                // The mark only queues shaderdata for unloading. The UnloadUnused call below
                // carries out the queued unload together with any other unused bundle.
                ResourceManAsync.Instance.MarkUnloadMainAndDependent("shaderdata");
                //如果initloading是服务器下载，可能包含了shaderdata.ccd, unity的全局shader库需要重置，否则后续loadingpage拿到的shader仍然是initloading的shader
                //卸载shaderdata之前，卸载所有bundle 防止assets has duplicate
                ResourceManAsync.Instance.UnloadUnused();
            }

            public static void InitBundlePathManRegisterBundles()
            {
                // Clears the init-loading registration and registers every bundle folder. No
                // external list is passed here, unlike the init-loading registration.
                Singleton<BundlePathMan>.Instance.ClearAndRegisterBundles(AppConfig.path.AllBundleFolders, null);
            }
        }

        public class Configs
        {
            /// <summary>
            /// Polls the platform for the device model for at most two seconds after construction.
            /// It finishes at once if PlatformInfo already holds a model name.
            /// </summary>
            private class WaitDeviceModel : IWait
            {
                private readonly DateTime begin;
                private bool isDeviceModelDone;

                public WaitDeviceModel()
                {
                    begin = DateTime.Now;
                    if (!string.IsNullOrEmpty(CALTAVIA.PlatformInfo.deviceModel))
                    {
                        SetFinish();
                        LogMan.Log("TickDeviceModel done quickly, PlatformInfo.deviceModel:{0}", CALTAVIA.PlatformInfo.deviceModel);
                    }
                }

                /// <summary>
                /// When the model arrives it is recorded with usedTime still TimeSpan.Zero, because
                /// the elapsed time is assigned only inside the timeout condition. If nothing
                /// arrives, null is recorded together with the elapsed time once 2 seconds have
                /// passed since construction, for example at the first tick after 2.0 s.
                /// </summary>
                public void Tick(float deltaTime)
                {
                    if (isDeviceModelDone)
                        return;
                    string devModel = SystemInfo.deviceModel;
                    TimeSpan usedTime = TimeSpan.Zero;
                    if (!string.IsNullOrEmpty(devModel))
                    {
                        CALTAVIA.PlatformInfo.DEBUG_SetDeviceModel(devModel, usedTime);
                        SetFinish();
                    }
                    else if ((usedTime = (DateTime.Now - begin)).TotalSeconds >= 2)
                    {
                        CALTAVIA.PlatformInfo.DEBUG_SetDeviceModel(null, usedTime);
                        SetFinish();
                    }
                }

                private void SetFinish()
                {
                    isDeviceModelDone = true;
                }

                public bool IsFinished()
                {
                    return isDeviceModelDone;
                }
            }

            /// <summary>
            /// Creates the settings bean only when it is missing, so the step can run again without
            /// replacing settings that are already loaded, and then reads the global save.
            /// </summary>
            public static void InitReadSavedGlobalSettings()
            {
                if (Bean<SettingsMan>.Instance == null)
                {
                    Bean<SettingsMan>.CreateInstance();
                }
                Bean<SettingsMan>.Instance.ReadGlobal();
            }

            public static void InitReadAppConfig()
            {
                //FFConsole还没有时不要使用LogMan，会丢失。
                ConfigSerializer.ResetStaticFields(typeof (AppConfig));
                // Static fields are reset before they are read, so values from an earlier read do
                // not survive. The boot config is always read as XML from the boot config folder,
                // and the game locale is changed once AppConfig is in place.
                ConfigSerializer.ReadStaticFields(typeof (AppConfig), AppConfig.path.BootConfigFolder, FFDataFormat.DATA_FORMAT_XML, false, true, false);
                AppMan.ChangeGameLocale();
            }

            public static void InitSetGameLogManParamOnAppConfigRead()
            {
                Singleton<GameLogMan>.Instance.OnAppConfigLoaded();
            }

            public static void InitReadBootLocale()
            {
                LogMan.Log("district: {0}", AppConfig.path_context.district);
                LogMan.Log("locale: {0}", AppConfig.path_context.locale);
                LocaleReader.Clear();
                // Boot locale entries are cleared and then reloaded from the boot locale folder.
                // InitReadLocale later adds to them without clearing.
                LocaleReader.AddLocaleFromFolder(AppConfig.path.BootLocaleFolder);
                if (PlatformInfo.IsEditor)
                    Locale.Debug = AppConfig.editor_debug.debugLocale;
            }

            /// <summary>
            /// Returns a wait that finishes once the device model is known or the two-second limit
            /// has passed.
            /// </summary>
            public static IWait InitDeviceModel()
            {
                return new WaitDeviceModel();
            }

            //FFData用来存取配置或存档的方法

            public static void InitSaveLoader()
            {
                GameSaveLoader.RegisterType();
            }
            
            //读配置

            public static IWait InitLoadLua()
            {
                // The step finishes only when LuaMan invokes SetFinish. Until then the returned
                // wait stays unfinished and the boot work is held on this step.
                WaitAction wa = new WaitAction();
                Bean<LuaMan>.Instance.LoadLua(wa.SetFinish);
                return wa;
            }
                
            public static void InitReadConfig()
            {
                // The size warning is paused for the duration of the config read and resumed
                // afterwards. The config is reset and then read from the initial binary config
                // folder in the format chosen in AppConfig.boot.
                ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.Loading);
                ConfigSerializer.ResetStaticFields(typeof (Config));
                ConfigSerializer.ReadStaticFields(typeof (Config), AppConfig.path.InitialBinaryConfigFolder, AppConfig.boot.configFormat, false, true, true);
                ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.Loading);
                LogMan.Log("Config loaded, rev = {0}, xml md5 = {1}", Config.version.rev, Config.version.gameLogic);
            }

            /// <summary>
            /// Runs only off mobile and only when the editor patch flag is set, and only if the
            /// folder holds at least one XML file. No ResetStaticFields call comes before this
            /// read, unlike InitReadConfig, so these files are read on top of the config already
            /// loaded.
            /// </summary>
            public static void InitEditorReadPatchConfig()
            {
                if (!PlatformInfo.IsMobile && AppConfig.editor_debug.readEditorPatchXML)
                {
                    string[] addExtraDebugConfig = FileUtils.GetFiles(AppConfig.path.InitialEditorPatchXMLConfigFolder, "*.xml", true);
                    if (addExtraDebugConfig.Length > 0)
                    {
                        LogMan.Info("额外加载策划使用的测试配置[{0}个文件]：{1}", addExtraDebugConfig.Length, AppConfig.path.InitialEditorPatchXMLConfigFolder);
                        ConfigSerializer.ReadStaticFields(typeof (Config), AppConfig.path.InitialEditorPatchXMLConfigFolder, FFDataFormat.DATA_FORMAT_XML, false, true, false);
                    }
                }
            }
            
            public static void InitReadLocale()
            {
                // Adds the main locale folder without clearing, so the boot locale entries stay
                // available alongside it.
                LocaleReader.AddLocaleFromFolder(AppConfig.path.InitialLocaleFolder);
            }
            
            public static void InitReadSensitiveWords()
            {
                SensitiveWords.Clear();
                SensitiveWords.ReadData();
            }

            public static void InitReadFightConfig()
            {
                // The fight config is loaded only when the auto-update manager reports that config
                // loading is needed; otherwise this step does nothing.
                if (Singleton<AutoUpdateMan>.Instance.NeedLoadConfig)
                {
                    Bean<CALTAVIA.Fight.UnityFightMan>.Instance.LoadFightConfig();
                }
            }

        }

        public class Launcher
        {
            public static void InitAndroidUnzipTool()
            {
                // Does nothing on any platform other than Android.
                if(PlatformInfo.Platform != Platform.Android)
                    return;

                AndroidUnzipTool.Init();
            }

            public static void InitCreateBeans()
            {
                Bean<SettingsMan>.CreateInstance();
            }

            public static void InitAppPath_DebugConfig_LogMan()
            {
                // editor_debug is assigned before InitAppPath and the log manager init run. The
                // global unhandled-exception handler is added at the end.
                AppConfig.editor_debug = App.Instance.editorDebug;
                // 设置AppPath
                AppMan.InitAppPath();
                Singleton<GameLogMan>.Instance.Init();

                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(App.Instance.OnUnhandledException);
            }

            public static void InitLoadInternalConfig()
            {
                InternalConfig.LoadInternalConfig();
            }

            //初始化平台参数

            public static void InitPlatformInfoAndDevicesInfo()
            {
                PlatformInfo.EarlyInit();
                DeviceClassifier.EarlyInit();
                Os.Init();
                Os.TurnScreenAlwaysOn(true);
                Os.PrintSystemInfo();
                PlatformOptions.Init();
            }

            public static void InitCachingFPSProfiler()
            {
                // The compression setting is guarded, so a failure there is only logged as a crash
                // and the frame rate is still set to 30.
                try
                {
                    Caching.compressionEnabled = false;
                }
                catch (Exception e)
                {
                    LogMan.Crash("InitCachingFPSProfiler: {0}", e);
                }
                Application.targetFrameRate = 30;
            }

            public static void InitProfilers()
            {
                Singleton<CALTAVIA.Unity.FrameProfiler>.Instance.Run();
            }

            public static void InitResolusion()
            {
                DeviceClassifier.InitResolutionConfig();
                ResolutionAdjuster.EarlyInit();
                ResolutionAdjuster.AdjustResolution();
                // 初始化窗口相关性能结构
                Singleton<PerformanceSettingMan>.Instance.InitResolution();
            }

            /// <summary>
            /// WaitFrame with a count of 1 runs the callback on the second frame after the wait is
            /// first ticked. This keeps the UI camera off for one more frame after the scene
            /// refresh; the comment inside the callback gives the reason.
            /// </summary>
            public static IWait EnableUICamera()
            {
                WaitFrame wf = new WaitFrame(1, delegate
                {
                    //在前一帧刷新scene的时候UICamera可能已经过早地把贴图，材质等已经显示在画面上
                    GUIRoot ui = Bean<CALTAVIA.Unity.UIMan>.Instance.GetRoot();
                    if (ui != null)
                    {
                        ui.SetOffset();
                    }
                    App.Instance.UICamera.enabled = true;
                });
                return wf;
            }

            public static void InitGameInstance()
            {
                Singleton<Game>.Instance.Init();
            }

            public static void InitGameNotification()
            {
                GameNotification.Init(App.Instance.gameObject);
            }

            public static void InitIOSSDKMan()
            {

            }

            public static void InitGameStartFSM()
            {
                Singleton<Game>.Instance.StartFSM();
            }

            // 初始化相关
            public static void InitAppResourceVersion()
            {
                Singleton<AppResourceVersion>.Instance.Init();
            }

            public static void InitAutoUpdateMan()
            {
                Singleton<AutoUpdateMan>.Instance.Init();
            }

            /// <summary>
            /// Returns a factory rather than a wait, so each call of the factory produces a new
            /// WaitTime that counts down from the full number of seconds.
            /// </summary>
            public static Func<IWait> InitWaitForSeconds(float seconds)
            {
                return ()=> new WaitTime(seconds);
            }

            /// <summary>
            /// Extraction runs only when no extraction is active, auto-update has not started, and
            /// the download status is COMPLETED or NOT_START; any other case is only logged. Saved
            /// patch entries marked EXTRACRTED are queued when their file exists under the external
            /// folder. An entry whose file is gone is set back to NOT_START, the settings are
            /// saved, and the entry is skipped.
            /// </summary>
            public static void InitExtractDownloadedPendingSubPackage(ThreadedWork.IState state)
            {
                PatchDownloadStatus currentstatus = Singleton<PatchDownloadMan>.Instance.currentDownLoadStatus;
                if (!Singleton<PatchDownloadMan>.Instance.isExtracting && !Singleton<AutoUpdateMan>.Instance.HasStartAutoUpdate &&
                   (PatchDownloadStatus.COMPLETED == currentstatus || PatchDownloadStatus.NOT_START == currentstatus))
                {
                    var resourceinfo = Bean<SettingsMan>.Instance.dataSaveGlobal.patch_package_info;

                    Dictionary<string, DataSavePatchInfo>.Enumerator patchpackageinfoenumerator = resourceinfo.GetEnumerator();
                    PatchDownloadMan.ExtractParams extractParams = new PatchDownloadMan.ExtractParams(true);

                    long extractSize = 0;
                    while (patchpackageinfoenumerator.MoveNext())
                    {
                        if (patchpackageinfoenumerator.Current.Value != null && PatchDownloadStatus.EXTRACRTED == patchpackageinfoenumerator.Current.Value.status)
                        {
                            string combinefilepath = Path.Combine(AppPathInit.ExternalFolder, patchpackageinfoenumerator.Current.Key);
                            if (!File.Exists(combinefilepath))
                            {
                                LogMan.Warning("{0}文件被删除，将重新下载", patchpackageinfoenumerator.Current.Key);
                                DataSavePatchInfo patchinfo;
                                if( resourceinfo.TryGetValue( patchpackageinfoenumerator.Current.Key, out patchinfo) )
                                {
                                    patchinfo.status = PatchDownloadStatus.NOT_START;
                                    Bean<SettingsMan>.Instance.SaveGlobal();
                                }
                                continue;
                            }
                            extractParams.filewaitingForExtract.Add(patchpackageinfoenumerator.Current.Key);
                            extractSize += patchpackageinfoenumerator.Current.Value.packageSize;
                        }
                    }

                    // With nothing queued, the step ends here and the progress reported to state
                    // is left untouched.
                    if (extractParams.filewaitingForExtract.EmptyEx())
                    {
                        LogMan.Log("LoadSubPackageResource: no package waiting for extraction. skip.");
                        return;
                    }

                    // Requires free space of twice the summed package sizes. For example, queued
                    // packages of 100 and 50 units need 300 units free, or nothing is extracted.
                    if (!FileUtils.CheckStorage (AppConfig.path_context.external_folder, 2 * extractSize, true) )
                    {
                        LogMan.Log("LoadSubPackageResource: storage is not enough.");
                        return;
                    }

                    // Progress advances by an equal share per file whether or not SingleExtract
                    // succeeds. With 4 files the reported values are 0.25, 0.5, 0.75 and 1.0, and
                    // a failed extract is only logged.
                    float progressPerOp = 1.0f / extractParams.filewaitingForExtract.Count;
                    float progress = 0f;
                    for (int i = 0; i < extractParams.filewaitingForExtract.Count; i = i + 1)
                    {
                        bool ret = Singleton<PatchDownloadMan>.Instance.SingleExtract(extractParams.filewaitingForExtract[i], true);
                        LogMan.Log("LoadSubPackageResource: Extract file {0} {1}", extractParams.filewaitingForExtract[i], ret ? "Success" : "Fail");
                        progress = progress + progressPerOp;
                        state.SetProgress(progress);
                    }
                }
                else

                {
                    LogMan.Log("LoadSubPackageResource: currentstatus: {0}, isStartReload: {1}, isExtracting: {2}, skip extract",
                        currentstatus, Singleton<AutoUpdateMan>.Instance.HasStartAutoUpdate, Singleton<PatchDownloadMan>.Instance.isExtracting);
                }
            }

            //下载各工具走HTTP的资料
            public static IWait InitDownloadServerList()
            {
                // No skipOnFail is passed here, so a failed server-list download shows a retry
                // dialog and this step finishes only after a download the handler accepts.
                return new WaitHttpDownload(
                    "serverlist",
                    WaitHttpDownload.FetchServerListUrls,
                    Locale.L("boot.net.serverlist.error"),
                    Bean<EnterMan>.Instance.OnSuccess);
            }

            public static IWait InitDownloadAnnouncement()
            {
                // Returns null, not a wait object, when the announcement is already loaded or the
                // announcement switch is off.
                if (AppConfig.announcementData != null &&
                    AppConfig.announcementData.IsAnnouncementLoad())
                {
                    return null;
                }
                if (!AppConfig.functionswitchconst.enable_announcement)
                {
                	return null;
                }
                // The hosts are resolved now so that the success handler can pass the first host
                // to OnRecvAnnouncement. The download itself fetches its URLs again through
                // FetchAnnouncementUrls each time it loads. Failures are skipped, so the boot goes
                // on without an announcement.
                var announcementCgiUrls = AppConfig.update_url.GetAnnouncementHosts(
                    Bean<SDKMan>.Instance.SdkInfo.channel,
                    Bean<SDKMan>.Instance.SdkInfo.os,
                    Singleton<AutoUpdateMan>.Instance.UpdateMode);
                return new WaitHttpDownload(
                    "announcement",
                    WaitHttpDownload.FetchAnnouncementUrls,
                    Locale.L("boot.net.serverlist.error"),
                    (file, content) =>
                        Bean<AnnouncementMan>.Instance.OnRecvAnnouncement(content, announcementCgiUrls[0]),
                    true);
            }

            public static IWait InitDownloadBanList()
            {
                // An empty URL list finishes the step at once. Otherwise the ban list is
                // downloaded, and a failed download is skipped instead of blocking the boot.
                if (WaitHttpDownload.FetchBanListUrls().Length == 0)
                    return new FinishedAction();
                return new WaitHttpDownload(
                    "banlist",
                    WaitHttpDownload.FetchBanListUrls,
                    Locale.L("boot.net.serverlist.error"),
                    Bean<EnterMan>.Instance.OnBanChannelInfoDownloadSuccess,
                    true);
            }

            public static void InitNotifyConfigLoaded()
            {
                Config.BroadcastLoaded();
                Singleton<Game>.Instance.InitAfterBoot();
            }

            public static IWait InitNTPSyncTime()
            {
                //同步时间
                if (0 < Config.serverconst.ntpSyncTimeout)
                {
                    return new WaitNTPTimeSync(new string[0], Bean<EnterMan>.Instance.OnNTPTimeSyncSuccess, null, Config.serverconst.ntpSyncTimeout);
                }
               return new FinishedAction();
            }

            /// <summary>
            /// Starts the NTP client in its constructor and drives it from Tick until either
            /// callback fires. Success and failure both mark the wait finished, so a failed sync is
            /// only logged and the boot goes on.
            /// </summary>
            public class WaitNTPTimeSync : IWait
            {
                private string[] hosts;
                private long timeout;
                private NTPClient ntpclient;
                private bool finished = false;

                private Action<string> onFail;
                private Action<long> onSuccess;

                public WaitNTPTimeSync(string[] hosts, Action<long> onSuccess, Action<string> onFail = null, long timeout = 2)
                {
                    this.hosts = hosts;
                    this.onFail = onFail;
                    this.onSuccess = onSuccess;
                    this.timeout = timeout;
                    this.ntpclient = new NTPClient(this.hosts, this.OnSuccess, this.OnFail, this.timeout);
                    this.ntpclient.StartSyncTime();
                }

                public bool IsFinished() {
                    return this.finished;
                }

                /// <summary>
                /// Once finished, the client is no longer ticked.
                /// </summary>
                public void Tick(float delta) {
                    if (this.finished)
                        return;
                    this.ntpclient.Tick();
                }

                public void OnSuccess(long offset)
                {
                    if (this.onSuccess != null)
                        this.onSuccess(offset);
                    this.finished = true;
                }

                public void OnFail(string errorinfo)
                {
                    if (this.onFail != null)
                        this.onFail(errorinfo);
                    LogMan.Log("SyncTime failed {0}", errorinfo);
                    this.finished = true;
                }
            }

            /// <summary>
            /// Downloads one named file from a list of URLs and passes the bytes to a handler that
            /// accepts or rejects them. Without skipOnFail, a failure or a rejected result shows a
            /// retry dialog whose button calls Load again. With skipOnFail, a failure finishes the
            /// wait at once.
            /// </summary>
            public class WaitHttpDownload : IWait
            {
                public static String[] FetchServerListUrls()
                {
                    return AppConfig.update_url.GetServerListUrls(Bean<SDKMan>.Instance.ChannelName);
                }

                public static String[] FetchAnnouncementUrls()
                {
                    return AppConfig.update_url.GetAnnouncementHosts(
                        Bean<SDKMan>.Instance.SdkInfo.channel,
                        Bean<SDKMan>.Instance.SdkInfo.os,
                        Singleton<AutoUpdateMan>.Instance.UpdateMode);
                }

                public static String[] FetchBanListUrls()
                {
                    return AppConfig.update_url.GetBanListUrls();
                }

                readonly string retryPromote;
                readonly HttpFileDownloader httpFileDownloader;
                readonly Func<string, byte[], bool> onSuccess;
                readonly Func<string[]> fetchUrls;
                readonly string filename;
                bool finished;

                public WaitHttpDownload(string filename, Func<string[]> fetchUrls, string retryPromote, Func<string, byte[], bool> onSuccess = null, bool skipOnFail = false)
                {
                    this.retryPromote = retryPromote;
                    this.onSuccess = onSuccess;
                    this.filename = filename;
                    this.fetchUrls = fetchUrls;

                    httpFileDownloader = skipOnFail
                        ? new HttpFileDownloader(OnSuccess, OnSkipFail, false, 2, 1)
                        : new HttpFileDownloader(OnSuccess, OnFail, false, 2, 1);

                    // When there is no network and failures are not skipped, the download is not
                    // attempted; the dialog's retry button is the only thing that starts Load.
                    // With skipOnFail set, Load runs even without a network.
                    if (Application.internetReachability == NetworkReachability.NotReachable && !skipOnFail)
                    {
                        //直接提示网络不可用，避免等待。
                        Singleton<VirtualUIMan>.Instance.ShowYesMessage(Locale.L("boot.net.serverlist.error") + "," + Locale.L("result.error.2106"), Locale.L("boot.retry"), Load);
                    }
                    else
                    {
                        Load();
                    }
                }

                public void Tick(float deltaTime)
                {
                    httpFileDownloader.Tick(deltaTime);
                }

                public bool IsFinished()
                {
                    return finished;
                }

                void Load()
                {
                    // fetchUrls is called on every load, so each retry uses the URL list as it
                    // stands at that moment.
                    httpFileDownloader.Download(filename, "", fetchUrls());
                }

                /// <summary>
                /// A handler result of false shows the retry dialog and the wait stays unfinished.
                /// A result of true finishes the wait and closes the downloader.
                /// </summary>
                private void OnSuccess(FileMeta file, byte[] fileContent)
                {
                    var str = file.filename;
                    if (onSuccess != null)
                    {
                        if (!onSuccess(str, fileContent))
                        {
                            DownloadServerListErrorDialog();
                        }
                        else
                        {
                            Finish();
                        }
                    }
                }

                void Finish()
                {
                    finished = true;
                    httpFileDownloader.Close();
                }

                private void OnFail(FileMeta file, string errorInfo)
                {
                    DownloadServerListErrorDialog();
                }

                /// <summary>
                /// Used only when skipOnFail was set: the failure finishes the wait, closes the
                /// downloader and is logged, so the boot step counts as done.
                /// </summary>
                private void OnSkipFail(FileMeta file, string errorInfo)
                {
                    finished = true;
                    httpFileDownloader.Close();
                    LogMan.Log("{0} download failed, skip", file.filename);
                }

                private void DownloadServerListErrorDialog()
                {
                    Singleton<VirtualUIMan>.Instance.ShowYesMessage(retryPromote, Locale.L("boot.retry"), Load);
                }
            }
        }

        public class Resources
        {
            // loadglobal 加载global中的bundle
            public static IWait InitLoadGlobalBundles()
            {
                // Every configured global bundle, plus palettedata and shaderdata with their
                // dependencies, is queued first and then loaded by one sequential operation.
                // OnGlobalBundleLoaded runs once that operation is done.
                foreach (string bundleName in AppConfig.path.GlobalBundles)
                    ResourceManAsync.Instance.MarkLoadGlobal(bundleName);
                ResourceManAsync.Instance.MarkLoadMainAndDependent("palettedata");
                ResourceManAsync.Instance.MarkLoadMainAndDependent("shaderdata");
                IBundleLoadOperation op = ResourceManAsync.Instance.UnloadUnusedAndLoadSequential();
                return new WaitBundleLoadOperation(op, OnGlobalBundleLoaded);
            }

            private static void OnGlobalBundleLoaded()
            {
                // The palette, the global fonts and the shaders are set up in that order, only
                // after the global bundles are loaded.
                ColorPaletteTool.Init();
                InitGlobalFont();
                ShaderManager.LoadAllShaders();
            }

            /// <summary>
            /// Set by InitGlobalFont. InitCheckLoadGlobalFont reads it to decide whether the font
            /// bundles need a second load.
            /// </summary>
            static bool loadGlobalFontFailed = false;
            public static IWait InitLoadGlobalFont()
            {
                // Both font bundles are unloaded and the cache and locked global objects are
                // cleared before the same bundles are queued again. The reload therefore starts
                // from fresh copies, and InitGlobalFont runs again when it completes.
                ResourceManAsync.Instance.MarkUnloadGlobal("font");
                ResourceManAsync.Instance.MarkUnloadGlobal("dynfont");
                ResourceManAsync.Instance.UnloadUnused();
                ResourceManAsync.Instance.CleanCache();
                ResourceManAsync.Instance.ClearLockedGlobalObjects();

                ResourceManAsync.Instance.MarkLoadGlobal("font");
                ResourceManAsync.Instance.MarkLoadGlobal("dynfont");
                
                IBundleLoadOperation op = ResourceManAsync.Instance.UnloadUnusedAndLoadSequential();
                return new WaitBundleLoadOperation(op, InitGlobalFont);
            }

            /// <summary>
            /// Reloads the fonts only when the last InitGlobalFont failed; otherwise it returns a
            /// wait that is already finished. This path does not clear the locked global objects,
            /// unlike InitLoadGlobalFont.
            /// </summary>
            public static IWait InitCheckLoadGlobalFont()
            {
                if (loadGlobalFontFailed)
                {
                    ResourceManAsync.Instance.MarkUnloadGlobal("font");
                    ResourceManAsync.Instance.MarkUnloadGlobal("dynfont");
                    ResourceManAsync.Instance.UnloadUnused();
                    ResourceManAsync.Instance.CleanCache();

                    ResourceManAsync.Instance.MarkLoadGlobal("font");
                    ResourceManAsync.Instance.MarkLoadGlobal("dynfont");
                    
                    IBundleLoadOperation op = ResourceManAsync.Instance.UnloadUnusedAndLoadSequential();
                    return new WaitBundleLoadOperation(op, InitGlobalFont);
                }
                return new FinishedAction();
            }

            static void InitGlobalFont()
            {
                // The three pairs are checked with short-circuit AND, so the first missing pair
                // stops the rest and sets the failure flag.
                if (SetRefFont("ff_font24", "font24")
                    && SetRefFont("ff_font32", "font32")
                    && SetRefFont("ff_font64", "font64"))
                {
                    loadGlobalFontFailed = false;
                }
                else
                {
                    LogMan.Log("InitGlobalFont failed");
                    loadGlobalFontFailed = true;
                }
            }

            /// <summary>
            /// Returns false only when either GameObject cannot be found. When both are found it
            /// returns true even if a UIFont component is missing. The reference font gets the
            /// dynamic font as its replacement, or has its replacement cleared if only the
            /// reference font has a UIFont. Both objects are then locked as global objects.
            /// </summary>
            static bool SetRefFont(string refAssetName, string replaceToName)
            {
                GameObject refGO = ResourceManAsync.Instance.GetLoadedAsset("font", refAssetName) as GameObject;
                GameObject replaceGO = ResourceManAsync.Instance.GetLoadedAsset("dynfont", replaceToName) as GameObject;
                if (refGO == null || replaceGO == null )
                    return false;
                UIFont refUIFont = refGO.GetComponent<UIFont>();
                UIFont replaceUIFont = replaceGO.GetComponent<UIFont>();
                if (refUIFont != null && replaceUIFont != null)
                {
                    refUIFont.replacement = replaceUIFont;
                }
                else if (refUIFont != null)
                {
					refUIFont.replacement = null;
                }

                ResourceManAsync.Instance.LockGlobalObjects(new UnityEngine.Object[]{refGO, replaceGO} );
                return true;
            }

            public static void InitAudioEngine()
            {
                // The audio engine is disabled only when debug loading and the no-audio flag are
                // both set.
                if (AppConfig.boot.debug_load && AppConfig.boot.dont_use_audio_engine)
                    AudioEngine.Enable = false;
                // On first boot the engine is initialized and its banks loaded. On a later pass
                // only the language and the downloaded banks are refreshed.
                if (!AudioEngine.HasInitAudioEngine)
                {
                    AudioEngine.Init();
                    AudioEngine.LoadBanks();
                }
                else
                {
                    AudioEngine.SetLanguage();
                    AudioEngine.LoadDownloadedBankAndSetExternalBasePath(true);
                    LogMan.Log("InitAudioEngine already init");
                }
                // Volumes come from config, and each channel is muted when its setting is off, for
                // example MusicEnabled false mutes the background music.
                AudioEngine.SetBgmVolume(Config.audioconst.bgmVolume);
                AudioEngine.SetSfxVolume(Config.audioconst.sfxVolume);
                AudioEngine.SetVoiceVolume(Config.audioconst.voiceVolume);
                AudioEngine.MuteBgm(!Bean<SettingsMan>.Instance.MusicEnabled);
                AudioEngine.MuteVoice(!Bean<SettingsMan>.Instance.VoiceSoundEnabled);
                AudioEngine.MuteSfx(!Bean<SettingsMan>.Instance.SoundEffectEnabled);
            }

            public static IWait InitLoadBootStateBundles()
            {
                IBundleLoadOperation op =  Singleton<ResourceManAsync>.Instance.LoadGameBootStateNeedResource();
                WaitBundleLoadOperation w = new WaitBundleLoadOperation(op);
                return w;
            }

            public static IWait InitCachingReady()
            {
                return new WaitCachingReady();
            }

            /// <summary>
            /// Polls Caching.ready on each tick and latches true once it is seen, so the wait stays
            /// finished after that.
            /// </summary>
            class WaitCachingReady:IWait
            {
                bool ready;

                public void Tick(float deltaTime)
                {
                    if (Caching.ready) ready = true;
                }

                public bool IsFinished()
                {
                    return ready;
                }
            }
        }

        public class UI
        {
            public static IWait InitUIManAndLoadBootWindows()
            {
                // Finishes only when the UI manager invokes SetFinish after its boot config has
                // loaded.
                WaitAction wa = new WaitAction();
                Bean<CALTAVIA.Unity.UIMan>.Instance.InitWithBootConfig(wa.SetFinish);
                return wa;
            }

            public static void InitUIManByConfig()
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.Init();
            }

            public static void InitDarkenBlack()
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.SetupDarkenBack();
            }

            public static void InitShowConsole()
            {
                // The console is shown when show_console is greater than zero and hidden
                // otherwise.
                Bean<FFConsole>.Instance.ShowConsole(Config.systemconst.show_console > 0 );
            }

            public static IWait InitPreloadUIEnter()
            {
                // The temporary list collects the preload operations for the login-announcement
                // and enter windows. They are combined into one operation, which is created before
                // the using block returns the list.
                using (var ltl = TempList<IBundleLoadOperation>.Alloc())
                {
                    Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.PreloadUI(CmdID.CmdLoginAnnouncement, ltl.Value);
                    Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.PreloadUI(CmdID.CmdEnter, ltl.Value);

                    IBundleLoadOperation combinedOp = BundleLoadOperation.GetCombinedLoadOperation(ltl.Value);
                    return new WaitBundleLoadOperation(combinedOp);
                }
            }

            /// <summary>
            /// A separate instance from GameLauncher.cmd, used only here to reset the window to
            /// zero progress with an empty message.
            /// </summary>
            private static readonly GUIExtractAndUpdate.Cmd cmd = new GUIExtractAndUpdate.Cmd();
            public static void ShowLauncher()
            {
                // Switches to the boot UI occasion, unloading the rest, before showing the
                // extract-and-update window.
                Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.SwitchUIOccasionAndUnload(ConfWindow.Occasion.OCCASION_BOOT);

                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShowOrUpdate<GUIExtractAndUpdate.Cmd>(cmd, (c) => {
                    c.process = 0;
                    c.message = "";
                });

                //读完还没用，UICamera其他需要在此之后开启
                LogMan.Log("GeneratorVersion init success ({0})", GeneratorVersion.typeMd5.Count);
            }

            public static void OpenSplash()
            {
                // 打开Splash Window.治标
                App.Instance.OpenSplash(true);
            }
        }

        /// <summary>
        /// A wait that is finished from the start; steps return it when there is nothing to wait
        /// for.
        /// </summary>
        private class FinishedAction : IWait
        {
            public void Tick(float deltaTime)
            {
            }

            public bool IsFinished()
            {
                return true;
            }
        }

        /// <summary>
        /// Finishes only when SetFinish is called, which lets a callback from an asynchronous
        /// loader end the wait; Tick does nothing.
        /// </summary>
        class WaitAction : IWait
        {
            bool finished;

            public void Tick(float deltaTime)
            {

            }

            public bool IsFinished()
            {
                return finished;
            }

            public void SetFinish()
            {
                finished = true;
            }
        }

        /// <summary>
        /// Counts the frame deltas down and finishes once the remaining time drops below zero. For
        /// example, 0.5 seconds with deltas of 0.3 finishes on the second tick, at -0.1.
        /// </summary>
        class WaitTime : IWait
        {
            float timeLeft;
            bool finished;

            public WaitTime(float seconds)
            {
                timeLeft = seconds;
            }

            public void Tick(float deltaTime)
            {
                timeLeft -= deltaTime;
                if( timeLeft < 0 )
                {
                    timeLeft = 0;
                    SetFinish();
                }

            }

            public bool IsFinished()
            {
                return finished;
            }

            void SetFinish()
            {
                finished = true;
            }
        }

        /// <summary>
        /// Records Time.frameCount on the first tick and finishes once more than waitCount frames
        /// have passed since then. For example, with waitCount 1 and a first tick on frame 100, the
        /// callback runs and the wait finishes on frame 102. Before the first tick IsFinished stays
        /// false. The callback runs once and is then dropped.
        /// </summary>
        class WaitFrame : IWait
        {
            readonly int waitCount;
            Action callback;
            int frameCount;

            public WaitFrame(int waitCount, Action callback)
            {
                this.waitCount = waitCount;
                this.callback = callback;
            }

            void IWait.Tick(float d)
            {
                if (frameCount == 0)
                    frameCount = Time.frameCount;

                if (Time.frameCount - frameCount > waitCount)
                {
                    if (callback != null)
                    {
                        callback();
                        callback = null;
                    }
                }
            }

            bool IWait.IsFinished()
            {
                if (frameCount == 0)
                    return false;

                return Time.frameCount - frameCount > waitCount;
            }
        }

        /// <summary>
        /// Polling contract for boot steps: Tick is called with the frame delta and IsFinished is
        /// checked to know when the step is done.
        /// </summary>
        public interface IWait
        {
            void Tick(float deltaTime);
            bool IsFinished();
        }

        /// <summary>
        /// Finishes on the first tick that sees the bundle operation done. The optional callback
        /// runs once at that moment and is then cleared.
        /// </summary>
        class WaitBundleLoadOperation:IWait
        {
            private readonly IBundleLoadOperation op;
            bool finished;
            System.Action OnLoad;

            public WaitBundleLoadOperation(IBundleLoadOperation op, Action OnLoad = null)
            {
                this.op = op;
                this.OnLoad = OnLoad;
            }

            public void Tick(float deltaTime)
            {
                if (op.isDone && !finished)
                {
                    finished = true;
                    if(OnLoad!=null)
                    {
                        OnLoad();
                        OnLoad = null;
                    }
                }
            }

            public bool IsFinished()
            {
                return finished;
            }
        }

    }
}
