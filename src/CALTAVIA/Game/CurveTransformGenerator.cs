using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// A scene component of the dungeon chapter maps (DungeonMap3D.generators); the map lists it
    /// and nothing in the code calls it.
    /// </summary>
    public class CurveTransformGenerator : MonoBehaviour
    {
    }
}
