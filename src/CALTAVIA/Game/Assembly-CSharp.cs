/*
 * Drives the client's top-level lifecycle and keeps pooled proxies that can hold an object
 * strongly or weakly. Game.Init registers and initialises the managers, then builds the GameFSM;
 * until that happens fsm is null, and only some entry points check for this. Stage, battle,
 * wedding, login and quit requests become events passed to fsm.Input, some of them only when the
 * current state matches. Tick and LateTick are called each frame and push time into the
 * subsystems, skipping most of them while paused. ExtClassProxy instances come from a static
 * recycle queue through New and return to it through Recycle.
 */
namespace CALTAVIA.Game {
    public class Game : Singleton<Game> {
        /// <summary>
        /// Created at the end of Init and null before then. ChangeStage, Quit and GetFSMState check
        /// for null; the other callers assume Init has already run.
        /// </summary>
        private GameFSM fsm;

        /// <summary>
        /// Mirrors the pause flag sent to UnityTimeScaleSystem, so Pause and StopPause call
        /// SetPause only when the state really changes.
        /// </summary>
        private bool isPaused;

        /// <summary>
        /// At most one loading lock exists at a time. StartLoading creates it only when this is
        /// null, and StopLoading disposes it and sets it back to null.
        /// </summary>
        private CALTAVIA.Unity.UIWaitingLock loadingLock;

        /// <summary>
        /// Set only as the last step of Init. Until then CheckShortKeys treats Escape as a direct
        /// quit instead of UI navigation.
        /// </summary>
        private bool hasInited = false;

        /// <summary>
        /// When true, LateTick runs a resource unload each time Debug_Resource_Timer reports that
        /// it has run out.
        /// </summary>
        public bool Debug_Resource_Unload = false;

        /// <summary>
        /// LateTick advances this by deltaTime while Debug_Resource_Unload is on, and resets it
        /// after each unload it triggers.
        /// </summary>
        private Unique.Counter Debug_Resource_Timer = new Unique.Counter(120.0f);
        /// <summary>
        /// When true, LateTick unloads unused assets on every frame that is not paused, with no
        /// timer.
        /// </summary>
        public bool Debug_Resource_Unload2 = false;

        /// <summary>
        /// Runs the shared stage setup, then turns on scene-collision checks for the smart camera.
        /// FinaliseMainCity undoes these steps in the opposite order.
        /// </summary>
        public void InitMainCity(int stageID) {
            InitStage();
            Unique.Cameras.SmartCamera.Instance.CheckSceneCollision = true;
        }

        public void FinaliseMainCity() {
            FinalizeStage();
            Unique.Cameras.SmartCamera.Instance.CheckSceneCollision = false;
        }

        public void InitStage() {
            // The joystick is reset both here and in FinalizeStage, so a stage starts and ends
            // with cleared joystick state.
            Unique.VirtualJoystick.Reset();
            Bean<CALTAVIA.Fight.UnityFightMan>.Instance.InitStage();
        }

        public void FinalizeStage() {
            Unique.VirtualJoystick.Reset();
            // Effects are hidden before the fight manager finalises the stage.
            Singleton<GfxEffectMan>.Instance.HideAllGfx();
            Bean<CALTAVIA.Fight.UnityFightMan>.Instance.FinalizeStage();
        }

        public void EnterWedding() {
            // The event is sent only from MainCity. In any other state the call does nothing and
            // reports nothing.
            if (fsm.CurrentStateType == GameFSMStateType.MainCity) {
                fsm.Input(new EnterWeddingEvent());
            }
        }

        public void ExitWedding() {
            // Exiting is sent only while in the Wedding state. Otherwise the call is ignored.
            if (fsm.CurrentStateType == GameFSMStateType.Wedding) {
                fsm.Input(new GameEvent(GameEventType.ExitWedding));
            }
        }

        public void EnterBattle(int stageID, DataDungeon dungeon) {
            // Has no state check and no null check. fsm must already exist, so Init has to run
            // before this.
            fsm.Input(new EnterBattleEvent(stageID, dungeon));
        }

        public void ChangeStage(Metadata.WormholeExit exitData) {
            // Calls made before Init are dropped without a message.
            if (fsm == null) {
                return;
            }
            LogMan.Log("WormholeChangeStage:{0}", exitData.stageID);
            // The exit's Euler-angle orientation is turned into a quaternion here. The position
            // and the camera Y angle are passed on unchanged.
            fsm.Input(new ChangeStageEvent(exitData.stageID, exitData.position, UnityEngine.Quaternion.Euler(exitData.orientation), exitData.cameraYAxisAngel));
        }

        public void ChangeStage(int stageID) {
            // Calls made before Init are ignored. This overload builds the event from the stage ID
            // alone.
            if (fsm == null) {
                return;
            }
            LogMan.Log("ChangeStage:{0}", stageID);
            fsm.Input(new ChangeStageEvent(stageID));
        }

        public void ExitBattle() {
            fsm.Input(new InterruptBattleEvent());
        }

        public void BackToMainCity() {
            fsm.Input(new BackToMainCityEvent());
        }

        /// <summary>
        /// When finished is false, win is ignored and the same InterruptBattleEvent as ExitBattle
        /// is sent. For example, CompleteBattle(false, true) acts exactly like ExitBattle().
        /// </summary>
        public void CompleteBattle(bool finished, bool win) {
            if (finished) {
                fsm.Input(new CompleteBattleEvent(win));
            } else {
                fsm.Input(new InterruptBattleEvent());
            }
        }

        public void RestartBattle() {
            fsm.Input(new GameEvent(GameEventType.RestartBattle));
        }

        public void KillAllEnemys() {
            // This only sets a flag on the stage unit manager. It stays set until
            // StopKillAllEnemys clears it.
            Singleton<Unique.StageUnits.StageUnitManager>.Instance.EnemyMustDie = true;
        }

        public void StopKillAllEnemys() {
            Singleton<Unique.StageUnits.StageUnitManager>.Instance.EnemyMustDie = false;
        }

        public void Pause() {
            // The guard makes repeated Pause calls do nothing. Only the first one reaches the
            // time-scale system.
            if (!isPaused) {
                isPaused = true;
                Singleton<UnityTimeScaleSystem>.Instance.SetPause(true);
            }
        }

        public void StopPause() {
            if (isPaused) {
                isPaused = false;
                Singleton<UnityTimeScaleSystem>.Instance.SetPause(false);
            }
        }

        public void TogglePause() {
            // Hands off to Pause or StopPause, so their guards and the time-scale call still
            // apply.
            if (isPaused) {
                StopPause();
            } else {
                Pause();
            }
        }

        public bool IsPaused {
            get { return isPaused; }
        }

        public GameFSM FSM {
            get { return fsm; }
        }

        /// <summary>
        /// The order matters. Every bean is registered before InitAllBeans, _InitOnStart then uses
        /// beans such as UnityFightMan, and only after that are fsm and hasInited set.
        /// </summary>
        public void Init() {
            EvdeDorConsole.Init();
            Singleton<BeanMan>.Instance.RegisterBean(Bean<SortMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<AppMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<SettingsMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ServerMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Unity.SDKMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Unity.ConsoleCore>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FFConsole>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<NetworkMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TimeMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Unity.UIMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<UserMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<RoleMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<VIPMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<EquipmentMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ItemMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HeroMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HeroFashionMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HeroLotteryMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<DungeonMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<UITipMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TutorialMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<MailMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<EidolonMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<IncidentMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<UIPathFindingMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<Client.GameStageManager>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<RandomNameMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<UITrackerMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TopRankingListMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<LuaMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TrialMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TopArenaMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ServerBattleMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<GalleryMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<GroupBuyingMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CityMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ShopMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CurrencyMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FurnaceMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Net.SyncLayer>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Net.TaskLayer>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Unity.UINetworkLockScreenMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TrackerMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FriendMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<AnnouncementMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<RollMessageMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TreasureMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<DailyPlayMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TeamDungeonMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ResonanceMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CaptainMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Unity.EmoticonSymbolMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TreasurePlunderMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ActivityMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<RemotePlayerMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FarmMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ChatMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FactionMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<LocalUserFactionMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HeroAwakenMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<GrowAdviceMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<EquipmentLotteryMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ChargeMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<EnterMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Unity.SpeechMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Fight.UnityFightMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<UserStatsMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<UIUserStatsMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HeroShiftMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FactionResearchMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FactionRestaurantMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CoopBattleMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<RoomMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<PlayerTransformationMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<InviteMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CrystalTransportMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<LocalNoticeMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<RoomCallBack>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HeroTrialMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TradeCardMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CrystalTransportTurntable>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ActivityAppealMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<Client.Character.FightStatisticMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FactionWarMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FactionGamblingMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<VersionSyncMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ItemGemMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<GemLotteryMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TitleMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ModuleOpenAnimMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TaskTestMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<AlertMsgMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FightPowerMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ModuleUnlockRewardMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<FactionRoutineDungeonMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TournamentMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<EndlessChallengeMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<EnemyInvasionMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<WearablesGradingMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<UITitleMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TaskDataMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<TaskMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ModuleMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<WorshipMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<CALTAVIA.Unity.ReplaykitMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<ShareMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<AutoTestMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HeroPotentialMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<BugReportMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<BugReportSendMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<GeneralGiftMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<LotteryMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<HomeLandSceneMan>.CreateInstance());
            Singleton<BeanMan>.Instance.RegisterBean(Bean<WebNavigationMan>.CreateInstance());
            // Runs after the registration list, so each bean is registered before any of them is
            // initialised.
            Singleton<BeanMan>.Instance.InitAllBeans();
            // Must follow InitAllBeans because it calls InitOnStart on the registered
            // UnityFightMan bean.
            _InitOnStart();
            // hasInited is set only after the FSM exists. Tick and CheckShortKeys therefore never
            // see hasInited true while fsm is null.
            fsm = new GameFSM(this);
            hasInited = true;
        }

        public void StartFSM() {
            // Requires Init first, because fsm is dereferenced with no null check.
            fsm.Reset();
        }

        /// <summary>
        /// Picks the first real state after boot. It returns the app-update state only on mobile
        /// with auto_update_res on, and the language-selection state with the current language
        /// otherwise. For example, a desktop build with auto_update_res true goes straight to
        /// GameSelectLangState.
        /// </summary>
        public GameFSMState UpdateOrBoot() {
            App.Instance.CloseSplash();

            LogMan.Log("UpdateOrBoot: auto_update_res = {0}, platform.isMobile = {1}, ClientVersion = {2}, UnityVersion:{3}",
                       new object[] { InternalConfig.update_setting.auto_update_res, PlatformInfo.IsMobile, PlatformInfo.clientVersion, PlatformInfo.unityVersion });

            // This changes the shared config itself, not a local copy. Any later reads of
            // auto_update_res also see false, and the mobile check below then falls through to
            // language selection.
            if (AppConfig.path.AndroidNakedPackage) {
                LogMan.DebugLog("Android naked package, set auto_update_res to false");
                InternalConfig.update_setting.auto_update_res = false;
            }

            if (PlatformInfo.IsMobile && InternalConfig.update_setting.auto_update_res) {
                return new GameUpdateAppState(this);
            } else {
                return new GameSelectLangState(this, LangSelector.Instance.CurSelectedLang);
            }
        }

        public void RemoveSplashVideo() {
            AndroidCaller.Call("removeVideoView");
        }

        public void Quit() {
            // Logs with a stack trace, which helps find which path asked to quit.
            LogMan.StackDebugLog("Game.Quit()");
            // Before Init there is no FSM, so the quit request is dropped.
            if (fsm != null)
                fsm.Input(new GameEvent(GameEventType.Quit));
        }

        public void RoleLoginSucceed() {
            // Success is reported only while the FSM is in RoleLogin.
            if (fsm.CurrentStateType == GameFSMStateType.RoleLogin) {
                fsm.Input(new RoleLoginEvent(true));
            }
        }

        public void UserLoginSucceed() {
            // Accepted from both the UserLogin and RoleLogin states. Any other state ignores the
            // success.
            if (fsm.CurrentStateType == GameFSMStateType.UserLogin 
                || fsm.CurrentStateType == GameFSMStateType.RoleLogin) {

                fsm.Input(new UserLoginEvent(true));
            }
        }

        /// <summary>
        /// Called after boot rather than in Init. It needs UIUserStatsMan, which Init registers, to
        /// give to the animation manager.
        /// </summary>
        public void InitAfterBoot() {
            Singleton<CALTAVIA.Unity.ResourceManAsync>.Instance.Init();
            Singleton<CALTAVIA.Fight.SceneManager>.Instance.Init();

            Bean<CALTAVIA.Fight.UnityFightMan>.Instance.InitAfterBoot();

            Singleton<GfxEffectMan>.Instance.InitConfig();

            // The animation manager gets its factory, statistics sink and listener here. The
            // statistics sink is the UIUserStatsMan bean.
            Anim.AnimManager.Instance.SetFactory(new FFAnimResourceFactory(), true);
            Anim.AnimManager.Instance.SetStatisticMan(Bean<UIUserStatsMan>.Instance);
            Anim.AnimManager.Instance.SetListener(new FFAnimListener());
        }

        public GameFSMStateType GetFSMState() {
            // Returns None before Init, so the Is* queries below are false then and do not throw.
            if (fsm == null)
                return GameFSMStateType.None;

            return fsm.CurrentStateType;
        }

        public bool IsCityControllerState() {
            GameFSMStateType type = GetFSMState();
            // Wedding counts as a city-controller state alongside MainCity, even though
            // IsInMainCity is true only for MainCity.
            return type == GameFSMStateType.MainCity ||
                   type == GameFSMStateType.Wedding;
        }

        public bool IsInMainCity() {
            return GetFSMState() == GameFSMStateType.MainCity;
        }

        public bool IsMainCityLoading() {
            return GetFSMState() == GameFSMStateType.LoadingMainCity;
        }

        public bool IsInBattle() {
            // PeakArena counts as being in battle. BattleResult does not, though Tick still
            // updates selection effects during BattleResult.
            return GetFSMState() == GameFSMStateType.Battle ||
                   GetFSMState() == GameFSMStateType.PeakArena;
        }

        public bool IsInWedding() {
            return GetFSMState() == GameFSMStateType.Wedding;
        }

        public void StartLoading(CALTAVIA.Unity.UIWaitingLock.Reason reason = CALTAVIA.Unity.UIWaitingLock.Reason.GameState,
                                       CALTAVIA.Unity.UINodeEventListener listener = null) {
            // A second call while a lock is active does nothing. Its reason and listener are
            // ignored.
            if (loadingLock == null) {
                loadingLock = new CALTAVIA.Unity.UIWaitingLock(reason, true, true, listener);
            }
        }

        public void SetLoadingProgress(CALTAVIA.Unity.IBundleLoadOperation op) {
            // Progress updates are silently dropped when no loading lock is active.
            if (loadingLock != null)
                loadingLock.SetLoadingProcess(op);
        }

        public void SetLoadingRatio(float ratio) {
            if (loadingLock != null)
                loadingLock.SetLoadingProcessRatio(ratio);
        }
        public void RandomSetLoadingRatio(float min, float max) {
            // Passes the min and max bounds to the lock unchanged. Nothing happens without an
            // active lock.
            if (loadingLock != null) {
                loadingLock.RandomSetLoadingProcessRatio(min, max);
            }
        }

        public void StopLoading() {
            if (loadingLock != null) {
                // Disposes the lock and clears the field, so the next StartLoading creates a new
                // lock.
                loadingLock.Dispose();
                loadingLock = null;
            }
        }

        /// <summary>
        /// The steps before the pause check run every frame, even while paused. This keeps the UI,
        /// Lua, resource release and the Escape key working during a pause. Everything after the
        /// check stops while isPaused is true.
        /// </summary>
        public void Tick(float deltaTime) {
            Unique.VirtualJoystick.Tick(deltaTime);
            Bean<LuaMan>.Instance.Tick(deltaTime);
            Bean<CALTAVIA.Unity.UIMan>.Instance.Tick();
            CALTAVIA.Unity.ResourceReleaseMan.Instance.Tick();

            // The model manager is given the pause flag and decides for itself how to behave while
            // paused.
            Unique.ModelManager.Instance.Tick(deltaTime, isPaused);
            // Checked before the pause return, so Escape is still handled while the game is
            // paused.
            CheckShortKeys();
            if (isPaused)
                return;

            // No null check here. Ticks before Init would throw, except that the pause return
            // above comes first.
            fsm.Tick(deltaTime);

            Client.Character.HostPlayerController.Tick(deltaTime);
            Singleton<Unique.GFXManager>.Instance.Tick(deltaTime);
            Unique.Audio.SceneSFXManager.Instance.Tick(deltaTime);

            Singleton<CALTAVIA.Fight.SceneManager>.Instance.Tick(deltaTime);
            Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Tick(deltaTime);
            Bean<CoopBattleMan>.Instance.Tick(deltaTime);
            Bean<CityMan>.Instance.Tick(deltaTime);
            Singleton<CALTAVIA.Unity.PatchDownloadMan>.Instance.Tick(deltaTime);
            // Selection effects are updated only in the Battle and BattleResult states.
            if (GetFSMState() == GameFSMStateType.Battle
                || GetFSMState() == GameFSMStateType.BattleResult)
                Client.SelectObjectGfx.Instance.Tick(deltaTime);

            Singleton<GfxEffectMan>.Instance.Tick(deltaTime);

            SpecialRollMessageTool.Tick(deltaTime);
            Bean<AutoTestMan>.Instance.Tick(deltaTime);
        }

        public void LateTick(float deltaTime) {
            // While paused, nothing here runs: no audio late update and no debug unloads.
            if (isPaused)
                return;

            Unique.Audio.AudioEngine.LateUpdate(deltaTime);

            if (Debug_Resource_Unload) {
                // When Increase reports that the counter has run out, the counter is reset first
                // and then one unload runs. This repeats for as long as the flag stays on.
                if (Debug_Resource_Timer.Increase(deltaTime)) {
                    Debug_Resource_Timer.Reset();
                    CALTAVIA.Unity.ResourceReleaseOperation.Unity_Resources_UnloadUnusedAssets();
                }
            }

            if (Debug_Resource_Unload2) {
                CALTAVIA.Unity.ResourceReleaseOperation.Unity_Resources_UnloadUnusedAssets();
            }
        }

        public void OnDrawGizmos() {
            Bean<CALTAVIA.Fight.UnityFightMan>.Instance.OnDrawGizmos();
            Singleton<CharacterPositionMan>.Instance.OnDrawGizmos();
            Unique.Audio.SceneSFXManager.Instance.OnDrawGizmos();
        }

        /// <summary>
        /// Tears down effects, models, scene sound effects and selection effects, then tells the
        /// audio engine the application is quitting.
        /// </summary>
        public void Dispose() {
            Singleton<Unique.GFXManager>.Instance.DestroyAllGFX();
            Unique.ModelManager.Instance.DestroyAllModel();
            Unique.Audio.SceneSFXManager.Instance.DestroyAllSFX();
            Client.SelectObjectGfx.Instance.Dispose();
            Unique.Audio.AudioEngine.OnApplicationQuit();
        }

        private void CheckShortKeys() {
            // Escape is handled in two ways. Once the UI architecture is ready, the UI gets the
            // first chance to handle it. Before that, including before Init finishes, Escape quits
            // straight away.
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)) {
                if (hasInited
                    && Bean<CALTAVIA.Unity.UIMan>.Instance != null
                    && Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan != null
                    && Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.IsInitialized()) {

                    // ui navigation first
                    if (Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.TryNavigateEscape()) {
                        return;
                    }

                    // ESCDialogOpening stops repeated Escape presses from opening more than one
                    // exit dialog. It is cleared when the dialog is answered, or right away on
                    // Android.
                    if (!Bean<TutorialMan>.Instance.ESCDialogOpening) {
                        Bean<TutorialMan>.Instance.ESCDialogOpening = true;
                        ShowExitView();
                    }
                } else {
                    Quit();
                }
            }
        }

        private void ShowExitView() {
            // On an Android device outside the editor, the flag is cleared at once and the native
            // exit view is requested. Everywhere else the in-game dialog is used, and the flag
            // stays set until its callback runs.
            if (PlatformInfo.Platform == CALTAVIA.Platform.Android && !PlatformInfo.IsEditor) {
                Bean<TutorialMan>.Instance.ESCDialogOpening = false;
                AndroidCaller.Call("showExitView");
            } else {
                ShowGameExitView();
            }
        }

        public void ShowGameExitView() {
            // No dialog is shown while bundle paths are still loading.
            if (Singleton<CALTAVIA.Unity.BundlePathMan>.Instance.IsLoading)
                return;
            Singleton<VirtualUIMan>.Instance.ShowYesNoMessageOverLockUI(Locale.L("game.quit"),
                                                                        Locale.L("game.quit.content"),
                                                                        Locale.L("game.quit"),
                                                                        Locale.L("game.quit.cancel"),
                                                                        r => {
                                                                            // The flag is cleared whatever the answer, so Escape
                                                                            // can open the dialog again. Only a true result
                                                                            // quits.
                                                                            Bean<TutorialMan>.Instance.ESCDialogOpening = false;
                                                                            if (r)
                                                                            {
                                                                                Quit();
                                                                            }
                                                                        });
        }

        /// <summary>
        /// Sets up the virtual UI and SDK, the network manager and the fight manager's start hook.
        /// It then seeds the fight RNG.
        /// </summary>
        private void _InitOnStart() {
            Singleton<VirtualUIMan>.Instance.Init(new GameVirtualUI());
            Singleton<VirtualSDKMan>.Instance.Init(new GameVirtualSDK());
            Singleton<CALTAVIA.Unity.GameNetworkMan>.Instance.Init();
            Bean<CALTAVIA.Fight.UnityFightMan>.Instance.InitOnStart();
            // Seeded with the millisecond part of the current time, a value from 0 to 999, so at
            // most a thousand different seeds are possible.
            Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.Init(System.DateTime.Now.Millisecond);
        }
    }
}

namespace CALTAVIA.Game {
    /// <summary>
    /// Wraps a target object so that it can move between strong and weak holding. The hash code and
    /// type are recorded when the target is set, so they stay stable even after a weakly held
    /// target is collected.
    /// </summary>
    public class ExtClassProxy {
        /// <summary>
        /// Shared by all proxies. Recycle puts instances in and New takes them out before it
        /// allocates a fresh one.
        /// </summary>
        private static System.Collections.Generic.Queue<ExtClassProxy> recycleQueue
          = new System.Collections.Generic.Queue<ExtClassProxy>();

        /// <summary>
        /// Holds the target while it is strongly held. It is null once SwitchToWeakReference has
        /// moved the target into weakRef.
        /// </summary>
        private object strongRef;
        /// <summary>
        /// Created lazily on the first switch to weak holding, then reused by later switches and
        /// across recycling, with only its Target cleared.
        /// </summary>
        private System.WeakReference weakRef;
        /// <summary>
        /// Taken from the target at SetTarget time and never recomputed. It remains valid for
        /// dictionary lookups after the target is collected, and is 0 for a null target or after
        /// Recycle.
        /// </summary>
        private int hashCode;
        private System.Type type;

        /// <summary>
        /// Always starts in strong holding. Any leftover weak target is cleared by Recycle before a
        /// proxy reaches the queue.
        /// </summary>
        private void SetTarget(object value) {
            strongRef = value;
            hashCode = value != null ? value.GetHashCode() : 0;
            type = value != null ? value.GetType() : null;
        }

        public bool IsInWeakRef {
            // True only when the target is held weakly and is still alive. A collected target
            // gives false here, just as a strongly held one does.
            get { return !IsStrongRefNotNull && IsWeakRefNotNull; }
        }

        private bool IsStrongRefNotNull {
            // The Equals(null) test also treats as absent a target whose own Equals override
            // reports it equal to null.
            get { return strongRef != null && !strongRef.Equals(null); }
        }

        private bool IsWeakRefNotNull {
            // Applies the same equal-to-null test to the weak target, reading Target each time.
            get { return weakRef != null && weakRef.Target != null && !weakRef.Target.Equals(null); }
        }

        /// <summary>
        /// Does nothing if there is no live strong target. Otherwise the target moves into the weak
        /// reference and strongRef is cleared, so the collector may reclaim the target.
        /// </summary>
        public void SwitchToWeakReference() {
            if (IsStrongRefNotNull) {
                if (weakRef == null)
                    weakRef = new System.WeakReference(strongRef);
                else
                    weakRef.Target = strongRef;
                strongRef = null;
            }
        }

        public void SwitchToStrongReference() {
            // Restores strong holding only if the weak target is still alive. A collected target
            // cannot be brought back, and Target then stays null.
            if (IsWeakRefNotNull) {
                strongRef = weakRef.Target;
                // The weak slot is cleared so that the target is held in one place only.
                weakRef.Target = null;
            }
        }

        public object Target {
            get {
                // Prefers the strong target and falls back to the weak one. It returns null once
                // both are gone.
                if (IsStrongRefNotNull)
                    return strongRef;
                else if (IsWeakRefNotNull)
                    return weakRef.Target;
                else
                    return null;
            }
        }

        public override int GetHashCode() {
            return hashCode;
        }

        /// <summary>
        /// Compares targets, not proxies. Two proxies wrapping equal objects are equal, and a proxy
        /// is also equal to its own raw target.
        /// </summary>
        public override bool Equals(object obj) {
            if (Target != null) {
                if (obj is ExtClassProxy)
                    return Target.Equals((obj as ExtClassProxy).Target);
                else
                    return Target.Equals(obj);
            } else {
                // Precedence makes this (obj is a proxy with null target) or (obj is null). For
                // example, a proxy whose target was collected equals null and equals another empty
                // proxy, but does not equal a live object.
                return (obj is ExtClassProxy) && (obj as ExtClassProxy).Target == null || obj == null;
            }
        }

        /// <summary>
        /// Returns the type recorded at SetTarget, even after a weakly held target has been
        /// collected.
        /// </summary>
        public System.Type GetTargetType() {
            return type;
        }

        /// <summary>
        /// Clears all target state and queues the proxy for reuse. A caller that keeps its
        /// reference afterwards may later see it rebound to a different target by New.
        /// </summary>
        public void Recycle() {
            strongRef = null;
            if (weakRef != null)
                weakRef.Target = null;
            hashCode = 0;
            type = null;
            recycleQueue.Enqueue(this);
        }

        /// <summary>
        /// Reuses a queued proxy when one is available, otherwise allocates one. Either way
        /// SetTarget starts it in strong holding with fresh hash code and type.
        /// </summary>
        public static ExtClassProxy New(object target) {
            ExtClassProxy proxy = null;
            if (recycleQueue.Count > 0) {
                proxy = recycleQueue.Dequeue();
            } else {
                proxy = new ExtClassProxy();
            }
            proxy.SetTarget(target);
            return proxy;
        }
    }
}
