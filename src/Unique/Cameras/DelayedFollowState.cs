/*
 * Follows the target with a delay. While the target moves, the camera waits out a delay counter,
 * then eases in by shrinking FollowSmoothTime over a moving phase and then a standing phase. The
 * delay and smooth times come from a DelayedFollowEvent, either at entry or when one arrives again
 * while active, which redefines the counters in place. Movement is judged against the target's
 * position on the previous tick. _OnExit restores the smooth time the camera had on entry.
 */
namespace Unique.Cameras {
    using UnityEngine;
    using Unique.FSM;
    using Event = Unique.FSM.Event;

    public class DelayedFollowState : FSMState {
        public DelayedFollowState(SmartCamera content) : base(content, CameraFSMStateType.DelayedFollow) { }

        private float orgFollowSmoothTime = 0.0f;

        private Counter delayCounter;
        private Counter moveSmoothCounter;
        private Counter standSmoothCounter;
        private Vector3 lastTargetPos;
        private float standSmoothTime = 0.0f;

        private float enterStateTime = 0.0f;

        /// <summary>
        /// Counters are built only from a DelayedFollowEvent; entered by any other event,
        /// delayCounter stays null and the first tick switches to StayState.
        /// </summary>
        protected override void _OnEnter(Event e, FiniteStateMachine<SmartCamera>.State lastState) {
            var ee = e as DelayedFollowEvent;
            this.orgFollowSmoothTime = this.Content.FollowSmoothTime;
            if (null != ee) {
                this.moveSmoothCounter = new Counter(ee.SmoothTime * 0.6f);
                this.standSmoothCounter = new Counter(ee.SmoothTime * 0.4f);
                // For SmoothTime 1.5 the moving counter totals 0.9, the standing counter 0.6, and
                // standSmoothTime 0.2, the floor the moving phase eases toward.
                this.standSmoothTime = this.standSmoothCounter.Total / 3f;
                this.delayCounter = new Counter(ee.DelayTime);
            }
            if (null != this.Content.GetFollowTarget())
                this.lastTargetPos = this.Content.GetFollowTarget().GetPosition();
            this.enterStateTime = Time.time;
        }

        protected override void _OnExit(Event e, FiniteStateMachine<SmartCamera>.State nextState) {
            this.Content.FollowSmoothTime = this.orgFollowSmoothTime;
        }

        protected override FiniteStateMachine<SmartCamera>.State _DoEvent(Event e) {
            switch ((CameraFSMEventType)e.ID) {
                case CameraFSMEventType.Stay:
                    return new StayState(this.Content);
                case CameraFSMEventType.SideScrolling:
                    return new SideScrollingState(this.Content);
                case CameraFSMEventType.Zoom:
                    return new ZoomState(this.Content);
                case CameraFSMEventType.Follow:
                    return new FollowState(this.Content);
                case CameraFSMEventType.DelayedFollow: {
                        var ee = e as DelayedFollowEvent;
                        if (null != ee) {
                            this.delayCounter.Redefine(ee.DelayTime);
                            this.moveSmoothCounter.Redefine(ee.SmoothTime * 0.6f);
                            this.standSmoothCounter.Redefine(ee.SmoothTime * 0.4f);
                            this.standSmoothTime = this.standSmoothCounter.Total / 3f;
                        }
                    }
                    break;
                case CameraFSMEventType.EnterArena:
                    return new ArenaCameraState(this.Content);
            }
            return this;
        }

        protected override FiniteStateMachine<SmartCamera>.State _DoTick(float deltaTime) {
            var followTarget = this.Content.GetFollowTarget();
            if (null == followTarget || null == this.delayCounter) {
                return new StayState(this.Content);
            }
            // lastTargetPos is refreshed every tick, so isZero means the target has not moved
            // since the previous tick, not since entry.
            var isZero = (this.Content.GetFollowTarget().GetPosition() - (CALTAVIA.FFVector3)this.lastTargetPos).IsZero();
            this.lastTargetPos = this.Content.GetFollowTarget().GetPosition();

            // When the delay counter reports zero and the target is still, every phase is skipped
            // and the camera just follows with the current smooth time.
            if (!delayCounter.IsZero() || (!isZero)) {
                if (this.delayCounter.IsNotExceed()) {
                    // When Increase reports true, both smoothing counters restart so the easing
                    // phases begin from their full length.
                    if (this.delayCounter.Increase(deltaTime)) {
                        this.moveSmoothCounter.Reset();
                        this.standSmoothCounter.Reset();
                    }
                    //IOS 开场会走一个圆弧 需要限制开始两秒内相机的速度
                    if (this.enterStateTime < this.orgFollowSmoothTime) {
                        this.Content.TickFollowTarget(deltaTime, followTarget.GetPosition(), followTarget.GetRotation().ToQuaternion(), Content.GetFollowDistance());
                        enterStateTime += deltaTime;
                    }
                    return this;
                } else if (this.moveSmoothCounter.IsNotExceed()) {
                    // If Remain starts at the full 0.9 from the example above, smooth time starts
                    // at 0.3 + 0.2 = 0.5 and falls toward 0.2 as the counter runs.
                    this.Content.FollowSmoothTime = this.moveSmoothCounter.Remain / 3f + standSmoothTime;
                    this.moveSmoothCounter.Increase(deltaTime);
                } else if (this.standSmoothCounter.IsNotExceed()) {
                    // Movement during the standing phase pins smooth time at standSmoothTime and
                    // restarts this phase, so it completes only once the target stays still.
                    if (isZero) {
                        this.Content.FollowSmoothTime = this.standSmoothCounter.Remain / 3f;
                        this.standSmoothCounter.Increase(deltaTime);
                    } else {
                        this.Content.FollowSmoothTime = this.standSmoothTime;
                        this.standSmoothCounter.Reset();
                    }
                } else {
                    // After both phases, a still target resets the delay counter, so the next
                    // movement waits out the delay again.
                    if (isZero) {
                        this.delayCounter.Reset();
                    }
                }
            }

            this.Content.TickFollowTarget(deltaTime, followTarget.GetPosition(), followTarget.GetRotation().ToQuaternion(), Content.GetFollowDistance());
            return this;
        }
    }
}
