/*
 * Holds an array of Unity objects as a single ScriptableObject asset.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class ComplexDependBundleContent : ScriptableObject
    {
        public Object[] asset;
    }
}
