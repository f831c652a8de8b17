/*
 * Moves a character each tick in one of three modes set by a MoveEvent. Direction mode walks along
 * a fixed horizontal direction, Position mode walks to a target point through a navigation agent,
 * and Step mode adds a fixed step vector. Entering the state, or getting another Move event, goes
 * through _SetMoveEvent, which clears the previous move and picks the new mode. _DoTick then
 * checks for stun, keeps the move animation and its speed matched to the character's action speed,
 * and calls the mover for the current mode. Most other events hand control to a new state object,
 * and entering and leaving post start-walk and stop-walk passive skill events.
 */
using UnityEngine;

namespace Client.Character
{
    public class MoveState : CharacterFSMState
    {
        /// <summary>
        /// Set from the last MoveEvent; _DoTick throws NotImplementedException for any value other
        /// than the three handled modes.
        /// </summary>
        private MoveEvent.Mode mode;
        /// <summary>
        /// Horizontal unit vector in Direction mode and the facing in Step mode; _ClearMove sets it
        /// to zero.
        /// </summary>
        private CALTAVIA.FFVector3 _direction;
        /// <summary>
        /// Raw step vector from the event, added in full on every tick in Step mode.
        /// </summary>
        private CALTAVIA.FFVector3 _step;
        /// <summary>
        /// Path follower used only in Position mode; it is released and nulled through
        /// DeallocAndSetNull whenever the move is cleared.
        /// </summary>
        private CALTAVIA.FFFight.NavigationAgent agent;
        /// <summary>
        /// Action speed the animation was last given, so SetMoveSpeed is called only when the speed
        /// really changes.
        /// </summary>
        private float prevActionSpeed;
        /// <summary>
        /// Stays false until the move animation is known to be playing; each new Move event resets
        /// it so the animation is checked again.
        /// </summary>
        private bool isPlayingMoveAction = false;
        
        public MoveState(Character content)
            : base(content, CharacterFSMStateType.MOVE)
        {
        }

        protected override void _OnReset()
        {
            _ClearMove();
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State lastState)
        {
            // If the entering event is not a MoveEvent, _SetMoveEvent sets up no mode or vectors.
            _SetMoveEvent(e);
            Content.PutPassiveSkillEvent(CALTAVIA.PassiveSkillEventType.StartWalk, CALTAVIA.Fight.SkillEventParam.Create(Content.GetID(), 0));
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State nextState)
        {
            Content.PutPassiveSkillEvent(CALTAVIA.PassiveSkillEventType.StopWalk, CALTAVIA.Fight.SkillEventParam.Create(Content.GetID(), 0));
            _ClearMove();
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoEvent(Unique.FSM.Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Disappear: return new DisapperState(Content);
                // A Move event while already moving replaces the current move in place and keeps
                // this state object.
                case CharacterFSMEventType.Move: _SetMoveEvent(e); break;
                case CharacterFSMEventType.StopMove: return new IdleState(Content);
                case CharacterFSMEventType.Rooted: return new RootedState(Content);
                case CharacterFSMEventType.Attack: return new CastSkillState(Content);
                // A silenced character ignores CastSkill and keeps moving, while Attack and Roll
                // still switch to CastSkillState.
                case CharacterFSMEventType.CastSkill: if (!Content.IsSilence)return new CastSkillState(Content); break;
                case CharacterFSMEventType.Roll: return new CastSkillState(Content);
                case CharacterFSMEventType.Control: return new ControlledState(Content);
                case CharacterFSMEventType.BeKilled:
                case CharacterFSMEventType.BeKilledImmediately:
                case CharacterFSMEventType.SummonTimeout: return new DeadState(Content);
                case CharacterFSMEventType.Struggle: return new StruggleState(Content);
                // Taking a hit interrupts movement only when the character data flag OuchWhenMove
                // is set; otherwise the event is ignored here.
                case CharacterFSMEventType.BeAttacked: if (Content.GetCharacterData().OuchWhenMove) { return new HitState(Content); } break;
                case CharacterFSMEventType.Interrupt:
                    {
                        InterruptSkillEvent interruptSkillEvent = e as InterruptSkillEvent;
                        if (interruptSkillEvent!=null)
                        {
                            // Only a full interrupt that plays a damage action, on a character
                            // without RESIST_HIT, switches to HitState; any other interrupt leaves
                            // the move running.
                            if (!interruptSkillEvent.OnlyInterruptSliderSkill && interruptSkillEvent.PlayDamageAction && !Content.GetStatus(CALTAVIA.StatusType.RESIST_HIT)) { return new HitState(Content); }
                        }
                    }
                    break;
                case CharacterFSMEventType.Fly: return new FlyState(Content);
                case CharacterFSMEventType.Idle: return new IdleState(Content);
                case CharacterFSMEventType.Rotate: return new RotateState(Content);
            }
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoTick(float deltaTime)
        {
            // debuff 可能影响结果，因此每帧检测
            if(Content.IsStun)
            {
                // A stunned character leaves movement for IdleState before any animation or
                // position update happens this tick.
                return new IdleState(Content);
            }
            float actionSpeed = Content.GetActionSpeed();
            // A NaN or infinite action speed falls back to 1, so the animation is never started or
            // rescaled with a non-finite speed.
            if (float.IsNaN(actionSpeed) || float.IsInfinity(actionSpeed))
            {
                actionSpeed = 1;
            }
            if (!isPlayingMoveAction)
            {
                // The speed recorded here is the one the animation starts with; later ticks
                // compare against it.
                prevActionSpeed = actionSpeed;
                // A move animation that is already playing is kept rather than restarted;
                // otherwise the return value of PlayAnimation decides whether to try again next
                // tick.
                if (Content.IsPlayingAction(Content.MoveAction))
                    isPlayingMoveAction = true;          
                else
                    isPlayingMoveAction = Content.PlayAnimation(Content.MoveAction, 0, 0.2f, actionSpeed, true);
            }
            else if (!Unique.ExtendedFloat.EqualsEx(actionSpeed, prevActionSpeed))
            {
                // The new speed is sent only on a change, for example from 1 to 0.5 after a slow,
                // and is then stored for the next comparison.
                Content.SetMoveSpeed(actionSpeed);
                prevActionSpeed = actionSpeed;
            }
            switch (mode)
            {
                case MoveEvent.Mode.Direction: _DirectionMove(deltaTime); break;
                case MoveEvent.Mode.Position: _PositionMove(deltaTime); break;
                case MoveEvent.Mode.Step: _StepMove(deltaTime); break;
                default: throw new System.NotImplementedException(mode.ToString());
            }
            return this;
        }

        private void _ClearMove()
        {
            _direction = CALTAVIA.FFVector3.zero;
            // With the agent released and null, _PositionMove returns early until a new Position
            // move allocates a new agent.
            CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref agent);
        }

        private void _SetMoveEvent(Unique.FSM.Event e)
        {
            // Every Move event restarts the animation check, even one that keeps the same mode.
            isPlayingMoveAction = false;
            MoveEvent moveEvent = e as MoveEvent;
            if (moveEvent != null)
            {
                switch (moveEvent.mode)
                {
                    case MoveEvent.Mode.Direction: _SetDirectionMove(moveEvent); break;
                    case MoveEvent.Mode.Position: _SetPositionMove(moveEvent); break;
                    case MoveEvent.Mode.Step: _SetStepMove(moveEvent); break;
                    default: throw new System.NotImplementedException(moveEvent.mode.ToString());
                }
            }
        }

        private void _SetDirectionMove(MoveEvent moveEvent)
        {
            _ClearMove();
            mode = MoveEvent.Mode.Direction;
            _direction = moveEvent.vector;
            // Height is dropped before normalizing, so a vector of (3, 5, 4) becomes (3, 0, 4) and
            // then (0.6, 0, 0.8).
            _direction.y = 0;
            _direction.Normalize();
        }

        private void _SetPositionMove(MoveEvent moveEvent)
        {
            _ClearMove();
            mode = MoveEvent.Mode.Position;

            CALTAVIA.FFVector3 start = Content.Position;
            CALTAVIA.FFVector3 end = moveEvent.vector;

            CALTAVIA.FFFight.NavigationAgent.DeallocAndSetNull(ref agent);
            // The path is planned from the character's current position to the event's target
            // point.
            agent = CALTAVIA.FFFight.NavigationAgent.Alloc(start, end, CALTAVIA.FFFight.NavigationAgent.PolicyMoveToStaticPosition);
        }

        private void _SetStepMove(MoveEvent moveEvent)
        {
            _ClearMove();
            mode = MoveEvent.Mode.Step;
            // Only the facing is normalized. _step keeps the event's length and height, unlike
            // Direction mode, which flattens the vector.
            _direction = moveEvent.vector.normalized;
            _step = moveEvent.vector;
        }

        private void _DirectionMove(float deltaTime)
        {
            // The distance grows with MoveSpeed and frame time: a speed of 5 over 0.02 s gives 0.1
            // units.
            CALTAVIA.FFVector3 offset = _direction * Content.MoveSpeed * deltaTime;
            Content.TweenRotation(CALTAVIA.FFRotation1.LookAt(_direction), 0.05f);
            if (Content.HasExteralForce)
            {
                // External velocity is added on top, scaled by the same frame time.
                offset += Content.ExteralVelocity * deltaTime;
            }
            // With IgnoreCollider set, the position is written directly; otherwise the offset goes
            // through PhysicsMove.
            if (Content.IgnoreCollider)
                Content.Position = Content.Position + offset;
            else
                Content.PhysicsMove(offset);
        }

        private void _StepMove(float deltaTime)
        {
            Content.TweenRotation(CALTAVIA.FFRotation1.LookAt(_direction), 0.05f);
            // Unlike Direction mode, the step is scaled neither by MoveSpeed nor by deltaTime.
            CALTAVIA.FFVector3 offset = _step;
            if (Content.HasExteralForce)
            {
                offset += Content.ExteralVelocity * deltaTime;
            }
            if (Content.IgnoreCollider)
                Content.Position = Content.Position + offset;
            else
                Content.PhysicsMove(offset);
        }

        private void _PositionMove(float deltaTime)
        {
            // With no agent or a finished path there is nothing to do this tick.
            if (agent == null || agent.IsComplete())
            {
                return;
            }
            CALTAVIA.FFVector3 prevPosition = Content.Position;
            // The agent advances by the distance allowed this frame and returns the next point on
            // its path.
            CALTAVIA.FFVector3 nextPosition = agent.MoveStep(deltaTime * Content.MoveSpeed);
            // The character faces from its old point toward the new one, with the current rotation
            // passed in as well.
            Content.Rotation = CALTAVIA.FFRotation1.LookFromTo(prevPosition,  nextPosition,  Content.Rotation);
            if (Content.IgnoreCollider)
                Content.Position = nextPosition;
            else
                Content.PhysicsMove(nextPosition - prevPosition);

            // The agent is told where the character actually ended up after PhysicsMove, which can
            // differ from nextPosition when colliders block it.
            agent.OnMoved(Content.Position);
            if (agent.IsComplete())
            {
                // When the path is complete, the character is asked to stop moving.
                Content.StopMove();
            }
        }
    }

}
