/*
 * Acts as the login-screen state of the game's top-level state machine. Entering after a user
 * logout tears down UI, caches, pools and city and co-op data, while entering straight from boot
 * may start loading resident bundles. The first tick with no pending language change then opens
 * the entry UI once. A successful login event leads to GameRoleLoginState or, when no role exists,
 * into a role-creation path chosen by config. The short path plays an invasion movie, then a logo
 * movie, and then feeds SwitchToRoleLogin back into the machine, which _DoEvent turns into
 * GameRoleLoginState.
 */
using System;

using Type = CALTAVIA.Game.GameFSMStateType;
using Event = Unique.FSM.Event;
using State = Unique.FSM.FiniteStateMachine<CALTAVIA.Game.Game>.State;
using NodeEventListener = CALTAVIA.Unity.UINodeEventListener;
using CALTAVIA.Unity;
using Unique;
using Unique.FSM;
using UnityEngine;
using CALTAVIA.Fight;
using Unique.Cameras;

namespace CALTAVIA.Game {
    using Fix_AWND = LuaFixDelegateVoid<Unique.FSM.Event, Unique.FSM.FiniteStateMachine<Game>.State>;
    using Fix_DE   = LuaFixDelegate<Unique.FSM.FiniteStateMachine<Game>.State, Unique.FSM.Event>;
    using Fix_DT   = LuaFixDelegate<Unique.FSM.FiniteStateMachine<Game>.State, float>;


    public class GameUserLoginState : GameFSMState {

        /// <summary>
        /// Event passed in when this state was created; _OnEnter also treats it as a logout
        /// trigger, and it stays null with the single-argument constructor.
        /// </summary>
        private readonly GameEvent _event;

        /// <summary>
        /// Set on every enter and cleared the first time _DoTick shows the entry UI.
        /// </summary>
        private bool showStartUI;

        /// <summary>
        /// 作为第一个状态来实例化
        /// </summary>
        public GameUserLoginState(Game content)
        :
            base(content, Type.UserLogin)
        {
        }

        public GameUserLoginState(Game content, GameEvent gameEvent)
        :
            base(content, Type.UserLogin)
        {
            this._event = gameEvent;
        }

        protected override void _OnEnter(Event e, State lastState) {
            // Logout can arrive either as the entering event or as the stored event, so both are
            // checked.
            if (e.ID == (int)GameEventType.UserLogout || (null != _event && _event.ID == (int)GameEventType.UserLogout)) {
                Bean<TaskMan>.Instance.forChangeStageTaskId = 0;
                Bean<UIMan>.Instance.OnUserLogout();
                Singleton<ResourceManAsync>.Instance.OnUserLogout();
                SmartCamera.Instance.Visible = false;
                SmartCamera.Instance.BackgroundColor = Color.black;
                Unique.PrefabPoolMan.ForceClearAll();
                Singleton<ResourceManAsync>.Instance.UnloadUnused();
                ResourceReleaseMan.Instance.UnloadAll(ResourceUsage.UsageType.All);
                Bean<CityMan>.Instance.OnUserLogout();
                Bean<CoopBattleMan>.Instance.OnUserLoginout();
            }

            // Resident bundles start loading only on entry from boot, and only if both the
            // platform and the settings allow it.
            if (lastState is GameBootState) {
                if (Os.AllowBackgroundLoad) {
                    if (Bean<SettingsMan>.Instance.AllowLoadResidentBundles)
                        Singleton<ResourceManAsync>.Instance.LoadResidentBundles();
                }
            }

            this.showStartUI = true;
        }

        /// <summary>
        /// 启动后的主界面(含预加载准备好的资源)
        /// </summary>
        private void StartEnterUI() {
            Bean<UIMan>.Instance.architectureMan.SwitchUIOccasionAndUnload(ConfWindow.Occasion.OCCASION_ENTER);
            Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdEnterGroup), null);
        }

        /// <summary>
        /// A pending language change is handled and consumed first; since showStartUI stays true,
        /// the entry UI opens on a later tick that has no such event.
        /// </summary>
        protected override State _DoTick(float deltaTime) {
            if (LangSelector.Instance.ChangeLangEvent != null)
            {
                LangSelector.Instance.ChangeGameLocale(LangSelector.Instance.ChangeLangEvent.newLocale);
                LangSelector.Instance.UseEvent();
            }
            else
            {
                if (showStartUI && !SplashVideoIsPlaying()) {
                    showStartUI = false;
                    StartEnterUI();
                }
            }
            return this;
        }

        /// <summary>
        /// Always false, so only showStartUI and the language event decide when the entry UI opens.
        /// </summary>
        private static bool SplashVideoIsPlaying() {
            return false;
        }

        /// <summary>
        /// 长流程
        /// </summary>
        private State _LongRoleCreateProcess(bool hasRole) {
            if (hasRole)
            {
                return new GameRoleLoginState(Content);
            }
            else
            {
                // Without a role and with the first newbie battle unfinished for the connected
                // server, the tutorial fake battle is committed and this state is returned; if
                // that battle is finished, role login follows.
                if (!Bean<SettingsMan>.Instance.IsNewbieBattle1Finished(Singleton<DataRun>.Instance.server.connected))
                    Singleton<TutorialFakeBattleMan>.Instance.CommitTutorialFakeBattle();
                else
                    return new GameRoleLoginState(Content);
            }
            return this;
        }

        /// <summary>
        /// 短流程
        /// </summary>
        private State _ShortRoleCreateProcess(bool hasRole) {
            // Without a role the movie chain starts and this state remains until StartCreateRole
            // inputs SwitchToRoleLogin.
            if (!hasRole) {
                this.PlayInvasionMovie();
                return this;
            }
            else {
                return new GameRoleLoginState(Content);
            }
        }

        protected override State _DoEvent(Event e) {
            switch ((GameEventType)e.ID) {

            case GameEventType.UserLogout:
                // A logout while already here re-runs exit and then enter on this same instance,
                // so the teardown in _OnEnter runs without a new state object.
                _OnExit(e, this);
                _OnEnter(e, this);
                return this;

            case GameEventType.UserLogin:
                var _e = e as UserLoginEvent;
                // A missing or unsuccessful login payload leaves the state unchanged.
                if (null == _e || !_e.succeed) {
                    return this; //failed
                }
                if (Config.rolecreateprocess.IsShortProcess()) {
                    return _ShortRoleCreateProcess(Bean<UserMan>.Instance.HasRole());
                }
                else {
                    return _LongRoleCreateProcess(Bean<UserMan>.Instance.HasRole());
                }

            case GameEventType.EnterBattle:
                return new GameBattleLoadingState(Content);

            case GameEventType.SwitchToRoleLogin:
                return new GameRoleLoginState(Content);

            case GameEventType.BackToMainCity:
                return new GameMainCityLoadingState(Content);

            case GameEventType.UpdateApp:
                return new GameUpdateAppState(Content);

            case GameEventType.ChangeLang:
                var langE = e as ChangeGameLangEvent;
                // A ChangeLang event that lacks its payload type is ignored.
                if (langE == null)
                    return this;
                return new GameSelectLangState(Content, langE.newLocale);

            // These cases fall through to the base handler along with every unlisted event.
            case GameEventType.RoleLogin:
            case GameEventType.CompleteBattle:
            case GameEventType.CompleteAward:
            case GameEventType.InterruptBattle:

            default:
                return base._DoEvent(e);
            }
        }

        void PlayInvasionMovie() {
            WaitAndPlayMovie(Config.rolecreateprocess.short_process.before_create_role_invasion_cg, PlayLogoMovie);
        }

        void PlayLogoMovie() {
            WaitAndPlayMovie(Config.rolecreateprocess.short_process.before_create_role_logo_cg,
                StartCreateRole,
                sound: new GUIMoviePlayer.SoundTrack("Play_Anim_Enter_logo", 0));
        }

        void StartCreateRole() {
            Content.FSM.Input(new GameEvent(GameEventType.SwitchToRoleLogin));
        }

        /// <summary>
        /// Queues an EmptyAnimation of 0.3 on the UI animation manager and plays the movie when it
        /// finishes, so each movie in the chain starts after this short delay.
        /// </summary>
        void WaitAndPlayMovie(string fileName, Action OnFinish, string bgmName = null, bool canSkip = true, 
            params GUIMoviePlayer.SoundTrack[] sound) {
            var playMovie = new EmptyAnimation(0.3f);
            playMovie.AddAnimationListener(new AnimationEventListener(){
                onFinish = (evt)=>{
                    PlayMovie(fileName, OnFinish,bgmName,canSkip, sound);
                }
            });
            Bean<UIMan>.Instance.animationMan.AddAnim(playMovie);
        }
        public void PlayMovie(string fileName, Action OnFinish,string bgmName =null, bool canSkip = true, params GUIMoviePlayer.SoundTrack[] sounds) {
            // An empty file name skips playback and calls OnFinish at once, so the chain still
            // reaches role creation; otherwise the camera is hidden and OnFinish runs when the
            // movie player node finishes.
            if(fileName.IsNullOrEmpty()){
                OnFinish();
            }else{
                SmartCamera.Instance.Visible = false;
                Bean<UIMan>.Instance.NavigateShow(new GUIMoviePlayer.Cmd(AppConfig.path.GetVideoFile(fileName), AppConfig.path.GetSubtitleFile(fileName),bgmName,canSkip,sounds),
                                                  new UINodeEventListener { onNodeFinish = (e) => { OnFinish(); } });
            }
        }
    }
}
