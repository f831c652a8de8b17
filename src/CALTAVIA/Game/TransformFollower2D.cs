/*
 * Keeps a 2D UI element over a target in the 3D scene. It projects the target position through the
 * main 3D camera, then back through the UI camera that renders the follower's layer. Init binds
 * follower, target, offset and scale limits, optionally with a reference object and maximum
 * distance, and resolves the UI camera once. LateTick must then run each frame after scene
 * movement to reposition the follower, parking it aside whenever it cannot be placed. Clear drops
 * the references.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class TransformFollower2D
    {
        private ITransformObject _target;
        private Vector3 _offset;
        private Transform _transform;
        private Camera _uiCamera;
        private bool _perspective;
        private float _maxScaleSize;
        private float _minScaleSize;

        private ITransformObject _reference;
        /// <summary>
        /// Defaults to float.MaxValue, so the distance limit is effectively off until the reference
        /// overload of Init sets it.
        /// </summary>
        private float _maxDistance = float.MaxValue;

        public void Init(Transform follower, ITransformObject target, Vector3 offset, bool isPerspective = false, float maxScaleSize = 1f, float minScaleSize = 0.5f)
        {
            _transform = follower;
            _target = target;
            _offset = offset;
            _perspective = isPerspective;
            _maxScaleSize = maxScaleSize;
            _minScaleSize = minScaleSize;
            _reference = null;
            _uiCamera = null;
            if (null != follower) {
                // The UI camera is the one UICamera reports for the follower's layer. If none is
                // found, _uiCamera stays null and every LateTick parks the follower.
                var uiCam = UICamera.FindCameraForLayer(follower.gameObject.layer);
                if (null != uiCam) 
                    _uiCamera = uiCam.GetComponent<Camera>();
            }
            _perspective = isPerspective;
        }

        public void Init(Transform follower, ITransformObject target, ITransformObject reference, float maxDis, Vector3 offset, bool isPerspective = false, float maxScaleSize = 1f, float minScaleSize = 0.5f)
        {
            _transform = follower;
            _target = target;
            _reference = reference;
            _offset = offset;
            _perspective = isPerspective;
            _maxScaleSize = maxScaleSize;
            _minScaleSize = minScaleSize;
            _maxDistance = maxDis;
            _uiCamera = null;
            if (null != follower) {
                var uiCam = UICamera.FindCameraForLayer(follower.gameObject.layer);
                if (null != uiCam)
                    _uiCamera = uiCam.GetComponent<Camera>();
                else{
                    LogMan.Warning("Follower2D can't find ui camera,folloer's layer is{0}!",follower.gameObject.layer);
                }
            }
            _perspective = isPerspective;
        }

        public void LateTick()
        {
            if (null == _transform)
                return;

            var mainCamera = Singleton<Global3DCameraMan>.Instance.GetCamera();
            if (null == _target || null == mainCamera || null == _uiCamera || _target.IsDestroyed)
            {
                if (null == mainCamera)
                    LogMan.Warning("Follower2D mainCamera is null!");
                if (null == _uiCamera)
                    LogMan.Warning("Follower2D _uiCamera is null!");

                _MoveToInvisiblePlace();
                return;
            }

            // The distance limit applies only with a live reference and a non-zero maximum; a
            // maximum of zero disables it.
            if (_reference != null && !_reference.IsDestroyed && !ExtendedFloat.IsZero(_maxDistance))
            {
                if (Vector3.Distance(_target.GetPosition(), _reference.GetPosition()) > _maxDistance)
                {
                    _MoveToInvisiblePlace();
                    return;
                }
            }

            Vector3 targetPos = _target.GetPosition();
            Vector3 worldPos = targetPos + _offset;
            Vector3 sPos = mainCamera.WorldToScreenPoint(worldPos);

            // Negative depth from WorldToScreenPoint means the point is behind the main camera, so
            // the follower is parked instead of drawn at a mirrored position.
            if (sPos.z < 0)
            {
                _MoveToInvisiblePlace();
                return;
            }
            // Depth is dropped so the UI camera maps only the screen x and y into its own world
            // space.
            sPos.z = 0;

            var t_pos = _uiCamera.ScreenToWorldPoint(sPos);
            _transform.position = t_pos;
            if (_perspective)
            {
                // Perspective scale is the viewport length of a 0.8-unit vertical segment at the
                // target, times 10, clamped to the scale limits. With the defaults, a segment
                // spanning 0.07 of the viewport gives 0.7, while 0.03 gives 0.3 and clamps to 0.5.
                var pos1 = mainCamera.WorldToViewportPoint(worldPos);
                var pos2 = mainCamera.WorldToViewportPoint(worldPos + new Vector3(0, 0.8f, 0));
                pos1.z = 0;
                pos2.z = 0;
                var distance = (pos1 - pos2).magnitude;
                distance *= 10f;
                distance = Mathf.Clamp(distance, _minScaleSize, _maxScaleSize);
                _transform.localScale = new Vector3(distance, distance, distance);
            }
        }
        
        public void Clear () {
            _transform = null;
            _target = null;
            _offset = Vector3.zero;
            _uiCamera = null;
        }

        private void _MoveToInvisiblePlace()
        {
            // Parks the follower at world x = -10 instead of disabling it, so it stays active and
            // reappears on the next successful tick.
            _transform.position = new Vector3(-10, 0, 0);
        }

        public Transform Trans
        {
            get { return _transform; }
        }

        /// <summary>
        /// 跟随的目标
        /// </summary>
        public ITransformObject Target
        {
            get
            {
                return _target;
            }
        }
    }
}
