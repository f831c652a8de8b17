/*
 * Scales particle effects with their hierarchy. When a particle system's lossy scale changes, its
 * speeds, sizes, gravity, renderer values and trail widths are set from recorded originals times a
 * factor taken from lossy x. RebuildSerializationData builds one serialized ScaleItem per
 * ParticleSystem, and each item records its originals on first use. After an enable, Update calls
 * UpdateScale every frame, since _needUpdateScale is only ever set here. Most values scale
 * linearly with x, while Stretch-mode speed, length scale and velocity scale use atan(x)/atan(1).
 * That factor is 1 at x 1, about 1.41 at x 2, and stays below 2.
 */
using System;
using UnityEngine;

namespace Unique.Scripts
{
    public class MBParticleScaler : MonoBehaviour
    {
        private bool _needUpdateScale = false;
        /// <summary>
        /// True while the last applied lossy scale was not one, so a return to one is still applied
        /// once.
        /// </summary>
        private bool _scaled;

        private Transform _transform;

        [Serializable]
        private class ScaleItem
        {
            [SerializeField]
            private ParticleSystem _particleSystem;
            [SerializeField]
            private ParticleSystemRenderer _particleRenderer;
            [SerializeField]
            private TrailRenderer _trailRenderer;

            [SerializeField]
            private Transform _transform;

            private float _startSpeed;
            private float _startSize;

            private float _gravityModifier;

            private float _velocityScale;
            private float _maxParticleSize;
            private float _cameraVelocityScale;
            private float _lengthScale;

            private float _startWidth;
            private float _endWidth;

            /// <summary>
            /// Starts at zero, so the first positive lossy scale always counts as a change.
            /// </summary>
            private Vector3 _lastScaleFactor;
            /// <summary>
            /// Equals 4/pi, about 1.273, so multiplying by atan(x) gives a factor of 1 at x 1.
            /// </summary>
            private float _inversedAtan1;

            private bool _isInit;

            public ScaleItem(ParticleSystem particleSystem)
            {
                _particleSystem = particleSystem;
                _particleRenderer = particleSystem.GetComponent<ParticleSystemRenderer>();
                _trailRenderer = particleSystem.GetComponent<TrailRenderer>();
                _transform = particleSystem.transform;
            }

            /// <summary>
            /// Runs on the first UpdateScale or ResetScale; _isInit is not serialized, so a
            /// deserialized item records its values again.
            /// </summary>
            private void LazyInit()
            {
                if (_isInit)
                    return;

                _isInit = true;

                if (_particleSystem != null)
                {
                    _startSpeed = _particleSystem.startSpeed;
                    _startSize = _particleSystem.startSize;
                    _gravityModifier = _particleSystem.gravityModifier;
                }

                if (_particleRenderer != null)
                {
                    _velocityScale = _particleRenderer.velocityScale;
                    _maxParticleSize = _particleRenderer.maxParticleSize;
                    _cameraVelocityScale = _particleRenderer.cameraVelocityScale;
                    _lengthScale = _particleRenderer.lengthScale;
                }

                if (_trailRenderer != null)
                {
                    _startWidth = _trailRenderer.startWidth;
                    _endWidth = _trailRenderer.endWidth;
                }
                else
                {
                    _startWidth = 0f;
                    _endWidth = 0f;
                }

                _lastScaleFactor = Vector3.zero;
                _inversedAtan1 = 1f / Mathf.Atan(1f);
            }

            public bool UpdateScale()
            {
                this.LazyInit();

                if (_transform != null)
                {
                    Vector3 scaleFactor = _transform.lossyScale;

                    // Work happens only when lossy scale differs from the last applied one and all
                    // components are positive.
                    if (_lastScaleFactor != scaleFactor && scaleFactor.x > 0 && scaleFactor.y > 0 && scaleFactor.z > 0)
                    {
                        _ScaleParticleSystem(scaleFactor);
                        _ScaleParticleSystemRenderer(scaleFactor);
                        _ScaleTrailRenderer(scaleFactor);
                        // Stored after applying, so an unchanged scale costs only one comparison
                        // per frame.
                        _lastScaleFactor = scaleFactor;

                        return true;
                    }
                }

                return false;
            }

            public void ResetScale()
            {
                this.LazyInit();

                if (_particleSystem != null)
                {
                    _particleSystem.startSpeed = _startSpeed;
                    _particleSystem.startSize = _startSize;
                    _particleSystem.gravityModifier = _gravityModifier;
                }
                if (_particleRenderer != null)
                {
                    _particleRenderer.velocityScale = _velocityScale;
                    _particleRenderer.maxParticleSize = _maxParticleSize;
                    _particleRenderer.cameraVelocityScale = _cameraVelocityScale;
                    _particleRenderer.lengthScale = _lengthScale;
                }
                if (_trailRenderer != null)
                {
                    _trailRenderer.startWidth = _startWidth;
                    _trailRenderer.endWidth = _endWidth;
                }
            }

            private void _ScaleParticleSystem(Vector3 scaleFactor)
            {
                if (_particleSystem == null)
                    return;

                if (_particleRenderer.renderMode == ParticleSystemRenderMode.Stretch)
                {
                    // Example: start speed 5 at lossy x 2 becomes about 7.05 instead of 10.
                    _particleSystem.startSpeed = _startSpeed*Mathf.Atan(scaleFactor.x)*_inversedAtan1;
                }
                else
                {
                    _particleSystem.startSpeed = _startSpeed*scaleFactor.x;
                }

                // Start size and gravity scale linearly, so lossy x 2 doubles both.
                _particleSystem.startSize = _startSize * scaleFactor.x;
                _particleSystem.gravityModifier = _gravityModifier * scaleFactor.x;
            }

            private void _ScaleParticleSystemRenderer(Vector3 scaleFactor)
            {
                if (_particleRenderer == null)
                    return;

                //! 示性非模型的拖尾受縮放影響 
                if (_particleRenderer.renderMode == ParticleSystemRenderMode.Stretch)
                {
                    _particleRenderer.cameraVelocityScale = _cameraVelocityScale*scaleFactor.x;

                    // The new value takes its size from the damped original and its sign from the
                    // renderer's current value; current -2, original -2 and x 2 give about -2.82.
                    var signOfStartLengthScale = Mathf.Sign(_particleRenderer.lengthScale);
                    var result = _lengthScale*Mathf.Atan(scaleFactor.x)*_inversedAtan1;
                    _particleRenderer.lengthScale = signOfStartLengthScale*result > 0 ? result : -result;
                }

                // Velocity scale is damped in every render mode, while the maximum particle size
                // scales linearly.
                _particleRenderer.velocityScale = _velocityScale*Mathf.Atan(scaleFactor.x)*_inversedAtan1;
                _particleRenderer.maxParticleSize = _maxParticleSize*scaleFactor.x;
            }

            private void _ScaleTrailRenderer(Vector3 scaleFactor)
            {
                if (_trailRenderer != null)
                {
                    _trailRenderer.startWidth = _startWidth * scaleFactor.x;
                    _trailRenderer.endWidth = _endWidth * scaleFactor.x;
                }
            }
        }

        [SerializeField, HideInInspector]
        private ScaleItem[] _scaleItems;

        void Update()
        {
            // Stays true after an enable, so this check runs every frame until the component is
            // disabled.
            if (_needUpdateScale)
            {
                this.UpdateScale();
            }
        }

        public void RebuildSerializationData()
        {
            var particleSystems = this.GetComponentsInChildren<ParticleSystem>(true);

            _scaleItems = new ScaleItem[particleSystems.Length];
            for (int i = 0; i < _scaleItems.Length; i++)
            {
                _scaleItems[i] = new ScaleItem(particleSystems[i]);
            }
        }

        void OnEnable()
        {
            if (_transform == null)
                _transform = transform;

            _needUpdateScale = true;
        }

        /// <summary>
        /// UpdateScale compares the parent's lossy scale, not each particle system's, to decide
        /// whether the items are checked at all.
        /// </summary>
        private void UpdateScale()
        {
            // A lossy scale of exactly one is applied only after another scale was, which brings
            // the effect back to its original values.
            if (_transform.lossyScale == Vector3.one && !_scaled)
                return;

            // Recorded before ReUpdate, so a scale of one is applied once after a scaled state and
            // then skipped.
            _scaled = _transform.lossyScale != Vector3.one;
            this.ReUpdate();
        }

        public void ResetAllItems()
        {
            foreach (var scaleItem in this._scaleItems)
                scaleItem.ResetScale();
        }

        /// <summary>
        /// Each item checks its own lossy scale, so calling this repeatedly with no change does no
        /// work.
        /// </summary>
        public void ReUpdate()
        {
            if (_scaleItems == null || _scaleItems.Length == 0)
                return;

            foreach (var scaleItem in this._scaleItems)
                scaleItem.UpdateScale();
        }
    }
}
