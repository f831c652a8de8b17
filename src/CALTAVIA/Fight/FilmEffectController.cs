/*
 * Three keyframe types each pair a start time with one float value (a blur amount or a scale);
 * each has a static Compare that sorts frames by ascending startTime, and a Clone that returns a
 * shallow copy, which fully duplicates these all-float frames.
 */
using System;

namespace CALTAVIA.Fight
{
    // 镜头效果
    public class RadialBlurKeyFrame : ICloneable
    {
        public float startTime = 0;
        public float amount = 0;
        public RadialBlurKeyFrame(float startTime,float amount)
        {
            this.startTime = startTime;
            this.amount = amount;
        }
        /// <summary>
        /// Only startTime is compared, so frames with equal times return 0 and List.Sort may leave
        /// them in either order; a NaN startTime also returns 0 against every frame, and a null
        /// argument throws.
        /// </summary>
        public  static int Compare(RadialBlurKeyFrame x, RadialBlurKeyFrame y)
        {
            if (x.startTime > y.startTime)
                return 1;
            else if (x.startTime < y.startTime)
                return -1;
            return 0;
        }
        public virtual object Clone()
        {
            // MemberwiseClone copies the fields of the runtime type, so a subclass also gets its
            // own type back.
            return this.MemberwiseClone();
        }
    }
    public class ScaleKeyFrame : ICloneable
    {
        public float startTime = 0;
        public float scale = 0;
        public ScaleKeyFrame(float startTime,float scale)
        {
            this.startTime = startTime;
            this.scale = scale;
        }
        /// <summary>
        /// Same rule as the blur frame: earlier startTime sorts first.
        /// </summary>
        public static int Compare(ScaleKeyFrame x, ScaleKeyFrame y)
        {
            if (x.startTime > y.startTime)
                return 1;
            else if (x.startTime < y.startTime)
                return -1;
            return 0;
        }
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
    public class SlowMotionKeyFrame : ICloneable
    {
        public float startTime = 0;
        public float scale = 0;
        public SlowMotionKeyFrame(float startTime, float scale)
        {
            this.startTime = startTime;
            this.scale = scale;
        }
        /// <summary>
        /// Same rule again: earlier startTime sorts first, and equal times return 0.
        /// </summary>
        public static int Compare(SlowMotionKeyFrame x, SlowMotionKeyFrame y)
        {
            if (x.startTime > y.startTime)
                return 1;
            else if (x.startTime < y.startTime)
                return -1;
            return 0;
        }
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
