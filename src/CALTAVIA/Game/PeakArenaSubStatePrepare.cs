/*
 * Runs the waiting phase of a peak arena turn before the fight starts. On enter it advances the
 * turn, resets the heroes and their placement, draws the player circles, poses the heroes by their
 * results so far and shows the arena window. Each tick then runs a small internal sequence: Start,
 * then Pose, then WaitForAnim, then ShowAnim, then Idle. A StartClash event moves the current
 * turn's two players toward the middle of the stage. An entry animation after the clash feeds
 * StartFight or EnterFight back into the machine, and either event switches to the fight
 * sub-state. Every override and helper calls through a Lua fix delegate that points at its
 * matching Impl method.
 */
using System;
using UnityEngine;
using Unique.FSM;
using System.Runtime.CompilerServices;
using LuaInterface;
using Unique;
using Unique.Cameras;
using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
	//这是匹配场等待的状态
	public class PeakArenaSubStatePrepare : FiniteStateMachine<GamePeakArenaState>.State
	{
        /// <summary>
        /// Current step of this state's internal sequence. It is set on enter, by events and by
        /// StartClashImpl.
        /// </summary>
        private PrepareState state;
        /// <summary>
        /// Countdown for WaitForAnim, loaded from prepare_wait_time on enter.
        /// </summary>
        private float waitTime=0f;
        /// <summary>
        /// Remaining clash time. StartClashImpl reloads it from clash_time, and ClashingImpl
        /// derives the hero speed from how much of it has run out.
        /// </summary>
        private float slashTime = 1f;
        /// <summary>
        /// Counts _DoTickImpl calls on this instance and is never reset, so only the first few
        /// ticks are held in Start.
        /// </summary>
        private int frame;

        enum PrepareState
        {
            /// <summary>
            /// Held for the first three ticks, then moves to Pose.
            /// </summary>
            Start,
            Pose,
            ShowAnim,
            /// <summary>
            /// Entered only from StartClashImpl; it drives the clash until the time runs out and
            /// the entry animation starts.
            /// </summary>
            Slash,
            WaitForAnim,
            /// <summary>
            /// Idle and End have no tick handling, so the state waits there for an event.
            /// </summary>
            Idle,
            End
        }

		/// <summary>
		/// Each Lua fix delegate is bound to this instance and its Impl method, so the overrides
		/// below only forward their arguments to these delegates.
		/// </summary>
		public PeakArenaSubStatePrepare(GamePeakArenaState content) : base(content)
        {
            Fix_OnEnter = new LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State>(this, _OnEnterImpl);
            Fix_OnExit = new LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State>(this, _OnExitImpl);
            Fix_DoEvent = new LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, Event>(this, _DoEventImpl);
            Fix_DoTick = new LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, float>(this, _DoTickImpl);
            Fix_SetCircle = new LuaFixDelegateVoid(this, SetCircleImpl);
            Fix_Poseture = new LuaFixDelegateVoid(this, PosetureImpl);
            Fix_ShowUI = new LuaFixDelegateVoid(this, ShowUIImpl);
            Fix_StartClash = new LuaFixDelegateVoid(this, StartClashImpl);
            Fix_Clashing = new LuaFixDelegateVoid(this, ClashingImpl);
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<GamePeakArenaState>.State lastState)
        {
            Fix_OnEnter.Call(e, lastState);
        }

        [LuaInterface.NoToLua]
        protected void _OnEnterImpl(Event e, FiniteStateMachine<GamePeakArenaState>.State lastState)
        {
            var stage = CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate;
            GUIFightCharacterTitle.EnableTitle = false;
            // The turn is advanced before the birth positions are set from Content.turn, so the
            // new turn's positions are used.
            Content.NextTurn();
            var parameter = Config.fightpeakarenaconst;
            Singleton<CALTAVIA.Fight.StagePausePolicy>.Instance.Pause(CALTAVIA.Fight.StagePausePolicy.Type.AI,CALTAVIA.Fight.StagePausePolicy.Reason.PVP);
            Unique.Cameras.SmartCamera.Instance.RefreshStageCamera(stage.CameraData);
            Bean<Unity.UIMan>.Instance.UpdateCmd<GUIFightDynamicInfo.Cmd>((GUIFightDynamicInfo.Cmd cmd) =>
            {
                cmd.ClearDamageNumberAndBuff();
            });
            // Every hero is brought back onto the battlefield with its processors cleared and its
            // foot effect hidden, before it is positioned and posed.
            foreach (var v in Singleton<Client.Character.HeroManager>.Instance)
            {
                v.Value.AppearOnBattle();
                v.Value.ClearProcessor();
                v.Value.Disable(CALTAVIA.Fight.CharacterViewFlag.FootGfx);
            }
            Fight.StageManager.Instance.CurrentStage.SetPeakPVPBirthPosition(Content.turn);
            SetCircle();
            Poseture();
            ShowUI();
            waitTime = Config.fightpeakarenaconst.prepare_wait_time;

            // The first turn starts the full sequence, and later turns go straight to Idle. An
            // EnterFight event passed in on entry forces Start in either case.
            if (Content.IsFirstTurn)
                state = PrepareState.Start;
            else
                state = PrepareState.Idle;
            if(e!=null)
            {
                if(e.ID == (int)PeakArenaFSMEvent.EnterFight)
                {
                    state = PrepareState.Start;
                }
            }
        }

        [LuaInterface.NoToLua]
        protected override void _OnExit(Event e, FiniteStateMachine<GamePeakArenaState>.State nextState)
        {
            Fix_OnExit.Call(e, nextState);
        }

        [LuaInterface.NoToLua]
        protected void _OnExitImpl(Event e, FiniteStateMachine<GamePeakArenaState>.State nextState)
        {

        }

        protected override FiniteStateMachine<GamePeakArenaState>.State _DoEvent(Event e)
        {
            return Fix_DoEvent.Call(e);
        }

        [LuaInterface.NoToLua]
        protected FiniteStateMachine<GamePeakArenaState>.State _DoEventImpl(Event e)
        {
            // StartPrepare restarts the sequence without resetting frame, so after the first three
            // ticks it moves to Pose on the next tick. StartClash stays in this state, while
            // EnterFight and StartFight both switch to a new fight state and Finished switches to
            // the result state.
            switch ((PeakArenaFSMEvent)e.ID)
            {
                case PeakArenaFSMEvent.StartPrepare:
                    state = PrepareState.Start;
                    break;
                case PeakArenaFSMEvent.EnterFight:
                    return new PeakArenaSubStateFight(Content);
                case PeakArenaFSMEvent.Finished:
                    return new PeakArenaSubStateResult(Content);
                case PeakArenaFSMEvent.StartClash:
                    StartClash();
                    break;
                case PeakArenaFSMEvent.StartFight:
                    return new PeakArenaSubStateFight(Content);
            }
            return this;
        }

        protected override FiniteStateMachine<GamePeakArenaState>.State _DoTick(float deltaTime)
        {
            return Fix_DoTick.Call(deltaTime);
        }

        [LuaInterface.NoToLua]
        protected FiniteStateMachine<GamePeakArenaState>.State _DoTickImpl(float deltaTime)
        {
            frame++;
            switch(state)
            {
                case PrepareState.Start:
                    // frame is incremented before the check, so ticks 1 to 3 stay in Start and
                    // tick 4 moves to Pose.
                    if (frame > 3)
                    {
                        state = PrepareState.Pose;
                    }
                    break;
                case PrepareState.Pose:
                    Poseture();
                    // Once the match is finished the sequence ends after posing, and the countdown
                    // and turn animation are skipped.
                    if (Content.IsFinish())
                    {
                        state = PrepareState.End;
                    }
                    else
                    {
                        state = PrepareState.WaitForAnim;
                    }
                    break;
                case PrepareState.WaitForAnim:
                    // The countdown runs only while waitTime is positive and switches to ShowAnim
                    // on the tick where it drops below zero. For example, 1.0 with deltas of 0.4
                    // goes 0.6, 0.2, -0.2 and switches on the third tick.
                    if (waitTime > 0)
                    {
                        waitTime -= deltaTime;
                        if (waitTime < 0)
                        {
                            state = PrepareState.ShowAnim;
                        }
                    }
                    break;
                case PrepareState.ShowAnim:
                    // Starts the turn animation on the arena window and goes to Idle, so it runs
                    // once per pass through the sequence.
                    Bean<Unity.UIMan>.Instance.NavigateShowOrUpdate<GUIFightPeakArena.Cmd>(new GUIFightPeakArena.Cmd(Content.results,Content.turn),
                        (cmd)=>cmd.StartTurnAnim());
                    state = PrepareState.Idle;
                    break;
                case PrepareState.Slash:
                    // The time is reduced before Clashing, so the first call already uses a speed
                    // based on one frame of elapsed time.
                    slashTime-=deltaTime;
                    Clashing();
                    if(slashTime<0)
                    {
                        // When the animation completes, StartFight is sent; when it reaches the
                        // configured enter action, EnterFight is sent. Setting End right after
                        // ensures the animation is started only once.
                        Anim.AnimController.Play(Config.fightpeakarenaconst.anim_enter_id, null, 0f, null, ()=>
                        {
                            Content.Input(PeakArenaFSMEvent.StartFight);
                        },(controller,action)=>
                        {
                            if(action==Config.fightpeakarenaconst.anim_enter_action)
                            {
                                Content.Input(PeakArenaFSMEvent.EnterFight);
                            }
                            return Anim.AnimReaction.None;
                        });
                        state = PrepareState.End;
                    }
                    break;
                default:
                    break;
            }
            return this;
        }

        private void SetCircle()
        {
            Fix_SetCircle.Call();
        }

        [LuaInterface.NoToLua]
        private void SetCircleImpl()
        {
            // Circles are matched to player slots by index: attacker i uses AttackCircles[i] and
            // defender j uses DefendCircles[j], so each circle list must be at least as long as
            // its side's list. A null slot or a player that cannot be found leaves its circle
            // untouched.
            var attackers = DataRun.Instance.pvp.attackerFightRoleInfos;
            int i = 0;
            for (; i < attackers.Count; i++)
            {
                if(attackers[i]==null)
                {
                    continue;
                }
                 var playId = attackers[i].playerId;
                 var player = Client.Character.PlayerManager.Instance.GetRemoteOrHost(playId);
                if(player!=null)
                {
                    Content.AttackCircles[i].SetActive(true);
                    Content.AttackCircles[i].SetPosition(player.GetMidPosition());
                }
            }
            var defenders = DataRun.Instance.pvp.defenderFightRoleInfos;
            for (int j = 0; j < defenders.Count; j++)
            {
                if (defenders[j] == null)
                {
                    continue;
                }
                var playId = defenders[j].playerId;
                var player = Client.Character.PlayerManager.Instance.GetRemoteOrHost(playId);
                if(player!=null)
                {
                    Content.DefendCircles[j].SetActive(true);
                    Content.DefendCircles[j].SetPosition(player.GetMidPosition());
                }
            }
        }

        private void Poseture()
        {
            Fix_Poseture.Call();
        }

        [LuaInterface.NoToLua]
        private void PosetureImpl()
        {
            var attackers = DataRun.Instance.pvp.attackerFightRoleInfos;
            var defenders = DataRun.Instance.pvp.defenderFightRoleInfos;
            // The finished and won flags are read once and applied to every hero on both sides.
            var finish = Content.IsFinish();
            var win = Content.IsWin();
            for (int i = 0; i < attackers.Count; i++)
            {
                if(attackers[i]==null)
                {
                    continue;
                }
                var playId = attackers[i].playerId;
                var player = Client.Character.PlayerManager.Instance.GetRemoteOrHost(playId);
                if (player == null)
                    continue;
                // The result for slot i is read from Content.results, and Draw is used when the
                // list has no entry for that slot yet.
                var result = Content.results.Count > i ? Content.results[i] : (int)PeakArenaResult.Draw;
                for (int j = 0; j < Client.Character.Player.HeroNum; j++)
                {
                    // A player that cannot be found is skipped above, as in SetCircleImpl, so
                    // player is set here.
                    Client.Character.Hero character = player.GetHero(j);
                    if (character != null)
                    {
                        // Once the match is finished, the overall outcome replaces the per-slot
                        // result: 0 if won, 1 if lost. The value is then compared with the
                        // PeakArenaResult members.
                        var pose = finish ? (win ? 0 : 1) : result;
                        if (pose == (int)PeakArenaResult.Win)
                            character.PlayAction(character.VictoryAction, true);
                        else if (pose == (int)PeakArenaResult.Lose)
                            character.PlayAction(character.WeakAction, true);
                        else if (pose == (int)PeakArenaResult.Draw)
                            character.Idle();
                    }
                }
            }

            // Defenders read the same value as the attacker in the same slot but with the poses
            // swapped: Win makes the defender play WeakAction and Lose makes it play
            // VictoryAction.
            for(int i=0;i<defenders.Count;i++)
            {
                if(defenders[i]==null)
                {
                    continue;
                }
                var playId = defenders[i].playerId;
                var player = Client.Character.PlayerManager.Instance.GetRemoteOrHost(playId);
                if (player == null)
                    continue;
                var result = Content.results.Count > i ? Content.results[i] : (int)PeakArenaResult.Draw;
                for (int j = 0; j < Client.Character.Player.HeroNum; j++)
                {
                    Client.Character.Hero character = player.GetHero(j);
                    if (character != null)
                    {
                        var pose = finish ? (win ? 0 : 1) : result;
                        if (pose == (int)PeakArenaResult.Win)
                            character.PlayAction(character.WeakAction, true);
                        if (pose == (int)PeakArenaResult.Lose)
                            character.PlayAction(character.VictoryAction, true);
                        if (pose == (int)PeakArenaResult.Draw)
                            character.Idle();
                    }
                }
            }
        }

        private void ShowUI()
        {
            Fix_ShowUI.Call();
        }


        [LuaInterface.NoToLua]
        private void ShowUIImpl()
        {
            // Shows the arena window with the results so far and the current turn. The tick
            // sequence later calls NavigateShowOrUpdate on this window for the turn animation.
            Bean<Unity.UIMan>.Instance.NavigateShow(new GUIFightPeakArena.Cmd(Content.results,Content.turn), null, false);
        }

        private void StartClash()
        {
            Fix_StartClash.Call();
        }

        [LuaInterface.NoToLua]
        private void StartClashImpl()
        {
            // Only the two players of the current turn take part. Both lookups and each player's
            // hero 0 must exist, because their positions are used without a null check.
            var attackers = DataRun.Instance.pvp.attackerFightRoleInfos;
            var defenders = DataRun.Instance.pvp.defenderFightRoleInfos;
            var attacker = attackers[Content.turn].playerId;
            var defender = defenders[Content.turn].playerId;
            var player1 = Client.Character.PlayerManager.Instance.GetRemoteOrHost(attacker);
            var player2 = Client.Character.PlayerManager.Instance.GetRemoteOrHost(defender);
            var atkBirth = CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate.AttackerBirthPoints;
            var defBirth = CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate.DefenderBirthPoints;
            // The meeting point is halfway between the first attacker and first defender birth
            // points. Each player's offset is measured from its hero 0, so the whole group shifts
            // by the same vector and keeps its formation.
            var midlePos = (atkBirth[0].position + defBirth[0].position) / 2f;
            var offset1 = midlePos - player1.GetHero(0).Position;
            var offset2 = midlePos - player2.GetHero(0).Position;
            for(var index=0;index<Client.Character.Player.HeroNum;index++)
            {
                var hero = player1.GetHero(index);
                if (hero == null)
                    continue;
                // Speed is set to zero so the heroes wait for ClashingImpl to raise it. Each
                // target is pulled back by the hero's radius along the offset. For example, an
                // offset of (10,0,0) with radius 0.5 targets 9.5 units ahead.
                hero.MoveSpeed = 0;
                hero.SetNavigationMove(hero.Position + (offset1 - offset1.normalized * hero.Radius));
            }
            for(var index=0;index<Client.Character.Player.HeroNum;index++)
            {
                var hero = player2.GetHero(index);
                if (hero == null)
                    continue;
                hero.MoveSpeed = 0;
                hero.SetNavigationMove(hero.Position + (offset2 - offset2.normalized * hero.Radius));
            }
            // Switching to Slash with a full clash_time hands control to the Slash case of the
            // tick.
            state = PrepareState.Slash;
            slashTime = Config.fightpeakarenaconst.clash_time;
        }

        private void Clashing()
        {
            Fix_Clashing.Call();
        }

        [LuaInterface.NoToLua]
        private void ClashingImpl()
        {
            // Speed grows in proportion to the time elapsed since the clash began. For example,
            // clash_accelerate 20, clash_time 1 and slashTime 0.75 give 20 × 0.25 = 5.
            var speed = Config.fightpeakarenaconst.clash_accelerate * (Config.fightpeakarenaconst.clash_time - slashTime);
            var attackers = DataRun.Instance.pvp.attackerFightRoleInfos;
            var defenders = DataRun.Instance.pvp.defenderFightRoleInfos;
            var attacker = attackers[Content.turn].playerId;
            var defender = defenders[Content.turn].playerId;
            var player1 = Client.Character.PlayerManager.Instance.GetRemoteOrHost(attacker);
            var player2 = Client.Character.PlayerManager.Instance.GetRemoteOrHost(defender);
            for (var index = 0; index < Client.Character.Player.HeroNum; index++)
            {
                var hero = player1.GetHero(index);
                if (hero == null)
                    continue;
                hero.MoveSpeed = speed;

            }
            for (var index = 0; index < Client.Character.Player.HeroNum; index++)
            {
                var hero = player2.GetHero(index);
                if (hero == null)
                    continue;
                hero.MoveSpeed = speed;
            }
            // The current turn's circles follow their players' mid positions while the heroes
            // move.
            var circle1 = Content.AttackCircles[Content.turn];
            var circle2 = Content.DefendCircles[Content.turn];
            if(circle1!=null)
            {
                circle1.SetPosition(player1.GetMidPosition());
            }
            if(circle2!=null)
            {
                circle2.SetPosition(player2.GetMidPosition());
            }
        }

        #region override
        /// <summary>
        /// Each Fix field is null until the constructor assigns it, so the forwarding overrides and
        /// helpers must not run before construction is done.
        /// </summary>
        [DoNotToLua]
        private LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State> Fix_OnEnter = null;

        [DoNotToLua]
        private LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State> Fix_OnExit = null;

        [DoNotToLua]
        private LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, Event> Fix_DoEvent = null;

        [DoNotToLua]
        private LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, float> Fix_DoTick = null;

        [DoNotToLua]
        private LuaFixDelegateVoid Fix_SetCircle = null;

        [DoNotToLua]
        private LuaFixDelegateVoid Fix_Poseture = null;

        [DoNotToLua]
        private LuaFixDelegateVoid Fix_ShowUI = null;

        [DoNotToLua]
        private LuaFixDelegateVoid Fix_StartClash = null;

        [DoNotToLua]
        private LuaFixDelegateVoid Fix_Clashing = null;
        #endregion
    }
}
