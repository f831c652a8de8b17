/*
 * Holds one chapter map's camera pose, highlighted countries and dungeon spot transforms.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
	public class DungeonMap3D : MonoBehaviour
	{
		public Transform chapterCamera;
		public GameObject[] highlightCountries;
		public Transform[] spots;
		public CurveTransformGenerator[] generators;
    }
}
