/*
 * Drives a character while a crowd-control effect holds it. On entry it stops the current action
 * and records the control type from the ControlEvent. Each tick it picks one effect to act out
 * from the character's status flags: freeze, weakness break, dizzy, confusion, electrification or
 * fear. The Go methods share lastControlType and a set of per-effect flags and timers, and each
 * calls Dispose whenever the acted-out effect changes, so animations replay and movement restarts
 * for the new effect. Damage, death, struggle, disappear and rooting events leave the state, and
 * once the character is no longer controlled it returns to IdleState.
 */
using System;
using Unique;
using Unique.FSM;
using CALTAVIA;
using CALTAVIA.Fight;
using UnityEngine;
using Content = Client.Character;
using Event = Unique.FSM.Event;

namespace Client.Character
{
    public class ControlledState : CharacterFSMState
    {
        /// <summary>
        /// Control type from the most recent ControlEvent; used only to break the tie when the
        /// character is both dizzy and confused.
        /// </summary>
        protected internal ControlType nowControlType;
        /// <summary>
        /// Control type acted out on the previous tick; the Go methods compare against it to detect
        /// a switch, and Dispose reads it to decide whether the frozen look must be removed.
        /// </summary>
        private ControlType lastControlType;

        /// <summary>
        /// Each flag is set once its looping animation started successfully, so it is not restarted
        /// every tick; Dispose clears all three.
        /// </summary>
        private bool _fearActionPlayed = false;
        private bool _dizzyActionPlayed = false;
        private bool _weaknessActionPlayed = false;
        /// <summary>
        /// Time left before a confused character picks a new random heading; Dispose forces it to
        /// expire, so the first confusion tick chooses a heading at once.
        /// </summary>
        private readonly Counter _confusionMoveTime = new Counter(float.PositiveInfinity);
        private FFVector3 moveVelocity = FFVector3.zero;
        /// <summary>
        /// Anchor for the electrification jitter, captured in Dispose, so each offset is applied
        /// around where the effect began and the position does not drift.
        /// </summary>
        private FFVector3 centerPosition = FFVector3.zero;

        public ControlledState(Content.Character content)
            : base(content, CharacterFSMStateType.CONTROLLED)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Content.Character>.State lastState)
        {
            Content.StopAction();

            // The entering event is expected to be a ControlEvent; lastControlType gets the same
            // value before Dispose, so the first tick of that effect is not treated as a switch.
            nowControlType = (e as ControlEvent).ControlType;
            lastControlType = nowControlType;
            Dispose();
        }

        protected override void _OnExit(Event e, FiniteStateMachine<Content.Character>.State nextState)
        {
            Dispose();
        }

        protected override FiniteStateMachine<Content.Character>.State _DoEvent(Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.BeKilled:
                case CharacterFSMEventType.SummonTimeout:
                    return new DeadState(Content);
                case CharacterFSMEventType.Struggle:
                    return new StruggleState(Content);
                case CharacterFSMEventType.Disappear:
                    return new DisapperState(Content);
                case CharacterFSMEventType.BeAttacked:
                    return new HitState(Content);
                case CharacterFSMEventType.Rooted:
                    return new RootedState(Content);
                case CharacterFSMEventType.Control:
                    // A new control while already controlled only updates the tie-break type and
                    // resets the per-effect state; the state itself is kept.
                    nowControlType = (e as ControlEvent).ControlType;
                    Dispose();
                    break;
            }

            return this;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoTick(float deltaTime)
        {
            // Death is checked before any control effect, so a character killed while controlled
            // leaves at once.
            if (Content.HPIsZero())
            {
                return new DeadState(Content);
            }

            // Effects are checked in a fixed priority and only the first that holds is acted out
            // this tick; if none holds while the character is still controlled, nothing is done
            // and the state is kept.
            if (Content.IsBeControlled)
            {
                if (Content.IsFreeze)
                {
                    GoFreeze();
                }
                else if (Content.IsWeaknessBreak)
                {
                    GoWeaknessBreak();
                }
                else if (Content.IsDizzy || Content.IsConfusion)
                {
                    // When dizzy and confused together, the latest ControlEvent decides: CONFUSION
                    // wanders, while DIZZY or any other type stands dizzy.
                    if (Content.IsDizzy && Content.IsConfusion)
                    {
                        if (nowControlType == ControlType.DIZZY)
                        {
                            GoDizzy();
                        }
                        else if (nowControlType == ControlType.CONFUSION)
                        {
                            GoConfusion(deltaTime);
                        }
                        else
                        {
                            GoDizzy();
                        }
                    }
                    else if (Content.IsDizzy)
                    {
                        GoDizzy();
                    }
                    else if (Content.IsConfusion)
                    {
                        GoConfusion(deltaTime);
                    }
                }
                else if (Content.IsElectrification)
                {
                    GoElectrification();
                }
                else if (Content.IsFear)
                {
                    GoFear(deltaTime);
                }
                return this;
            }

            return new IdleState(Content);
        }

        private void GoWeaknessBreak()
        {
            // Dispose runs before lastControlType is overwritten because it reads the previous
            // type to clear the frozen look when leaving freeze.
            if (lastControlType != ControlType.WEAKNESS)
            {
                Dispose();
            }

            lastControlType = ControlType.WEAKNESS;

            if (!_weaknessActionPlayed)
            {
                // Weakness break reuses the dizzy animation; the flag stays false if playing
                // fails, so the next tick retries.
                _weaknessActionPlayed = Content.PlayAnimation(Content.DizzyAction, 0.0f, 0.2f, 1.0f, true);
            }
        }

        private void GoFreeze()
        {
            if (lastControlType != ControlType.FREEZE)
            {
                Dispose();
            }

            lastControlType = ControlType.FREEZE;
            // Enabled on every frozen tick; it is disabled only in Dispose, when switching away
            // from freeze or leaving the state.
            Content.Enable(CharacterViewFlag.Frozen);
        }

        private void GoDizzy()
        {
            if (lastControlType != ControlType.DIZZY)
            {
                Dispose();
            }

            lastControlType = ControlType.DIZZY;

            if (!_dizzyActionPlayed)
            {
                _dizzyActionPlayed = Content.PlayAnimation(Content.DizzyAction, 0.0f, 0.2f, 1.0f, true);
            }
        }

        private void GoConfusion(float deltaTime)
        {
            if (lastControlType != ControlType.CONFUSION)
            {
                Dispose();
            }

            lastControlType = ControlType.CONFUSION;

            // Each time the timer runs out, the move animation restarts, the next change is
            // scheduled 0.5 to 5 seconds ahead, and the velocity becomes the new heading's
            // direction times MoveSpeed.
            if (_confusionMoveTime.IsExceed())
            {
                Content.PlayAnimation(Content.MoveAction, 0.0f, 0.2f, 1.0f, true);

                _confusionMoveTime.Redefine(Singleton<FightRandomMan>.Instance.RandomSingleRange(.5f, 5.0f));

                var rotation = Singleton<FightRandomMan>.Instance.RandomRotation();
                Content.TweenRotation(rotation, 0.05f);
                moveVelocity = rotation.ToVector3() * Content.MoveSpeed;
            }

            _confusionMoveTime.Increase(deltaTime);

            // Movement runs on every tick, not only on heading changes, as velocity times
            // deltaTime.
            Content.PhysicsMove(moveVelocity * deltaTime);
        }

        private void GoElectrification()
        {
            if (lastControlType != ControlType.ELECTRIFICATION)
            {
                Dispose();
            }

            lastControlType = ControlType.ELECTRIFICATION;

            // Each tick the position is set to the anchor plus an x and z offset between 0 and
            // 0.1, so the character shakes in place.
            var randomOffset = new FFVector3(Singleton<FightRandomMan>.Instance.RandomSingleRange(0.0f, 0.1f), 0.0f, Singleton<FightRandomMan>.Instance.RandomSingleRange(0.0f, 0.1f));
            Content.Position = centerPosition + randomOffset;
        }

        private void GoFear(float deltaTime)
        {
            if (lastControlType != ControlType.FEAR)
            {
                Dispose();
            }

            lastControlType = ControlType.FEAR;

            if (!_fearActionPlayed)
            {
                _fearActionPlayed = Content.PlayAnimation(Content.MoveAction, 0.0f, 0.2f, 1.0f, true);
            }

            // The direction runs from the fear source to the character and is used to face away
            // and move at MoveSpeed; a character at (4,0,0) with its source at (1,0,0) flees along
            // (1,0,0).
            var dir = Content.GetActorPosition() - Content.FearTargetPosition;
            dir.Normalize();
            Content.Rotation = FFRotation1.LookAt(dir);
            Content.PhysicsMove(dir * Content.MoveSpeed * deltaTime);
        }

        /// <summary>
        /// Resets all per-effect state so the next Go method starts fresh, and removes Frozen if
        /// freeze was the last acted-out effect.
        /// </summary>
        private void Dispose()
        {
            _fearActionPlayed = false;
            _dizzyActionPlayed = false;
            _weaknessActionPlayed = false;

            _confusionMoveTime.Exceed();
            moveVelocity = FFVector3.zero;
            centerPosition = Content.Position;
            if (lastControlType == ControlType.FREEZE)
                Content.Disable(CharacterViewFlag.Frozen);
        }
    }
}
