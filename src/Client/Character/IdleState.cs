/*
 * Default resting state: it loops the stand animation, applies any external force as physics
 * movement, and maps most incoming events to the state that handles them, such as moving, casting,
 * being hit, controlled, killed or knocked up. Playing the stand animation is retried each tick
 * until it succeeds or is deliberately skipped.
 */
using Unique.FSM;
using Unique;
using CALTAVIA;
using CALTAVIA.Fight;
using UnityEngine;
using Content = Client.Character;
using Event = Unique.FSM.Event;

namespace Client.Character
{
    public class IdleState : CharacterFSMState
    {
        /// <summary>
        /// Whether the stand animation has started or was deliberately skipped; while false,
        /// _DoTick keeps trying.
        /// </summary>
        private bool actionPlayed = false;
        public IdleState(Content.Character content) : base(content, CharacterFSMStateType.IDLE)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Content.Character>.State lastState)
        {
            PlayIdleAction();
        }

        protected override void _OnExit(Event e, FiniteStateMachine<Content.Character>.State nextState)
        {
        }
        protected override FiniteStateMachine<Content.Character>.State _DoEvent(Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Disappear:
                    return new DisapperState(Content);
                case CharacterFSMEventType.Action:
                    return new ActionState(Content);
                case CharacterFSMEventType.Born:
                    return new BornState(Content);
                case CharacterFSMEventType.Move:
                    return new MoveState(Content);
                case CharacterFSMEventType.Rooted:
                    return new RootedState(Content);
                // Attack and Roll always start CastSkillState, while CastSkill is refused when
                // silenced and the state is kept.
                case CharacterFSMEventType.Attack:
                    return new CastSkillState(Content);
                case CharacterFSMEventType.CastSkill:
                    if (!Content.IsSilence)
                        return new CastSkillState(Content);
                    break;
                case CharacterFSMEventType.Roll:
                    return new CastSkillState(Content);
                case CharacterFSMEventType.Control:
                    return new ControlledState(Content);
                case CharacterFSMEventType.BeKilled:
                case CharacterFSMEventType.BeKilledImmediately:
                case CharacterFSMEventType.SummonTimeout:
                    return new DeadState(Content);
                case CharacterFSMEventType.Struggle:
                    return new StruggleState(Content);
                case CharacterFSMEventType.BeAttacked:
                    return new HitState(Content);
                case CharacterFSMEventType.Interrupt:
                    // An interrupt causes a hit reaction only when it is an InterruptSkillEvent
                    // not limited to slider skills that asks for the damage action and the
                    // character lacks RESIST_HIT; otherwise nothing changes.
                    var eEvent = e as InterruptSkillEvent;
                    if (eEvent != null)
                    {
                        if (!eEvent.OnlyInterruptSliderSkill && eEvent.PlayDamageAction && !Content.GetStatus(StatusType.RESIST_HIT))
                        {
                            return new HitState(Content);
                        }
                    }
                    break;
                case CharacterFSMEventType.Fly:
                    return new FlyState(Content);
                case CharacterFSMEventType.Idle:
                    // Idle while already idle restarts the stand animation.
                    PlayIdleAction();
                    break;
                case CharacterFSMEventType.Revive:
                    return new ReviveState(Content, (e as ReviveEvent).WaitTime);
                case CharacterFSMEventType.Rotate:
                    return new RotateState(Content);
            }
            return this;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoTick(float deltaTime)
        {
            if (!actionPlayed)
            {
                PlayIdleAction();
            }

            // External force keeps pushing the idle character, scaled by deltaTime each tick.
            if (Content.HasExteralForce)
            {
                Content.PhysicsMove(Content.ExteralVelocity * deltaTime);
            }

            return this;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the skip happens when there is no stand
        /// action, or when the stage unit exists, is in an animation and is not ticking its AI;
        /// skipping still sets actionPlayed, so _DoTick stops retrying.
        /// </summary>
        private void PlayIdleAction()
        {
            // added #36854 20190129 for 卡顿时站位模型瞬移需要整体表现多出卡顿效果即可，此处如果不SKIP的话会导致模型看上去连续卡顿两次(AI思考+动画播放)
            if (ExtendedString.IsNullOrEmpty(Content.StandAction) ||
                Content.stageUnit != null && Content.stageUnit.InAnim && !Content.stageUnit.IsAITicking())
            {
                actionPlayed = true;
            }
            else actionPlayed = Content.PlayAnimation(Content.StandAction, 0.0f, 0.2f, 1.0f, true);
        }
    }
}
