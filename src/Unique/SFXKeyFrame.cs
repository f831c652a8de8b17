/*
 * Holds a named event and its start time; Compare orders frames by ascending StartTime for
 * sorting.
 */
using CALTAVIA;

namespace Unique
{
    public class SFXKeyFrame
    {
        public string EventName;
        public float StartTime = 0.0f;
        public static int Compare(SFXKeyFrame x, SFXKeyFrame y)
        {
            if (x.StartTime < y.StartTime)
                return -1;
            else if (x.StartTime > y.StartTime)
                return 1;
            else
                return 0;
        }
    }

}
