/*
 * Drives UI animations as a state machine stepped by Tick, which falls through several states in
 * one call whenever nothing holds it back. UIAnimationMan decides when an animation may leave
 * Hold, and chaining through SetPrevAnimation supplies what IsPrevAnimationDone reports. The
 * generic subclass turns elapsed time into a factor and writes the target's value each frame.
 * Finish can jump from any state to the end, running the skipped steps so every animation ends the
 * same way.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// A UI animation run by UIAnimationMan, one step per frame: it waits for the animation it is
    /// chained to, then for its delay, then prepares, starts and plays until ShouldBeFinished, and
    /// finishes. Durations and delays are divided by the speed factor. Listeners hear the start and
    /// the finish.
    /// </summary>
    public abstract class AnimationBase {
        /// <summary>
        /// Chooses unscaled time, so the animation keeps running when the game's time scale is 0.
        /// </summary>
        public bool ignoreTimeScale;
        public IAnimationTarget target;
        public float originDuration = AnimationConst.DURATION_MODRATE;
        public float originDelay;
        public Curve curve = Curve.Linear;

        /// <summary>
        /// State order matters: IsPrevAnimationDone and Finish compare states with &gt;= and &lt;.
        /// </summary>
        protected UIAnimationState state = UIAnimationState.None;
        /// <summary>
        /// Frame of the last Tick, so several Tick calls in one frame do the work only once.
        /// </summary>
        protected int lastExecuteFrameCount = -1;
        protected float startTime;

        /// <summary>
        /// A factor of 2 halves the times: 0.3 s becomes 0.15 s.
        /// </summary>
        private float speedFactor = 1f;
        private float waitStartTime;
        private AnimationBase prevAnimation;
        private bool playWithPrev;
        private bool disableAfterAnim;
        private bool resetToOriginalAfterAnim;
        private bool skipIfTargetDisabled;
        private readonly EventDispatcher<AnimationEventListener> eventDispatcher = new EventDispatcher<AnimationEventListener>();

        public UIAnimationState State {
            get { return this.state; }
        }

        public float Duration {
            get { return this.originDuration / this.speedFactor; }
        }

        public float Delay {
            get { return this.originDelay / this.speedFactor; }
        }

        protected float CurrentTime {
            get { return this.ignoreTimeScale ? Time.unscaledTime : Time.time; }
        }

        public void Tick() {
            if (this.lastExecuteFrameCount == Time.frameCount) return;
            this.lastExecuteFrameCount = Time.frameCount;

            float now = CurrentTime;
            switch (this.state) {
                case UIAnimationState.None:
                    // OnInit runs once, on the first Tick, and that same Tick goes straight on to
                    // Hold.
                    OnInit();
                    this.state = UIAnimationState.Hold;
                    goto case UIAnimationState.Hold;
                case UIAnimationState.Hold:
                    // Stays in Hold until the manager allows it; the delay clock starts only then,
                    // not at the first Tick.
                    if (!UIAnimationMan.Instance.CanPrepareForPlay(this)) return;
                    this.waitStartTime = now;
                    this.state = UIAnimationState.Waiting;
                    goto case UIAnimationState.Waiting;
                case UIAnimationState.Waiting:
                    // With Delay 0.5 and waitStartTime 2.0, the wait ends at time 2.5.
                    if (now - this.waitStartTime < Delay) return;
                    // Checked after the delay, so a target hidden during the delay is skipped;
                    // Finish still runs the start and finish steps and sends both events.
                    if (this.skipIfTargetDisabled && this.target != null && !this.target.Visible) {
                        Finish();
                        return;
                    }
                    this.state = UIAnimationState.Preparing;
                    OnPrepare();
                    goto case UIAnimationState.Preparing;
                case UIAnimationState.Preparing:
                    // Preparing lasts no frame: the start time is set here and playing begins in
                    // the same Tick.
                    this.state = UIAnimationState.Playing;
                    this.startTime = now;
                    OnStart();
                    this.eventDispatcher.DispatchEvent(new AnimationEvent(AnimationEvent.Start, this));
                    goto case UIAnimationState.Playing;
                case UIAnimationState.Playing:
                    OnPlay(now);
                    // The state test keeps Finish from running when OnPlay has already ended or
                    // changed the animation.
                    if (this.state == UIAnimationState.Playing && ShouldBeFinished(now)) {
                        Finish();
                    }
                    break;
            }
        }

        public bool HasPrevAnimation() {
            return this.prevAnimation != null;
        }

        /// <summary>
        /// Chains this animation to prev: with playWithPrev it may begin once prev has started,
        /// otherwise once prev has finished. A null prev unchains it.
        /// </summary>
        public void SetPrevAnimation(AnimationBase prev, bool playWithPrev = false) {
            this.prevAnimation = prev;
            this.playWithPrev = playWithPrev;
        }

        internal bool IsPrevAnimationDone() {
            if (this.prevAnimation == null) return true;
            // With playWithPrev, Playing or any later state counts, Finished included.
            if (this.playWithPrev) return this.prevAnimation.state >= UIAnimationState.Playing;
            return this.prevAnimation.state == UIAnimationState.Finished;
        }

        internal AnimationBase PrevAnimation {
            get { return this.prevAnimation; }
        }

        public virtual AnimationBase SetTarget(IAnimationTarget t) {
            this.target = t;
            return this;
        }

        public virtual AnimationBase SetDisableAfterAnim(bool disable, bool recursive = true) {
            this.disableAfterAnim = disable;
            return this;
        }

        public virtual AnimationBase SetResetToOriginalAfterAnim(bool reset, bool recursive = true) {
            this.resetToOriginalAfterAnim = reset;
            return this;
        }

        public virtual AnimationBase SetSkipIfTargetDisabled(bool skip, bool recursive = true) {
            this.skipIfTargetDisabled = skip;
            return this;
        }

        public virtual AnimationBase SetSpeedFactor(float speedFactor) {
            this.speedFactor = speedFactor;
            return this;
        }

        public void AddAnimationListener(AnimationEventListener listener) {
            this.eventDispatcher.AddListener(listener);
        }

        /// <summary>
        /// Ends the animation at once with its final value; one not yet started is started first.
        /// Does nothing when it has already finished.
        /// </summary>
        public virtual void Finish() {
            if (this.state == UIAnimationState.Finished) return;
            // Runs the skipped steps so listeners always get Start before Finish and the value is
            // captured; OnInit runs only if it never ran.
            if (this.state < UIAnimationState.Playing) {
                if (this.state == UIAnimationState.None) OnInit();
                this.state = UIAnimationState.Playing;
                this.startTime = CurrentTime;
                OnPrepare();
                OnStart();
                this.eventDispatcher.DispatchEvent(new AnimationEvent(AnimationEvent.Start, this));
            }
            this.state = UIAnimationState.Finished;
            OnFinish();
            // Reset comes after OnFinish wrote the final value, so the target ends at its captured
            // value; hiding follows, then the Finish event.
            if (this.resetToOriginalAfterAnim) {
                ResetToOriginalValue();
            }
            if (this.disableAfterAnim && this.target != null) {
                this.target.Visible = false;
            }
            this.eventDispatcher.DispatchEvent(new AnimationEvent(AnimationEvent.Finish, this));
        }

        public virtual void ResetToOriginalValue() {
        }

        protected virtual bool ShouldBeFinished(float time) {
            // A Duration of 0 finishes on the first playing frame.
            return time - this.startTime >= Duration;
        }

        protected virtual void OnInit() {
        }

        protected virtual void OnPrepare() {
            if (this.target != null) this.target.OnPrepare();
        }

        protected virtual void OnStart() {
            if (this.target != null) this.target.OnStart();
        }

        protected virtual void OnPlay(float currentTime) {
            if (this.target != null) this.target.OnPlay();
        }

        protected virtual void OnFinish() {
            if (this.target != null) this.target.OnFinish();
        }

        /// <summary>
        /// The share of the way (0 to 1) eased by this animation's curve.
        /// </summary>
        public float ApplyCurve(float t) {
            return ApplyCurve(this.curve, t);
        }

        public static float ApplyCurve(Curve curve, float t) {
            // Inputs outside 0 to 1 are clamped first, so every curve gives 0 at 0 and 1 at 1.
            t = Mathf.Clamp01(t);
            switch (curve) {
                case Curve.EaseIn:
                    return t * t;
                case Curve.SteeperEaseIn:
                    return t * t * t;
                case Curve.EaseOut:
                    return 1f - (1f - t) * (1f - t);
                case Curve.SteeperEaseOut:
                    return 1f - (1f - t) * (1f - t) * (1f - t);
                case Curve.EaseInOut:
                    // The halves meet at 0.5: 2·0.25 = 0.5 from below and 1 − 2·0.25 = 0.5 from
                    // above; the steeper form does the same with cubes and factor 4.
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Curve.SteeperEaseInOut:
                    return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case Curve.BounceIn:
                    // BounceIn mirrors BounceOut in both time and value.
                    return 1f - Bounce(1f - t);
                case Curve.BounceOut:
                    return Bounce(t);
                default:
                    return t;
            }
        }

        /// <summary>
        /// Piecewise parabolas with shrinking rebounds: the first piece reaches 1 at t = 1/2.75,
        /// and the later pieces dip to 0.75, 0.9375 and 0.984375 before returning to 1.
        /// </summary>
        private static float Bounce(float t) {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    /// <summary>
    /// The step between AnimationBase and AnimationBase&lt;T&gt; (the Lua bindings name it as
    /// the parent of AnimationBase&lt;T&gt;); it adds no members.
    /// </summary>
    public abstract class AnimationBaseIntermediate<T> : AnimationBase {
    }

    /// <summary>
    /// An animation of one value of type T from fromValue to toValue. The target's value when the
    /// animation prepares is kept as originValue; subclasses say how the value is read and
    /// written and how the eased share of the way turns into a value.
    /// </summary>
    public abstract class AnimationBase<T> : AnimationBaseIntermediate<T> {
        /// <summary>
        /// originValue is read from the target in OnPrepare, not taken from fromValue.
        /// </summary>
        protected T fromValue;
        protected T toValue;
        protected T originValue;

        protected AnimationBase(IAnimationTarget target, T from, T to, float duration = AnimationConst.DURATION_MODRATE, float delay = 0f, Curve curve = Curve.Linear) {
            this.target = target;
            this.fromValue = from;
            this.toValue = to;
            this.originDuration = duration;
            this.originDelay = delay;
            this.curve = curve;
        }

        protected abstract T Value { get; set; }

        protected abstract T Evaluate(float factor);

        public override void ResetToOriginalValue() {
            Value = this.originValue;
        }

        protected override void OnPrepare() {
            base.OnPrepare();
            // Captured after the target's own prepare step, when play begins rather than at
            // construction.
            this.originValue = Value;
        }

        protected override void OnPlay(float currentTime) {
            base.OnPlay(currentTime);
            // Zero duration jumps straight to factor 1; otherwise 0.15 s into a 0.3 s animation
            // gives 0.5, handed to Evaluate, which maps it to a value.
            float factor = Duration > 0f ? (currentTime - this.startTime) / Duration : 1f;
            Value = Evaluate(Mathf.Clamp01(factor));
        }

        protected override void OnFinish() {
            // Writes the end value before the target hears OnFinish, even when the animation was
            // ended early.
            Value = Evaluate(1f);
            base.OnFinish();
        }
    }
}
