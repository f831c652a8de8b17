/*
 * Pairs a target aspect ratio, given as width and height, with the camera set to use for it. The
 * ratio is computed on first read and cached, so later edits to width or height are not reflected.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;
using Component = UnityEngine.Component;
using TextAsset = UnityEngine.TextAsset;

using List_String = System.Collections.Generic.List<string>;

namespace CALTAVIA.Game
{
	public class AspectRatioCameraParam : MonoBehaviour
	{
		public float width;
		public float height;

		public CameraParam cameraParam;

		bool doneCalc;
		float aspectRatio;
		public float AspectRatio {
			get {
				if (!doneCalc) {
					CalcAspectRatio();
				}
				return aspectRatio;
			}
		}

		/// <summary>
		/// A zero height yields float.MaxValue, so the entry sorts last. A negative result is made
		/// positive: width -4 and height 3 give 1.333.
		/// </summary>
		void CalcAspectRatio() {
			doneCalc = true;
			if (height == 0.0f) {
				aspectRatio = float.MaxValue;
			}
			else {
				aspectRatio = width / height;
			}
			if (aspectRatio < 0.0f) {
				aspectRatio = -aspectRatio;
			}
		}
	}
}
