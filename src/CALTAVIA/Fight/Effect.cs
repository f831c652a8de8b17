using System;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A skill effect that lasts: Start calls OnStateStart; each Tick calls OnStateTick (false
    /// ends it early), OnStateInterval every IntervalTime of its data, then counts the time; once
    /// EffectiveTime has passed it finishes with OnStateFinish(false). Stop ends it early with
    /// OnStateFinish(true). EffectProcessor runs it and hands it back to EffectFactory.
    /// </summary>
    public abstract class Effect : IEffect
    {
        protected ISkill _skill;
        protected ISkillCaster _caster;
        protected ISkillReceiver _receiver;

        private EffectData data;
        private bool canDisperse;
        private bool effecting;
        private float currentTime;
        private float intervalTime;

        /// <summary>
        /// The visual played for the effect when it was created, if any.
        /// </summary>
        public Unique.IGFX EffectGFX { get; set; }

        public EffectData Data
        {
            get { return data; }
        }

        public EffectType EffectType
        {
            get { return data.EffectType; }
        }

        public bool CanDisperse
        {
            get { return canDisperse; }
        }

        public bool IsEffecting
        {
            get { return effecting; }
        }

        /// <summary>
        /// How long the effect lasts; it starts as the data's and may be renewed while it runs.
        /// </summary>
        public float EffectiveTime { get; set; }

        public float CurrentTime
        {
            get { return currentTime; }
        }

        public float RemainTime
        {
            get { return Math.Max(0f, EffectiveTime - currentTime); }
        }

        public void Init(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
            this.data = data;
            this._skill = skill;
            this._caster = caster;
            this._receiver = receiver;
            this.canDisperse = canDisperse;
            EffectiveTime = data.EffectiveTime;
            _OnInit(data, skill, caster, receiver, canDisperse);
        }

        protected virtual void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
        }

        public bool Start()
        {
            effecting = true;
            currentTime = 0f;
            intervalTime = 0f;
            OnStateStart();
            return effecting;
        }

        public void Tick(float deltaTime)
        {
            if (!effecting)
            {
                return;
            }
            if (!OnStateTick(deltaTime))
            {
                _Finish(false);
                return;
            }
            if (data.IntervalTime > 0f)
            {
                intervalTime += Math.Min(deltaTime, RemainTime);
                while (intervalTime >= data.IntervalTime)
                {
                    intervalTime -= data.IntervalTime;
                    OnStateInterval();
                }
            }
            currentTime += deltaTime;
            if (currentTime >= EffectiveTime)
            {
                _Finish(false);
            }
        }

        /// <summary>
        /// Counts the effect's time again from nought, as a buff's Reset restarts its timer.
        /// </summary>
        public void Reset()
        {
            currentTime = 0f;
            intervalTime = 0f;
        }

        /// <summary>
        /// Ends a running effect at once; returns false when it had already ended.
        /// </summary>
        public bool Stop()
        {
            if (!effecting)
            {
                return false;
            }
            _Finish(true);
            return true;
        }

        /// <summary>
        /// Whether a new effect of the same type takes this one's place; by default one that can
        /// be dispersed gives way.
        /// </summary>
        public virtual bool ShouldDisperseBy(EffectData effectData)
        {
            return canDisperse;
        }

        public virtual void OnStateStart()
        {
        }

        public virtual bool OnStateTick(float deltaTime)
        {
            return true;
        }

        public virtual void OnStateInterval()
        {
        }

        public virtual void OnStateFinish(bool interrupt)
        {
        }

        public virtual void OnPreRecycle()
        {
            data = null;
            _skill = null;
            _caster = null;
            _receiver = null;
            EffectGFX = null;
            effecting = false;
        }

        private void _Finish(bool interrupt)
        {
            effecting = false;
            OnStateFinish(interrupt);
        }
    }
}
