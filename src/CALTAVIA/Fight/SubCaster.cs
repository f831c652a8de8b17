/*
 * Runs the life of a flying sub-caster as a state machine. It begins in BornState and switches to
 * CastSkillState on a CastSkill event. Each tick there updates scale, computes the next flight
 * position, fires interval effects, checks for timeout and for scene, area and target collisions,
 * and only then moves the fly object. Start, tick, collision and final effect lists are cast at
 * the sub-caster's position. Timeout, the skill ending or a disappearing hit leads to DeadState,
 * which waits DisapperTime before DisapperState plays the disappear graphics and stays put.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using Unique;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Entry state: does nothing each tick and leaves only on a CastSkill event; other events keep
    /// it here.
    /// </summary>
    public class BornState : SubCasterFSMState
    {
        public BornState(SubCaster content)
            : base(content, SubCasterFSMStateType.Born)
        { }

        protected override void _OnReset() { }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State lastState) { }
        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State nextState) { }

        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoEvent(Unique.FSM.Event e)
        {
            SubCasterFSMEventType type = (SubCasterFSMEventType) e.ID;
            switch (type)
            {
            case SubCasterFSMEventType.CastSkill:
                return new CastSkillState(Content);
            default:
                break;
            }
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoTick(float deltaTime)
        {
            return this;
        }
    }

    /// <summary>
    /// Flight state; each transition into it builds a new instance, and _OnEnter also resets its
    /// hit list and counters.
    /// </summary>
    public class CastSkillState : SubCasterFSMState
    {
        /// <summary>
        /// Static scratch list shared by every instance, cleared before each collect and emptied
        /// after use.
        /// </summary>
        static readonly List<ISkillReceiver> targetList = new List<ISkillReceiver>();
        /// <summary>
        /// Every receiver hit so far in this flight, so a receiver can trigger collision at most
        /// once per flight.
        /// </summary>
        readonly List<ISkillReceiver> collisionTargets = new List<ISkillReceiver>();
        /// <summary>
        /// Receivers newly hit in the current tick, used as effect targets when
        /// UseCollisionTargetAsReceiver is set.
        /// </summary>
        readonly List<ISkillReceiver> collisionReceivers = new List<ISkillReceiver>();
        float _intervalCounter;
        /// <summary>
        /// Flight time left for interval counting, or Infinity when the timer has no finite length.
        /// </summary>
        float _remainTime;

        public CastSkillState(SubCaster content) : base(content, SubCasterFSMStateType.CastSkill) { }

        protected override void _OnReset() { }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State lastState)
        {
            // The timer must be reset before _remainTime reads Timer.Remain below.
            RedefineTimer(Content.EffectiveTime);
            Content.PlayGFX();
            Content.PlaySFX();

            _intervalCounter = 0;
            _remainTime = Timer.IsFinity() ? Timer.Remain : Mathf.Infinity;

            collisionTargets.Clear();
            // Start effects fire at the actor's position before the fly objects start moving.
            _CastStartEffects(Content.GetActorPosition());

            Content.FlyObject.StartFly(Content.EffectiveTime);
            Content.Gfx.StartFly(Content.EffectiveTime);
        }
        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State nextState)
        {
            Content.FlyObject.StopFly();
            Content.Gfx.StopFly();
            collisionTargets.Clear();
            Content.StopGFX();
        }

        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoEvent(Unique.FSM.Event e)
        {
            return this;
        }

        /// <summary>
        /// Order matters: the next position is computed first and written to the fly object only
        /// after the timeout and collision checks, so detection sweeps from the current to the
        /// planned position.
        /// </summary>
        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoTick(float deltaTime)
        {
            // A missing caster or receiver ends the flight at once without final effects.
            if (Content.Caster == null)
            {
                return new DeadState(Content);
            }

            if (Content.Receiver == null)
            {
                return new DeadState(Content);
            }

            _TickScale(deltaTime);

            FFVector3 dstPosition = _TickFly(deltaTime);

            _TickInterval(deltaTime, dstPosition);

            // Checked before collisions, so on a tick that times out or sees the skill end only
            // the final effects fire, at the planned position.
            if (this.IsTimeOut() || (Content.Data.DisappearWhenSkillFinish && !Content.Skill.IsEffecting))
            {
                _CastFinalEffects(dstPosition);
                return new DeadState(Content);
            }

            if(_TickPhysicsDetect(dstPosition))
            {
                _CastCollisionEffects(dstPosition);
                // Without DisappearWhenDectected the sub-caster keeps flying and can still hit
                // other, new targets later.
                if(Content.DisappearWhenDectected)
                {
                    _CastFinalEffects(dstPosition);
                    return new DeadState(Content);
                }
            }

            Content.FlyObject.SetPosition(dstPosition);
            Content.Gfx.Fly(deltaTime, Content);
            
            return this;
        }

        /// <summary>
        /// Fires tick effects every IntervalTime of flight; a long tick can fire several, e.g.
        /// IntervalTime 0.3 and a 0.7 step fire twice and carry 0.1 over. IntervalTime 0 or less
        /// disables it, which also keeps the loop from running forever.
        /// </summary>
        private void _TickInterval(float deltaTime, CALTAVIA.FFVector3 dstPosition)
        {
            if (Content.IntervalTime > 0)
            {
                // Once the step reaches the time left, only Timer.Remain is counted, so intervals
                // do not run past the end.
                float _dt = deltaTime < _remainTime ? deltaTime : Timer.Remain;
                _intervalCounter += _dt;
                if (_remainTime < Mathf.Infinity) _remainTime -= deltaTime;
                while (Unique.ExtendedFloat.GreaterOrEqualsEx(_intervalCounter, Content.IntervalTime))
                {
                    _CastTickEffects(dstPosition);
                    _intervalCounter -= Content.IntervalTime;
                }
            }
        }
        private void _TickScale(float deltaTime)
        {
            // Scale is proportional to Timer.Current; e.g. ScaleFactor 2 with Timer.Current 0.5
            // gives 1.
            Content.ScaleFactor = Content.Data.ScaleFactor * Timer.Current;
        }

        private CALTAVIA.FFVector3 _TickFly(float deltaTime)
        {
            // Chain mode keeps its end on the target position and times out when start and target
            // are more than FlyArgA apart or either side is unavailable, then returning the fly
            // object's current position.
            if (Content.TrailType == SubCasterFlyType.Chain)
            {
                if ((FFVector3.Distance(Content.FlyObject.StartPosition, Content.FlyObject.TargetPosition) > Content.FlyArgA || !Content.TargetAvailable) || !Content.CasterAvailable)
                {
                    TimeOut();
                    return Content.FlyObject.GetPosition();
                }
                return Content.FlyObject.TargetPosition;
            }

            FFVector3 dstPosition = Content.FlyObject.CalcFlyPosition(deltaTime, Content);
            // The Bezier curve is handed to BezierCurveDraw once, on the first tick that finds it
            // null.
            if(Content.TrailType == SubCasterFlyType.BezierCurve)
            {
                if (Content.BezierCurveDraw == null)
                    Content.BezierCurveDraw = Content.FlyObject.Bezier;
            }
            return dstPosition;
        }

        /// <summary>
        /// Returns true for the first kind of hit found, in the order scene or ground, new area
        /// targets, then the own receiver; a scene hit leaves collisionReceivers empty, so
        /// collision effects then go to the own receiver.
        /// </summary>
        private bool _TickPhysicsDetect(FFVector3 dstPosition)
        {
            collisionReceivers.Clear();

            //地表和场景碰撞
            if (Content.DetectScene || Content.DetectGround)
            {
                FFVector3 start = Content.FlyObject.GetPosition();
                FFVector3 vec = dstPosition - start;
                // Without movement this tick the probe uses the forward vector, whose length then
                // sets the probe distance.
                if (vec.IsZero())
                {
                    vec = Content.FlyObject.GetForward();
                }
                float maxDistance = vec.magnitude;
                if (Content.CollisionDetect(start, vec.normalized, maxDistance))
                {
                    return true;
                }
            }

            //范围碰撞
            if (Content.DetectCollisions)
            {
                targetList.Clear();
                SkillCollisionCollector.Collect(
                    Content.GetActorPosition(), 
                    dstPosition, 
                    Content, 
                    (EffectTargetType)Content.CollisionsTargetType, 
                    Content.CollisionsAreaType, 
                    Content.CollisionsAreaRadius, 
                    Content.CollisionsAreaRange, 
                    targetList);

                if (targetList.Count > 0)
                {
                    for (int i = 0; i < targetList.Count; ++i)
                    {
                        // Targets already hit earlier in this flight are skipped, so only
                        // first-time hits return true.
                        if (!collisionTargets.Contains(targetList[i]))
                        {
                            collisionTargets.Add(targetList[i]);
                            collisionReceivers.Add(targetList[i]);
                        }
                    }
                    targetList.Clear();
                    if (collisionReceivers.Count > 0)
                    {
                        return true;
                    }
                }
            }

            //检测切换目标模式下，技能如果检测到碰到指定目标，直接结束飞行
            if (Content.DetectTargetCollision)
            {
                // Tests only the sub-caster's own receiver; skipped once that receiver is in
                // collisionTargets, including after an area hit.
                if (SkillCollisionCollector.Intersects(
                        Content.GetActorPosition(), 
                        dstPosition, 
                        Content, 
                        Content.Receiver, 
                        Content.CollisionsAreaType,
                        Content.CollisionsAreaRadius, 
                        Content.CollisionsAreaRange))
                {
                    if (!collisionTargets.Contains((ISkillReceiver)Content.Receiver))
                    {
                        collisionTargets.Add((ISkillReceiver)Content.Receiver);
                        collisionReceivers.Add((ISkillReceiver)Content.Receiver);
                        return true;
                    }
                }
            }

            return false;
        }

        private void _CastCollisionEffects(FFVector3 dst)
        {
            if (Content.Data.CollisionEffectData.Count > 0)
            {
                for (int i = 0; i < Content.Data.CollisionEffectData.Count; ++i)
                {
                    // Each collision effect goes to every new hit when
                    // UseCollisionTargetAsReceiver is set and there are any; otherwise it goes to
                    // the sub-caster's own receiver.
                    if (Content.Data.UseCollisionTargetAsReceiver && collisionReceivers.Count > 0)
                    {
                        for (int j = 0; j < collisionReceivers.Count; ++j)
                            SkillUtil.ProcessEffect(Content.Data.CollisionEffectData[i], Content, dst, collisionReceivers[j]);
                    }
                    else
                        SkillUtil.ProcessEffect(Content.Data.CollisionEffectData[i], Content, dst, (ISkillReceiver)Content.Receiver);
                }
            }
        }

        /// <summary>
        /// Start, tick and final lists all target the sub-caster's own receiver at the given
        /// position.
        /// </summary>
        private void _CastStartEffects(FFVector3 dst)
        {
            if (Content.Data.StartEffectData.Count > 0)
            {
                for (int i = 0; i < Content.Data.StartEffectData.Count; ++i)
                    SkillUtil.ProcessEffect(Content.Data.StartEffectData[i], Content, dst, (ISkillReceiver)Content.Receiver);
            }
        }
        private void _CastTickEffects(FFVector3 dst)
        {
            if (Content.Data.TickEffectData.Count > 0)
            {
                for (int i = 0; i < Content.Data.TickEffectData.Count; ++i)
                    SkillUtil.ProcessEffect(Content.Data.TickEffectData[i], Content, dst, (ISkillReceiver)Content.Receiver);
            }
        }
        private void _CastFinalEffects(FFVector3 dst)
        {
            if (Content.Data.FinalEffectData.Count > 0)
            {
                for (int i = 0; i < Content.Data.FinalEffectData.Count; ++i)
                    SkillUtil.ProcessEffect(Content.Data.FinalEffectData[i], Content, dst, (ISkillReceiver)Content.Receiver);
            }
        }
    }

    /// <summary>
    /// Waits DisapperTime after the flight ends, ignoring events, then moves to DisapperState.
    /// </summary>
    public class DeadState : SubCasterFSMState
    {
        public DeadState(SubCaster content) : base(content, SubCasterFSMStateType.Dead) { }

        protected override void _OnReset() { }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State lastState)
        {
            RedefineTimer(Content.DisapperTime);
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State nextState) { }

        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoEvent(Unique.FSM.Event e)
        {
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoTick(float deltaTime)
        {
            if (IsTimeOut())
            {
                return new DisapperState(Content);
            }
            return this;
        }
    }

    /// <summary>
    /// Final state: plays the disappear graphics on entry and then stays, ignoring events and
    /// ticks.
    /// </summary>
    public class DisapperState : SubCasterFSMState
    {
        public DisapperState(SubCaster content) : base(content, SubCasterFSMStateType.Disapper) { }

        protected override void _OnReset() { }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State lastState)
        {
            Content.DisapperGFX();
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<SubCaster>.State nextState) { }

        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoEvent(Unique.FSM.Event e)
        {
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<SubCaster>.State _DoTick(float deltaTime)
        {
            return this;
        }
    }

    public class SubCasterFSMEvent : Unique.FSM.Event
    {
        public SubCasterFSMEvent(SubCasterFSMEventType type) : base((int)type) { }
    }

    /// <summary>
    /// CastSkill event with a receiver; BornState switches on the event ID alone and does not read
    /// Receiver.
    /// </summary>
    public class SubCasterCastSkillEvent : SubCasterFSMEvent
    {
        public ISkillReceiver Receiver { get; private set; }
        public SubCasterCastSkillEvent(ISkillReceiver receiver) : base(SubCasterFSMEventType.CastSkill) { Receiver = receiver; }
    }

    public class SubCasterFSM : Unique.FSM.FiniteStateMachine<SubCaster>
    {
        public SubCasterFSM(SubCaster content) : base(content)
        {
            // Makes BornState the state the machine enters first.
            EnterStateConstructor = new Unique.FSM.FiniteStateMachine<SubCaster>.StateConstructor(CreateEnterState);
        }

        public Unique.FSM.FiniteStateMachine<SubCaster>.State CreateEnterState()
        {
            return new BornState(this.Content);
        }

        public SubCasterFSMStateType CurrentStateType
        {
            // Falls back to CastSkill when the current state is not a SubCasterFSMState, or is
            // null.
            get
            {
                var state = CurrentState as SubCasterFSMState;
                if (state != null)
                {
                    return state.StateType;
                }
                return SubCasterFSMStateType.CastSkill;
            }
        }

        protected override void OnPreStateChange(Unique.FSM.FiniteStateMachine<SubCaster>.State currentState, Unique.FSM.FiniteStateMachine<SubCaster>.State nextState) { }
        protected override void OnPostStateChange(Unique.FSM.FiniteStateMachine<SubCaster>.State currentState, Unique.FSM.FiniteStateMachine<SubCaster>.State lastState) { }
    }

    public class SubCasterFSMState : Unique.FSM.FiniteStateMachine<SubCaster>.State
    {
        SubCasterFSMStateType _stateType;
        public SubCasterFSMState(SubCaster content, SubCasterFSMStateType type) : base(content) { _stateType = type; }

        public SubCasterFSMStateType StateType
        {
            get { return _stateType; }
        }
    }
}
