/*
 * Runs the peak arena mode as one state of the game's top-level state machine: a series of rounds
 * that pair the attacker's and defender's team entries by index. On enter it gives the results
 * list one NotYet entry per round, up to the larger team count. It also loads hidden foot-effect
 * objects for as many of those rounds as the config lists, then starts a nested state machine
 * whose first sub-state is PeakArenaSubStatePrepare. Each tick goes to that nested machine. Every
 * hook and public query goes through a wrapper field built in the constructor around the matching
 * Impl method, and the round logic reads only what SetResult has written into results.
 */
using System;
using System.Collections.Generic;

using Event = Unique.FSM.Event;
using State = Unique.FSM.FiniteStateMachine<CALTAVIA.Game.Game>.State;
using Type = CALTAVIA.Game.GameFSMStateType;
using CALTAVIA.Fight;
using Client;
using CALTAVIA.Unity;
using Unique.FSM;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    using Fix_AWND      = LuaFixDelegateVoid<Unique.FSM.Event, Unique.FSM.FiniteStateMachine<Game>.State>;
    using Fix_DE        = LuaFixDelegate<Unique.FSM.FiniteStateMachine<Game>.State, Unique.FSM.Event>;
    using Fix_DT        = LuaFixDelegate<Unique.FSM.FiniteStateMachine<Game>.State, float>;
    using Fix_SetResult = LuaFixDelegateVoid<int, int>;
    using Fix_IsC       = LuaFixDelegate<bool>;
    using Fix_Input     = LuaFixDelegateVoid<PeakArenaFSMEvent>;
    using Fix_Exit      = LuaFixDelegateVoid<Unique.FSM.Event, Unique.FSM.FiniteStateMachine<Game>.State>;

    public class GamePeakArenaState : GameFSMState
    {
        /// <summary>
        /// Nested machine that drives the rounds; its entry state is a new PeakArenaSubStatePrepare
        /// bound to the owning arena state.
        /// </summary>
        private class PeakArenaFSM : FiniteStateMachine<GamePeakArenaState> {
            public PeakArenaFSM(GamePeakArenaState content) : base(content) {
                EnterStateConstructor = CreateEnterState;
            }

            private State CreateEnterState() {
                return new PeakArenaSubStatePrepare(Content);
            }
        }

        /// <summary>
        /// Index of the current round into results; -1 means no round has started, and the first
        /// NextTurnImpl call moves it to 0.
        /// </summary>
        public int turn = 0;

        /// <summary>
        /// Refers to the active instance between _OnEnterImpl and _OnExitImpl, and is null
        /// otherwise.
        /// </summary>
        public static GamePeakArenaState Current = null;

        public bool IsFirstTurn = false;

        private PeakArenaFSM fsm = null;

        public List<Unique.ResourceGameObject> AttackCircles
        {
            get
            {
                return attackCircles;
            }
        }

        public List<Unique.ResourceGameObject> DefendCircles
        {
            get
            {
                return defendCircles;
            }
        }

        /// <summary>
        /// One entry per round holding a RoundResult cast to int; the constructor argument only
        /// reserves capacity, and the entries are appended as NotYet in _OnEnterImpl.
        /// </summary>
        public List<int> results = new List<int>(3);

        /// <summary>
        /// Foot effects per round index, created for at most team_foot_gfxs.Length rounds, so these
        /// lists can be shorter than results; destroyed in _OnExitImpl.
        /// </summary>
        private List<Unique.ResourceGameObject> attackCircles = new List<Unique.ResourceGameObject>();
        private List<Unique.ResourceGameObject> defendCircles = new List<Unique.ResourceGameObject>();

        /// <summary>
        /// Binds each wrapper field to its implementation; the state hooks and the public methods
        /// below call only these wrappers, so every one of them must be assigned here.
        /// </summary>
        public GamePeakArenaState(Game content) : base(content, Type.PeakArena) {
            Fix_OnEnter    = new Fix_AWND (this, _OnEnterImpl);
            Fix_OnExit     = new Fix_Exit (this, _OnExitImpl);
            Fix_DoEvent    = new Fix_DE   (this, _CSharpDoEvent);
            Fix_DoTick     = new Fix_DT   (this, _DoTickImpl);
            Fix_NextTurn   = new LuaFixDelegateVoid (this, NextTurnImpl);
            Fix_IsFinish   = new Fix_IsC  (this, IsFinishImpl);
            Fix_IsWin      = new Fix_IsC  (this, IsWinImpl);
            Fix_Input      = new Fix_Input(this, InputImpl);
            Fix_IsPrepareState      = new Fix_IsC(this, IsPrepareStateImpl);
            Fix_IsCurrentTurnFinished = new Fix_IsC(this, IsCurrentTurnFinishedImpl);
            Fix_SetResult = new Fix_SetResult(this, SetResultImpl);
        }

        protected override void _OnEnter(Event e, State lastState) {
            Fix_OnEnter.Call(e, lastState);
        }

        protected override void _OnExit(Event e, State nextState) {
            Fix_OnExit.Call(e, nextState);
        }

        protected override State _DoEvent(Event e) {
            return Fix_DoEvent.Call(e);
        }

        protected override State _DoTick(float deltaTime) {
            return Fix_DoTick.Call(deltaTime);
        }

        private Fix_AWND Fix_OnEnter;
        private Fix_Exit Fix_OnExit;
        private Fix_DE Fix_DoEvent;
        private Fix_DT Fix_DoTick;
        private LuaFixDelegateVoid Fix_NextTurn;
        private Fix_IsC Fix_IsFinish;
        private Fix_IsC Fix_IsWin;
        private Fix_Input Fix_Input;
        private Fix_IsC Fix_IsPrepareState;
        private Fix_IsC Fix_IsCurrentTurnFinished;
        private Fix_SetResult Fix_SetResult;

        /// <summary>
        /// Example: 3 attacker entries, 5 defender entries and 4 configured effects give maxMember
        /// 5, five NotYet results and four hidden circles per side.
        /// </summary>
        protected void _OnEnterImpl(Event e, State lastState)
        {
            Current = this;
            Singleton<DungeonValidateManager>.Instance.ClearPeakValidateData();
            int maxMember = FFMathf.Max(Singleton<DataRun>.Instance.pvp.attackerFightRoleInfos.Count,
                                    Singleton<DataRun>.Instance.pvp.defenderFightRoleInfos.Count);
            int MaxWaveCount = Config.fightpeakarenaconst.team_foot_gfxs.Length;
            IsFirstTurn = true;

            for (int i = 0; i < maxMember; ++i)
            {
                results.Add((int)RoundResult.NotYet);
                Unique.ResourceGameObject atratg = new Unique.ResourceGameObject(Unique.ResourceGameObjectTag.Unkonwn);
                Unique.ResourceGameObject defend = new Unique.ResourceGameObject(Unique.ResourceGameObjectTag.Unkonwn);

                if (i < MaxWaveCount)
                {
                    atratg.LoadWithoutCreatePool(Config.fightpeakarenaconst.team_foot_gfxs[i]);
                    atratg.SetActive(false);
                    defend.LoadWithoutCreatePool(Config.fightpeakarenaconst.team_foot_gfxs[i]);
                    defend.SetActive(false);
                    attackCircles.Add(atratg);
                    defendCircles.Add(defend);
                }
            }

            // While turn is -1, IsCurrentTurnFinishedImpl would index out of range, so a NextTurn
            // must come before that check.
            turn = -1;
            fsm = new PeakArenaFSM(this);
            fsm.Reset();
            Bean<TutorialMan>.Instance.TryTriggerAnyTutorial(
                TutorialTrigger.TUTORIAL_TRIGGER_ENTER_DUNGEON,
                Bean<Client.GameStageManager>.Instance.CurrentDungeonID);
            UIPreloader.ShowTemporaryCmdid(CmdID.CmdFightDynamicInfo);
            ResourceReleaseMan.Instance.StartAutoClean();
        }

        /// <summary>
        /// Undoes _OnEnterImpl: stops the auto-clean started there, clears Current and the nested
        /// machine, destroys each non-null circle, and resumes AI under the PVP pause reason.
        /// </summary>
        protected void _OnExitImpl(Event e, State nextState)
        {
            ResourceReleaseMan.Instance.StopAutoClean();
            GUIFightCharacterTitle.EnableTitle = true;
            Current = null;
            fsm = null;
            for (int i = 0; i < attackCircles.Count; i++)
            {
                if (attackCircles[i] != null)
                {
                    attackCircles[i].Destroy();
                }
            }
            for (int i = 0; i < defendCircles.Count; i++)
            {
                if (defendCircles[i] != null)
                {
                    defendCircles[i].Destroy();
                }
            }

            Singleton<StagePausePolicy>.Instance.Resume(StagePausePolicy.Type.AI, StagePausePolicy.Reason.PVP);
        }

        /// <summary>
        /// RoleLogin keeps this state; logout, entering another battle or an interruption leave
        /// through GameBattleUnloadState; any other event goes to the base handler.
        /// </summary>
        protected State _CSharpDoEvent(Event e) {
            switch ((GameEventType)e.ID)
            {
                case GameEventType.RoleLogin:
                    return this;
                case GameEventType.UserLogout:
                case GameEventType.EnterBattle:
                case GameEventType.InterruptBattle:
                    return new GameBattleUnloadState(Content);
                default:
                    return base._DoEvent(e);
            }
        }

        /// <summary>
        /// Only the nested machine advances; this state never picks a successor on a tick, and it
        /// needs fsm to have been built by _OnEnterImpl.
        /// </summary>
        protected State _DoTickImpl(float deltaTime) {
            fsm.Tick(deltaTime);
            return this;
        }
        public void NextTurn() {
            Fix_NextTurn.Call();
        }
        public bool IsFinish() {
            return Fix_IsFinish.Call();
        }
        public bool IsWin() {
            return Fix_IsWin.Call();
        }
        public void Input(PeakArenaFSMEvent e) {
            Fix_Input.Call(e);
        }
        public bool IsPrepareState() {
            return Fix_IsPrepareState.Call();
        }
        public bool IsCurrentTurnFinished() {
            return Fix_IsCurrentTurnFinished.Call();
        }
        public void SetResult(int turn, int result) {
            Fix_SetResult.Call(turn, result);
        }
        /// <summary>
        /// Advances to the next round and settles it at once when a side has nothing to field. The
        /// Min clamp holds turn at results.Count - 1: with 3 rounds, calls move turn -1 → 0 → 1 → 2
        /// → 2. If both sides have heroes, only turn changes here.
        /// </summary>
        public void NextTurnImpl()
        {

            // Once either side holds a majority, completion is reported instead of starting
            // another round.
            if (IsFinish())
            {
                CALTAVIA.Fight.StageManager.Instance.NotifyBattleRealComplete(true, IsWin());
                return;
            }
            turn = FFMathf.Min(turn + 1, results.Count - 1);

            // A team list with no entry at this index counts as a side with no heroes this round.
            FightRoleInfo atkInfo = turn < Singleton<DataRun>.Instance.pvp.attackerFightRoleInfos.Count ? Singleton<DataRun>.Instance.pvp.attackerFightRoleInfos[turn] : null;
            FightRoleInfo defInfo = turn < Singleton<DataRun>.Instance.pvp.defenderFightRoleInfos.Count ? Singleton<DataRun>.Instance.pvp.defenderFightRoleInfos[turn] : null;

            // If the attacker has no heroes, the round is recorded as WinAndNextRound and play
            // moves on at once. If the defender has none, it is LoseAndNextRound. The recursion
            // stops once IsFinish is true or the last round is reached.
            if (atkInfo == null || atkInfo.dataHeros == null || atkInfo.dataHeros.Count == 0)
            {
                SetResult(turn, (int)RoundResult.WinAndNextRound);
                if (turn < results.Count - 1)
                    NextTurn();
                else
                    CALTAVIA.Fight.StageManager.Instance.NotifyBattleRealComplete(true, IsWin());
                return;
            }

            if (defInfo == null || defInfo.dataHeros == null || defInfo.dataHeros.Count == 0)
            {
                SetResult(turn, (int)RoundResult.LoseAndNextRound);
                if (turn < results.Count - 1)
                    NextTurn();
                else
                    CALTAVIA.Fight.StageManager.Instance.NotifyBattleRealComplete(true, IsWin());
                return;
            }
        }
        /// <summary>
        /// Finished when either side has strictly more than half of all rounds, using integer
        /// division. With 5 rounds FailCount is 2, so 3 LoseAndNextRound or 3 WinAndNextRound
        /// entries end the match. With 4 rounds, 3 are also needed. NotYet entries count for
        /// neither side.
        /// </summary>
        public bool IsFinishImpl()
        {
            int defResults = 0;
            int atkResults = 0;
            for (int i = 0; i < results.Count; ++i)
            {
                if (results[i] == (int)RoundResult.LoseAndNextRound)
                    ++defResults;
                else if (results[i] == (int)RoundResult.WinAndNextRound)
                    ++atkResults;
            }
            int FailCount = results.Count / 2;
            if (defResults > FailCount || atkResults > FailCount)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Win means the LoseAndNextRound entries reach the rounded-up half: 5 rounds need 3, and 4
        /// rounds need 2. A 2–2 split of 4 rounds therefore returns true here while IsFinishImpl
        /// still returns false.
        /// </summary>
        public bool IsWinImpl()
        {
            int defResults = 0;
            for (int i = 0; i < results.Count; ++i)
            {
                if (results[i] == (int)RoundResult.LoseAndNextRound)
                    ++defResults;
            }
            int FailCount = FFMathf.CeilToInt(results.Count / 2.0f);
            return defResults >= FailCount;
        }
        /// <summary>
        /// Forwards an arena event to the nested machine, using the enum value as the event ID.
        /// </summary>
        public void InputImpl(PeakArenaFSMEvent e)
        {
            fsm.Input(new Event((int)e));
        }
        public bool IsPrepareStateImpl()
        {
            return fsm.CurrentState is PeakArenaSubStatePrepare;
        }
        /// <summary>
        /// Requires turn to be a valid index, so NextTurn must have run since _OnEnterImpl set it
        /// to -1.
        /// </summary>
        public bool IsCurrentTurnFinishedImpl()
        {
            return !(results[turn] == (int)RoundResult.NotYet);
        }
        /// <summary>
        /// Stores the outcome, then pushes the whole results list to the dungeon proxy for the
        /// current play type, but only when that proxy is a PeakArenaDungeonProxy; otherwise the
        /// result is kept only locally. The parameter turn shadows the field, so the caller's index
        /// is used.
        /// </summary>
        public void SetResultImpl(int turn, int result)
        {
            results[turn] = result;
            // set pvp result
            DungeonPlayType playType = CALTAVIA.Fight.StageManager.Instance.GetPlayType();
            PeakArenaDungeonProxy actionProxy = Singleton<DungeonProxyFactory>.Instance.GetProxy(playType) as PeakArenaDungeonProxy;
            if (actionProxy != null)
                actionProxy.SetResult(results);
        }
    }
}
