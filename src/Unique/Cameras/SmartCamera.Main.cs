/*
 * Controls the game camera through a single root object that owns the engine Camera as a child.
 * Positioning, shake and screen effects all meet on this one object. Each Tick advances the
 * smoothed attributes, lets the current CameraFSM state move the root, runs the base tick, then
 * writes the summed shake offset into the child camera's local position. Shake therefore rides on
 * top of whatever the states do. Follow commands set the target and then feed an event to the FSM.
 * Screen effect values are stored here, and two of them have push/pop stacks so callers can
 * restore earlier settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Client.Character;
using Metadata;

namespace Unique.Cameras
{
    /// <summary>
    /// The game's camera controller: a root object the states of its CameraFSM move after a
    /// follow target (offsets, distance, smoothing), carrying the engine Camera as a child, with
    /// shake (damping), a cull-distance second camera and the screen effect settings.
    /// </summary>
    public class SmartCamera : TransformObject
    {
        public const string UI_BLACK = "UI/UI_Black";

        /// <summary>
        /// Created on first access to Instance. Init runs after the constructor because it passes
        /// this object to the attribute and the FSM.
        /// </summary>
        private static SmartCamera _instance;

        public static SmartCamera Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SmartCamera();
                    _instance.Init();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Raised before Visible changes; a handler may cancel the change.
        /// </summary>
        public event Action<object, SetCameraEnabledEventArgs> SetCameraEnabled;

        private Camera _camera;
        private Camera _secondCamera;
        private CameraFSM _fsm;
        /// <summary>
        /// Holds FOV, the clip planes and the follow distance and offsets, and smooths changes to
        /// them over time. Tick advances it before the FSM runs.
        /// </summary>
        private SmartCameraAttribute _attribute = new SmartCameraAttribute();
        private ITransformObject _followTarget;
        private bool _visible = true;
        private float _smoothTime;
        private CALTAVIA.Unity.Curve _smoothCurve;
        private bool _alongFixedAxis;
        /// <summary>
        /// While _alongFixedAxis is set, follow targets are projected onto the line through
        /// _fixedAxisOrigin along this unit direction.
        /// </summary>
        private Vector3 _fixedAxisOrigin, _fixedAxisDirection;

        private DampingStruct _damping = new DampingStruct();
        /// <summary>
        /// Extra shakes keyed by DampingKey, summed with the main shake every tick.
        /// </summary>
        private List<DampingStruct> _additionDampings = new List<DampingStruct>();
        /// <summary>
        /// The shake offset last computed. SetCamera applies it at once so a newly attached camera
        /// does not jump.
        /// </summary>
        private Vector3 _shakeOffset;

        private float _grayScale;
        private Color _overlay = Color.clear;
        private Stack<Color> _overlayStack = new Stack<Color>();
        private bool _colorCorrectionEnabled;
        private Vector2 _radialBlurCenter;
        private float _radialBlurAmount;
        private Color _negativeColor = Color.clear;
        private float _invert;
        private bool _darken;
        private bool _uiOverlayCamera;
        private BloomMetadata _bloom = new BloomMetadata();
        private Stack<BloomMetadata> _bloomStack = new Stack<BloomMetadata>();

        public bool CheckSceneCollision { get; set; }
        public float FollowSmoothTime { get; set; }
        public ZoomPose ZoomContent { get; private set; }
        public float AudioListenerOffset { get; set; }
        public bool CullModeEnable { get; private set; }
        public CameraFSM FSM { get { return _fsm; } }

        public float DampingFactor { get { return _damping.DampingFactor; } set { _damping.DampingFactor = value; } }
        public float DampingAmplitude { get { return _damping.DampingAmplitude; } set { _damping.DampingAmplitude = value; } }
        public float DampingFrequency { get { return _damping.DampingFrequency; } set { _damping.DampingFrequency = value; } }
        public Vector3 DampingDirection { get { return _damping.DampingDirection; } set { _damping.DampingDirection = value; } }
        public bool DampingRandom { get { return _damping.DampingRandom; } set { _damping.DampingRandom = value; } }

        public bool IsDamping
        {
            // True while the main timer or any keyed timer has not run out.
            get { return _damping.DampingTimer.IsNotExceed() || _additionDampings.Exists(d => d.DampingTimer.IsNotExceed()); }
        }

        public bool FollowRelativeTargetPosition
        {
            get { return _attribute.FollowRelativeTargetPosition; }
            set { _attribute.FollowRelativeTargetPosition = value; }
        }

        public bool FollowRelativeTargetRotation
        {
            get { return _attribute.FollowRelativeTargetRotation; }
            set { _attribute.FollowRelativeTargetRotation = value; }
        }

        public Color BackgroundColor
        {
            get { return _camera != null ? _camera.backgroundColor : Color.black; }
            set { if (_camera != null) _camera.backgroundColor = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                var args = new SetCameraEnabledEventArgs(value);
                if (SetCameraEnabled != null) SetCameraEnabled(this, args);
                if (args.Cancel) return;
                _visible = value;
                if (_camera != null) _camera.enabled = value;
                // The second camera is only shown while cull mode is on.
                if (_secondCamera != null) _secondCamera.enabled = value && CullModeEnable;
            }
        }

        public SmartCamera() : base(new GameObject("SmartCamera"))
        {
            // The main shake timer starts exceeded, so there is no shake until one is requested.
            _damping.DampingTimer.Exceed();
        }

        public void Init()
        {
            _attribute.SetCamera(this);
            _fsm = new CameraFSM(this);
            _fsm.Reset();
            // Camera.main is adopted only when no camera has been set yet.
            if (_camera == null && Camera.main != null) SetCamera(Camera.main);
        }

        public void InitImageEffectsInternal()
        {
            ResetColorCorrection();
            ResetRadialBlur();
            ResetNegativeColor();
            ResetInvertColor();
            _darken = false;
            _bloom = new BloomMetadata();
        }

        public void DestroyResourceResidue()
        {
            _overlayStack.Clear();
            _bloomStack.Clear();
            InitImageEffectsInternal();
        }

        #region Engine camera
        public void SetCamera(Camera camera)
        {
            _camera = camera;
            if (camera == null) return;
            // The camera becomes a child at the current shake offset with identity local rotation.
            // The root's rotation therefore decides where it points.
            AttachChild(camera.transform);
            camera.transform.localPosition = _shakeOffset;
            camera.transform.localRotation = Quaternion.identity;
            // The attribute is seeded from the camera's own FOV and clip planes, so later
            // smoothing starts from them.
            _attribute.InitAttribute(camera.fieldOfView, camera.nearClipPlane, camera.farClipPlane);
            camera.enabled = _visible;
        }

        public Camera GetCamera()
        {
            return _camera;
        }

        public void SetCameraNearClipPlane(float value)
        {
            if (_camera != null) _camera.nearClipPlane = value;
        }

        public void SetCameraFarClipPlane(float value)
        {
            // In cull mode the main camera's far plane holds the cull distance, so only the second
            // camera takes the new far value.
            if (_camera != null && !CullModeEnable) _camera.farClipPlane = value;
            if (_secondCamera != null) _secondCamera.farClipPlane = value;
        }

        public void SetCameraFieldOfView(float value)
        {
            if (_camera != null) _camera.fieldOfView = value;
            if (_secondCamera != null) _secondCamera.fieldOfView = value;
        }

        /// <summary>
        /// These conversions require a camera to be set. Unlike IsInView, they do not check for
        /// one.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return _camera.ScreenPointToRay(position);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return _camera.ScreenToWorldPoint(position);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return _camera.WorldToViewportPoint(position);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return _camera.WorldToScreenPoint(position);
        }

        public bool IsInView(Vector3 position)
        {
            if (_camera == null) return false;
            var v = _camera.WorldToViewportPoint(position);
            // Viewport x and y in [0,1] cover the screen, and z > 0 means the point is in front of
            // the camera.
            return v.z > 0f && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f;
        }

        public bool PointIsVisble(Vector3 position)
        {
            return _visible && IsInView(position);
        }

        /// <summary>
        /// True when the first point stands between the camera and the second one on screen, i.e.
        /// nearer the camera and on the same spot of the view.
        /// </summary>
        public bool IsStealingShow(Vector3 position, Vector3 target)
        {
            if (_camera == null) return false;
            var a = _camera.WorldToViewportPoint(position);
            var b = _camera.WorldToViewportPoint(target);
            // For example, a=(0.5,0.5,3) and b=(0.55,0.5,10) are 0.05 apart in the viewport and a
            // is nearer, so the result is true.
            return a.z > 0f && a.z < b.z && (new Vector2(a.x, a.y) - new Vector2(b.x, b.y)).magnitude < 0.1f;
        }

        /// <summary>
        /// Cull mode: the main camera draws up to distance, a second camera behind it the rest.
        /// </summary>
        public void ActiveSecondCamera(float distance)
        {
            if (_camera == null) return;
            if (_secondCamera == null)
            {
                var go = new GameObject("SecondCamera");
                _secondCamera = go.AddComponent<Camera>();
                AttachChild(go.transform);
            }
            // The lower depth makes the second camera render first, so the main camera draws over
            // it. For example, with distance 50 and far 500, the second camera covers 50..500 and
            // the main camera covers up to 50.
            _secondCamera.depth = _camera.depth - 1;
            _secondCamera.fieldOfView = _camera.fieldOfView;
            _secondCamera.farClipPlane = GetFar();
            CullModeEnable = true;
            _secondCamera.enabled = _visible;
            ResetSecondCameraDistance(distance);
        }

        public void DeactiveSecondCamera()
        {
            CullModeEnable = false;
            if (_secondCamera != null) _secondCamera.enabled = false;
            // Restores the main camera's far plane from the attribute value.
            if (_camera != null) _camera.farClipPlane = GetFar();
        }

        public void ResetSecondCameraDistance(float distance)
        {
            // Nothing happens outside cull mode, so ActiveSecondCamera has to run first.
            if (!CullModeEnable) return;
            _camera.farClipPlane = distance;
            _secondCamera.nearClipPlane = distance;
        }

        public void ShowUIOverlayCamera(bool show)
        {
            _uiOverlayCamera = show;
        }
        #endregion

        #region Screen effects
        public void SetColorCorrectionGrayScale(float grayScale)
        {
            _grayScale = grayScale;
        }

        public void PushColorCorrectionOverlay()
        {
            _overlayStack.Push(_overlay);
        }

        public void PopColorCorrectionOverlay()
        {
            // Popping an empty stack keeps the current value.
            if (_overlayStack.Count > 0) _overlay = _overlayStack.Pop();
        }

        public void SetColorCorrectionOverlay(Color color)
        {
            _overlay = color;
        }

        public void EnableColorCorrection(bool enable)
        {
            _colorCorrectionEnabled = enable;
        }

        public void ResetColorCorrection()
        {
            _grayScale = 0f;
            _overlay = Color.clear;
            _colorCorrectionEnabled = false;
        }

        public void RadialBlur(Vector2 center, float amount)
        {
            _radialBlurCenter = center;
            _radialBlurAmount = amount;
        }

        public float GetRadialBlurAmount()
        {
            return _radialBlurAmount;
        }

        public void ResetRadialBlur()
        {
            _radialBlurAmount = 0f;
        }

        public void NegativeColor(Color color)
        {
            _negativeColor = color;
        }

        public void ResetNegativeColor()
        {
            _negativeColor = Color.clear;
        }

        public void InvertColor(float amount)
        {
            _invert = amount;
        }

        public void ResetInvertColor()
        {
            _invert = 0f;
        }

        public void SetDarken(bool darken)
        {
            _darken = darken;
        }

        public void PushBloomData()
        {
            _bloomStack.Push(_bloom);
        }

        public void PopBloomData()
        {
            if (_bloomStack.Count > 0) _bloom = _bloomStack.Pop();
        }

        public void SetBloom(BloomMetadata data)
        {
            // A null value is ignored, which keeps the current bloom settings.
            if (data != null) _bloom = data;
        }

        public void EnableBloom(bool enable)
        {
            // A new object is built instead of changing the current one, so settings already
            // pushed on _bloomStack stay as they were.
            _bloom = new BloomMetadata { enable = enable, threshold = _bloom.threshold, lowAngle = _bloom.lowAngle, highAngle = _bloom.highAngle };
        }
        #endregion

        #region Tick
        public override void Tick(float deltaTime)
        {
            _attribute.Tick(deltaTime);
            if (_fsm != null) _fsm.Tick(deltaTime);
            base.Tick(deltaTime);
            // Shake runs last, so it is applied as a local offset on top of the position just
            // reached.
            _TickDamping(deltaTime);
        }

        public void UpdateTransformImmediately()
        {
            var target = GetFollowTarget();
            if (target != null && !target.IsDestroyed && IsFollowTarget())
            {
                // A smooth time of 0 and a zero base tick snap the camera to its follow pose. This
                // only happens while following, meaning outside the Stay state.
                _Follow(target.GetPosition(), target.GetRotation().ToQuaternion(), GetFollowDistance(), 0f);
            }
            base.Tick(0f);
        }

        /// <summary>
        /// Places the camera after a target: the relative position and rotation are taken in the
        /// target's frame when FollowRelativeTargetRotation is set; without
        /// FollowRelativeTargetPosition the camera only turns to look at the target.
        /// </summary>
        public void TickFollowTarget(float deltaTime, Vector3 targetPosition, Quaternion targetRotation, float distance)
        {
            if (_alongFixedAxis)
            {
                // The target is projected onto the axis. For example, origin (0,0,0), direction
                // (1,0,0) and target (3,2,5) give (3,0,0).
                targetPosition = _fixedAxisOrigin + _fixedAxisDirection * Vector3.Dot(targetPosition - _fixedAxisOrigin, _fixedAxisDirection);
            }
            _Follow(targetPosition, targetRotation, distance, FollowSmoothTime);
        }

        private void _Follow(Vector3 targetPosition, Quaternion targetRotation, float distance, float smoothTime)
        {
            var relativeRotation = FollowRelativeTargetRotation ? targetRotation * GetFollowRelativeRotation() : GetFollowRelativeRotation();
            var bodyPosition = targetPosition + (FollowRelativeTargetRotation ? targetRotation * GetFollowRelativePosition() : GetFollowRelativePosition());
            if (FollowRelativeTargetPosition)
            {
                // The camera is placed distance units behind the body point along
                // relativeRotation. For example, identity rotation, body (0,2,0) and distance 10
                // give (0,2,-10).
                TranslateTo(bodyPosition + relativeRotation * Vector3.back * distance, smoothTime);
                RotateTo(relativeRotation, smoothTime);
            }
            else
            {
                var lookAt = bodyPosition - (Vector3)GetPosition();
                // Turning is skipped when the camera is within about 0.001 of the point, where the
                // look direction is undefined.
                if (lookAt.sqrMagnitude > 1e-6f) RotateTo(Quaternion.LookRotation(lookAt, Vector3.up), smoothTime);
            }
        }

        public void FollowTargetAlongFixedAxis(bool enable, Vector3 origin, Vector3 direction)
        {
            _alongFixedAxis = enable;
            _fixedAxisOrigin = origin;
            // Normalizing makes the Dot product in TickFollowTarget a length along the axis.
            _fixedAxisDirection = direction.normalized;
        }
        #endregion

        #region Damping
        public void Damping()
        {
            // Restarts the main shake with its current factor, amplitude, frequency and direction.
            _damping.DampingTimer.Reset();
        }

        public void Damping(float factor, float amplitude, float frequency, Vector3 direction, float time, bool random)
        {
            _SetDamping(_damping, factor, amplitude, frequency, direction, time, random);
        }

        /// <summary>
        /// A shake kept apart by key, added on top of the main one; the same key does not shake
        /// again before its cd has run out.
        /// </summary>
        public void AdditionDamping(int key, float factor, float amplitude, float frequency, Vector3 direction, float time, bool random, float cd)
        {
            // The first call with a key creates its entry. Later calls are ignored until that
            // key's cooldown runs out, and each call that does shake restarts the cooldown.
            var damping = _additionDampings.Find(d => d.DampingKey == key);
            if (damping == null)
            {
                damping = new DampingStruct { DampingKey = key };
                _additionDampings.Add(damping);
            }
            else if (damping.DampingCD.IsNotExceed())
            {
                return;
            }
            _SetDamping(damping, factor, amplitude, frequency, direction, time, random);
            damping.DampingCD.Redefine(cd);
        }

        private static void _SetDamping(DampingStruct damping, float factor, float amplitude, float frequency, Vector3 direction, float time, bool random)
        {
            damping.DampingFactor = factor;
            damping.DampingAmplitude = amplitude;
            damping.DampingFrequency = frequency;
            damping.DampingDirection = direction;
            damping.DampingRandom = random;
            damping.DampingTimer.Redefine(time);
        }

        public void _TickDamping(float deltaTime)
        {
            // The main shake replaces the offset and keyed shakes add to it. Every keyed cooldown
            // advances each tick, even when that shake has ended.
            _shakeOffset = _Shake(_damping, deltaTime);
            foreach (var damping in _additionDampings)
            {
                _shakeOffset += _Shake(damping, deltaTime);
                damping.DampingCD.Increase(deltaTime);
            }
            if (_camera != null) _camera.transform.localPosition = _shakeOffset;
        }

        /// <summary>
        /// A sine along the direction (or a random one) at the frequency, its amplitude dying
        /// away as exp(-factor * t).
        /// </summary>
        private static Vector3 _Shake(DampingStruct damping, float deltaTime)
        {
            // Once its time runs out a shake contributes nothing. The timer is advanced before
            // sampling, so t already includes this frame.
            if (damping.DampingTimer.IsExceed()) return Vector3.zero;
            damping.DampingTimer.Increase(deltaTime);
            float t = damping.DampingTimer.Current;
            var direction = damping.DampingRandom ? UnityEngine.Random.insideUnitSphere.normalized : damping.DampingDirection.normalized;
            // For example, amplitude 1, factor 2, frequency 5 and t 0.05 give sin(pi/2)=1 times
            // exp(-0.1), which is about 0.905. A random shake picks a new direction every frame.
            return direction * damping.DampingAmplitude * Mathf.Exp(-damping.DampingFactor * t) * Mathf.Sin(2f * Mathf.PI * damping.DampingFrequency * t);
        }
        #endregion

        #region States
        public bool Stay()
        {
            return _fsm.Input(new StayEvent());
        }

        public ITransformObject GetFollowTarget()
        {
            return _followTarget;
        }

        public void SetFollowTarget(ITransformObject target)
        {
            _followTarget = target;
        }

        public bool IsFollowTarget()
        {
            // A target left in place during Stay does not count as following.
            return _followTarget != null && _fsm.CurrentStateType != CameraFSMStateType.Stay;
        }

        public void FollowHostLeader(bool immediately = false)
        {
            var leader = HeroManager.Instance.GetHostLeader();
            if (leader != null) FollowTarget(leader.GetSimpleTransform(), immediately);
        }

        public void FollowTarget(ITransformObject target, bool immediately)
        {
            _followTarget = target;
            _fsm.Input(new FollowEvent());
            // The event goes in first, so the snap uses the follow state's settings.
            if (immediately) UpdateTransformImmediately();
        }

        public void DelayedFollowTarget(ITransformObject target, float delayTime, float smoothTime)
        {
            _followTarget = target;
            _fsm.Input(new DelayedFollowEvent(delayTime, smoothTime));
        }

        public void SideScrolling(ITransformObject target)
        {
            _followTarget = target;
            _fsm.Input(new SideScrollingEvent());
        }

        public void Zoom(ZoomPose pose, float time, bool autoExit)
        {
            ZoomContent = pose;
            _fsm.Input(new ZoomEvent(time, autoExit));
        }

        public void ZoomExit()
        {
            _fsm.Input(new ZoomExitEvent());
        }

        public bool ChangeZoomDirection(ZoomTargetDirection direction, float time, bool autoExit = false)
        {
            // Only works in the Zoom state. In any other state it returns false without sending
            // the event.
            if (_fsm.CurrentStateType != CameraFSMStateType.Zoom) return false;
            _fsm.Input(new ZoomDirectionEvent(direction, time, autoExit));
            return true;
        }
        #endregion

        #region Attributes
        public void SetFOV(float value, float smoothTime) { _attribute.SetFOV(value, smoothTime); }
        public float GetFOV() { return _attribute.FOV; }
        public void SetNear(float value, float smoothTime) { _attribute.SetNear(value, smoothTime); }
        public float GetNear() { return _attribute.Near; }
        public void SetFar(float value, float smoothTime) { _attribute.SetFar(value, smoothTime); }
        public float GetFar() { return _attribute.Far; }
        public float GetFollowDistance() { return _attribute.GetFollowDistance(); }
        public Vector3 GetFollowRelativePosition() { return _attribute.GetFollowRelativePosition(); }
        public Quaternion GetFollowRelativeRotation() { return _attribute.GetFollowRelativeRotation(); }
        public void SetFollowDistance(float distance, float smoothTime = 0f) { _attribute.SetFollowDistance(distance, smoothTime); }
        public void SetFollowRelativePosition(Vector3 position, float smoothTime = 0f) { _attribute.SetFollowRelativePosition(position, smoothTime); }
        public void SetFollowRelativeRotation(Quaternion rotation, float smoothTime = 0f) { _attribute.SetFollowRelativeRotation(rotation, smoothTime); }
        public void SetCameraPose(int mask, CameraPose pose, float smoothTime) { _attribute.SetCameraPose(mask, pose, smoothTime); }
        public void GetCameraPose(CameraPose pose) { _attribute.GetCameraPose(pose); }

        public void RedefineSmoothTime(float smoothTime)
        {
            // This is the smoothing time used by SetSmoothPosition and SetSmoothRotation.
            _smoothTime = smoothTime;
        }

        public void SetSmoothPosition(Vector3 position)
        {
            TranslateTo(position, _smoothTime);
        }

        public void SetSmoothRotation(Quaternion rotation)
        {
            RotateTo(rotation, _smoothTime);
        }

        public void SetSmoothCurve(CALTAVIA.Unity.Curve curve)
        {
            _smoothCurve = curve;
        }

        /// <summary>
        /// Takes a stage's camera settings: clip planes, FOV, follow distance and offsets.
        /// </summary>
        public void RefreshStageCamera(CameraMetadata data)
        {
            if (data == null) return;
            SetNear(data.near, 0f);
            SetFar(data.far, 0f);
            SetFOV(data.fov, 0f);
            SetFollowDistance(data.CameraDistance);
            SetFollowRelativePosition(data.CameraOffsetPosition);
            // Only pitch and yaw come from the stage, and roll is always 0.
            SetFollowRelativeRotation(Quaternion.Euler(data.CameraOffsetRotation.x, data.CameraOffsetRotation.y, 0f));
        }
        #endregion
    }
}
