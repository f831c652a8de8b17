/*
 * One effect keyframe: which effect to spawn, the bone it attaches to, its three times, and its
 * local position, rotation and scale.
 */
using UnityEngine;

namespace Unique {
    public class GFXKeyFrame {
        // relative resource path, like GFX/xxx/
        public string GFXPath;
        // attach bone name, like Bip01 SPINE2
        public string GFXAttachBone;
        public float StartTime = 0.0f;
        public float EffectiveTime = 0.0f;
        public float DisapperTime = 0.0f;
        public Vector3 Position = Vector3.zero;
        public Quaternion Rotation = Quaternion.identity;
        public float Scale = 1.0f;

        /// <summary>
        /// Orders frames by StartTime, then EffectiveTime, then DisapperTime. For example, times
        /// (1,2,3) against (1,2,4) return -1 at the third test. NaN fails every comparison, so it
        /// counts as a tie.
        /// </summary>
        public static int Compare(GFXKeyFrame x, GFXKeyFrame y) {
            if (x.StartTime < y.StartTime) {
                return -1;
            } else if (x.StartTime > y.StartTime) {
                return 1;
            }

            if (x.EffectiveTime < y.EffectiveTime) {
                return -1;
            } else if (x.EffectiveTime > y.EffectiveTime) {
                return 1;
            }

            if (x.DisapperTime < y.DisapperTime) {
                return -1;
            } else if (x.DisapperTime > y.DisapperTime) {
                return 1;
            }

            return 0;
        }
    }
}
