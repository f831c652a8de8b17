/*
 * Runs the first boot initialisation, then moves to GameCheckNetworkState. On enter it cleans the
 * Unity cache if needed and gives GameLauncher a single work tree: a SequenceWork of three
 * StartAndWait groups. These cover app resource version, configs, resolution, quality settings,
 * bundle dependencies, boot locale, global bundles and fonts, device model and boot UI windows.
 * The work is started on the first tick and updated every tick until GameLauncher reports it done.
 */
using UnityEngine;
using Client;
using Unique;
using Metadata;
using Unique.FSM;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using System;

using UIManager = CALTAVIA.Unity.UIMan;
using LitJson;
using CALTAVIA.Game;
using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
    public class GameInitLoadingState : GameFSMState
    {
        /// <summary>
        /// The watchdog period, in seconds, for the stuck log; it never ends the state.
        /// </summary>
        readonly Counter _loadingTimer = new Counter(20.0f);

        public GameInitLoadingState(Game content)
            : base(content, GameFSMStateType.InitLoading)
        {
        }

        protected override void _OnEnter(Event e, State lastState)
        {
            UnityCacheCleaner.CleanCacheIfNeeded();

            // Each leaf is an AtomWork or WaitWork that wraps a launcher step and a name string.
            // InitLoadGlobalBundles and InitCheckLoadGlobalFont are grouped in their own
            // SequenceWork inside the second group.
            GameLauncher.SetWork(
                new SequenceWork(null,
                    new StartAndWait(
                        new AtomWork(GameLauncher.Launcher.InitAppResourceVersion, "InitAppResourceVersion"),
                        new AtomWork(GameLauncher.ResourceManager.InitPriorityPathMan, "InitPriorityPathMan"),
                        new AtomWork(GameLauncher.Configs.InitReadAppConfig, "InitReadAppConfig"),
                        new AtomWork(GameLauncher.Launcher.InitResolusion, "InitResolusion"),
                        new AtomWork(GameLauncher.Configs.InitSaveLoader, "InitSaveLoader"),
                        new AtomWork(GameLauncher.Launcher.InitAutoUpdateMan, "InitAutoUpdateMan"),
                        new AtomWork(GameLauncher.ResourceManager.InitQualitySettingTextureSize, "InitQualitySettingTextureSize"),
                        new AtomWork(GameLauncher.ResourceManager.InitQualitySettingGraphicSwitches, "InitQualitySettingGraphicSwitches"),
                        new AtomWork(GameLauncher.ResourceManager.InitBundleDependency, "InitBundleDependency"),
                        new AtomWork(GameLauncher.ResourceManager.InitBundlePathManForInitLoading, "InitBundlePathManForInitLoading"),
                        new WaitWork(GameLauncher.Launcher.EnableUICamera, "EnableUICamera"),
                        new WaitWork(GameLauncher.Resources.InitCachingReady, "InitCachingReady")
                    ),
                    new StartAndWait(
                        new AtomWork(GameLauncher.Configs.InitSetGameLogManParamOnAppConfigRead, "InitSetGameLogManParamOnAppConfigRead"),
                        new AtomWork(GameLauncher.Configs.InitReadBootLocale, "InitReadBootLocale"),
                        new SequenceWork(null,
                            new WaitWork(GameLauncher.Resources.InitLoadGlobalBundles, "InitLoadGlobalBundles"),
                            new WaitWork(GameLauncher.Resources.InitCheckLoadGlobalFont, "InitCheckLoadGlobalFont")
                        ),
                        new WaitWork(GameLauncher.Configs.InitDeviceModel, "InitDeviceModel")
                    ),
                    new StartAndWait(
                        new WaitWork(GameLauncher.UI.InitUIManAndLoadBootWindows, "InitUIManAndLoadBootWindows"),
                        new AtomWork(GameLauncher.ResourceManager.InitAssetToBundleInfoFromGlobal, "InitAssetToBundleInfoFromGlobal")
                    )
                )
            );
        }

 

        protected override State _DoTick(float deltaTime)
        {
            // The tree is started only once; later ticks just update it.
            if (!GameLauncher.IsStarted())
                GameLauncher.StartWork();

            GameLauncher.Update(deltaTime);
            // Done is checked right after Update, so completion is acted on in the same tick.
            if (GameLauncher.IsDone())
                return new GameCheckNetworkState(Content);

            TickTimeout(deltaTime);
            return this;
        }

        void TickTimeout(float deltaTime)
        {
            // When the counter trips, a stuck message with the current time is logged and the
            // counter restarts. The message therefore repeats while loading stays unfinished, and
            // loading itself is never aborted.
            if (_loadingTimer.Increase(deltaTime))
            {
                LogMan.DebugLog("Stucked in GameInitLoadingState[{0}]", DateTime.Now);
                _loadingTimer.Reset();
            }
        }
    }
}
