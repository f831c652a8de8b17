/*
 * Shares a per-frame time budget through static fields: FrameBegin resets the clock and counter.
 */
using System;
using System.Security.Policy;

namespace CALTAVIA.Unity
{
    public class SmoothLoad
    {
        public static DateTime frameBegin;
        public static int subDoneInCurrentFrame;

        public static bool TimeOver()
        {
            // Needs more than 15 ms elapsed and at least one finished sub-step, so every frame
            // gets some work done.
            return (DateTime.Now - frameBegin).TotalMilliseconds > 15 && subDoneInCurrentFrame>0;
        }

        public static void FrameBegin()
        {
            frameBegin = DateTime.Now;
            subDoneInCurrentFrame = 0;
        }
    }
}
