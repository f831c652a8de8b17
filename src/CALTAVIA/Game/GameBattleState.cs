/*
 * Holds the game-level state machine states for booting, pre-boot checks and battles. Startup runs
 * network check, then memory check, then SDK check, which leads to asset download or the integrity
 * check; desktop skips ahead through Content.UpdateOrBoot, and boot ends in user login. Battle
 * plays an intro video or animation before the fight UI appears and changes stages in place
 * through a two-phase load driven by _DoTick; it leaves through result, dying or unload states.
 * Unload tears the battle down on entry and picks the next state on its first tick. Most states
 * poll a flag or an awaited result in _DoTick and return this until it is ready.
 */
namespace CALTAVIA.Game
{
    using System;
    using Unique.Cameras;
    using Unique.FSM;
    using Anim;
    using Client;
    using Client.Character;
    using Client.Stages;
    using CALTAVIA.Unity;
    using Stage = Fight.StageManager;

    /// <summary>
    /// Active while a fight runs; the entry intro, the FightRealStart event, in-place stage changes
    /// and tracking of the host player's death meet here.
    /// </summary>
    public class GameBattleState : GameFSMState
    {
        /// <summary>
        /// Phases of an in-place stage change: None when idle; StartLoading once the loading screen
        /// is up and the old stage released, waiting for the release to finish; Loading while the
        /// new stage's bundles preload.
        /// </summary>
        private enum ChangeStageStatus
        {
            None,
            StartLoading,
            Loading
        }

        /// <summary>
        /// Non-null only while a stage change is pending. _DoEvent uses it to ignore further
        /// ChangeStage events until _DoTick clears it after the new stage is initialised.
        /// </summary>
        private ChangeStageEvent _changeStage;

        private DungeonPlayType _dungeonType;

        /// <summary>
        /// Last known alive state of the host player, so HostPlayerDead fires once per death and
        /// not on every tick the host stays dead.
        /// </summary>
        private bool _isHostPlayerAlive = true;
        /// <summary>
        /// Set when preloading starts; polled in the Loading phase and cleared when the stage
        /// change completes.
        /// </summary>
        private IBundleLoadOperation _bundleLoadOperation;

        private ChangeStageStatus loadingStatus;

        public GameBattleState(Game content) : base(content, GameFSMStateType.Battle)
        {
        }

        protected override void _OnReset()
        {
        }

        /// <summary>
        /// Subscribes _OnBattleRealStart here and unsubscribes it in _OnExit, so the handler only
        /// runs while this state is active.
        /// </summary>
        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            Bean<TutorialMan>.Instance.TryTriggerAnyTutorial(TutorialTrigger.TUTORIAL_TRIGGER_ENTER_DUNGEON, Bean<GameStageManager>.Instance.CurrentDungeonID);
            _dungeonType = Fight.StageManager.Instance.GetPlayType();
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.FightRealStart, _OnBattleRealStart);

            loadingStatus = ChangeStageStatus.None;

            // Starts the intro chain: video, then start animation, then ShowUI.
            PlayMovie();

            // 开始自动清理，避免过程中滞留太多显存资源
            ResourceReleaseMan.Instance.StartAutoClean();
        }

        /// <summary>
        /// Gives control back to the player and, for PVP or co-op, resumes the AI pause. _OnExit
        /// calls it with null, so control and AI come back even if the fight never really started.
        /// </summary>
        private void _TryResumeAI(StageEvent e)
        {
            PlayerManager.Instance.EnableControl();

            if (_NeedPauseAI(_dungeonType))
                Fight.StagePausePolicy.Instance.Resume(Fight.StagePausePolicy.Type.AI, Fight.StagePausePolicy.Reason.PVP);
        }

        /// <summary>
        /// True for PVP and co-op battles, the play types whose AI is held until the fight really
        /// starts.
        /// </summary>
        private bool _NeedPauseAI(DungeonPlayType type)
        {
            if (DungeonPlayTypeUtility.IsPVP(type) || DungeonPlayTypeUtility.IsCoopBattle(type))
                return true;
            return false;
        }

        /// <summary>
        /// When PlayAnimAtStart returns false, ShowUI runs at once; otherwise ShowUI is handed to
        /// it as its completion callback.
        /// </summary>
        private void PlayAnim()
        {
            if (!UnityFightAnimationSystem.PlayAnimAtStart(ShowUI))
            {
                ShowUI();
            }
        }

        /// <summary>
        /// If the start video begins (true), the camera is hidden and the callback shows it again
        /// before the animation. If it returns false, the animation plays at once and the camera is
        /// left as it was.
        /// </summary>
        private void PlayMovie()
        {
            if (!UnityFightAnimationSystem.PlayStageStartVideo(() =>
            {
                SmartCamera.Instance.Visible = true;
                PlayAnim();
            }))
            {
                PlayAnim();
            }
            else
            {
                SmartCamera.Instance.Visible = false;
            }
        }

        /// <summary>
        /// Picks the opening UI by play type. PVP shows the arena panel and starts its countdown. A
        /// co-op boss fight fires FightRealStart directly. Other co-op fights report ready and show
        /// the waiting screen. Every other type shows the destiny animation when the host troop has
        /// an active hero destiny, else the normal start screen.
        /// </summary>
        private void ShowUI()
        {
            UIPreloader.ShowTemporaryCmdid(CmdID.CmdFightDynamicInfo);

            if (DungeonPlayTypeUtility.IsPVP(_dungeonType))
            {
                UIPreloader.ShowTemporaryCmdid(CmdID.CmdFightArena, cmd =>
                {
                    // The callback's command is cast; if it is not an arena command, the countdown
                    // is skipped.
                    var cmdcasted = cmd as GUIFightArena.Cmd;
                    if (cmdcasted != null)
                    {
                        cmdcasted.StartCountDown();
                    }
                });
            }
            else if (DungeonPlayTypeUtility.IsCoopBattle(_dungeonType))
            {
                if (Stage.Instance.IsCoopBossBattle())
                    _ShowCoopBattleUI();
                else
                {
                    // Co-op stays on the waiting screen here. A later StartCoopBattle event
                    // reaches _ShowCoopBattleUI through _DoEvent, and _OnBattleRealStart hides the
                    // waiting screen.
                    Bean<CoopBattleMan>.Instance.SendBattleReady();
                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIFightMainWaitTeammate.Cmd());
                }
            }
            else
            {
                if (PlayerManager.Instance.GetHostPlayer().HasHeroDestinyActiveInTroop())
                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIFightDestinyAnim.Cmd());
                else
                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIFightStart.Cmd());
            }
        }

        /// <summary>
        /// Fires FightRealStart only while the game FSM is still in Battle, so a late co-op start
        /// after the state was left does not start the fight.
        /// </summary>
        private void _ShowCoopBattleUI()
        {
            if (Game.Instance.GetFSMState() == GameFSMStateType.Battle)
            {
                StageEventManager.Instance.FireEvent(Metadata.StageEventType.FightRealStart);
            }
        }

        /// <summary>
        /// Runs when FightRealStart fires. It restores control and AI, then opens the UI for
        /// triple-room and co-op fights, the main HUD for non-PVP fights, and for PVP starts the
        /// skill cooldowns of every hero.
        /// </summary>
        private void _OnBattleRealStart(StageEvent e)
        {
            _TryResumeAI(e);

            if (Stage.Instance.IsTripleRoomFight())
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIFightTripleTeamDungeon.Cmd(), null, false);
            }

            if (Stage.Instance.IsCoopBattle())
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFightWaitingTeammate, null, false);
            }

            // The main HUD, play-mode panel and delayed dynamic info open only for a non-null
            // event outside PVP; the simple chat panel is also skipped in the newbie dungeon.
            if (e != null && !DungeonPlayTypeUtility.IsPVP(_dungeonType))
            {
                UIPreloader.ShowTemporaryCmdid(CmdID.CmdFightMain);
                UIPreloader.ShowTemporaryCmdid(CmdID.CmdFightPlayMode);
                Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightDynamicInfo.Cmd>(cmd => { cmd.ShowAfterAnimation(); });
                if (!Stage.Instance.IsNewbieDungeon())
                {
                    UIPreloader.ShowTemporaryCmdid(CmdID.CmdBattlePublicChatSimple);
                }
            }

            if (Stage.Instance.IsPVP())
            {
                // PVP战斗立刻让技能能量满，立刻开始技能CD计时
                var enumerator = HeroManager.Instance.GetEnumerator();
                // The enumerator yields key/value pairs; heroes are read from Value and null
                // entries are skipped.
                while (enumerator.MoveNext())
                {
                    var hero = enumerator.Current.Value;
                    if (hero != null)
                    {
                        hero.SetAllSkillStartCoolTime();
                    }
                }
            }
        }

        /// <summary>
        /// Undoes _OnEnter: stops auto clean, restores control and AI, drops any loading phase,
        /// resets the host behaviour, stops dialogue, releases kept-alive animation resources and
        /// unsubscribes the real-start handler.
        /// </summary>
        protected override void _OnExit(Event e, FiniteStateMachine<Game>.State nextState)
        {
            // 退出时停止自动清理
            ResourceReleaseMan.Instance.StopAutoClean();

            _TryResumeAI(null);
            loadingStatus = ChangeStageStatus.None;
            PlayerManager.Instance.GetHostPlayer().ResetBehavior(true);
            DialogueMan.Instance.StopAllDialog();
            AnimManager.Instance.ClearKeptAliveResources();
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.FightRealStart, _OnBattleRealStart);
        }

        /// <summary>
        /// Maps game events to the next state; returning this keeps the battle running, and unknown
        /// events go to the base class.
        /// </summary>
        protected override FiniteStateMachine<Game>.State _DoEvent(Event e)
        {
            switch ((GameEventType)e.ID)
            {
                case GameEventType.CompleteBattle:
                    var b = e as CompleteBattleEvent;
                    // In co-op, when the user has a role, the dying state runs first and carries
                    // the result state to show after it.
                    if (Bean<UserMan>.Instance.HasRole() && Stage.Instance.IsCoopBattle())
                        return new GameDyingState(Content, new GameBattleResultState(Content, b.Win));
                    return new GameBattleResultState(Content, b.Win);
                case GameEventType.InterruptBattle:
                    // The play type comes from the previous dungeon, or Standard when there is
                    // none. An interrupted PVP battle is shown as a loss; any other interruption
                    // unloads the battle.
                    var dugeon = DungeonPlayType.Standard;
                    if (DataRun.Instance.dungeons.preDungeon != null)
                    {
                        dugeon = DataRun.Instance.dungeons.preDungeon.playType;
                    }
                    if (DungeonPlayTypeUtility.IsPVP(dugeon))
                    {
                        return new GameBattleResultState(Content, false);
                    }
                    return new GameBattleUnloadState(Content);
                case GameEventType.UserLogout:
                // Both unload. The unload state checks for an EnterBattleEvent to load the next
                // battle instead of returning to the city.
                case GameEventType.EnterBattle:
                    return new GameBattleUnloadState(Content);
                case GameEventType.ChangeStage:
                    // Accepts only the first ChangeStage while one is pending. Control is
                    // disabled, and once the loading UI node is shown the listener finalises the
                    // old stage, unloads stage-usage resources and moves to StartLoading for
                    // _DoTick to continue.
                    if (_changeStage == null)
                    {
                        _changeStage = e as ChangeStageEvent;
                        PlayerManager.Instance.EnableControl(false);
                        var listener = new UINodeEventListener
                        {
                            onNodeShow = (evt) =>
                            {
                                Content.FinalizeStage();
                                ResourceReleaseMan.Instance.UnloadAll(ResourceUsage.UsageType.Stage);
                                loadingStatus = ChangeStageStatus.StartLoading;
                            }
                        };
                        Content.StartLoading(UIWaitingLock.Reason.GameState, listener);
                    }
                    return this;
                case GameEventType.StartCoopBattle:
                    _ShowCoopBattleUI();
                    return this;
                case GameEventType.DeadEffect:
                    return new GameDyingState(Content);
            }
            return base._DoEvent(e);
        }

        /// <summary>
        /// Drives the stage change: StartLoading waits for the resource release, then preloads;
        /// Loading waits for the bundles, then sets up the new stage. Only when neither phase
        /// applies is the host's death checked, so no HostPlayerDead fires during a stage change.
        /// </summary>
        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (loadingStatus == ChangeStageStatus.StartLoading)
            {
                if (ResourceReleaseMan.Instance.isDone)
                {
                    // 释放结束，结束自动清理
                    ResourceReleaseMan.Instance.StopAutoClean();

                    // Uses the pending event's stage id; the preload operation is also handed to
                    // the loading screen for its progress display.
                    _bundleLoadOperation = _Preload(_changeStage.stageId);
                    Content.SetLoadingProgress(_bundleLoadOperation);
                    loadingStatus = ChangeStageStatus.Loading;
                }
            }
            else if (loadingStatus == ChangeStageStatus.Loading && _bundleLoadOperation.isDone)
            {
                Content.InitStage();

                // 初始化完之后再还原出生点，避免从旧的坑掉出去的
                if (!_changeStage.useDefaultBirthPoint)
                {
                    var hostPlayer = PlayerManager.Instance.GetHostPlayer();

                    // The saved birth rotation and position are converted to the fixed-point types
                    // and applied to every hero of the host player.
                    hostPlayer.SetRotationOfAllHero(FFRotation1.Quaternion((FFQuaternion)_changeStage.bornRot));

                    hostPlayer.SetPositionOfAllHero((FFVector3)_changeStage.bornPos);
                }

                // Clearing the pending event here reopens ChangeStage handling in _DoEvent.
                _changeStage = null;
                Content.StopLoading();
                PlayerManager.Instance.EnableControl();
                loadingStatus = ChangeStageStatus.None;
                _bundleLoadOperation = null;

                // 重新开始自动清理
                ResourceReleaseMan.Instance.StartAutoClean();
            }
            else
            {
                var host = PlayerManager.Instance.GetHostPlayer();
                if (host.IsDead())
                {
                    // Example: flag true and the host dies, so the event fires and the flag turns
                    // false. Later dead ticks fire nothing. A revive sets the flag true, so the
                    // next death fires again.
                    if (_isHostPlayerAlive) StageEventManager.Instance.FireEvent(Metadata.StageEventType.HostPlayerDead);
                    _isHostPlayerAlive = false;
                }
                else
                {
                    _isHostPlayerAlive = true;
                }
            }
            return this;
        }

        /// <summary>
        /// Returns an empty operation when preloading is disabled. Otherwise it tags current
        /// resource usage as Stage while the preloader queues bundle loads, so UnloadAll(Stage) on
        /// a later stage change can release them, then resets the tag to None. It merges the queued
        /// loads into one operation.
        /// </summary>
        private IBundleLoadOperation _Preload(int stageID)
        {
            if (StagePreLoader.DisablePreload)
            {
                return BundleLoadOperation.Empty;
            }

            // The temporary list is taken from Alloc and disposed when the using block ends, after
            // the merged operation has been built from it.
            using (var bundleLoadOperations = TempList<IBundleLoadOperation>.Alloc())
            {
                ResourceUsage.CurUsage = ResourceUsage.UsageType.Stage;

                StagePreLoader.PreLoadCurrentStage(_changeStage.stageId, Stage.Instance.CurrentDungeonID, bundleLoadOperations, StagePreLoader.BattlePreloadUnit);

                ResourceUsage.CurUsage = ResourceUsage.UsageType.None;

                return ResourceManAsync.Instance.GetBundleLoadOperation(bundleLoadOperations);
            }
        }
    }

    /// <summary>
    /// Tears the battle down in _OnEnter and leaves on its first tick, because every path of
    /// _DoTick returns a new state.
    /// </summary>
    public class GameBattleUnloadState : GameFSMState
    {
        /// <summary>
        /// The event that caused the unload, kept so _DoTick can route back to login or into the
        /// next battle.
        /// </summary>
        private Event _enterEvent;

        public GameBattleUnloadState(Game content) : base(content, GameFSMStateType.UnloadBattle)
        {
        }

        protected override void _OnReset()
        {
        }

        /// <summary>
        /// Finishes playing animations, disables control, unloads the dungeon except when another
        /// battle follows, ends the fight, hides fight UI, parks the camera, and drops preloaded,
        /// effect and all tracked resources.
        /// </summary>
        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            foreach (var c in AnimManager.Instance.GetPlayingControllers(0))
            {
                c.Finish();
            }

            PlayerManager.Instance.EnableControl(false);
            if (!(e is EnterBattleEvent))
            {
                DataRun.Instance.dungeons.DoDungeonUnload();
            }
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFight, null, true);
            Bean<Fight.UnityFightMan>.Instance.EndFight();

            SmartCamera.Instance.Stay();
            UnMarkGlobalResourece();
            UIPreloader.Unload();
            GfxEffectMan.Instance.DestroyGfx();
            SelectObjectGfx.Instance.DestroyGfx();
            ResourceReleaseMan.Instance.UnloadAll(ResourceUsage.UsageType.All);
            this._enterEvent = e;
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdDialogCommander, null, false);
        }

        /// <summary>
        /// Re-enables control and reseeds the fight random generator with the current millisecond,
        /// a value from 0 to 999.
        /// </summary>
        protected override void _OnExit(Event e, FiniteStateMachine<Game>.State nextState)
        {
            PlayerManager.Instance.EnableControl();
            Singleton<Fight.FightRandomMan>.Instance.Init(DateTime.Now.Millisecond);
        }

        protected override FiniteStateMachine<Game>.State _DoEvent(Event e)
        {
            switch ((GameEventType)e.ID)
            {
                case GameEventType.UserLogout:
                    return new GameUserLoginState(Content);
            }
            return base._DoEvent(e);
        }

        /// <summary>
        /// Checked in priority order: a closed sync layer or a BackToLogin event goes to login, a
        /// fake role-creation dungeon without a role goes to role login, a pre-rename dungeon
        /// without a name goes to rename, EnterBattle loads the next battle, and anything else
        /// loads the main city.
        /// </summary>
        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (Net.SyncLayer.State.Type.Closed == Bean<CALTAVIA.Net.SyncLayer>.Instance.GetState())
            {
                return new GameUserLoginState(Content, new GameEvent(GameEventType.UserLogout));
            }
            if (this._enterEvent != null && this._enterEvent.ID == (int)GameEventType.BackToLogin)
            {
                // The original BackToLogin event is passed on to the login state.
                return new GameUserLoginState(Content, _enterEvent as GameEvent);
            }
            if (Config.rolecreateprocess.IsLongProcessFakeDungeon(Stage.Instance.CurrentDungeonID) && !Bean<UserMan>.Instance.HasRole())
            {
                return new GameRoleLoginState(Content);
            }
            if (Config.rolecreateprocess.IsDungeonBeforeRename(Stage.Instance.CurrentDungeonID) && !Bean<RoleMan>.Instance.HasRoleName())
            {
                return new GameRoleRenameState(Content);
            }
            if (this._enterEvent != null && this._enterEvent.ID == (int)GameEventType.EnterBattle)
            {
                return new GameBattleLoadingState(Content, _enterEvent as EnterBattleEvent);
            }
            return new GameMainCityLoadingState(Content);
        }

        /// <summary>
        /// Releases the placeholder marks on the solo fight preload files, skipping null or empty
        /// paths.
        /// </summary>
        private void UnMarkGlobalResourece()
        {
            var preloadfightFiles = CALTAVIA.Config.fight.preload.preloadSoloFiles;
            foreach (var path in preloadfightFiles)
            {
                if(!string.IsNullOrEmpty(path))
                {
                    ResourceManAsync.Instance.UnmarkForPlaceholder(path);
                }
            }
        }
    }

    /// <summary>
    /// Runs the launcher's boot work until done, then hands over to user login.
    /// </summary>
    public class GameBootState : GameFSMState
    {
        /// <summary>
        /// Stuck-warning timer used by TickTimeout with a limit of 30; it is reset after each
        /// warning so it can repeat.
        /// </summary>
        private readonly Unique.Counter _loadingTimer = new Unique.Counter(30f);

        public GameBootState(Game content) : base(content, GameFSMStateType.Boot)
        {
        }

        /// <summary>
        /// Unlocks the Android zip, reloads the boot locale if needed, then queues three
        /// StartAndWait groups in sequence: config, locale and subpackage reading (full configs
        /// only when AutoUpdateMan needs them, else only bundle registration); then bundles, Lua,
        /// audio, UI and network downloads; then the config-loaded notice and UI preload.
        /// </summary>
        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            if (PlatformInfo.Platform == Platform.Android) AndroidUnzipTool.UnlockZipFileForUnzip();

            if (LocaleReader.needReloadAll) GameLauncher.Configs.InitReadBootLocale();

            // 非同期启动框架
            GameLauncher.SetWork(
                    new SequenceWork(Locale.L("boot.loading"),
                        // 开启加载界面，开始加载 Config
                        new StartAndWait(
                                new AtomWork(AtlasSplitMan.Instance.CreateDummyAtlas, "CreateDummyAtlas"),
                                new AtomWork(GameLauncher.UI.ShowLauncher, "ShowLauncher"),
                                new ThreadedWork(
                                    Singleton<AutoUpdateMan>.Instance.NeedLoadConfig
                                    // 读 Config
                                    ? new AtomWork[]
                                      {
                                          new AtomWork(GameLauncher.Configs.InitReadConfig, "InitReadConfig"),
                                          new AtomWork(GameLauncher.Configs.InitEditorReadPatchConfig, "InitEditorReadPatchConfig"),
                                          new AtomWork(GameLauncher.ResourceManager.InitBundlePathManRegisterBundles, "InitBundlePathManRegisterBundles"),
                                      }
                                    : new AtomWork[]
                                      {
                                          new AtomWork(GameLauncher.ResourceManager.InitBundlePathManRegisterBundles, "InitBundlePathManRegisterBundles"),
                                      }),
                                new ThreadedWork(
                                    new AtomWork(GameLauncher.Configs.InitReadLocale, "InitReadLocale"),
                                    new AtomWork(GameLauncher.Configs.InitReadSensitiveWords, "InitReadSensitiveWords"),
                                    new AtomWork(GameLauncher.Configs.InitReadFightConfig, "InitReadFightConfig")
                                    ),
                                new ThreadedWork(
                                    new AtomWork(GameLauncher.Launcher.InitExtractDownloadedPendingSubPackage, "InitExtractDownloadedPendingSubPackage"))
                                ),
                        new StartAndWait(
                                // 读 Bundle
                                new WaitWork(GameLauncher.Resources.InitLoadBootStateBundles, "InitLoadBootStateBundles"),
                                // 读Lua
                                new WaitWork(GameLauncher.Configs.InitLoadLua, "InitLoadLua"),
                                new AtomWork(GameLauncher.Resources.InitAudioEngine, "InitAudioEngine"),
                                // 初始化ui
                                new AtomWork(GameLauncher.UI.InitUIManByConfig, "InitUIManByConfig"),
                                new AtomWork(GameLauncher.UI.InitDarkenBlack, "InitDarkenBlack"),
                                new AtomWork(GameLauncher.UI.InitShowConsole, "InitShowConsole"),
                                new WaitWork(GameLauncher.Launcher.InitNTPSyncTime, "InitNTPSyncTime", Locale.L("boot.net.serverlist.waiting")),
                                new WaitWork(GameLauncher.Launcher.InitDownloadBanList, "InitDownloadBanList", Locale.L("boot.net.serverlist.waiting")),
                                new WaitWork(GameLauncher.Launcher.InitDownloadServerList, "InitDownloadServerList", Locale.L("boot.net.serverlist.waiting")),
                                new WaitWork(GameLauncher.Launcher.InitDownloadAnnouncement, "InitDownloadAnnouncement", Locale.L("boot.net.announcement.waiting"))),
                        // 通知完成，进行预加载流程
                        new StartAndWait(
                                new AtomWork(GameLauncher.Launcher.InitNotifyConfigLoaded, "InitNotifyConfigLoaded"),
                                new WaitWork(GameLauncher.UI.InitPreloadUIEnter, "InitPreloadUIEnter"))
                        ));
        }

        /// <summary>
        /// The queued work starts on the first tick and advances every tick. When done, the patch
        /// download starts, auto update reinitialises and login follows.
        /// </summary>
        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (!GameLauncher.IsStarted()) GameLauncher.StartWork();

            GameLauncher.Update(deltaTime);

            if (GameLauncher.IsDone())
            {
                Singleton<CALTAVIA.Unity.PatchDownloadMan>.Instance.StartPatchVersionDownload();
                Singleton<AutoUpdateMan>.Instance.ReInitAfterBoot();
                return new GameUserLoginState(Content);
            }
            // Reached only while boot is unfinished, so a warning is logged each time the timer
            // passes its limit.
            TickTimeout(deltaTime);
            return this;
        }

        private void TickTimeout(float deltaTime)
        {
            if (_loadingTimer.Increase(deltaTime))
            {
                LogMan.DebugLog("Stucked in GameBootState[{0}]", DateTime.Now);
                _loadingTimer.Reset();
            }
        }

        /// <summary>
        /// Hides the extract/update UI, removes the splash video and applies performance settings
        /// once boot ends.
        /// </summary>
        protected override void _OnExit(Event e, FiniteStateMachine<Game>.State nextState)
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdExtractAndUpdate, null, false);
            Game.Instance.RemoveSplashVideo();
            PerformanceSettingMan.Instance.InitSetting();
        }
    }

    /// <summary>
    /// On Android, makes sure the external audio packages exist and unzips missing ones from the
    /// app package, then routes by platform.
    /// </summary>
    public class GameCheckIntegrityState : GameFSMState
    {
        /// <summary>
        /// Gates _DoTick. Every path through _OnEnter leaves it true, either directly in
        /// IfNeedCheckIntegrity or in the finally of the check, so the first tick moves on.
        /// </summary>
        private bool finished = false;

        public GameCheckIntegrityState(Game content)
            : base(content, GameFSMStateType.CheckIntegrity)
        {
        }

        /// <summary>
        /// The zip lock taken here on Android is released in _OnExit.
        /// </summary>
        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            Bean<UIMan>.Instance.architectureMan.SwitchUIOccasionAndUnload(ConfWindow.Occasion.OCCASION_BOOT);

            if (Platform.Android == PlatformInfo.Platform)
                AndroidUnzipTool.LockZipFileForUnzip();

            if (IfNeedCheckIntegrity())
                CheckExternalNonAutoUpdateResIntegrity();

            base._OnEnter(e, lastState);
        }

        /// <summary>
        /// Desktop and iPhone go through Content.UpdateOrBoot, Android goes to the extraction
        /// state, and any other mobile platform stays here.
        /// </summary>
        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (!finished)
                return this;

            if (!PlatformInfo.IsMobile)
                return this.Content.UpdateOrBoot();

            if (PlatformInfo.Platform == Platform.Android)
                return new GameExtractForAndroidState(Content);

            if (PlatformInfo.Platform == Platform.iPhone)
                return this.Content.UpdateOrBoot();

            return this;
        }

        protected override void _OnExit(Event e, FiniteStateMachine<Game>.State nextState)
        {
            if (Platform.Android == PlatformInfo.Platform)
                AndroidUnzipTool.UnlockZipFileForUnzip();
            base._OnExit(e, nextState);
        }

        /// <summary>
        /// Returns true, and leaves finished false, only on Android when isAndroidNeedToUnzip is
        /// false. Example: on Android with that flag true, finished becomes true and the check is
        /// skipped.
        /// </summary>
        private bool IfNeedCheckIntegrity()
        {
            if (Platform.Android != PlatformInfo.Platform)
                finished = true;
            else if (AppResourceVersion.Instance.isAndroidNeedToUnzip)
                finished = true;
            else
                finished = false;

            return !finished;
        }

        /// <summary>
        /// Checks three audio package names in the external folder. Each missing one is queued by
        /// its path under the short audio folder and unzipped. Unzip failures and exceptions are
        /// only logged, and finished is set in finally whatever happens.
        /// </summary>
        private void CheckExternalNonAutoUpdateResIntegrity()
        {
            string externalFolder = AppConfig.path.ExternalAudioFolder;
            string ParentFolder = AppConfig.path.ShortAudioFolder;
            string externalAudioPckName = "FF.pck";
            string externalAudioBGMPckName = "FF_BGM.pck";
            string externalAudioBGM_preName = "FF_BGM_pre.pck";
            string shortpath = "";
            string externalAudioPck = "";

            try
            {
                using (TempList<string> unzipedList = TempList<string>.Alloc())
                {
                    unzipedList.Clear();

                    if (!FileUtils.FileExists(externalAudioPck = System.IO.Path.Combine(externalFolder, externalAudioPckName)))
                    {
                        LogMan.Log("GameCheckIntegrityState {0} doesn't exists, will unzip from apk", externalAudioPck);
                        unzipedList.Add(System.IO.Path.Combine(ParentFolder, externalAudioPckName));
                    }

                    var externalAudioBGMPck = "";
                    if (!FileUtils.FileExists(externalAudioBGMPck = System.IO.Path.Combine(externalFolder, externalAudioBGMPckName)))
                    {
                        LogMan.Log("GameCheckIntegrityState {0} doesn't exists, will unzip from apk", externalAudioBGMPck);
                        unzipedList.Add(System.IO.Path.Combine(ParentFolder, externalAudioBGMPckName));
                    }

                    var externalAudioBGM_prePck = "";
                    if (!FileUtils.FileExists(externalAudioBGM_prePck = System.IO.Path.Combine(externalFolder, externalAudioBGM_preName)))
                    {
                        LogMan.Log("GameCheckIntegrityState {0} doesn't exists, will unzip from apk", externalAudioBGM_prePck);
                        unzipedList.Add(System.IO.Path.Combine(ParentFolder, externalAudioBGM_preName));
                    }

                    // A failed unzip is logged and the loop goes on with the remaining files.
                    for (int i = 0; i < unzipedList.Count; i += 1)
                    {
                        if (!AndroidUnzipTool.UnzipByShortPath(unzipedList[i], out shortpath))
                            LogMan.Error("GameCheckIntegrityState Unzip {0} failed", unzipedList[i]);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMan.Error("GameCheckIntegrityState exception occured {0}", ex.Message);
            }
            finally
            {
                finished = true;
            }
        }
    }

    /// <summary>
    /// On Android, warns on low available memory and waits for the player to continue or quit
    /// before the SDK check.
    /// </summary>
    public class GameCheckMemoryState : GameFSMState
    {
        /// <summary>
        /// Set when the check passes or the player chooses to ignore the warning; _DoTick waits on
        /// it.
        /// </summary>
        private bool _continueGame;
        public GameCheckMemoryState(Game content)
            : base(content, GameFSMStateType.CheckMemory)
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            CheckHasEnoughMemory();
        }

        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (_continueGame) return new GameCheckSDKInitState(this.Content);
            return this;
        }

        /// <summary>
        /// Only on Android with the check enabled. The warning setting is multiplied by 1024 * 1024
        /// in long arithmetic before the comparison, e.g. 512 gives 536870912, so large settings
        /// cannot overflow an int.
        /// </summary>
        private void CheckHasEnoughMemory()
        {
            if (PlatformInfo.Platform == Platform.Android &&
                AppConfig.boot.android_launch_check_memory)
            {
                long blockSize = AndroidCaller.Call<long>("getAvailMem");
                long warnValue = AppConfig.boot.android_launch_memory_warning * 1024L * 1024L;
                if (blockSize < warnValue)
                {
                    Singleton<VirtualUIMan>.Instance.ShowYesNoMessageOverLockUI(Locale.L("boot.check.memory.info"),
                            Locale.L("boot.check.memory.lowmem", AppConfig.boot.android_launch_memory_warning),
                            Locale.L("boot.check.memory.ignore"), Locale.L("boot.check.memory.quit"),
                            OnCheckMemoryReturn);
                }
                else
                {
                    _continueGame = true;
                }
            }
            else
            {
                _continueGame = true;
            }
        }

        /// <summary>
        /// Dialog callback: false quits the application; true lets _DoTick move on.
        /// </summary>
        private void OnCheckMemoryReturn(bool result)
        {
            if (!result)
            {
                // quit
                UnityEngine.Application.Quit();
            }
            else _continueGame = true;
        }
    }

    /// <summary>
    /// Blocks startup until the internet is reachable, offering retry or quit.
    /// </summary>
    public class GameCheckNetworkState : GameFSMState
    {
        private bool _haveNetworkAccess;
        public GameCheckNetworkState(Game content) : base(content, GameFSMStateType.CheckNetwork)
        {
        }

        /// <summary>
        /// Passing true runs the reachability check; the same method is the dialog callback, so a
        /// retry checks again.
        /// </summary>
        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            CheckNetworkStatus(true);
        }

        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (this._haveNetworkAccess) return new GameCheckMemoryState(Content);
            return this;
        }

        private void CheckNetworkStatus(bool result)
        {
            if (!result)
            {
                // quit
                UnityEngine.Application.Quit();
            }
            else if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
            {
                // While still unreachable, the dialog is shown again with this method as callback,
                // so retries repeat until the network is reachable or the player quits.
                _haveNetworkAccess = false;
                Singleton<VirtualUIMan>.Instance.ShowYesNoMessageOverLockUI(Locale.L("boot.check.network.info"),
                        Locale.L("boot.check.network.fail"),
                        Locale.L("boot.check.network.retry"),
                        Locale.L("boot.check.network.quit"),
                        CheckNetworkStatus);
            }
            else
            {
                _haveNetworkAccess = true;
            }
        }
    }

    /// <summary>
    /// Waits for the platform SDK to initialise, offering a retry when it fails, then picks the
    /// next startup state.
    /// </summary>
    public class GameCheckSDKInitState : GameFSMState
    {
        /// <summary>
        /// Keeps the failure dialog from being reopened on every tick; cleared when the player taps
        /// retry.
        /// </summary>
        private bool isReInitSDKUIShow = false;
        /// <summary>
        /// Once set by CheckSDK, the next tick returns it.
        /// </summary>
        private GameFSMState nextState;
        /// <summary>
        /// Stuck timer with a limit of 10; when it fires while the SDK is still Initing, InitState
        /// is forced to Fail so the retry dialog appears.
        /// </summary>
        readonly Unique.Counter _checkTime = new Unique.Counter(10f);
        public GameCheckSDKInitState(Game content) : base(content, GameFSMStateType.CheckSdk)
        {
        }

        /// <summary>
        /// Runs the check once right away, then passes the selected language to the SDK.
        /// </summary>
        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            CheckSDK();
            Bean<CALTAVIA.Unity.SDKMan>.Instance.ChangeLanguage(LangSelector.Instance.CurSelectedLang);
        }

        /// <summary>
        /// Polls the SDK every tick until a next state has been chosen.
        /// </summary>
        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (nextState != null)
                return nextState;
            CheckSDK();
            TickTimeout(deltaTime);
            return this;
        }
        private void TickTimeout(float deltaTime)
        {
            if (_checkTime.Increase(deltaTime))
            {
                LogMan.Error("Stucked in GameCheckSDKInitState[{0}],SDKMan.Instance.InitState[{1}] ", DateTime.Now, (int)Bean<CALTAVIA.Unity.SDKMan>.Instance.InitState);
                _checkTime.Reset();
                if (Bean<CALTAVIA.Unity.SDKMan>.Instance.InitState == CALTAVIA.Unity.SDKInitState.Initing)
                {
                    Bean<CALTAVIA.Unity.SDKMan>.Instance.InitState = CALTAVIA.Unity.SDKInitState.Fail;
                }
            }
        }

        /// <summary>
        /// Desktop skips straight to UpdateOrBoot; a mobile build without SDK goes straight to the
        /// next state; otherwise the SDK's InitState decides: wait, proceed, or show the retry
        /// dialog once.
        /// </summary>
        private void CheckSDK()
        {
            if (!PlatformInfo.IsMobile)
            {
                nextState = this.Content.UpdateOrBoot();
                LogMan.DebugLog("GameCheckSDKInitState skip, platform:{0}.", PlatformInfo.Platform);
            }
            else if (PlatformInfo.IsNosdk)
            {
                nextState = GetNextState();
            }
            else
            {
                switch (Bean<CALTAVIA.Unity.SDKMan>.Instance.InitState)
                {
                    case CALTAVIA.Unity.SDKInitState.Initing:
                        return;
                    case CALTAVIA.Unity.SDKInitState.Success:
                        nextState = GetNextState();
                        return;
                    case CALTAVIA.Unity.SDKInitState.Fail:
                        if (!this.isReInitSDKUIShow)
                        {
                            this.isReInitSDKUIShow = true;

                            // The failure text depends on whether the internet is reachable; both
                            // dialogs call OnReInitUIFinish.
                            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
                            {
                                Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(Locale.L("ui.sdk.text.init.failed.net"), Locale.L("ui.sdk.text.retry"), OnReInitUIFinish);
                            }
                            else
                            {
                                Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(Locale.L("ui.sdk.text.init.failed"), Locale.L("ui.sdk.text.retry"), OnReInitUIFinish);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Small-package builds download assets first; other builds run the integrity check.
        /// </summary>
        private GameFSMState GetNextState()
        {
            GameFSMState result = null;
            if (InternalConfig.packagesettings.small_package)
            {
                result = new GameDownloadAssetsState(this.Content);
            }
            else
            {
                result = new GameCheckIntegrityState(this.Content);
            }
            return result;
        }

        /// <summary>
        /// Restarts SDK initialisation and clears the dialog flag so a further failure can show the
        /// dialog again.
        /// </summary>
        void OnReInitUIFinish()
        {
            Bean<CALTAVIA.Unity.SDKMan>.Instance.Init();
            //重置显示
            this.isReInitSDKUIShow = false;
        }
    }
}
