/*
 * Scene helpers that fetch the first loaded component of a type, including inactive ones, or carry
 * a world point from one camera's view to another's through screen space.
 */
using UnityEngine;

using System.Linq;

namespace CALTAVIA.Unity
{
    class SceneUtil
    {

        public static T LocateRootComponent<T>() where T : Component
        {
            var compOfSceneData = Resources.FindObjectsOfTypeAll(typeof(T)).OfType<T>();
            if (compOfSceneData.Any())
            {
                return compOfSceneData.First();
            }
            else
            {
                // When no object of the type is loaded, a crash is logged and null is returned.
                LogMan.Crash("Cannot find root component " + typeof(T));
                return null;
            }
        }

        public static Vector3 CameraToCameraPoint(
            Camera sourceCamera,
            Camera targetCamera,
            Vector3 worldPositionInSource)
        {
            Vector3 screenPos = sourceCamera.WorldToScreenPoint(worldPositionInSource);
            return targetCamera.ScreenToWorldPoint(screenPos);
        }
    }
}
