/*
 * Wraps one loaded visual effect prefab and drives its lifetime. Play shows the object and starts
 * its particle systems and sound. Tick advances a life timer and, once that has run out, a
 * disappear timer; IsDisapper turns true when both have run out, so an owner can destroy the
 * effect. _OnRebuild runs when a game object is supplied: it caches the object's particle, line,
 * trail, bone-link and particle-scale components, and the other methods then act on those arrays.
 * The object is only activated once a position or parent has been set, so callers may set the
 * transform before or after Play.
 */
using CALTAVIA;
using Unique.Scripts;
using Unique.Scripts.GFX;
using UnityEngine;

namespace Unique
{
    public class GFX : ResourceGameObject
    {
        /// <summary>
        /// Set by SetPosition or SetParent; until then Play leaves the game object inactive, so an
        /// unplaced effect is not shown.
        /// </summary>
        private bool _initPosition = false;
        private bool _isPlaying;
        private bool _isPaused;
        /// <summary>
        /// Counts playing time and starts with an infinite limit until SetLifeTime redefines it.
        /// Stop and Disapper force it past its limit.
        /// </summary>
        private Counter _lifeTimer;
        /// <summary>
        /// Tick advances this only after the life timer has run out, so it measures the time after
        /// the effect's lifetime ended.
        /// </summary>
        private Counter _disapperTimer;
        private string _sfxEventName;
        private ParticleSystem[] _particleSystems;
        private LineRenderer[] _lineRenderers;
        private TrailRenderer[] _trailRenderers;
        private MBParticleScaler[] _particleScalers;
        /// <summary>
        /// Each trail renderer's original time, at the same index as _trailRenderers, kept while
        /// the renderer's own time is zero.
        /// </summary>
        private float[] _trailRenderTimes;
        /// <summary>
        /// False right after a rebuild; Tick restores trail times only when it finds this true.
        /// </summary>
        private bool _isTrailReset = false;
        private Model _model;

        public GFX(Model model, ResourceGameObjectTag tag) : base(tag)
        {
            _initPosition = false;
            _isPlaying = false;
            _isPaused = false;
            _lifeTimer = new Counter(float.PositiveInfinity);
            _disapperTimer = new Counter(0);
            _particleSystems = null;
            _sfxEventName = null;
            _lineRenderers = null;
			_isTrailReset = false;
			_trailRenderers = null;
			_trailRenderTimes = null;
            _model = model;
            // The effect stays inactive until Play turns it on.
            SetResourceGameObjectActive(false);
        }

        public override void Destroy()
        {
            // The model reference is dropped first; Disapper then marks both timers as run out, so
            // IsDisapper reports true to anything still holding this effect.
            _model = null;
            Disapper();
            ResetLayer();
            base.Destroy();
        }

        protected override void _OnRebuild(GameObject go)
        {
            if (go != null)
            {
                // A cache component already on the prefab is reused, otherwise one is added; Init
                // runs in both cases before its arrays are read.
                MBGFXComponentCache cache = go.GetComponent<MBGFXComponentCache>();
                if(cache == null)
                {
                    cache = go.AddComponent<MBGFXComponentCache>();
                }
                cache.Init();
                _particleSystems = cache.ParticleSystems;
                if (_particleSystems != null)
                {
                    for (int i = 0; i < _particleSystems.Length; i++)
                    {
                        if(_particleSystems[i]!=null)
                        {
                            // Every system is stopped first and restarted only if the effect is
                            // already playing, so a rebuild during playback keeps it running while
                            // one before Play leaves it idle.
                            _particleSystems[i].Stop();
                            if (IsPlaying())
                            {
                                _particleSystems[i].Play();
                            }
                        }
                    }
                }

                _lineRenderers = cache.LineRenderers;
                if (_lineRenderers != null)
                {
                    for (int i = 0; i < _lineRenderers.Length; i++)
                    {
                        // Each line gets exactly two points, matching SetLinePosition, which
                        // accepts only indices 0 and 1.
                        _lineRenderers[i].SetVertexCount(2);
                    }
                }

				_isTrailReset = false;
				_trailRenderers = cache.TrailRenderers;
				if (_trailRenderers != null)
                {
                    _trailRenderTimes = new float[_trailRenderers.Length];
                    for(int i=0;i<_trailRenderers.Length;i++)
                    {
                        _trailRenderTimes[i] = _trailRenderers[i].time;
                        // The original time is saved at the same index and the renderer's time set
                        // to zero; Tick writes it back from its second call after this rebuild.
                        _trailRenderers[i].time = 0;
                    }
                }

                if(_model != null)
                {
                    MBBoneLinker[] boneLinkers = cache.Bonelinkers;
                    if(boneLinkers!=null && boneLinkers.Length>0)
                    {
                        for(int i=0;i<boneLinkers.Length;i++)
                        {
                            // Bone linkers are pointed at the owning model only when there is one;
                            // without a model their target is left unchanged.
                            boneLinkers[i].TargetModel = _model;
                        }
                    }
                }

                _particleScalers = cache.ParticleScalers;
                if(_particleScalers!=null)
                {
                    for(int i=0;i<_particleScalers.Length;i++)
                    {
                        _particleScalers[i].ReUpdate();
                    }
                }

                // An effect whose model is on the main hero layer is moved onto that layer too;
                // for any other model the prefab's layer stays.
                _ChangeGfxLayer();
            }
            else
            {
                // With no game object only the particle and line arrays are cleared; the trail,
                // trail time and scaler arrays keep their old values.
                _particleSystems = null;
                _lineRenderers = null;
            }
        }

        private void _ChangeGfxLayer()
        {
            if(_model!=null && _model.GetLayer() == Client.LayerConstants.MainHeroLayer)
            {
                SetLayer(Client.LayerConstants.MainHeroLayer);
            }
        }

        public void SetLinePosition(int index, Vector3 pos)
        {
            if (_lineRenderers != null)
            {
                // Any other index is ignored without error, since _OnRebuild gave each renderer
                // only two points.
                if (index == 0 || index == 1)
                {
                    for (int i = 0; i < _lineRenderers.Length; i++)
                    {
                        if(_lineRenderers[i] != null)
                            _lineRenderers[i].SetPosition(index, pos);
                    }
                }
            }
        }

        public override void Tick(float deltaTime)
        {
            if (!IsDestroyed)
            {
                // The life timer does not advance while paused. For example, with a 2 s lifetime
                // and a 1 s pause, the effect stops about 3 s after Play under continuous ticking.
                if (IsPlaying() && !_isPaused)
                {
                    if (_lifeTimer.Increase(deltaTime))
                    {
                        Stop();
                    }
                }
                
                // Disappear time accrues only from the tick in which the life timer has run out.
                // For example, with 2 s of life and 0.5 s of disappear time, Stop fires near 2 s
                // and IsDisapper turns true after about 0.5 s more of ticks.
                if (_lifeTimer.IsExceed())
                {
                    _disapperTimer.Increase(deltaTime);
                }

                //由于需要hide model. 需要在model Enable之后，将trailrender的time还原
                if(_isTrailReset)
                {
                    if (_trailRenderers != null)
                    {
                        for (int i = 0; i < _trailRenderers.Length; i++)
                        {
                            if(_trailRenderers[i]!=null)
                                _trailRenderers[i].time = _trailRenderTimes[i];
                        }
                    }
                }
                // This is set after the check, so the first Tick after a rebuild skips the restore
                // and every later Tick writes the saved times back.
                _isTrailReset = true;

                base.Tick(deltaTime);
            }
        }

        public void Play()
        {
            if (!IsDestroyed)
            {
                if (!IsPlaying())
                {
                    // Play does nothing while already playing. After Stop it restarts both timers,
                    // so a new lifetime begins.
                    SetResourceGameObjectActive(true);

                    _isPlaying = true;
                    // Without a set position or parent the object stays inactive here; SetPosition
                    // or SetParent activate it later, because _isPlaying is already true.
                    if(_initPosition)
                    {
                        _gameObject.SetActive(true);
                    }
                    _isPaused = false;
                    _lifeTimer.Reset();
                    _disapperTimer.Reset();
                    if (_particleSystems != null)
                    {
                        for (int i = 0; i < _particleSystems.Length; ++i)
                        {
                            if(_particleSystems[i]!=null)
                            {
                                _particleSystems[i].Play();
                            }
                        }
                    }
                    // The sound event given through SFXEventName, which may still be null.
                    PlaySFX(_sfxEventName);
                }
            }
        }

        public void Stop()
        {
            if (!IsDestroyed)
            {
                if (IsPlaying())
                {
                    _isPlaying = false;
                    _isPaused = false;
                    // Forcing the life timer past its limit and resetting the disappear timer
                    // starts the disappear countdown from this moment.
                    _lifeTimer.Exceed();
                    _disapperTimer.Reset();
                    if (_particleSystems != null)
                    {
                        for (int i = 0; i < _particleSystems.Length; ++i)
                        {
                            if (_particleSystems[i] != null)
                            {
                                _particleSystems[i].Stop();
                            }
                        }
                    }
                    StopSFX();
                }
            }
        }

        public void Disapper()
        {
            if (!IsDestroyed)
            {
                // Unlike Stop, this leaves particles and sound alone; both timers are forced past
                // their limits, so IsDisapper is true at once.
                _isPlaying = false;
                _lifeTimer.Exceed();
                _disapperTimer.Exceed();
            }
        }

        public bool IsPlaying()
        {
            if (!IsDestroyed)
            {
                return _isPlaying;
            }
            return false;
        }

        public bool IsDisapper()
        {
            if (!IsDestroyed)
            {
                return _lifeTimer.IsExceed() && _disapperTimer.IsExceed();
            }
            // A destroyed effect always counts as disappeared, so owners drop it.
            return true;
        }

        public void SetLifeTime(float time)
        {
            _lifeTimer.Redefine(time);
        }

        public void SetDisapperTime(float time)
        {
            _disapperTimer.Redefine(time);
        }

        public string SFXEventName
        {
            set { _sfxEventName = value; }
        }

        public void Pause()
        {
            if (IsPlaying())
            {
                // The pause flag freezes the life timer in Tick until Resume clears it.
                _isPaused = true;
                if (_particleSystems != null)
                {
                    for (int i = 0; i < _particleSystems.Length; ++i)
                    {
                        if(_particleSystems[i]!=null)
                            _particleSystems[i].Pause();
                    }
                }
            }
        }

        public void Resume()
        {
            if (IsPlaying())
            {
                _isPaused = false;
                if (_particleSystems != null)
                {
                    for (int i = 0; i < _particleSystems.Length; ++i)
                    {
                        if(_particleSystems[i]!=null)
                            _particleSystems[i].Play();
                    }
                }
            }
        }

		public override void SetPosition(Vector3 position)
		{
			base.SetPosition(position);
			// Marks the effect as placed and activates its object if Play has already run.
			_initPosition = true;
			if(_isPlaying)
			{
				_gameObject.SetActive(true);
			}
		}

		public override void SetParent(Transform parent, bool worldPositionStays = false)
		{
			base.SetParent(parent, worldPositionStays);
            _initPosition = true;
			if(_isPlaying)
			{
				_gameObject.SetActive(true);
			}
		}

        public void ResetParticleSize()
        {
            if(_particleScalers !=null)
            {
                for(int i=0;i<_particleScalers.Length;i++)
                {
                    // Reapplies every particle scaler, the same pass _OnRebuild makes.
                    _particleScalers[i].ReUpdate();
                }
            }
        }

        public void ClearParticle()
        {
            if (_particleSystems != null)
            {
                for (int i = 0; i < _particleSystems.Length; ++i)
                {
                    ParticleSystem sys = _particleSystems[i];
                    // Clears particles already emitted without changing the playing state or the
                    // timers.
                    sys.Clear();
                }
            }
        }
    }
}
