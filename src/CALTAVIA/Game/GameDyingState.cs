/*
 * Plays the end-of-battle death sequence, then hands over to whichever state was chosen. On enter
 * it reads the host leader's dead-action length, starts DeadEffect when the user has a role,
 * pauses AI for BattleEnd and hides the simple battle chat. On exit it resumes AI and stops the
 * effect. Events received meanwhile only record the next state, and _DoTick switches to it once
 * the effect has stopped and a next state is set.
 */
using UnityEngine;
using Client;
using Unique;
using Metadata;
using Unique.FSM;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 战斗死亡状态
    /// </summary>
    public class GameDyingState : GameFSMState
    {
        /// <summary>
        /// The state to enter after the effect. The constructor may set it, and any handled event
        /// replaces it, so the last event wins.
        /// </summary>
        State _nextState = null;
        StageEventOneshot _oneshotEvent = new StageEventOneshot();


        public GameDyingState(Game content, GameFSMState nextState = null)
            : base(content, GameFSMStateType.Dying)
        {
            _nextState = nextState;
        }
 

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, State lastState)
        {
            Hero hero = Singleton<HeroManager>.Instance.GetHostLeader();
            float DeadTime = hero.GetActionLength(hero.DeadAction);

            ConfFight.EndEffect endEffect = Config.fight.endEffect;
            if (Bean<UserMan>.Instance.HasRole())
                DeadEffect.Instance.Play(endEffect.deadEffectKeyFrames);


            // Paired with the Resume in _OnExit, which uses the same type and reason.
            Singleton<StagePausePolicy>.Instance.Pause(StagePausePolicy.Type.AI, StagePausePolicy.Reason.BattleEnd);

            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdBattlePublicChatSimple, null, true);
        }

        protected override void _OnExit(Event e, State nextState)
        {
            Singleton<StagePausePolicy>.Instance.Resume(StagePausePolicy.Type.AI, StagePausePolicy.Reason.BattleEnd);

            DeadEffect.Instance.Stop();
        }


        protected override State _DoEvent(Event e)
        {
            // Each handled case returns this rather than the new state, so the switch waits until
            // _DoTick sees the effect end.
            switch ((GameEventType)e.ID)
            {
                case GameEventType.UserLogout:
                    _nextState = new GameBattleUnloadState(Content);
                    LogMan.DebugLog("战斗结束,GameDyingState,收到了结束消息！！！");
                    return this;
                case GameEventType.EnterBattle:
                    _nextState = new GameBattleUnloadState(Content);
                    LogMan.DebugLog("战斗结束,GameDyingState,收到了结束消息！！！");
                    return this;
                // In PVP the interrupt still leads to a result screen, shown as a loss; otherwise
                // the battle is unloaded without one.
                case GameEventType.InterruptBattle:
                    //玩家死亡后，退出战斗事件的情况下退出战斗
                    if (StageManager.Instance.IsPVP())
                    {
                        _nextState = new GameBattleResultState(Content, false);
                    }
                    else
                    {
                        _nextState = new GameBattleUnloadState(Content);
                    }
                    LogMan.DebugLog("战斗结束,GameDyingState,收到了结束消息！！！");
                    return this;
                case GameEventType.CompleteBattle:
                    // The cast expects CompleteBattle events to be CompleteBattleEvent instances;
                    // evt.Win decides the result shown.
                    CompleteBattleEvent evt = e as CompleteBattleEvent;
                    _nextState = new GameBattleResultState(Content, evt.Win);
                    LogMan.DebugLog("战斗结束,GameDyingState,收到了CompleteBattle！！！");
                    return this;
            }
            return base._DoEvent(e);
        }


        protected override State _DoTick(float deltaTime)
        {

            DeadEffect.Instance.Tick(deltaTime);
            if (DeadEffect.Instance.IsPlaying == false)
            {
                // If the effect has ended but no event has arrived yet, the state keeps returning
                // itself and waits.
                if (_nextState != null)
                {
                    return _nextState;
                }
            }

            return this;
        }
    }

}
