/*
 * Holds two scene-assigned transforms, a monster position and a camera position, which other code
 * reads through read-only properties.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 组队副本摄像机位置怪物位置
	/// </summary>
	public class GUITeamDungeonCameraLocation : MonoBehaviour
	{
		[SerializeField]
		private Transform monsterPosition;
		[SerializeField]
		private Transform cameraPosition;

		public Transform MonsterPosition { get { return monsterPosition; } }
		public Transform CameraPosition { get { return cameraPosition; } }
	}
}
