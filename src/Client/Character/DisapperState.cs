/*
 * Removes a character from view after death or on a Disappear event. Living characters, heroes and
 * characters with a death posture are hidden at once. A dead non-hero either sinks into the ground
 * over a configured time or stays visible for its DeadTime, then _DoTick hides it. Collision and
 * foot effects are off in this state, and _OnExit makes the character visible and collidable again
 * for Born, Appear, Revive, Idle or Action.
 */
using System;
using Unique;
using Unique.FSM;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Fight;
using Content = Client.Character;
using Event = Unique.FSM.Event;

namespace Client.Character
{
    public class DisapperState : CharacterFSMState
    {
        /// <summary>
        /// Counts the body's remaining visible time when it does not sink; Exceed marks it as
        /// already done.
        /// </summary>
        private readonly Counter deadTimer = new Counter(float.PositiveInfinity);
        private bool deadBodySink;
        private float sinkSpeed;

        public DisapperState(Content.Character content)
            : base(content, CharacterFSMStateType.DISAPPER)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Content.Character>.State lastState)
        {
            // Hide at once unless the character is a non-hero with zero HP and no death posture.
            if (!(!(Content is Hero) && Content.HPIsZero()) || Content.NowDeathPosture != DeathPosture.None)
            {
                Content.Visible = false;
            }
            else
            {
                deadBodySink = Content.DeadBodySink;
                if (deadBodySink)
                {
                    RedefineTimer(Config.fight.npc.deadBodySinkTime);
                    // The body sinks a depth of twice its radius over the sink time: radius 0.5
                    // and sink time 2 give 0.5 units per second.
                    sinkSpeed = Content.Radius * 2f / Config.fight.npc.deadBodySinkTime;
                }
                else
                {
                    if (Content.DeadTime <= 0.0f)
                    {
                        Content.Visible = false;
                        deadTimer.Exceed();
                    }
                    else
                    {
                        deadTimer.Redefine(Content.DeadTime);
                    }
                }

            }
            Content.HitWithOthers = false;
            Content.Disable(CharacterViewFlag.FootGfx);
        }

        protected override void _OnExit(Event e, FiniteStateMachine<Content.Character>.State nextState)
        {
            Content.Visible = true;
            Content.HitWithOthers = true;
            Content.Camp = Content.Camp;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoEvent(Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Born:
                    return new BornState(Content);
                case CharacterFSMEventType.Appear:
                    return new IdleState(Content);
                case CharacterFSMEventType.Revive:
                    return new ReviveState(Content, (e as ReviveEvent).WaitTime);
                case CharacterFSMEventType.Idle:
                    return new IdleState(Content);
                case CharacterFSMEventType.Action:
                    return new ActionState(Content);
                case CharacterFSMEventType.BeKilled:
                    // A repeated kill is ignored.
                    break;

            }
            return this;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoTick(float deltaTime)
        {
            if (deadBodySink)
            {
                if (Timer.IsExceed())
                {
                    Content.Visible = false;
                    deadBodySink = false;
                }
                else
                {
                    var _pos = Content.Position;
                    _pos.y -= deltaTime * sinkSpeed;
                    Content.Position = _pos;
                }
            }
            else
            {
                // Hides the body on the tick its timer runs out; the IsNotExceed check keeps an
                // already expired timer from acting again.
                if (deadTimer.IsNotExceed() && deadTimer.Increase(deltaTime))
                {
                    Content.Visible = false;
                }
            }

            return this;
        }
    }
}
