/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIWorldMapModel : MonoBehaviour
    {
    }
}
