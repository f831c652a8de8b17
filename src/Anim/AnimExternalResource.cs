/*
 * Drives an externally loaded resource during a timeline animation. Timeline events and previews
 * show or hide it, attach or detach it, play actions and 3D sounds, and start its particle
 * systems, while alpha and playback-speed curves scale those particles. InitParticles gathers the
 * particle systems lazily on the first show or play-particles event, and captures their start
 * alpha and lifetime at that moment, so later scaling always works from those values. Most work is
 * delegated to the implement object. Finish restores the captured particle values, stops the
 * recorded sounds and then hands over to the base class.
 */
using System;
using System.Linq;
using Anim.Config;

namespace Anim
{
    public class AnimExternalResource : AnimResource<IAnimExternalResource, TimelineExternalResourceEvent>
    {
        public const string StatusKeyAttach = "Attach";

        #region 公开接口(内部使用)
        public AnimExternalResource(int id, string bundleName)
            : base(id, bundleName)
        {
        }

        public AnimExternalResource(IAnimExternalResource impl)
            : base(impl)
        {
        }

        public override AnimUnitType Type
        {
            get { return AnimUnitType.AnimUnitExternalResource; }
        }

        public float Alpha
        {
            get { return alpha; }
            set 
            {
                // The value is clamped to 0..1. It is stored only when it differs from the current
                // value and both a GameObject and captured particles exist; before InitParticles
                // has run, an assignment is dropped and the getter keeps returning the old value.
                float clampValue = UnityEngine.Mathf.Clamp01(value);
                if (UnityGameObject != null && clampValue.CompareTo(alpha) != 0 && particles != null)
                {
                    alpha = clampValue;
                    SetAlpha(alpha);
                }
            }
        }

        public float PlaybackSpeed
        {
            get { return playbackSpeed; }
            set
            {
                // Negative speeds become 0. The value is stored only while a GameObject exists,
                // and is then copied to every live particle system.
                float clampValue = UnityEngine.Mathf.Clamp(value, 0, float.MaxValue);
                if (UnityGameObject != null)
                {
                    playbackSpeed = clampValue;
                    SetPlaybackSpeed(playbackSpeed);
                }
            }
        }

        public bool KeepAliveAfterAnim
        {
            // Reads false and ignores writes when there is no unit.
            get { return unit != null && unit.keep_alive_after_anim; }
            set { if (unit != null) unit.keep_alive_after_anim = value; }
        }

        private void InitParticles()
        {
            if ((particles == null || particles.Length == 0) && UnityGameObject != null)
            {
                // Passing true includes inactive children, so systems under disabled objects are
                // captured too. This runs only while the array is null or empty, so later shows
                // reuse the first capture and its original values.
                particles = UnityGameObject.GetComponentsInChildren<UnityEngine.ParticleSystem>(true).Select(p => new ParticleInstance(p)).ToArray();
                if (particles != null)
                {
                    // Both arrays are parallel to particles by index; SetAlpha, PlayParticles and
                    // Finish all read them with the same i.
                    particleOriginAlphas = new float[particles.Length];
                    particleOriginLifetime = new float[particles.Length];
                    for (int i = 0; i < particles.Length; i++)
                    {
                        particleOriginAlphas[i] = particles[i].system.startColor.a;
                        particleOriginLifetime[i] = particles[i].system.startLifetime;
                        // When IsInRuntime is false, the systems are kept from starting on their
                        // own, so only timeline events and previews start them.
                        if (!IsInRuntime)
                            particles[i].system.playOnAwake = false;
                    }
                }
            }            
        }

        private void SetAlpha(float alpha)
        {
            if (particles != null)
            {
                for (int i = 0; i < particles.Length; i++)
                {
                    if (!particles[i].IsAlive())                        
                        continue;

                    var color = particles[i].system.startColor;
                    // Scales the captured original rather than the current alpha, so repeated
                    // calls don't compound. For example, an original of 0.8 with Alpha 0.5 gives
                    // 0.4, and Alpha 1 gives 0.8 again.
                    color.a = UnityEngine.Mathf.Clamp01(particleOriginAlphas[i] * alpha);
                    particles[i].system.startColor = color;
                }
            }
        }

        /// <summary>
        /// Starts every live captured system. A positive delay fast-forwards it first, and pause
        /// leaves it simulated but not playing.
        /// </summary>
        private void PlayParticles(bool pause, float delay, float particleSpeed, float startLifetime)
        {
            if (particles != null)
            {
                for (int i = 0; i < particles.Length; i++)
                {
                    if (!particles[i].IsAlive())
                        continue;

                    if(delay>0)
                        particles[i].system.Simulate(delay,false,true);
                    if (!pause)
                    {
                        particles[i].system.playbackSpeed = particleSpeed;
                        // startLifetime is a multiplier on the captured lifetime: an original 2 s
                        // times 0.5 gives 1 s particles.
                        particles[i].system.startLifetime = particleOriginLifetime[i]*startLifetime;
                        particles[i].system.Play();
                    }                        
                }
            }
        }

        private void SetPlaybackSpeed(float playbackSpeed)
        {
            if (particles != null)
            {
                for (int i = 0; i < particles.Length; i++)
                {
                    if (!particles[i].IsAlive())
                    {
                        continue;
                    }
                    particles[i].system.playbackSpeed = playbackSpeed;
                }
            }
        }

        protected override void ApplyCurve(UnityEngine.Transform root, AnimCurveMetadata curve, float time)
        {
            // The base curves are applied first; the switch then handles only the curve types
            // specific to this resource.
            base.ApplyCurve(root, curve, time);

            switch (curve.curveType)
            {
                case CurveType.CurveAlpha:
                    // Both float curves go through the Alpha and PlaybackSpeed setters, so their
                    // clamping and guards apply to curve values as well.
                    ApplyAlphaCurve(curve as AnimCurveMetadata<float>, time);
                    break;
                case CurveType.CurvePlaybackSpeed:
                    ApplyPlaybackSpeedCurve(curve as AnimCurveMetadata<float>, time);
                    break;
                case CurveType.CurveScale:
                    if (implement != null)
                    {
                        implement.Tick(0);
                    }
                    break;
            }
        }

        protected void ApplyAlphaCurve(AnimCurveMetadata<float> curve, float time)
        {
            // The current Alpha is passed as the last argument to the evaluator, along with the
            // curve and time.
            float value = FloatBezierEvaluator.Evaluator.Evaluate(this, curve, time, false, Alpha);
            Alpha = value;
        }

        protected void ApplyPlaybackSpeedCurve(AnimCurveMetadata<float> curve, float time)
        {
            float value = FloatBezierEvaluator.Evaluator.Evaluate(this, curve, time, false, PlaybackSpeed);
            PlaybackSpeed = value;
        }

        #endregion 公开接口(内部使用) 

        #region 特殊事件
        public void Play3DSound(PlaySoundParam param)
        {
            if (param != null)
            {
                implement.DoPlay3DSound(param.sound);
                // Recorded so that Finish can stop it. A null param plays nothing and is not
                // recorded.
                playedSounds.Add(param);
            }
        }

        public void Stop3DSound(PlaySoundParam param)
        {
            if(param!=null)
                implement.DoStop3DSound(param.sound);
        }

        public void PlayAction(string actionName, float speed = 1f, float startTime = 0f, float fadeTime = 0f, bool enableGfx = true)
        {
            implement.DoPlayAction(actionName, speed, startTime, fadeTime, enableGfx);
        }
        #endregion 特殊事件

        #region 组织/销毁
        public override void Finish()
        {
            // Undoes the changes made by SetAlpha and PlayParticles: each live system gets its
            // captured start alpha and lifetime back. The loop stops at the shortest of the three
            // arrays.
            if (particleOriginAlphas != null && particleOriginLifetime != null && particles != null)
            {
                for (int i = 0; i < particles.Length && i < particleOriginAlphas.Length && i < particleOriginLifetime.Length; i++)
                {
                    if (!particles[i].IsAlive())
                    {
                        continue;
                    }
                    var color = particles[i].system.startColor;
                    color.a = particleOriginAlphas[i];
                    particles[i].system.startColor = color;
                    particles[i].system.startLifetime = particleOriginLifetime[i];
                }
            }

            // Every 3D sound played by this resource is stopped.
            foreach (PlaySoundParam sound in playedSounds)
                Stop3DSound(sound);
            playedSounds.Clear();
            // base.Finish runs last, after the particle values and sounds have been reset.
            base.Finish();
        }
        #endregion 组织/销毁

        #region 内部实现

        /// <summary>
        /// Handles events during normal playback. Where a specific param type is needed it is
        /// checked with is, and an event whose param has the wrong type does nothing.
        /// </summary>
        protected override void DoTriggerEvent(TimelineExternalResourceEvent e)
        {
            switch (e.evt)
            {
                case AnimExternalResourceEventType.ExternalResourceEventShow:
                    // Particles must be captured before PlayParticles runs; the param's startTime
                    // serves as the fast-forward delay.
                    InitParticles();
                    Visible = true;
                    if (e.param is ResourceVisiblityParam)
                    {
                        var p = e.param as ResourceVisiblityParam;
                        PlayParticles(false,p.startTime,p.particleSpeed,p.startLifetime);
                    }
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventHide:
                    Visible = false;
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventAttach:
                    if(e.param is AttachParam)
                    {
                        AttachToResource(e.param as AttachParam);
                    }
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventDetach:
                    DetachFromResource();
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventPlay3DSound:
                    // A param that is not a PlaySoundParam becomes null through as, and
                    // Play3DSound then ignores it.
                    Play3DSound(e.param as PlaySoundParam);
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventStop3DSound:
                    Stop3DSound(e.param as PlaySoundParam);
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventPlayAction:
                    if(e.param is PlayActionParam)
                    {
                        var p = e.param as PlayActionParam;
                        PlayAction(p.actionName,p.speed,p.startTime,p.fadeTime,p.enableActionGfx);
                    }
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventPlayParticles:
                    // Starts the particles in the same way as Show, but leaves visibility
                    // unchanged.
                    InitParticles();
                    if (e.param is ResourceVisiblityParam)
                    {
                        var p = e.param as ResourceVisiblityParam;
                        PlayParticles(false,p.startTime,p.particleSpeed,p.startLifetime);
                    }
                    break;
                case AnimExternalResourceEventType.ExternalResourceEventCustom:
                    implement.TriggerCustomEvent(e.param);
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventShowShadow:
                    implement.ShadowVisible = true;
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventHideShadow:
                    implement.ShadowVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Previews jump into the timeline: delay is the time already elapsed since the event, so
        /// particle and action start points are shifted by it. Events not listed here fall back to
        /// TriggerEvent.
        /// </summary>
        protected override void DoPreviewEvent(TimelineExternalResourceEvent e, float delay, bool pause)
        {
            switch (e.evt)
            {
                case AnimExternalResourceEventType.ExternalResourceEventShow:
                    InitParticles();
                    Visible = true;
                    if (e.param is ResourceVisiblityParam)
                    {
                        var p = e.param as ResourceVisiblityParam;
                        // The elapsed delay is added to the event's own startTime: 1.5 s elapsed
                        // plus 0.5 s gives a 2 s fast-forward. With pause set, the particles are
                        // only simulated to that point.
                        PlayParticles(pause, delay + p.startTime,p.particleSpeed,p.startLifetime);
                    }
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventHide:
                    Visible = false;
                    break;

                case AnimExternalResourceEventType.ExternalResourceEventPlayAction:
                    if (e.param is PlayActionParam)
                    {
                        var p = e.param as PlayActionParam;
                        // A paused preview uses speed 0. The start offset advances by the delay
                        // scaled by the action speed: startTime 0.5, delay 2 and speed 1.5 give
                        // 3.5. Fade is 0 and action effects are off.
                        PlayAction(p.actionName,pause?0:p.speed, p.startTime + delay*p.speed,0,false);
                    }
                    break;

                default:
                    TriggerEvent(e);
                    break;
            }
        }

        public override void PreviewDefaultEvent(int statusKey)
        {
            switch (statusKey)
            {
                case 1281:
                    Visible = false;
                    // With pause true and zero delay, PlayParticles neither simulates nor plays,
                    // so this key only hides the resource.
                    PlayParticles(true, 0f,1f,1f);
                    break;

                case 1282:
                    DetachFromResource();
                    break;
            }
        }

        protected override bool AttachResource(UnityEngine.GameObject res, string bone)
        {
            return implement.DoAttachResource(res, bone);
        }

        /// <summary>
        /// Pause and resume affect only the 3D sounds, through implement.
        /// </summary>
        public override void OnPause()
        {
            implement.DoPause3DSound();
        }

        public override void OnResume()
        {
            implement.DoResume3DSound();
        }

        #endregion 内部实现

        #region 内部类型定义
        /// <summary>
        /// Pairs a particle system with a weak reference to its GameObject, which PlayParticles,
        /// SetAlpha, SetPlaybackSpeed and Finish consult before touching the system.
        /// </summary>
        struct ParticleInstance
        {
            private WeakReference gameobject;
            public UnityEngine.ParticleSystem system;

            public ParticleInstance(UnityEngine.ParticleSystem sys)
            {
                system = sys;
                gameobject = new WeakReference(sys.gameObject);
            }

            public bool IsAlive()
            {
                // Counts as alive only while the weak reference still yields the GameObject and
                // the system reference is set.
                return gameobject != null && gameobject.Target != null && system != null;
            }
        }
        #endregion 内部类型定义

        private UnityEngine.GameObject resource;
        private readonly System.Collections.Generic.List<PlaySoundParam> playedSounds = new System.Collections.Generic.List<PlaySoundParam>();

        private float alpha = 1;            // default 1.0
        private float playbackSpeed = 1;          // default 1.0f

        private ParticleInstance[] particles;
        private float[] particleOriginAlphas;
        private float[] particleOriginLifetime; 
    }
}
