/*
 * Defines the UI animation vocabulary: preset directions, preset animation kinds, playback states,
 * easing curves and standard duration constants.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public enum PredefinedDirection
    {
        None,
        ToLeft,
        ToRight,
        ToUp,
        ToDown,
    }

    public enum PredefinedAnimation
    {
        None,

        FlyIn,
        FlyOut,

        FadeIn,
        FadeOut,
        Show,
        Hide,

        FloatIn,
        FloatOut,

        ScaleIn,
        ScaleOut,

        ScaleUp,
        ScaleDown,

        UnityAnimation,
        UnityAnimator,

        MoveIn,
        MoveOut,

        SubAnimation,

        CustomPredefined,

        ScaleDownFadeIn,
        ScaleUpFadeOut,
        ScaleDownFadeOut,
        ScaleUpFadeIn,

        Rotation,
    }       
    public enum UIAnimationState
    {
        /// <summary>
        /// Hold is -1 and None is 0, so the states after None count up from 1: Waiting 1, Preparing
        /// 2, Playing 3, Finished 4.
        /// </summary>
        Hold = -1,
        None = 0,
        Waiting,
        Preparing,
        Playing,
        Finished,
    }

    public enum Curve
    {
        Linear,
        EaseIn,
        SteeperEaseIn,
        EaseOut,
        SteeperEaseOut,
        EaseInOut,
        SteeperEaseInOut,
        BounceIn,
        BounceOut,
        Custom,
    }

    public static class AnimationConst
    {
        /// <summary>
        /// Because these are const, their values are copied into calling assemblies at compile
        /// time, so changing one means those callers must be rebuilt.
        /// </summary>
        public const float DURATION_SHORT = 0.1f;
        public const float DURATION_MODRATE = 0.3f;
        public const float DURATION_NORMAL = 0.6f;
        public const float DURATION_LONG = 1.0f;
        public const float DURATION_EXTRA_LONG = 2.5f;                
    }  
}
