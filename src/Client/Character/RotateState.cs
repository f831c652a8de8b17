/*
 * Turns a character on the spot toward a target point over time while playing its move animation.
 * SetRotation reads a RotateEvent and works out the horizontal direction to the target and the
 * angle from the current forward. From these it sets a duration and a signed angular speed, taken
 * from the event's duration or from the character's own angular speed. Each tick rotates by that
 * speed times frame time until the duration runs out, then snaps exactly to the target direction
 * and goes to IdleState. Another Rotate event retargets in place, and most other events hand over
 * to other states.
 */
using CALTAVIA;
using UnityEngine;

namespace Client.Character
{
    public class RotateState : CharacterFSMState
    {
        private CALTAVIA.FFRotation1 rotation;
        private CALTAVIA.FFVector3 dir;
        /// <summary>
        /// Stays false while PlayAnimation fails, so _DoTick keeps retrying.
        /// </summary>
        bool actionPlayed = false;

        /// <summary>
        /// Seconds turned so far; every SetRotation resets it to zero.
        /// </summary>
        float counter = 0;
        float duration = 0;
        float angularSpeed = 0;

        public RotateState(Character content)
            : base(content, CharacterFSMStateType.ROTATE)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State lastState)
        {
            SetRotation(e);
            PlayMoveAction();
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State nextState)
        {
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoEvent(Unique.FSM.Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Disappear: return new DisapperState(Content);
                case CharacterFSMEventType.Action: return new ActionState(Content);
                case CharacterFSMEventType.Born: return new BornState(Content);
                case CharacterFSMEventType.Move: return new MoveState(Content);
                case CharacterFSMEventType.Rooted: return new RootedState(Content);
                case CharacterFSMEventType.Attack: return new CastSkillState(Content);
                case CharacterFSMEventType.CastSkill: if (!Content.IsSilence)return new CastSkillState(Content); break;
                case CharacterFSMEventType.Roll: return new CastSkillState(Content);
                case CharacterFSMEventType.Control: return new ControlledState(Content);
                case CharacterFSMEventType.BeKilled:
                case CharacterFSMEventType.BeKilledImmediately:
                case CharacterFSMEventType.SummonTimeout: return new DeadState(Content);
                case CharacterFSMEventType.Struggle: return new StruggleState(Content);
                case CharacterFSMEventType.BeAttacked: return new HitState(Content);
                case CharacterFSMEventType.Interrupt:
                    {
                        InterruptSkillEvent interruptSkillEvent = e as InterruptSkillEvent;
                        if (interruptSkillEvent!=null)
                        {
                            if (!interruptSkillEvent.OnlyInterruptSliderSkill && interruptSkillEvent.PlayDamageAction && !Content.GetStatus(CALTAVIA.StatusType.RESIST_HIT)) { return new HitState(Content); }
                        }
                    }
                    break;
                case CharacterFSMEventType.Fly: return new FlyState(Content);
                case CharacterFSMEventType.Idle: return new IdleState(Content);
                // A Revive event is cast to ReviveEvent to pass on its wait time.
                case CharacterFSMEventType.Revive: return new ReviveState(Content, ((ReviveEvent)e).WaitTime);
                case CharacterFSMEventType.Rotate: SetRotation(e); return this;
            }
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoTick(float deltaTime)
        {
            if(!actionPlayed)
            {
                PlayMoveAction();
            }
            // A zero duration, or a finished one, ends the turn. Snapping to dir also removes any
            // error left by the per-frame steps.
            if (counter >= duration || duration <= 0)
            {
                Content.Rotation = CALTAVIA.FFRotation1.LookAt(dir);
                return new IdleState(Content);
            }
            // Turning 90 degrees over 0.5 s gives 180 degrees per second, or 3.6 degrees in a 0.02
            // s frame.
            Content.Rotation = Content.Rotation * CALTAVIA.FFRotation1.FromDegree(deltaTime * angularSpeed);
            counter += deltaTime;
            return this;
        }

        private void PlayMoveAction()
        {
            // A character with no move action counts as having played it.
            if (Unique.ExtendedString.IsNullOrEmpty(Content.MoveAction))
            {
                actionPlayed = true;
            }
            else
                actionPlayed = Content.PlayAnimation(Content.MoveAction, 0, 0.2f, 1.0f, true);
        }

        private void SetRotation(Unique.FSM.Event e)
        {
            if (e is RotateEvent)
            {
                CALTAVIA.FFVector3 pos = Content.Position;
                CALTAVIA.FFVector3 target = ((RotateEvent)e).Target;
                // Height is dropped, so only the horizontal heading changes.
                dir = Unique.ExtendedFFVector.NormalizedWithoutHeight(target - pos);
                CALTAVIA.FFVector3 forward = Content.Forward.ToVector3();
                float angle = FFVector3.Angle(dir, forward);
                if (((RotateEvent)e).Duration > 0)
                {
                    duration = ((RotateEvent)e).Duration;
                    // From a duration: 90 degrees in 0.5 s gives 180 degrees per second.
                    angularSpeed = angle / duration;
                }
                else
                {
                    angularSpeed = Content.AngularSpeed;
                    // From the character's speed: 90 degrees at 360 degrees per second takes 0.25
                    // s.
                    duration = angle / angularSpeed;
                }

                // 顺逆时针
                if (FFVector3.Cross(dir, forward).y > 0)
                {
                    // The angle has no sign, so the y of the cross product picks the turn
                    // direction; a positive y makes the speed negative.
                    angularSpeed = -1 * angularSpeed;
                }
            }
            else
            {
                // Without a RotateEvent the duration is zero, so the next tick ends the turn at
                // once, using the direction already stored.
                duration = 0;
            }
            counter = 0;
        }
    }
}
