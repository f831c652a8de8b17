using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// One flying text of the fly-attribute windows (the ui_flappy_text prefabs): its label and
    /// its cached transform, which the fly animations move and scale.
    /// </summary>
    public class GUIFlyText : MonoBehaviour
    {
        public UILabel label;

        private Transform mTrans;
        public Transform CacheTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    }
}
