/*
 * Moves the game into the main city. On enter it marks stage units as in town, disables player
 * control, destroys all models and clears the host player's battle state. It also records the main
 * city stage ID, switches the UI to the main occasion and starts unloading all resources. Ticks
 * wait for that unload, then build one combined preload of the city stage and emoticons, feed it
 * to the loading bar and wait for it before going to GameStagePreEnterState. On exit control is
 * restored and the main city hero is created from the main hero in HeroMan.
 */
using UnityEngine;
using Client;
using Unique;
using Metadata;
using Unique.FSM;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique.StageUnits;
using Client.Character;
using Client.Stages;
using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 切换主城的过度状态
    /// </summary>
    public class GameMainCityLoadingState : GameFSMState
    {
        IBundleLoadOperation _bundleLoadOperation;
        private int _stageID;
        /// <summary>
        /// Set when the preload is built, so it is built only once; cleared when the preload
        /// completes.
        /// </summary>
        bool _isLoading = false;
        /// <summary>
        /// Every 3 seconds of loading, the operation is checked for being stuck.
        /// </summary>
        Counter _loadingTimer = new Counter(3f);

        public GameMainCityLoadingState(Game content)
            : base(content, GameFSMStateType.LoadingMainCity)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, State lastState)
        {
            Singleton<GameLinkerDebugger>.Instance.LogIngnoredProtocolSize();
            Singleton<StageUnitManager>.Instance.IsInTown = true;

            PlayerManager.Instance.EnableControl(false, true, true);

            //把所有模型都禁掉，由新的主角提供
            ModelManager.Instance.DestroyAllModel();

            // 将玩家身上战斗状态重置
            PlayerManager.Instance.GetHostPlayer().ClearBattleState();

            _stageID = Bean<CityMan>.Instance.GetMainCityStageID();

            Bean<UIMan>.Instance.architectureMan.SwitchUIOccasionAndUnload(ConfWindow.Occasion.OCCASION_MAIN);

            ResourceReleaseMan.Instance.UnloadAll(ResourceUsage.UsageType.All);
        }


        protected override void _OnExit(Event e, State nextState)
        {
            VirtualJoystick.Reset();
            PlayerManager.Instance.EnableControl(true, true, true);
            CharacterView.ReleasePool();

            FightRoleCreater.CreateMainCityHero(Bean<HeroMan>.Instance.GetMain());
        }

        protected override State _DoEvent(Event e)
        {
            switch ((GameEventType)e.ID)
            {
                case GameEventType.UserLogout:
                    // A logout during city loading goes straight to login and skips the rest of
                    // the loading.
                    return new GameUserLoginState(Content);
            }
            return base._DoEvent(e);
        }

        protected override State _DoTick(float deltaTime)
        {
            // Preloading waits for ResourceReleaseMan to finish the unload started in _OnEnter, so
            // new bundles are not requested while old ones are being released.
            if (ResourceReleaseMan.Instance.isDone && !_isLoading)
            {
                _isLoading = true;

                using (var list = TempList<IBundleLoadOperation>.Alloc())
                {
                    list.Add(_Preload(_stageID));
                    list.Add(Bean<EmoticonSymbolMan>.Instance.Preload());

                    _bundleLoadOperation = Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(list);

                    Content.SetLoadingProgress(_bundleLoadOperation);
                    Content.RandomSetLoadingRatio(0.8f, 0.9f);
                }

                // Returning here means isDone is first checked on the next tick.
                return this;
            }

            if (_isLoading)
            {
                if (_bundleLoadOperation.isDone)
                {
                    _isLoading = false;
                    return new GameStagePreEnterState(Content);
                }

                if (_loadingTimer.Increase(deltaTime))
                {
                    // Rescue is tried only when LoadingHelper reports the operation as stuck; the
                    // counter restarts either way.
                    if (LoadingHelper.Instance.CheckLoadingStuck(_bundleLoadOperation, GetType()))
                        LoadingHelper.Instance.RescueLoadingStuck(_bundleLoadOperation);

                    _loadingTimer.Reset();
                }

                return this;
            }

            return this;
        }

        IBundleLoadOperation _Preload(int stageID)
        {
            if (StagePreLoader.DisablePreload)
            {
                // With preloading disabled, the empty operation is returned, and _DoTick still
                // waits on it.
                return BundleLoadOperation.Empty;
            }

            using (var opList = TempList<IBundleLoadOperation>.Alloc())
            {
                Singleton<GfxEffectMan>.Instance.LoadMainCityGfx(opList);

                // Blank entries in the configured solo file list are skipped.
                string[] _arr = Config.fight.preload.preloadMaintownSoloFiles;
                foreach (string file in _arr)
                {
                    if (!string.IsNullOrEmpty(file))
                    {
                        opList.Add(Singleton<ResourceManAsync>.Instance.PreloadSoloObject(file));
                    }
                }

                if (Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Scene) == false &&
                    Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.NPC) == false)
                {
                    // CurUsage is set to Stage before stage preloading and to Hero before hero
                    // preloading, then reset to None at the end, so each phase runs under its own
                    // usage value.
                    ResourceUsage.CurUsage = ResourceUsage.UsageType.Stage;
                    StagePreLoader.PreLoadCurrentStage(stageID, 0, opList, StagePreLoader.MainCityPreloadUnit);
                }

                // The cached main-city assets cover only the effects, solo files and stage units,
                // not the hero; the returned operation is built again once the hero is added.
                IBundleLoadOperation op = Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(opList);

                // Old main-city cache entries are cleared even when caching is disabled, and
                // refilled only when it is enabled.
                StagePreLoader.ClearCachedAssets(StagePreLoader.CachedAssetType.MainCity);

                if (StagePreLoader.EnableCacheStageAssets)
                {
                    StagePreLoader.AddCacheAssets(StagePreLoader.CachedAssetType.MainCity, op.GetBundles(), 0);
                }

                if (Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.HostPlayer) == false &&
                    Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Player) == false)
                {
                    ResourceUsage.CurUsage = ResourceUsage.UsageType.Hero;
                    HeroPreloader.PreloadMainCityMainHero(opList);
                    // If either hero tag is disabled, op stays the operation built before the
                    // hero.
                    op = Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(opList);
                }

                ResourceUsage.CurUsage = ResourceUsage.UsageType.None;

                return op;
            }
        }
    }
}
