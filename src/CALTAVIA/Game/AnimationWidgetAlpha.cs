/*
 * Provides float animations that drive NGUI widgets and transforms, plus a step sequencer built on
 * AnimationBase. Each float animation overrides Value to read and write its own target, Evaluate
 * to turn a progress factor into a value, and ShouldBeFinished to end after Duration. The base is
 * given a null target, and each class keeps its own reference instead. StepAnimation calls a step
 * function again and again, queues each returned child animation with the UI manager, and waits
 * for that child and any requested delay before taking the next step.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client.Character;
namespace CALTAVIA.Game{
    public class AnimationWidgetAlpha :AnimationBase<float>
    {
        /// <summary>
        /// Keeps from as originValue so that Evaluate still has a value to return after the widget
        /// is destroyed.
        /// </summary>
        public AnimationWidgetAlpha(UIWidget widget,float from = 1f, float to=0f, float duration = 0.1f,float delay = 0f):base(null,from,to,duration,delay)
        {
            this.widget = widget;
            originValue = from;
        }

        private UIWidget widget;


        protected override float Value
        {
            get
            {
                // Relies on Unity's overloaded bool check, so a destroyed widget reads as alpha 0.
                if (widget) return widget.alpha;
                return 0;
            }
            set
            {
                if (widget)
                {
                    // Alpha is clamped to 0..1 because curves that overshoot can produce values
                    // outside that range.
                    widget.alpha = Mathf.Clamp01(value);
                }
            }
        }

        protected override float Evaluate(float factor)
        {
            if (widget)
            {
                // Interpolates along the curve: with from 1, to 0 and a curved factor of 0.25, the
                // result is 0.75.
                float to = fromValue + (toValue - fromValue) * ApplyCurve(factor);
            
                return to;
            }
            return originValue;
      
        }

        protected override bool ShouldBeFinished(float time)
        {
            // Ends the animation early once the widget is gone, so it does not keep running with
            // nothing to animate.
            return widget == null || time - startTime > Duration;
        }
    }


    public class ProgressAnimation : AnimationBase<float>
    {
        public ProgressAnimation(UISlider slider, float from, float to, float duration = 0.3f, float delay = 0)
            : base(null, from, to, duration, delay)
        {
            this.slider = slider;
        }
        /// <summary>
        /// Lets a finished instance be reused: setting state back to None and the frame counter to
        /// 0 lets it play again with new targets.
        /// </summary>
        public void Reset(UISlider slider, float from, float to, float duration = 0.3f, float delay = 0)
        {
            this.slider = slider;
            this.originDuration = duration;
            this.fromValue = from;
            this.toValue = to;
            this.originDelay = delay;
            this.state = UIAnimationState.None;
            this.lastExecuteFrameCount = 0;
        }

        private UISlider slider;
        protected override float Value
        {
            
            get { return slider != null ? slider.value : 0f; }
            // Evaluate passes the factor through unchanged, so the interpolation happens here:
            // with from 0.2, to 0.8 and a value of 0.5, the slider is set to 0.5.
            set { if (slider != null) slider.value = fromValue + value * (toValue - fromValue); }

        }

        protected override float Evaluate(float factor)
        {
            return factor;
        }

        protected override bool ShouldBeFinished(float time)
        {
            return time - startTime > Duration;
        }
    }

    public class ScaleShakeAnimation : AnimationBase<float>
    {
        private Transform trans;
        private Vector3 origin;
        private Vector3 max;
        private float current;
        public ScaleShakeAnimation(Transform trans, float origin = 1f, float max = 1.2f, float duration = 0.3f, float delay = 0):
            base(null, 0, 2, duration, delay, Curve.SteeperEaseIn)
        {
            this.trans = trans;
            this.origin = Vector3.one * origin;
            this.max = Vector3.one * max;
        }

        protected override float Value
        {
            get
            {
                return current;
            }
            set
            {
                if (trans) {
                    current = value;
                    // With origin 1 and max 1.2, a value of 0.5 gives Lerp(max, origin, 0.5) = 1.1
                    // on each axis.
                    trans.transform.localScale = value > 1 ? Vector3.Lerp(max, origin, value - 1) : Vector3.Lerp(max, origin, 1f - value);
                }
            }
        }

        protected override float Evaluate(float factor)
        {
            if (trans)
            {
                float to = fromValue + (toValue - fromValue) * ApplyCurve(factor);
                return to;
            }
            // Without a transform it stays at fromValue, which is 0, and the setter then ignores
            // the value.
            return fromValue;
        }
        protected override bool ShouldBeFinished(float time)
        {
            return  time - startTime > Duration;
        }
    }

    public class SpriteFillAmountAnimation : AnimationBase<float>
    {
        public SpriteFillAmountAnimation(UISprite sprite, float from, float to, float duration = 0.3f, float delay = 0)
            : base(null, from, to, duration, delay)
        {
            this.sprite = sprite;
        }
        public void Reset(UISprite sprite, float from, float to, float duration = 0.3f, float delay = 0)
        {
            this.sprite = sprite;
            this.originDuration = duration;
            this.fromValue = from;
            this.toValue = to;
            this.originDelay = delay;
            this.state = UIAnimationState.None;
            this.lastExecuteFrameCount = 0;
        }
        private UISprite sprite;

        protected override float Evaluate(float factor)
        {
            return factor;
        }
        protected override float Value
        {
            get { return sprite != null ? sprite.fillAmount : 0f; }
            // Maps the raw factor into the from..to range in the same way as ProgressAnimation.
            set { if (sprite != null) sprite.fillAmount = fromValue + (value) * (toValue - fromValue); }
        }

        protected override bool ShouldBeFinished(float time)
        {
            return time - startTime > Duration;
        }
    }

    public class StepAnimation : AnimationBase
    {
        /// <summary>
        /// Returns the next step number, and FinishStep ends the sequence; it may also output a
        /// child animation and a wait in seconds.
        /// </summary>
        public delegate int StepFunc(int step,out AnimationBase stepAnimation,out float waitTime,object contex,Character talker);

        public const int FinishStep = 0;
        public const int StartStep = 1;
        private int currentStep = StartStep;
        private object context = null;
        private float waitingTime = 0;
        private AnimationBase currentAnimation;
        private readonly StepFunc stepFunc;
        private Character talker = null;

        public StepAnimation(StepFunc stepFunc,Character talker)
        {
            // Uses an effectively endless duration, and ShouldBeFinished always returns false, so
            // only Finish() ends this animation.
            this.originDuration = float.MaxValue;
            this.stepFunc = stepFunc;
            this.talker = talker;
        }

        public void SetContext(object data)
        {
            context = data;
        }

        public object GetContext()
        {
            return context;
        }

        protected override bool ShouldBeFinished(float time)
        {
            return false;
        }

        protected override void OnPlay(float currentTime)
        {
            // waitingTime holds an absolute deadline; once it has passed, it is set to -1 so the
            // next step can run.
            if (waitingTime > 0 && waitingTime<= currentTime)
            {
                waitingTime = -1;
            }
            // A step advances only when the child animation has finished and the wait has elapsed.
            if (currentAnimation!=null && currentAnimation.State != UIAnimationState.Finished)
            {
                //wait anim finish;
            }else if (waitingTime <= 0)
            {
                if (currentStep != FinishStep)
                {
                    //create anim
                    currentAnimation = null;
                    float wait;
                    currentStep = stepFunc.Invoke(currentStep, out currentAnimation, out wait, context, talker);
                    // Turns the relative wait into a deadline: a wait of 0.5 at time 3 gives 3.5.
                    if(wait > 0)waitingTime = wait + currentTime;
                    if (currentAnimation != null)
                    {
                        Bean<UIMan>.Instance.animationMan.AddAnim(currentAnimation);
                    }
                }
                else
                {
                    // The sequence finishes on the first call after the step function has returned
                    // FinishStep.
                    Finish();
                }
            }
             

        }

      
    }
}
