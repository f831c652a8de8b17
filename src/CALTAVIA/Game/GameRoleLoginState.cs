/*
 * Handles the step after user login. If the account already has a role, it asks the server for
 * role login; otherwise it shows the create-role window under a loading lock. _OnEnter subscribes
 * RecvRoleLogin to UserMan.OnRoleLoginSuccess and _OnExit removes it, so the handler runs only
 * while this state is current. A successful RoleLogin event picks the short or long creation
 * process from Config. Each process either enters the unfinished newbie dungeon and stays here, or
 * moves on to GameRoleRenameState.
 */
using UnityEngine;
using Unique;
using Unique.FSM;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GameRoleLoginState : GameFSMState
    {
        /// <summary>
        /// Held while the long process's second movie part loads, and released by the last delegate
        /// given to PreloadAndPlay; kept in a field so that delegate can reach it.
        /// </summary>
        UIWaitingLock movieLock;

        public GameRoleLoginState(Game content)
            : base(content, GameFSMStateType.RoleLogin)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State lastState)
        {
            UserMan userMan = Bean<UserMan>.Instance;
            // Subscribed before _LoginOrCreateRole runs, so a role login reply that comes back
            // during that call still reaches RecvRoleLogin.
            userMan.OnRoleLoginSuccess += RecvRoleLogin;

            _LoginOrCreateRole();
        }

        void RecvRoleLogin(NetRoleData data)
        {
            // The player manager is initialized before Game is told the role login succeeded.
            global::Client.Character.PlayerManager.Instance.Init();
            Content.RoleLoginSucceed();
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State nextState)
        {
            UserMan userMan = Bean<UserMan>.Instance;
            // Mirrors the subscription in _OnEnter; without it a later role login would call back
            // into a state that is no longer active.
            userMan.OnRoleLoginSuccess -= RecvRoleLogin;

            // 关闭创建角色界面
            UIMan.Instance.NavigateHide(CmdID.CmdCreateRole, null, true);
        }

        FiniteStateMachine<Game>.State _LongRoleCreateProcess()
        {
            // The long process is keyed on the second newbie dungeon. If it is unfinished, the
            // create-role window is hidden, movie part 2 plays and the machine stays here; if it
            // is finished, the machine moves to rename.
            int newbieDungeonID = Config.rolecreateprocess.long_process.newbie_dungeon_id_02;
            bool hasFinishNewbieDungeon = Bean<DungeonMan>.Instance.IsFinished(newbieDungeonID);

            if (!hasFinishNewbieDungeon)
            {
                UIMan.Instance.NavigateHide(CmdID.CmdCreateRole, null, false);

                _PlayEnterMoviePart2();

                // Returning this keeps the machine in this state; it leaves only through a later
                // event handled in _DoEvent, such as EnterBattle.
                return this;
            }
            else
            {
                return new GameRoleRenameState(Content);
            }
        }

        void _PlayEnterMoviePart2()
        {
            // The delegate passed third enters the second newbie dungeon, and the last one unlocks
            // movieLock once it receives the controller.
            movieLock = new UIWaitingLock(UIWaitingLock.Reason.FullScreenLoad, true, false, null);

            AnimPreloader.PreloadAndPlay(Config.rolecreateprocess.long_process.newbie_dungeon_id_01_finish_anim_enter_part2
                , null
                , delegate () { _StartDungeon(Config.rolecreateprocess.long_process.newbie_dungeon_id_02); }
                , 0f
                , null
                , null
                , null
                , delegate (Anim.AnimController ctrl) { movieLock.Unlock(); });
        }

        FiniteStateMachine<Game>.State _ShortRoleCreateProcess()
        {
            // Same decision as the long process, but keyed on the first newbie dungeon and
            // entering it directly with no movie.
            int newbieDungeonID = Config.rolecreateprocess.short_process.newbie_dungeon_id_01;
            bool hasFinishNewbieDungeon = Bean<DungeonMan>.Instance.IsFinished(newbieDungeonID);

            if (!hasFinishNewbieDungeon)
            {
                UIMan.Instance.NavigateHide(CmdID.CmdCreateRole, null, false);

                _StartDungeon(newbieDungeonID);

                return this;
            }
            else
            {
                return new GameRoleRenameState(Content);
            }
        }

        protected override FiniteStateMachine<Game>.State _DoEvent(Unique.FSM.Event e)
        {
            switch ((GameEventType)e.ID)
            {
                case GameEventType.UserLogin:
                    // A repeated UserLogin event runs the same has-role check that _OnEnter ran.
                    _LoginOrCreateRole();
                    break;
                case GameEventType.RoleLogin:
                    {
                        RoleLoginEvent roleLoginEvent = e as RoleLoginEvent;
                        // A failed login, or an event that is not a RoleLoginEvent, falls through
                        // to break and the state stays as it is.
                        if (roleLoginEvent != null && roleLoginEvent.Succeed)
                        {
                            if (Config.rolecreateprocess.IsShortProcess())
                                return _ShortRoleCreateProcess();
                            else
                                return _LongRoleCreateProcess();
                        }
                    }
                    break;
                case GameEventType.EnterBattle:
                    return new GameBattleLoadingState(Content);
                case GameEventType.BackToMainCity:
                    return new GameMainCityLoadingState(Content);
                case GameEventType.UserLogout:
                    {
                        return new GameUserLoginState(Content);
                    }
                default:
                    return base._DoEvent(e);
            }

            return this;
        }

        void _StartDungeon(int id)
        {
            Bean<DungeonMan>.Instance.CommitTutorialDungeonEnterUncancelable(id);
        }

        void _StartCreateRole()
        {
            // Lock with reason CreateRoleLoad; the create-role node's onNodeShow unlocks it, so it
            // lasts until the window is actually shown.
            UIWaitingLock waitingLock = new UIWaitingLock(UIWaitingLock.Reason.CreateRoleLoad, true, false, null);

            // The UI occasion is switched to create-role before the window is shown under it.
            UIMan.Instance.architectureMan.SwitchUIOccasionAndUnload(CALTAVIA.ConfWindow.Occasion.OCCASION_CREATEROLE);
            
            UIMan.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCreateRole)
                , new UINodeEventListener
                {
                    onNodeShow = (evt) => waitingLock.Unlock()
                }
            );
        }

        void _LoginOrCreateRole()
        {
            // With a role, the result of CommitRoleLogin is picked up by RecvRoleLogin and by the
            // RoleLogin case in _DoEvent; without one, role creation opens instead.
            if (Bean<UserMan>.Instance.HasRole())
            {
                Bean<UserMan>.Instance.CommitRoleLogin();
            }
            else
            {
                _StartCreateRole();
            }
        }
    }
}
