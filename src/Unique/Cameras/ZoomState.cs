/*
 * Runs a close-up. Over a timer it blends the camera's follow distance, relative position,
 * relative rotation and FOV between the camera's normal follow settings and its ZoomContent
 * settings, in either direction, then places or turns the camera from the blended pose each tick.
 * The state it came from is remembered, and later camera events only change that return target. It
 * leaves through ZoomExit, or on its own when the timer runs out with auto-exit set, and builds
 * the matching state; ZoomPose carries the blended values from _Lerp to the placement code.
 */
using UnityEngine;
using Unique.FSM;
using Event = Unique.FSM.Event;

namespace Unique.Cameras
{
    public struct ZoomPose
    {
        public float FollowDistance { get; set; }
        public Vector3 FollowRelativePosition { get; set; }
        public Quaternion FollowRelativeRotation { get; set; }
        public float FOV { get; set; }
        public ITransformObject FollowTarget { get; set; }
    }

    /// <summary>
    /// 特写状态
    /// </summary>
    public class ZoomState : FSMState
    {
        /// <summary>
        /// State that _Exit builds; set from the previous state on entry and changed by later
        /// events.
        /// </summary>
        private CameraFSMStateType  _exitState;

        private ZoomPose            _currentPose = new ZoomPose();
        private ZoomTargetDirection _direction = ZoomTargetDirection.To;
        /// <summary>
        /// Blend timer; infinite until _OnEnter applies the event's time.
        /// </summary>
        private Counter             _timer = new Counter(float.PositiveInfinity);
        /// <summary>
        /// Whether reaching the end of the blend leaves the state by itself.
        /// </summary>
        private bool                _exitWhenExceed = false;

        public ZoomState(SmartCamera content) : base(content, CameraFSMStateType.Zoom)
        {
        }
        /// <summary>
        /// 重置
        /// </summary>
        protected override void _OnReset()
        {
        }
        /// <summary>
        /// 进入
        /// </summary>
        /// <param name="e"></param>
        /// <param name="lastState"></param>
        protected override void _OnEnter(Event e, FiniteStateMachine<SmartCamera>.State lastState)
        {
            // Entry expects a ZoomEvent that carries the duration and the auto-exit flag.
            ZoomEvent position = e as ZoomEvent;
            this._timer.Redefine(position.Time);
            // Precondition: lastState is an FSMState.
            this._exitState = (lastState as FSMState).StateType;
            this._exitWhenExceed = position.AutoExit;
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nextState"></param>
        protected override void _OnExit(Event e, FiniteStateMachine<SmartCamera>.State nextState)
        {
            this.Content.SetFOV(this.Content.GetFOV(), 0.0f);
        }
        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override FiniteStateMachine<SmartCamera>.State _DoEvent(Event e)
        {
            switch ((CameraFSMEventType)e.ID)
            {
                // Sets the blend direction and restarts the blend with the new timing and
                // auto-exit flag.
                case CameraFSMEventType.ZoomDirection:
                    ZoomDirectionEvent direction = e as ZoomDirectionEvent;
                    this._direction = direction.Direction;
                    this._timer.Redefine(direction.Time);
                    this._exitWhenExceed = direction.AutoExit;
                    break;
                case CameraFSMEventType.ZoomExit:
                    return (this._Exit());
                // Stay, Follow, SideScrolling and EnterArena do not leave the zoom; they only
                // choose the state _Exit will build.
                case CameraFSMEventType.Stay:
                    this._exitState = CameraFSMStateType.Stay;
                    break;
                case CameraFSMEventType.Follow:
                    this._exitState = CameraFSMStateType.Follow;
                    break;
                case CameraFSMEventType.SideScrolling:
                    this._exitState = CameraFSMStateType.SideScrolling;
                    break;
                // A repeated Zoom restarts the timer with the new time but keeps the direction and
                // the auto-exit flag.
                case CameraFSMEventType.Zoom:
                    ZoomEvent zoom = e as ZoomEvent;
                    this._timer.Redefine(zoom.Time);
                    break;
                case CameraFSMEventType.EnterArena:
                    this._exitState = CameraFSMStateType.Arena;
                    break;
            }
            return this;
        }
        /// <summary>
        /// 每帧执行处理
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        protected override FiniteStateMachine<SmartCamera>.State _DoTick(float deltaTime)
        {
            ITransformObject target = this.Content.GetFollowTarget();
            // A zoom-specific follow target overrides the camera's normal one.
            if (this.Content.ZoomContent.FollowTarget != null) target = this.Content.ZoomContent.FollowTarget;
            if (target == null || target.IsDestroyed) return new StayState(this.Content);

            // The pose is blended with the progress read before Increase, so the first tick uses
            // 0, the exact start pose.
            if (!this._timer.IsExceed())
            {
                this._Lerp(this._timer.CurrentNormalized);
                this._timer.Increase(deltaTime);
            }
            else
            {
                // Once the timer runs out, the pose is held at the end values every tick.
                this._Lerp(1.0f);
                if (this._exitWhenExceed)
                {
                    return (this._Exit());
                }
            }

            // Position-following mode: the camera is placed FollowDistance behind a point offset
            // from the target and turned to the pose rotation, relative to the target's rotation
            // when FollowRelativeTargetRotation is set.
            if (this.Content.FollowRelativeTargetPosition)
            {
                if (this.Content.FollowRelativeTargetRotation)
                {
                    var bodyPosition = (Vector3)target.GetPosition() + target.GetRotation() * this._currentPose.FollowRelativePosition;
                    var localRotation = target.GetRotation().ToUnityQuaternion() * this._currentPose.FollowRelativeRotation;
                    var offset = localRotation * Vector3.back;
                    this.Content.TranslateTo(bodyPosition + offset * this._currentPose.FollowDistance, this.Content.FollowSmoothTime);
                    this.Content.RotateTo(target.GetRotation().ToUnityQuaternion() * this._currentPose.FollowRelativeRotation, this.Content.FollowSmoothTime);
                }
                else
                {
                    var bodyPosition = (Vector3)target.GetPosition() + this._currentPose.FollowRelativeRotation * this._currentPose.FollowRelativePosition;
                    var offset = this._currentPose.FollowRelativeRotation * Vector3.back;
                    this.Content.TranslateTo(bodyPosition + offset * this._currentPose.FollowDistance, this.Content.FollowSmoothTime);
                    this.Content.RotateTo(this._currentPose.FollowRelativeRotation, this.Content.FollowSmoothTime);
                }
            }
            else
            {
                // Look-at-only mode: the camera is only turned, toward the target plus the pose
                // offset.
                var lookAt = (Vector3)(target.GetPosition() - this.Content.GetPosition());
                if (this.Content.FollowRelativeTargetRotation)
                {
                    lookAt += target.GetRotation() * this._currentPose.FollowRelativePosition;
                }
                else
                {
                    lookAt += this._currentPose.FollowRelativePosition;
                }
                // Two cross products give an up vector perpendicular to the view direction and
                // leaning toward world up, so the camera turns without roll.
                var right = Vector3.Cross(Vector3.up, lookAt);
                var up = Vector3.Cross(lookAt, right);
                lookAt.Normalize();
                up.Normalize();
                this.Content.RotateTo(lookAt, up, this.Content.FollowSmoothTime);
            }

            // The FOV is applied every tick from the blended pose.
            this.Content.SetCameraFieldOfView(this._currentPose.FOV);
            return this;
        }

        /// <summary>
        /// Any exit target other than Follow, SideScrolling and Arena falls back to StayState.
        /// </summary>
        private FSMState _Exit()
        {
            switch (this._exitState)
            {
                case CameraFSMStateType.Follow:
                    return new FollowState(this.Content);
                case CameraFSMStateType.SideScrolling:
                    return new SideScrollingState(this.Content);
                case CameraFSMStateType.Arena:
                    return new ArenaCameraState(this.Content);
                default:
                    return new StayState(this.Content);
            }
        }

        /// <summary>
        /// Blends from the camera's follow settings to ZoomContent for To, and the reverse
        /// otherwise; both ends are reread on every call. For example, a distance of 10 going to 4
        /// at dt01 0.25 gives 8.5.
        /// </summary>
        private void _Lerp(float dt01)
        {
            float srcFollowDistance, dstFollowDistance;
            Vector3 srcFollowRelativePosition, dstFollowRelativePosition;
            Quaternion srcFollowRelativeRotation, dstFollowRelativeRotation;
            float srcFOV, dstFOV;
            bool isToZoomPos = this._direction == ZoomTargetDirection.To;
            if (isToZoomPos)
            {
                srcFollowDistance = this.Content.GetFollowDistance();
                srcFollowRelativePosition = this.Content.GetFollowRelativePosition();
                srcFollowRelativeRotation = this.Content.GetFollowRelativeRotation();
                srcFOV = this.Content.GetFOV();

                dstFollowDistance = this.Content.ZoomContent.FollowDistance;
                dstFollowRelativePosition = this.Content.ZoomContent.FollowRelativePosition;
                dstFollowRelativeRotation = this.Content.ZoomContent.FollowRelativeRotation;
                dstFOV = this.Content.ZoomContent.FOV;
            }
            else
            {
                srcFollowDistance = this.Content.ZoomContent.FollowDistance;
                srcFollowRelativePosition = this.Content.ZoomContent.FollowRelativePosition;
                srcFollowRelativeRotation = this.Content.ZoomContent.FollowRelativeRotation;
                srcFOV = this.Content.ZoomContent.FOV;

                dstFollowDistance = this.Content.GetFollowDistance();
                dstFollowRelativePosition = this.Content.GetFollowRelativePosition();
                dstFollowRelativeRotation = this.Content.GetFollowRelativeRotation();
                dstFOV = this.Content.GetFOV();
            }

            this._currentPose.FollowDistance = srcFollowDistance + (dstFollowDistance - srcFollowDistance) * dt01;
            this._currentPose.FollowRelativePosition = Vector3.Lerp(srcFollowRelativePosition, dstFollowRelativePosition, dt01);
            // Rotation uses Slerp, while distance, position and FOV use linear blends.
            this._currentPose.FollowRelativeRotation = Quaternion.Slerp(srcFollowRelativeRotation, dstFollowRelativeRotation, dt01);
            this._currentPose.FOV = Mathf.Lerp(srcFOV, dstFOV, dt01);
        }
    }
}
