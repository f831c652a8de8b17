/*
 * A hidden-model span from StartTime to EndTime, written as two singles. Compare orders spans by
 * start, then end, for SortKeyFrames.
 */
using UnityEngine;

namespace Unique {
    public class HideModelKeyFrame {
        public float StartTime;
        public float EndTime;
        
        public static int Compare(HideModelKeyFrame x, HideModelKeyFrame y) {
            if (x.StartTime < y.StartTime) {
                return -1;
            } else if (x.StartTime > y.StartTime) {
                return 1;
            }

            if (x.EndTime < y.EndTime) {
                return -1;
            } else if (x.EndTime > y.EndTime) {
                return 1;
            }
            
            return 0;
        }
    }
}
