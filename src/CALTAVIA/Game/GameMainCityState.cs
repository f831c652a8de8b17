/*
 * Runs the game while the player is in the main city: on entry it restores the host player, picks
 * which UI to open from the kind of dungeon last played, and holds a full-screen waiting lock
 * until that UI has shown and a set number of frames have passed. A stage change inside the city
 * goes through ChangeStage in _DoEvent, then _StartLoading, then two phases of _DoTick: first the
 * old stage's resources are released, then the new stage's bundles are preloaded and the city is
 * rebuilt. _changeStage, loadingStatus and _enterLock tie these steps together, and only one stage
 * change can be pending at a time. A UI lock callback enables or disables host player control
 * depending on whether a UI above the main town contents is showing.
 */
using System.Linq;
using Client;
using Client.Character;
using Anim;
using UnityEngine;
using CALTAVIA.Unity;
using Metadata;
using Unique;
using Unique.FSM;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Game FSM state for the main city; it returns itself from _DoTick and from a handled
    /// ChangeStage, so a stage switch happens without leaving the state.
    /// </summary>
    public class GameMainCityState : GameFSMState
    {
        /// <summary>
        /// Phase of an in-city stage switch; None means no switch is in progress, and _DoTick moves
        /// StartLoading to Loading and Loading back to None.
        /// </summary>
        private enum ChangeStageStatus
        {
            None = 0,
            StartLoading,               // 开始切换场景
            Loading,                    // 开始加载新场景资源
        }

        /// <summary>
        /// Static, so it is shared by every instance; _OnEnter overwrites it from config each time
        /// the state is entered.
        /// </summary>
        static private int DelayFrameCount = 6;   // 切到主城最小隔几帧显示ui

        private Unique.StageUnits.AreaUnit unit = null;
        private Vector3 lastPos = Vector3.zero;

        /// <summary>
        /// Last control state that _OnLockNodeChanged applied to the host player; true means
        /// control is enabled.
        /// </summary>
        private bool hostPlayerEnabled = true;

        /// <summary>
        /// Drives the periodic stuck-loading check in _DoTick while a stage switch is in progress.
        /// </summary>
        private Counter _loadingTimer = new Counter(3f);

        /// <summary>
        /// Full-screen waiting lock shown during entry and during a stage switch; _DoTick unlocks
        /// it once the delay frames have elapsed.
        /// </summary>
        private CALTAVIA.Unity.UIWaitingLock _enterLock = null;
        private CALTAVIA.Unity.IBundleLoadOperation _bundleLoadOperation = null;
        private ChangeStageStatus loadingStatus = ChangeStageStatus.None;
        /// <summary>
        /// ChangeStage event currently being handled; non-null while a switch is pending, and
        /// further ChangeStage events are ignored until _DoTick clears it.
        /// </summary>
        private ChangeStageEvent _changeStage = null;   
        /// <summary>
        /// Time at which _ShowUI began, used only to log how long the UI took to show.
        /// </summary>
        private float _beginShowUITime = 0.0f; 
        private int _delayFrameCount = 0;
        /// <summary>
        /// Loading ratio of the lock when the delay count starts; the remaining frames fill from
        /// this value up to 1.
        /// </summary>
        private float _startLoadingRatio = 0;
        private bool _startCountDelayFrame = false;

        public GameMainCityState(Game content)
            : base(content, GameFSMStateType.MainCity)
        {
        }

        #region implemented abstract members of State

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, FiniteStateMachine<Game>.State lastState)
        {
            // Clears the switching flag in case a previous switch was left set.
            Bean<CityMan>.Instance.SetSwitching(false);

            // Unsubscribed again in _OnExit, so each entry adds exactly one handler.
            Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.StageInited, _OnStageInited);

            CityMan.MainTownSaveData savedData = Bean<CityMan>.Instance.GetSaveData();
            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            // Saved position and rotation are restored only when they belong to the stage now
            // loaded; otherwise the hero keeps wherever the stage placed it.
            if (savedData != null && savedData.stageID == StageManager.Instance.CurrentStageID)
            {
                var hero = hostPlayer.Avatar;
                // Snaps the saved position to the ground, allowing for the hero's skin width.
                hero.Position = StageManager.GetCharacterPositionOnGround(savedData.playerPosition, hero.SkinWidth);
                hero.Rotation = FFRotation1.Quaternion(savedData.playerRotation);
                _SetCityCameraData(savedData);
            }

            if (hostPlayer != null) {
                hostPlayer.RefreshScenePet();
            }

            Bean<PlayerTransformationMan>.Instance.Transformation();

			_enterLock = new CALTAVIA.Unity.UIWaitingLock(CALTAVIA.Unity.UIWaitingLock.Reason.FullScreenLoad, true, false);

            Bean<TaskMan>.Instance.OnGameMainCityStateEnter();

            //export for shell char active change; local use for gallery red dot when char active;
            Bean<GalleryMan>.Instance.SetCanCheckActive(true);

            // Counting must be off before _ShowUI, because the show listener created there is what
            // turns it on and records the starting ratio.
            _startCountDelayFrame = false;
            DelayFrameCount = Config.fight.ui.mainTownDelayShowFrameCount;
            _ShowUI();

            // With no previous dungeon there is no stage-initialised event to wait for, so the
            // on-stage UI is scheduled directly; otherwise the StageInited subscription triggers
            // it.
            var type = Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType;
            if (type == DungeonPlayType.None)
            {
                _OnStageInited(null);
            }

            _ShowRecommendPlayer();

            // The player starts enabled, so the first lock-node change that covers the main town
            // will disable control.
            hostPlayerEnabled = true;
            var uiArchitectureMan = Bean<UIMan>.Instance.architectureMan;
            uiArchitectureMan.OnLockNodeChanged += _OnLockNodeChanged;

            // The backup room data is reset only after _ShowUI has read backupRoomType,
            // backupConfigID, backupActivityID, backupHardness and backupRoomMasterID, so this
            // block must stay after that call.
            Bean<RoomMan>.Instance.backupRoomType = RoomType.None;
            Bean<RoomMan>.Instance.backupConfigID = 0;
            Bean<RoomMan>.Instance.backupActivityID = 0;
            Bean<RoomMan>.Instance.backupHardness = 0;
            Bean<RoomMan>.Instance.backupRoomMasterID = new PlayerId();


            Singleton<DialogueMan>.Instance.ClearShowedDialogueIds();

            if (Bean<UserMan>.Instance.OnEnterMainCity != null)
                Bean<UserMan>.Instance.OnEnterMainCity();

            CommonTools.OnHotFixLateShow();

            // Any switch left unfinished by an earlier visit is forgotten, so _DoTick starts idle.
            loadingStatus = ChangeStageStatus.None;
            if (Singleton<DataRun>.Instance.pvp != null)
                Singleton<DataRun>.Instance.pvp.Clear();

            // Stopped in _OnExit and while stage bundles are preloading, and restarted by _DoTick
            // when the delay frames end.
            ResourceReleaseMan.Instance.StartAutoClean();

            Singleton<SocialInfoController>.Instance.UpdateWeddingCeremonyListRecvNotify();
            
            
            _PlayWeatherAnims();

            Bean<SDKMan>.Instance.OpenIgaworksPopupIngame();
        }

        protected override void _OnExit(Unique.FSM.Event e, FiniteStateMachine<Game>.State nextState)
        {
            // Cleared on exit as well, so a switch cut off by leaving the state does not leave the
            // flag set.
            Bean<CityMan>.Instance.SetSwitching(false);

            ResourceReleaseMan.Instance.StopAutoClean();

            Bean<UITitleMan>.Instance.ClearWaitAnimTitles();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdAchievementGot);
            Bean<GalleryMan>.Instance.SetCanCheckActive(false);

            Bean<TaskMan>.Instance.OnGameMainCityStateExit();

            Bean<TutorialMan>.Instance.ConsoleDropNowTutorial(false);

            // The host player is fetched without a null check here and below, so exit assumes a
            // host player exists.
            PlayerManager.Instance.GetHostPlayer().ResetBehavior(true);

            Bean<CityMan>.Instance.ExitMainCity();
            // Tears the city down before the heroes are destroyed and the handlers are removed.
            Content.FinaliseMainCity();

            Singleton<DialogueMan>.Instance.StopAllDialog();
            AnimManager.Instance.ClearKeptAliveResources();
            Singleton<GfxEffectMan>.Instance.DestroyGfx();

            PlayerManager.Instance.GetHostPlayer().DestroyAllHeros();

            UIArchitectureMan uiArchitectureMan = Bean<UIMan>.Instance.architectureMan;
            // Removes the handler added in _OnEnter; without this a later lock change would still
            // toggle player control after leaving the city.
            uiArchitectureMan.OnLockNodeChanged -= _OnLockNodeChanged;
            // Turns control back on however many times it was disabled, so the next state starts
            // with an enabled player.
            _ClearHostPlayerEnabled();

            Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.StageInited, _OnStageInited);
            
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdSceneOnStage);

            loadingStatus = ChangeStageStatus.None;

            // The next entry's _ShowUI and StageInited handling read LastDungeonPlayType, so it is
            // cleared here to keep this visit's value from driving them.
            Singleton<DataRun>.Instance.dungeons.ClearLastDungenType();
        }

        protected override FiniteStateMachine<Game>.State _DoEvent(Unique.FSM.Event e)
        {
            switch ((GameEventType)e.ID)
            {
                // Battle, logout and wedding events leave the city by returning a new state; any
                // other event goes to the base class.
                case GameEventType.EnterBattle:
                    return new GameBattleLoadingState(Content);

                case GameEventType.ChangeStage:
                    // A second ChangeStage that arrives while one is pending is dropped but still
                    // returns this, so the state does not change.
                    if (_changeStage == null)
                    {
                        _changeStage = e as ChangeStageEvent;

                        // Player control stays off until the new stage is built in _DoTick.
                        PlayerManager.Instance.EnableControl(false, false);
                        UINodeEventListener listener = null;
                        // If the waiting UI is already active, unloading starts at once; otherwise
                        // it starts when the waiting node shows, so the old city is never torn
                        // down while still visible.
                        if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdWaiting))
                        {
                            _StartLoading();
                        }
                        else
                        {
                            listener = new UINodeEventListener
                            {
                                onNodeShow = (UINodeEvent evt) => _StartLoading()
                            };
                        }

                        // Replaces the entry lock; the listener, when present, is what calls
                        // _StartLoading.
                        _enterLock = new CALTAVIA.Unity.UIWaitingLock(CALTAVIA.Unity.UIWaitingLock.Reason.FullScreenLoad, true, true, listener);
                        _enterLock.RandomSetLoadingProcessRatio(0.8f, 0.9f);
                    }

                    // The switch stays inside this state and finishes over later ticks.
                    return this;

                case GameEventType.UserLogout:
                    return new GameUserLoginState(Content);

                case GameEventType.EnterWedding:
                    return new GameWeddingState(Content);
            }

            return base._DoEvent(e);
        }

        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            Singleton<AutoPopTool>.Instance.Tick();
            // After the target UI shows, the lock is held for DelayFrameCount ticks while its
            // progress moves to full. Example with DelayFrameCount 6 and a start ratio of 0.8: the
            // first counted tick sets 0.8 + 0.2 * 2 / 6 ≈ 0.867, the fifth sets 1.0, and the sixth
            // unlocks.
            if (_startCountDelayFrame)
            {
                if (++_delayFrameCount >= DelayFrameCount)
                {
                    if (_enterLock != null)
                        _enterLock.Unlock();
                    Singleton<AutoPopTool>.Instance.ResetEnumerator();

                    LogMan.Log("MainCityState ShowUI time: {0}", Time.time - _beginShowUITime);
                    _startCountDelayFrame = false;
                    _delayFrameCount = 0;
                    // Restarts the auto clean that the preload phase stopped.
                    ResourceReleaseMan.Instance.StartAutoClean();                    
                }
                else
                {
                    if (_enterLock != null)
                        _enterLock.SetLoadingProcessRatio(_startLoadingRatio + (1f - _startLoadingRatio) * (_delayFrameCount + 1) / DelayFrameCount);
                }
            }

            // Phase one: once the old stage's resources have been released, preloading of the new
            // stage starts and the lock follows its progress.
            if (loadingStatus == ChangeStageStatus.StartLoading
                && ResourceReleaseMan.Instance.isDone)
            {
                ResourceReleaseMan.Instance.StopAutoClean();
                // _Preload reads _changeStage, which stays set until phase two finishes.
                _bundleLoadOperation = _Preload(_changeStage.stageId);

                if (_enterLock != null)
                {
                    _enterLock.SetLoadingProcess(_bundleLoadOperation);
                }
            
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdSceneOnStage);
                loadingStatus = ChangeStageStatus.Loading;
            }
            else if (loadingStatus == ChangeStageStatus.Loading
                && _bundleLoadOperation.isDone)
            {
                Content.InitMainCity(_changeStage.stageId);

                Bean<CityMan>.Instance.SetSwitching(false);

                var hostplayer = PlayerManager.Instance.GetHostPlayer();
                // With a custom birth point, every hero is rotated and moved to it and the camera
                // yaw is set; otherwise the stage's default placement and camera are kept.
                if (!_changeStage.useDefaultBirthPoint) 
                {
                    hostplayer.SetRotationOfAllHero(FFRotation1.Quaternion(_changeStage.bornRot));
                    hostplayer.SetPositionOfAllHero(_changeStage.bornPos);
                    HeroManager.Instance.GetHostLeader().Enable(CharacterViewFlag.FootGfx);
                    _SetCityCameraData(Bean<CityMan>.Instance.GetSaveData());
                    _ChangeCameraYAxisAngel(_changeStage.cameraYAxisAngel);
                }

                // Clearing the pending event lets the next ChangeStage be accepted; counting
                // resumes from the lock's current ratio, as it does on entry.
                _changeStage = null;
                _startCountDelayFrame = true;

                // With no lock, a start ratio of 1 makes the counted frames report full progress.
                _startLoadingRatio = _enterLock != null ? _enterLock.GetCurrentRatio() : 1;

                PlayerManager.Instance.EnableControl(true, false);
                Bean<UIMan>.Instance.UpdateCmd<GUIMainTown.Cmd>(CmdID.CmdMainTownContents, null);
            
                loadingStatus = ChangeStageStatus.None;
                _bundleLoadOperation = null;

                if (hostplayer != null) {
                    hostplayer.RefreshScenePet();
                }
                _PlayWeatherAnims();
            }

            // While a switch is in progress, each time the timer reports true the loading helper
            // checks whether the current bundle operation has stalled and tries to rescue it; the
            // timer is then reset.
            if (loadingStatus != ChangeStageStatus.None)
            {
                if (_loadingTimer.Increase(deltaTime))
                {
                    if (LoadingHelper.Instance.CheckLoadingStuck(_bundleLoadOperation, GetType()))
                        LoadingHelper.Instance.RescueLoadingStuck(_bundleLoadOperation);
                    _loadingTimer.Reset();
                }
            }

            return this;
        }

        #endregion

        /// <summary>
        /// Called when the waiting UI is visible; it requires _changeStage to be set already and
        /// only unloads, leaving the loading itself to _DoTick.
        /// </summary>
        private void _StartLoading()
        {
            Bean<CityMan>.Instance.SetSwitching(true);

            // Sent with Immediate usage, so listeners see the old and new stage IDs before the
            // city is finalised below.
            Singleton<StageEventManager>.Instance.FireEvent(new MainCityChangeStageEvent(StageManager.Instance.CurrentStageID, _changeStage.stageId), StageEventManager.Usage.Immediate);
            Singleton<StageAudioManager>.Instance.CheckNeedReplay(_changeStage.stageId);
            HeroManager.Instance.GetHostLeader().Disable(CharacterViewFlag.FootGfx);
            Bean<CityMan>.Instance.ExitMainCity();
            Content.FinaliseMainCity();

            // Unloading stage resources here is what _DoTick waits on before it starts preloading.
            ResourceReleaseMan.Instance.UnloadAll(CALTAVIA.Unity.ResourceUsage.UsageType.Stage);

            loadingStatus = ChangeStageStatus.StartLoading;
        }

        /// <summary>
        /// Plays every animation ID of the current stage's weather; it does nothing when the stage
        /// has no weather or no IDs.
        /// </summary>
        private void _PlayWeatherAnims()
        {
            var weather = StageManager.Instance.CurrentStage.weather;
            if (weather != null && weather.animIds != null)
            {
                for (var i = 0 ; i < weather.animIds.Length ; ++i)
                {
                    AnimController.Play(weather.animIds[i],
                                        null,
                                        0f);
                }
            }
        }

        private void _SetCityCameraData(CityMan.MainTownSaveData savedData)
        {
            if (savedData == null)
                return;
            var camera = Unique.Cameras.SmartCamera.Instance;
        }

        /// <summary>
        /// Keeps the camera's follow rotation on the other axes and replaces only its yaw with the
        /// given angle.
        /// </summary>
        private void _ChangeCameraYAxisAngel(float cameraYAxisAngel)
        {
            var camera = Unique.Cameras.SmartCamera.Instance;
            var rot = camera.GetFollowRelativeRotation().eulerAngles;
            rot.y = cameraYAxisAngel;
            camera.SetFollowRelativeRotation(Quaternion.Euler(rot), 0.0f);
        }

        /// <summary>
        /// Chooses the UI to open on entering the city from how the last dungeon was played and
        /// left. showListener is passed to the chosen navigation so that, when the node shows,
        /// _DoTick starts counting delay frames from the lock's current ratio.
        /// </summary>
        private void _ShowUI()
        {
            _beginShowUITime = Time.time;
            UINodeEventListener showListener = new UINodeEventListener
            {
                onNodeShow = (UINodeEvent evt) => 
                {
                    _startCountDelayFrame = true;
                    _startLoadingRatio = _enterLock != null ? _enterLock.GetCurrentRatio() : 1;
                }
            };

            // A client battle is treated as no dungeon, so it falls through to the Lua call in the
            // final branch.
            var dunType = Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType;
            if (dunType != DungeonPlayType.None && Singleton<DataRun>.Instance.dungeons.preDungeon.is_client_battle)
                dunType = DungeonPlayType.None;

            // Grow advice is checked first and takes priority over every dungeon type; a
            // duplicate-room team battle is left first, and the operator is cleared so the advice
            // shows only once.
            if (Singleton<DataRun>.Instance.dungeons.exitOperator == DungeonExitOperator.GrowAdvice)
            {
                if (DungeonPlayTypeUtility.IsTeamRoomBattle(dunType)
                    && Bean<RoomMan>.Instance.backupRoomType == RoomType.Duplicate)
                {
                    Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
                }
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdGrowAdviceGroup), showListener);
                Singleton<DataRun>.Instance.dungeons.exitOperator = DungeonExitOperator.None;
            }
            else if (dunType == DungeonPlayType.BountyMission)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTrialBountyMissionGroup), showListener);
            }
            else if (dunType == DungeonPlayType.Arena)
            {
                TrialTools.JumpToNormalArenaEnemyDatasExisted(showListener);
            }
            else if (dunType == DungeonPlayType.Tower)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTowerGroup), showListener);
            }
            else if (dunType == DungeonPlayType.TeamCoopBattle)
            {
                // Team co-op returns to the team dungeon creation screen only when the player came
                // from a duplicate room; the room is left and the rooming dungeon ID is reset
                // first.
                if (Bean<RoomMan>.Instance.backupRoomType == RoomType.Duplicate)
                {
                    Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
                    Bean<TeamDungeonMan>.Instance.roomingTeamDungeonId = 0;
                    Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonMain.CmdCreate(), showListener);
                }
                else
                {
                    _ShowMainTownGUI(showListener);
                }
            }
            else if (dunType == DungeonPlayType.TeamRandomDungeon)
            {
                // The Lua side is told the config ID, whether the host was room master, and
                // whether the dungeon was won, before the room is left.
                if (RoomType.RandomDungeon == Bean<RoomMan>.Instance.backupRoomType)
                {
                    Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TeamRandomDungeonMan",
                        "FinishDungeon", Bean<RoomMan>.Instance.backupConfigID,
                        Bean<RoomMan>.Instance.backupRoomMasterID.IsHostPlayer,
                        Singleton<DataRun>.Instance.dungeons.preDungeonWin);
                    Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
                    Bean<TeamDungeonMan>.Instance.roomingTeamDungeonId = 0;
                    Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTeamRandomDungeon), showListener);
                }
                else
                {
                    _ShowMainTownGUI(showListener);
                }
            }
            else if (dunType == DungeonPlayType.CoopBossBattle)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdWorldBossGroup), showListener, false);
            }
            else if (dunType == DungeonPlayType.Standard)
            {
                // Next level opens the following dungeon in the list; otherwise the main town
                // shows, plus the first-charge screen when its conditions are met.
                if (Singleton<DataRun>.Instance.dungeons.exitOperator == DungeonExitOperator.NextLevel)
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIDungeonList.Cmd() {
                        action = new GUIDungeonList.CmdActionOpenNextDungeon()
                    }, showListener);
                }
                else
                {
                    _ShowMainTownGUI(showListener);

                    // Shown once: the settings flag is set here, and the screen is skipped once
                    // the first-charge bonus has been claimed.
                    if (Bean<DungeonMan>.Instance.IsFinished(Config.chargeconst.dungeonId)
                     && !Bean<SettingsMan>.Instance.ChargeFirstDungeonCompleted
                     && Bean<RoleMan>.Instance.ChargeStatus != DataRoleRun.CashStatus.ChargedGetFirstChargeBonus)
                    {
                        Bean<SettingsMan>.Instance.ChargeFirstDungeonCompleted = true;
                        Bean<UIMan>.Instance.NavigateShow(new GUIChargeFirst.Cmd(), null, false);
                    }
                }
                // Cleared for every standard exit so the next-level choice does not repeat on a
                // later entry.
                Singleton<DataRun>.Instance.dungeons.exitOperator = DungeonExitOperator.None;
            }
            else if (dunType == DungeonPlayType.DailyDungeon)
            {
                if (Singleton<DataRun>.Instance.dailyPlay.playingDungeon != null)
                {
                    // A root daily play opens the group screen; a child play opens its parent's
                    // detail screen through the config's parent_id.
                    if (Singleton<DataRun>.Instance.dailyPlay.RootPlays.Contains(Singleton<DataRun>.Instance.dailyPlay.playingDungeon.daily_play_id))
                    {
                        Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdDailyPlayGroup), showListener);
                    }
                    else
                    {
                        var detailConf = Config.Get<ConfDailyPlay>(Singleton<DataRun>.Instance.dailyPlay.playingDungeon.daily_play_id);
                        Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonMain.Cmd(detailConf.parent_id), showListener);
                    }
                }
                else
                {
                    LogMan.Warning("找不到上次进行的日常副本信息");
                    _ShowMainTownGUI(showListener);
                }
            }
            else if (dunType == DungeonPlayType.TreasurePlunder)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTreasurePlunderGroup), showListener);
            }
            else if (dunType == DungeonPlayType.FarmUnlock)
            {
                // After a farm unlock, success shows the unlock screen for the last area and
                // failure returns to the player's own farm area.
                if (Bean<FarmMan>.Instance.lastResult)  //解锁成功
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUINewFarmUnlock.Cmd(Bean<FarmMan>.Instance.lastUnlockAreaId), showListener);
                }
                else
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIFarmMain.CmdMyArea(true), showListener);
                }
            }
            else if (dunType == DungeonPlayType.CrystalTransport)
            {
                if (Bean<LocalUserFactionMan>.Instance.MyFaction != null){
                    Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCrystalTransportGroup), showListener);
                }
                else{
                    _ShowMainTownGUI(showListener);
                }
                // Called for every crystal transport return, whether or not the player has a
                // faction.
                Bean<CrystalTransportMan>.Instance.BroadcastOnEndRob();
            }
            else if (dunType == DungeonPlayType.HeroTrial)
            {
                // When a day boundary was crossed, the player is told and sent to the daily play
                // group, and the flag is cleared so the message shows once.
                if (Bean<HeroTrialMan>.Instance.IsCrossingDay)
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui.herotrial.across.refresh"));
                    Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdDailyPlayGroup), showListener);
                    Bean<HeroTrialMan>.Instance.IsCrossingDay = false;
                }
                else
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIHeroTrialSelectLevel.CmdHeroTrailBattle(Bean<HeroTrialMan>.Instance.CurrentChapterId), showListener);
                }
            }
            else if (dunType == DungeonPlayType.FactionBattle)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarMap.Cmd(), showListener);
            }
            else if (dunType == DungeonPlayType.Tournament || dunType == DungeonPlayType.PeakTournament)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTournamentGroup), showListener);
            }
            else if (dunType == DungeonPlayType.EndlessChallenge)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdEndlessChallengeGroup), showListener);
            }
            else if (dunType == DungeonPlayType.PeakArena)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdTopArenaStack), showListener, false);
            }
            else if (dunType == DungeonPlayType.FactionRoutineDungeon)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFactionRoutineDungeon.Cmd() { ChapterId = Bean<FactionRoutineDungeonMan>.Instance.LastChallengedChapterId }, showListener);
            }
            else if (dunType == DungeonPlayType.EnemyInvasion)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIDungeonList.Cmd() {
                    action = new GUIDungeonList.CmdActionOpen() {
                        Smooth = false,
                        ChapterId = Bean<DungeonMan>.Instance.GetLastOpenedChapterId()
                    }
                }, showListener);
            }
            else if (dunType == DungeonPlayType.TripleTeamDungeon)
            {
                // The triple-team screen is restored only if the room was an activity-three room
                // and its activity is still open; the selected dungeon is set in Lua before the
                // room is left.
                if (RoomType.ActivityThree == Bean<RoomMan>.Instance.backupRoomType && Bean<ActivityMan>.Instance.IsActivityOpenedById(Bean<RoomMan>.Instance.backupActivityID))
                {
                    Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan",
                        "SetSelectedDungeon", Bean<RoomMan>.Instance.backupActivityID,
                        Bean<RoomMan>.Instance.backupConfigID, 
                        Bean<RoomMan>.Instance.backupHardness);
                    var cmd = new CmdUniversal(CmdID.CmdTripleDungeon);
                    cmd.Set("activityId", Bean<RoomMan>.Instance.backupActivityID);
                    cmd.Set("tripleId", Bean<RoomMan>.Instance.backupConfigID);
                    Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
                    Bean<UIMan>.Instance.NavigateShow(cmd, showListener);
                }
                else
                {
                    _ShowMainTownGUI(showListener);
                }
            }
            else if (dunType == DungeonPlayType.TaskDungeon)
            {
                // A task dungeon that used a captain condition opens that captain's info, falling
                // back to the main town when the captain data cannot be found.
                if (Singleton<DataRun>.Instance.dungeons.preDungeon != null &&
                    Bean<CaptainMan>.Instance.IsDungeonCaptainConditionUsed(Singleton<DataRun>.Instance.dungeons.preDungeon.id))
                {
                    int captainId = Bean<CaptainMan>.Instance.DungeonConditionRelatedCaptainId(Singleton<DataRun>.Instance.dungeons.preDungeon.id);
                    DataCaptain captain = Bean<CaptainMan>.Instance.GetDataCaptain(captainId);

                    if (captain != null)
                    {
                        Bean<CaptainMan>.Instance.CaptainIdForCaptainInfo = captainId;
                        Bean<UIMan>.Instance.NavigateShow(new GUICaptainInfo.Cmd() { captain = captain }, showListener);
                    }
                    else
                    {
                        _ShowMainTownGUI(showListener);
                    }
                }
                else
                {
                    _ShowMainTownGUI(showListener);
                }
            }
            else
            {
                // Any other type, including None, is offered to the Lua dungeon manager; if that
                // returns false, the main town is shown.
                if (!Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean(
                    "FF.DungeonMan", "ShowUI", dunType, Singleton<DataRun>.Instance.dungeons.preDungeonWin, showListener))
                {
                    _ShowMainTownGUI(showListener);
                }
            }

        }

        private void _ShowMainTownGUI(CALTAVIA.Unity.UINodeEventListener listener = null)
        {
            Bean<TutorialMan>.Instance.SetTutorialForbidMainTownJump (true, "3");
            Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), listener, false);
        }

        /// <summary>
        /// Collects stage bundle loads for the pending stage into a temporary list and merges them
        /// into one operation that _DoTick polls; with preload disabled, an empty operation is
        /// returned instead.
        /// </summary>
        private IBundleLoadOperation _Preload(int stageID)
        {
            if (Client.Stages.StagePreLoader.DisablePreload)
            {
                return BundleLoadOperation.Empty;
            }
            using (var bundleLoadOperations = TempList<IBundleLoadOperation>.Alloc())
            {
                // Usage is set to Stage only while the preload requests are made and reset right
                // after.
                ResourceUsage.CurUsage = ResourceUsage.UsageType.Stage;
                Client.Stages.StagePreLoader.PreLoadCurrentStage(_changeStage.stageId, 0, bundleLoadOperations, Client.Stages.StagePreLoader.MainCityPreloadUnit);

                ResourceUsage.CurUsage = ResourceUsage.UsageType.None;

                var bundleLoadOperation = Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(bundleLoadOperations);

                if (Client.Stages.StagePreLoader.EnableCacheStageAssets)
                    Client.Stages.StagePreLoader.AddCacheAssets(Client.Stages.StagePreLoader.CachedAssetType.MainCity, bundleLoadOperation.GetBundles(), 30);

                return bundleLoadOperation;
            }
        }

        /// <summary>
        /// Works out whether the host player should be blocked: yes when everything is locked, when
        /// the locking node's depth is above the main town contents, or when the main town contents
        /// are not active. Control flips only when the stored state disagrees, and a full lock
        /// changes nothing unless disableHostPlayerWhileLocked is set. Example: not locked, a node
        /// above the main town and hostPlayerEnabled true gives enabled true, so control is turned
        /// off and hostPlayerEnabled becomes false.
        /// </summary>
        private void _OnLockNodeChanged(CALTAVIA.Unity.UINode node, bool lockAll, bool disableHostPlayerWhileLocked)
        {
            var mainTownDepth = Bean<UIMan>.Instance.depthMan.GetDepth(CmdID.CmdMainTownContents);
            var enabled = (lockAll || (node != null && node.cmd != null && Bean<UIMan>.Instance.depthMan.GetDepth(node.cmd.ID) > mainTownDepth))
                || !Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTownContents);
            if (hostPlayerEnabled == enabled && (!lockAll || disableHostPlayerWhileLocked)) {
                _SetHostPlayerEnabled(hostPlayerEnabled = !enabled);
            }
        }

        private void _SetHostPlayerEnabled(bool enabled)
        {
            var player = PlayerManager.Instance.GetHostPlayer();
            if (player != null) {
                player.EnableControl(enabled);
            }
        }

        /// <summary>
        /// Calls EnableControl(true) until IsEnabled reports true, so any number of earlier
        /// disables is undone.
        /// </summary>
        private void _ClearHostPlayerEnabled()
        {
            var player = PlayerManager.Instance.GetHostPlayer();
            if (player != null) {
                while (!player.IsEnabled()) {
                    player.EnableControl(true);
                }
            }
        }

        private void _OnStageInited(StageEvent e)
        {
            //延迟显示UI， 因为stageInited可能是在GameMainCity 清理界面的过程中发生。 
            var curStageId = StageManager.Instance.CurrentStageID;
            // The callback shows the on-stage UI only if the stage has not changed since the
            // event, no cut-scene is playing, and the host player is enabled.
            Bean<TimeMan>.Instance.AddWaitTimeAction(2, () => 
            {
                if (StageManager.Instance.CurrentStage != null && curStageId == StageManager.Instance.CurrentStageID)
                {
                    if (!StageManager.Instance.IsInCutSceneAnim && PlayerManager.Instance.GetHostPlayer().IsEnabled())
                    {
                        Bean<UIMan>.Instance.NavigateShow(new GUISceneOnStage.Cmd(true), null, false);
                    }
                }
            }, true);
        }

        /// <summary>
        /// Shows a recommendation dialog for the friend the city manager picks, if any.
        /// </summary>
        private void _ShowRecommendPlayer()
        {
            DataRemotePlayer recoummndFriend = Bean<CityMan>.Instance.PickBattleRecommendFriend();
            if (recoummndFriend != null)
            {
                FriendTool.ShowDialogRecommendation(recoummndFriend);
            }
        }
    }
}
