/*
 * Counter-scales each particle system's own transform when its lossy scale changes, by setting
 * local scale from the ratio of previous to current lossy scale. RebuildSerializationData creates
 * one serialized ScaleItem per ParticleSystem in the hierarchy, inactive ones included. Start
 * records each item's original values, and the first Update after each enable runs ReUpdate once.
 * Each item also adjusts length scale or start size according to render mode and widens an
 * attached TrailRenderer by lossy x. ResetScale puts back what Init recorded.
 */
using System;
using UnityEngine;

namespace Unique.Scripts
{
    public class MBParticleLocalScale : MonoBehaviour
    {
        /// <summary>
        /// Set by OnEnable and cleared by ReUpdate, so one scaling pass runs per enable unless
        /// ReUpdate is called directly.
        /// </summary>
        private bool _needUpdateScale = false;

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

            /// <summary>
            /// Recorded once by Init and used as the base for every later adjustment and for
            /// ResetScale.
            /// </summary>
            private float _startSize;
            private float _lengthScale;
            private float _startWidth;
            private float _endWidth;

            /// <summary>
            /// Both start at one, so the first ratio in _ScaleParticleSystem is one over lossy.
            /// </summary>
            private Vector3 _prevLocalScale = Vector3.one;
            private Vector3 _prevLossyScale = Vector3.one;
            /// <summary>
            /// Restored to the transform by ResetScale.
            /// </summary>
            private Vector3 _orgLocalScale = Vector3.one;

            private bool _inited = false;

            public ScaleItem(ParticleSystem particleSystem)
            {
                _particleSystem = particleSystem;
                _particleRenderer = particleSystem.GetComponent<ParticleSystemRenderer>();
                _trailRenderer = particleSystem.GetComponent<TrailRenderer>();
                _transform = particleSystem.transform;
            }

            /// <summary>
            /// Runs once per loaded instance; _inited is not serialized, so a deserialized item
            /// records its values again.
            /// </summary>
            public void Init()
            {
                if (_inited)
                    return;

                _inited = true;

                if (_particleSystem != null)
                {
                    _startSize = _particleSystem.startSize;
                }

                if (_particleRenderer != null)
                {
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

                if (_transform != null)
                {
                    this._orgLocalScale = _transform.localScale;
                }
                // Starting both at one makes any lossy scale other than one count as a change on
                // the first UpdateScale.
                this._prevLossyScale = this._prevLocalScale = Vector3.one;

            }

            public bool UpdateScale()
            {
                Init();

                if (_transform != null)
                {
                    Vector3 scaleFactor = _transform.lossyScale;

                    // Skips when lossy scale matches the last applied one or when any component is
                    // zero or negative.
                    if (_prevLossyScale != scaleFactor && scaleFactor.x > 0 && scaleFactor.y > 0 && scaleFactor.z > 0)
                    {
                        // scaleFactor was read before the counter-scale, so the trail width uses
                        // the uncorrected lossy x.
                        _ScaleParticleSystem();
                        _ScaleTrailRenderer(scaleFactor);
                        return true;
                    }
                }
                return false;
            }

            public void ResetScale()
            {
                Init();

                if (_particleSystem != null)
                {
                    _particleSystem.startSize = _startSize;
                }
                if (_particleRenderer != null)
                {
                    _particleRenderer.lengthScale = _lengthScale;
                }
                if (_trailRenderer != null)
                {
                    _trailRenderer.startWidth = _startWidth;
                    _trailRenderer.endWidth = _endWidth;
                }
                if (_transform != null)
                {
                    _transform.localScale = this._orgLocalScale;
                }
            }

            private void _ScaleParticleSystem()
            {
                // With neither component present the transform is not counter-scaled, even though
                // its lossy scale changed.
                if (_particleSystem == null && _particleRenderer == null)
                    return;

                var localScale = this._transform.lossyScale;
                // Divides the previous local scale by the change in lossy scale. For example, a
                // lossy x of 2 with previous lossy and local x of 1 gives a local x of 0.5.
                _prevLocalScale.x = _prevLossyScale.x / localScale.x * _prevLocalScale.x;
                _prevLocalScale.y = _prevLossyScale.y / localScale.y * _prevLocalScale.y;
                _prevLocalScale.z = _prevLossyScale.z / localScale.z * _prevLocalScale.z;
                _transform.localScale = _prevLocalScale;
                // Read back from the transform, so the next comparison uses the lossy scale this
                // change produced.
                _prevLossyScale = _transform.lossyScale;

                if (_particleSystem != null && _particleRenderer != null)
                {
                    // Stretch mode multiplies the length scale by the new local x, Mesh mode
                    // divides start size by it, and other modes change only the transform; a local
                    // x of 0.5 halves the length scale or doubles the start size.
                    if (_particleRenderer.renderMode == ParticleSystemRenderMode.Stretch)
                    {
                        _particleRenderer.lengthScale = _lengthScale * _prevLocalScale.x;
                    }
                    else if (_particleRenderer.renderMode == ParticleSystemRenderMode.Mesh)
                    {
                        _particleSystem.startSize = _startSize / _prevLocalScale.x;
                    }
                }
            }

            private void _ScaleTrailRenderer(Vector3 scaleFactor)
            {
                if (_trailRenderer != null)
                {
                    // Example: start width 0.2 and lossy x 3 give 0.6.
                    _trailRenderer.startWidth = _startWidth*scaleFactor.x;
                    _trailRenderer.endWidth = _endWidth*scaleFactor.x;
                }
            }
        }

        /// <summary>
        /// Filled by RebuildSerializationData and kept through serialization, hidden from the
        /// inspector.
        /// </summary>
        [SerializeField, HideInInspector]
        private ScaleItem[] _scaleItems;

        void Update()
        {
            if (_needUpdateScale)
            {
                this.ReUpdate();
            }
        }

        public void RebuildSerializationData()
        {
            // Replaces all items, so their recorded originals are lost and recorded again on first
            // use.
            var particleSystems = this.GetComponentsInChildren<ParticleSystem>(true);

            _scaleItems = new ScaleItem[particleSystems.Length];
            for (int i = 0; i < _scaleItems.Length; i++)
            {
                _scaleItems[i] = new ScaleItem(particleSystems[i]);
            }
        }

        /// <summary>
        /// Start runs before the first Update, so the originals are recorded before any scaling.
        /// </summary>
        void Start()
        {
            if (this._scaleItems == null || this._scaleItems.Length == 0)
                return;

            foreach (var scaleItem in this._scaleItems)
                scaleItem.Init();
        }

        void OnEnable()
        {
            if (_transform == null)
                _transform = transform;

            _needUpdateScale = true;
        }

        public void ResetAllItems()
        {
            foreach (var scaleItem in this._scaleItems)
                scaleItem.ResetScale();
        }

        public void ReUpdate()
        {
            // Cleared before the empty check, so an empty item list still ends the pending pass.
            _needUpdateScale = false;

            if (_scaleItems == null || _scaleItems.Length == 0)
                return;

            foreach (var scaleItem in this._scaleItems)
                scaleItem.UpdateScale();
        }
    }
}
