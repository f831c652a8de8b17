using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Small helpers of the UI widgets.
    /// </summary>
    public static class UITool
    {
        /// <summary>
        /// True while a legacy Animation on the object or under it still plays a clip.
        /// </summary>
        public static bool IsAnimationPlaying(GameObject go)
        {
            if (go == null) return false;
            foreach (Animation anim in go.GetComponentsInChildren<Animation>())
            {
                if (anim != null && anim.isPlaying) return true;
            }
            return false;
        }

        /// <summary>
        /// The part of r inside the unit square (0,0)-(1,1); empty where they do not meet.
        /// </summary>
        public static Rect ClipTo01(Rect r)
        {
            float xMin = Mathf.Clamp01(r.xMin);
            float yMin = Mathf.Clamp01(r.yMin);
            float xMax = Mathf.Clamp01(r.xMax);
            float yMax = Mathf.Clamp01(r.yMax);
            return Rect.MinMaxRect(xMin, yMin, Mathf.Max(xMin, xMax), Mathf.Max(yMin, yMax));
        }
    }
}
