/*
 * Exposes one UITransformStatus field for other code to set and read.
 */
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GUIMainTownDynamicBattle : MonoBehaviour
    {
        public UITransformStatus status;
    }
}
