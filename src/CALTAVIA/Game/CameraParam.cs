/*
 * Holds the camera anchor transforms for one aspect ratio; AdaptedCameraParams picks its hero,
 * troop and eidolon entries.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;
using Component = UnityEngine.Component;
using TextAsset = UnityEngine.TextAsset;

using List_String = System.Collections.Generic.List<string>;

namespace CALTAVIA.Game
{
	public class CameraParam : MonoBehaviour
	{
		public Transform hero;
		public Transform troop;
		public Transform eidolon;
		public Transform herorank;
		public Transform center;
	}
}
