using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// Asset holding the predefined animation collections that UIAnimation items name.
    /// </summary>
    public class UIAnimationStore : ScriptableObject {
        public UIAnimationCollection[] animationCollections;
    }
}
