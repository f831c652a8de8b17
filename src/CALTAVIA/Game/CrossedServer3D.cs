/*
 * Holds one server marker's locked and line objects, which CrossedServerScene.SetServer toggles.
 */
using UnityEngine;
using CALTAVIA;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class CrossedServer3D:MonoBehaviour
    {
        public GameObject lockedGameObject;
        public GameObject lineGameObject;
    }
}
