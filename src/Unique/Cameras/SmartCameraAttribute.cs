/*
 * Holds a camera's follow distance, relative rotation and relative position, plus its near plane,
 * far plane and field of view, and changes each of them either at once or over a given time. A
 * setter given a smooth time above 1e-6 records the current value as the start and the request as
 * the end, then restarts that value's Counter. Tick advances every running Counter by the frame
 * time and lerps between the two ends. Near, Far and FOV forward each change to the attached
 * SmartCamera, so SetCamera must come first for the camera to receive them. SetCameraPose routes a
 * masked CameraPose into these setters or straight to the camera, and GetCameraPose copies the
 * state back.
 */
using UnityEngine;
using Client.Character;
using Metadata;

namespace Unique.Cameras
{
    class SmartCameraAttribute
    {
        /// <summary>
        /// These defaults stay in effect until InitAttribute or a setter changes them.
        /// </summary>
        private float _near=0.3f,_far=1000f,_fov=60f;
        private float _followDistance;
        private Quaternion _followRelativeRotation;
        private Vector3 _followRelativePosition;
        /// <summary>
        /// There is one Counter per animated value, and while a Counter is not exceeded, Tick keeps
        /// interpolating that value.
        /// </summary>
        private Counter _followDistanceTimer = new Counter(Mathf.Infinity);
        private Counter _followRelativeRotationTimer = new Counter(Mathf.Infinity);
        private Counter _followRelativePositionTimer = new Counter(Mathf.Infinity);
        private Counter _nearTimer = new Counter(Mathf.Infinity);
        private Counter _farTimer = new Counter(Mathf.Infinity);
        private Counter _fovTimer = new Counter(Mathf.Infinity);
        /// <summary>
        /// These hold the start and end of the transition in progress for each value, and they are
        /// read only while the matching Counter runs.
        /// </summary>
        private float _srcFollowDistance, _destFollowDistance;
        private Quaternion _srcFollowRelativeRotation, _destFollowRelativeRotation;
        private Vector3 _srcFollowRelativePosition, _destFollowRelativePosition;
        private float _srcNear, _destNear;
        private float _srcFar, _destFar;
        private float _srcFOV, _destFOV;
        /// <summary>
        /// Setting Near, Far or FOV writes the field and, when a camera is attached, pushes the
        /// value to it, so every Tick step of a transition reaches the camera.
        /// </summary>
        public float Near
        {
            get { return _near; }
            private set
            {
                _near = value;
                if (_smartCamera != null) _smartCamera.SetCameraNearClipPlane(value);
            }
        }
        public float Far
        {
            get { return _far; }
            private set {
                _far = value; 
                if (_smartCamera != null) _smartCamera.SetCameraFarClipPlane(value);
            }
        }
        public float FOV
        {
            get { return _fov; }
            private set {
                _fov = value;
                if (_smartCamera != null) _smartCamera.SetCameraFieldOfView(value);
            }
        }
        /// <summary>
        /// SetCameraPose sets these flags and GetCameraPose reads them back, but neither flag
        /// changes how Tick moves any value.
        /// </summary>
        public bool FollowRelativeTargetPosition { get; set; }
        public bool FollowRelativeTargetRotation { get; set; }
        private SmartCamera _smartCamera = null;

        /// <summary>
        /// Marks every Counter as finished, so Tick leaves all values alone until a setter starts a
        /// transition.
        /// </summary>
        public SmartCameraAttribute()
        {
            _followDistanceTimer.Exceed();
            _followRelativeRotationTimer.Exceed();
            _followRelativePositionTimer.Exceed();
            _nearTimer.Exceed();
            _farTimer.Exceed();
            _fovTimer.Exceed();
        }
        public void SetCamera(SmartCamera camera)
        {
            _smartCamera = camera;
        }
        /// <summary>
        /// Writes the backing fields directly, so unlike the setters it does not push to the camera
        /// or stop a running transition.
        /// </summary>
        public void InitAttribute(float fov,float near,float far)
        {
            _fov = fov;
            _near = near;
            _far = far;
        }

        /// <summary>
        /// Applies only the parts whose bit is set in mask, and a smoothTime at or below 1e-6
        /// applies them at once.
        /// </summary>
        public void SetCameraPose(int mask, CameraPose pose, float smoothTime)
        {
            // With HARD_FOLLOW the camera itself is driven: it follows the host leader's
            // transform, only looks at it, or stays put.
            if ((mask & (int)CameraPose.TransformMask.HARD_FOLLOW) != 0)
            {
                if (pose.followTarget)
                {
                    // In this case the POSITION and ROTATION bits stay set, so they fall through
                    // below and become the relative offset from the target.
                    FollowRelativeTargetPosition = true;
                    // Nothing is followed if no camera is attached or there is no host leader, but
                    // the flag is still set.
                    if(_smartCamera!=null && HeroManager.Instance.GetHostLeader()!=null)
                        _smartCamera.FollowTarget(HeroManager.Instance.GetHostLeader().GetSimpleTransform(), false);
                }
                else
                {
                    if (pose.lookAtTarget)
                    {
                        FollowRelativeTargetPosition = false;
                        if (_smartCamera != null && HeroManager.Instance.GetHostLeader() != null)
                            _smartCamera.FollowTarget(HeroManager.Instance.GetHostLeader().GetSimpleTransform(), false);
                    }
                    else
                    {
                        if (_smartCamera != null)
                            _smartCamera.Stay();
                    }
                    if (_smartCamera != null)
                        _smartCamera.RedefineSmoothTime(smoothTime);
                    // Position and rotation go straight to the camera here, and XOR clears each
                    // bit, which is known to be set, so the relative setters below skip it. For
                    // example, with HARD_FOLLOW, POSITION and FOV set and both pose flags false,
                    // the camera stays, moves smoothly to pose.position, and only the FOV
                    // transition starts below.
                    if ((mask & (int)CameraPose.TransformMask.POSITION) != 0)
                    {
                        if (_smartCamera != null)
                            _smartCamera.SetSmoothPosition(pose.position);
                        mask ^= (int)CameraPose.TransformMask.POSITION;
                    }
                    if ((mask & (int)CameraPose.TransformMask.ROTATION) != 0)
                    {
                        if (_smartCamera != null)
                            _smartCamera.SetSmoothRotation(pose.orientation);
                        mask ^= (int)CameraPose.TransformMask.ROTATION;
                    }
                }
            }
            
            if ((mask & (int)CameraPose.TransformMask.POSITION) != 0)
            {
                SetFollowRelativePosition(pose.position, smoothTime);
            }
            if ((mask & (int)CameraPose.TransformMask.ROTATION) != 0)
            {
                SetFollowRelativeRotation(pose.orientation,smoothTime);
            }
            // Distance, clip planes and FOV are applied no matter what the HARD_FOLLOW branch did.
            if ((mask & (int)CameraPose.TransformMask.DISTANCE) != 0)
            {
                SetFollowDistance(pose.distance,smoothTime) ;
            }
            if ((mask & (int)CameraPose.AttributeMask.FOV) != 0)
            {
                SetFOV(pose.fov, smoothTime);
            }
            if ((mask & (int)CameraPose.AttributeMask.FAR) != 0)
            {
                SetFar(pose.far, smoothTime);
            }
            if ((mask & (int)CameraPose.AttributeMask.NEAR) != 0)
            {
                SetNear(pose.near, smoothTime);
            }
        }
        /// <summary>
        /// Fills the caller's pose in place from the current values, which may be mid-transition,
        /// and it does not report any mask.
        /// </summary>
        public void GetCameraPose(CameraPose pose)
        {
            pose.position = GetFollowRelativePosition();
            pose.orientation=GetFollowRelativeRotation();
            pose.distance=GetFollowDistance();
            pose.fov=FOV;
            pose.far=Far;
            pose.near=Near;
            bool isFollow = _smartCamera!=null? _smartCamera.IsFollowTarget():false;
            // followTarget reports either follow mode, while lookAtTarget reports only whether the
            // camera is following a target.
            pose.followTarget = FollowRelativeTargetPosition||isFollow;
            pose.lookAtTarget = isFollow;
        }
        #region Set/Get relative position/rotation/distance, and start tick smoothly
        public float GetFollowDistance()
        {
            return _followDistance;
        }
        public Vector3 GetFollowRelativePosition()
        {
            return _followRelativePosition;
        }
        public Quaternion GetFollowRelativeRotation()
        {
            return _followRelativeRotation;
        }
        /// <summary>
        /// An immediate set also exceeds the Counter, which cancels any running transition that
        /// would otherwise overwrite the new value on the next Tick.
        /// </summary>
        public void SetFollowDistance(float distance, float smoothTime)
        {
            if (smoothTime <= 1e-6f)
            {
                _followDistance = distance;
                _followDistanceTimer.Exceed();
            }
            else
            {
                // The start is the current value, so a new request made during a transition
                // continues from wherever the last one had reached.
                _srcFollowDistance = GetFollowDistance();
                _destFollowDistance = distance;
                _followDistanceTimer.Redefine(smoothTime);
            }
        }
        public void SetFollowRelativePosition(Vector3 pos,float smoothTime)
        {
            if (smoothTime <= 1e-6f)
            {
                _followRelativePosition = pos;
                _followRelativePositionTimer.Exceed();
            }
            else
            {
                _srcFollowRelativePosition = _followRelativePosition;
                _destFollowRelativePosition = pos;
                _followRelativePositionTimer.Redefine(smoothTime);
            }
        }
        public void SetFollowRelativeRotation(Quaternion quat, float smoothTime)
        {
            if (smoothTime <= 1e-6f)
            {
                _followRelativeRotation = quat;
                _followRelativeRotationTimer.Exceed();
            }
            else
            {
                _srcFollowRelativeRotation = GetFollowRelativeRotation();
                _destFollowRelativeRotation = quat;
                _followRelativeRotationTimer.Redefine(smoothTime);
            }
        }

        /// <summary>
        /// Near, Far and FOV go through their properties, so an immediate set reaches the camera at
        /// once.
        /// </summary>
        public void SetNear(float value, float smoothTime)
        {
            if (smoothTime <= 1e-6f)
            {
                Near = value;
                _nearTimer.Exceed();
            }
            else
            {
                _srcNear = Near;
                _destNear = value;
                _nearTimer.Redefine(smoothTime);
            }
        }
        public void SetFar(float value, float smoothTime)
        {
            if (smoothTime <= 1e-6f)
            {
                Far = value;
                _farTimer.Exceed();
            }
            else
            {
                _srcFar = Far;
                _destFar = value;
                _farTimer.Redefine(smoothTime);
            }
        }
        public void SetFOV(float value, float smoothTime)
        {
            if (smoothTime <= 1e-6f)
            {
                FOV = value;
                _fovTimer.Exceed();
            }
            else
            {
                _srcFOV = FOV;
                _destFOV = value;
                _fovTimer.Redefine(smoothTime);
            }
        }
        #endregion

        #region Tick attribute each frame
        /// <summary>
        /// Call once per frame with the elapsed time, and values whose Counter is exceeded are left
        /// as they are.
        /// </summary>
        public void Tick(float deltaTime)
        {
            _TickFollowDistance(deltaTime);
            _TickFollowRelativeRotation(deltaTime);
            _TickFollowRelativePosition(deltaTime);
            _TickFarClipPlane(deltaTime);//最后Tick FarClipPlane和FOV，处理可能会偏移相机的参数
            _TickNearClipPlane(deltaTime);//FarClipPlane,NearClipPlane的优先级低
            _TickFOV(deltaTime);
        }
        /// <summary>
        /// For example, going from 5 to 10 with a CurrentNormalized of 0.5 gives Mathf.Lerp(5, 10,
        /// 0.5) = 7.5, and because Mathf.Lerp clamps its factor to 0..1, an overshoot still ends at
        /// 10.
        /// </summary>
        private void _TickFollowDistance(float deltaTime)
        {
            if (_followDistanceTimer.IsNotExceed())
            {
                _followDistanceTimer.Increase(deltaTime);
                _followDistance = Mathf.Lerp(_srcFollowDistance, _destFollowDistance, _followDistanceTimer.CurrentNormalized);
            }
        }
		private void _TickFollowRelativeRotation(float deltaTime)
		{
            if (_followRelativeRotationTimer.IsNotExceed())
            {
                _followRelativeRotationTimer.Increase(deltaTime);
                // Quaternion.Lerp interpolates componentwise, clamps its factor and normalizes the
                // result.
                _followRelativeRotation = Quaternion.Lerp(_srcFollowRelativeRotation, _destFollowRelativeRotation, _followRelativeRotationTimer.CurrentNormalized);
            }
		}
        private void _TickFollowRelativePosition(float deltaTime)
        {
            if (_followRelativePositionTimer.IsNotExceed())
            {
                _followRelativePositionTimer.Increase(deltaTime);
                _followRelativePosition= Vector3.Lerp(_srcFollowRelativePosition, _destFollowRelativePosition, _followRelativePositionTimer.CurrentNormalized);
            }
        }

        private void _TickFarClipPlane(float deltaTime)
        {
            if (_farTimer.IsNotExceed())
            {
                _farTimer.Increase(deltaTime);
                // Assigning through Far sends each intermediate value to the camera on every frame
                // of the transition.
                Far= Mathf.Lerp(_srcFar, _destFar, _farTimer.CurrentNormalized);
            }
        }
        private void _TickNearClipPlane(float deltaTime)
        {
            if (_nearTimer.IsNotExceed())
            {
                _nearTimer.Increase(deltaTime);
                Near = Mathf.Lerp(_srcNear, _destNear, _nearTimer.CurrentNormalized);
            }
        }
        private void _TickFOV(float deltaTime)
        {
            if (_fovTimer.IsNotExceed())
            {
                _fovTimer.Increase(deltaTime);
                 FOV= Mathf.Lerp(_srcFOV, _destFOV, _fovTimer.CurrentNormalized);
            }
        }
        #endregion
    }
}
