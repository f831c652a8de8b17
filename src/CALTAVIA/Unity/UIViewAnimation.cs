using UnityEngine;

namespace CALTAVIA.Unity {
    public enum UIViewAnimation
    {
        /// <summary>
        /// Show animations use positive values and their Hide pairs use the negated value, so the
        /// sign gives the direction.
        /// </summary>
        Refresh = 0,
        /// <summary>
        /// No animation: the zero that the Show (positive) and Hide (negative) values are told by.
        /// </summary>
        None = 0,

        ShowNormal = 1,
        HideNormal = -1,

        ShowPushStack = 2,
        ShowPopStack = 3,
        HidePushStack = -2,
        HidePopStack = -3,
    }
}
