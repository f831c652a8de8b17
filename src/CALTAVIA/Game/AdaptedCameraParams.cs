/*
 * Chooses the hero, troop and eidolon camera transforms that best fit the current screen shape.
 * Adapt sorts the aspect-ratio entries in ascending order and finds the last entry whose ratio
 * does not exceed the screen's. For each role it then walks back from that entry to the first one
 * that supplies a transform. If the screen is narrower than every entry, it walks forward from the
 * start instead. Each role is resolved on its own, so the three results can come from different
 * entries.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;
using Component = UnityEngine.Component;
using TextAsset = UnityEngine.TextAsset;

using List_String = System.Collections.Generic.List<string>;

namespace CALTAVIA.Game
{
	public class AdaptedCameraParams : MonoBehaviour
	{
		public Transform center;
		public AspectRatioCameraParam[] aspectRatioCameraParams;

		public Transform HeroCamera { get; private set; }
		
		public Transform TroopCamera { get; private set; }
		
		public Transform EidolonCamera { get; private set; }
		
		/// <summary>
		/// The results are cleared first, so a call that finds nothing leaves no stale transform.
		/// Array.Sort reorders the assigned array in place.
		/// </summary>
		public void Adapt() {
			SetAllInvalid();
			int count = aspectRatioCameraParams == null ? 0 : aspectRatioCameraParams.Length;
			if (count <= 0) {
				return;
			}
			
			Array.Sort(aspectRatioCameraParams, ComparerCameraParams);
			
			// The float casts avoid integer division: 1920/1080 would give 1, while this gives
			// about 1.778.
			float aspectRatio = (float)Screen.width / (float)Screen.height;
			int maxCloseIndex = -1;
			// Example: with sorted ratios 1.333, 1.778 and 2.0, a 1.778 screen gives maxCloseIndex
			// 1, because only 2.0 is greater. A 1.25 screen gives -1, which selects the forward
			// scan.
			for (int i = 0; i < count; ++i) {
				if (aspectRatioCameraParams[i].AspectRatio > aspectRatio) {
					break;
				}
				maxCloseIndex = i;
			}
		
			if (maxCloseIndex < 0) {
				HeroCamera = FindFirstValidTransform(ExtractHeroCameraTransform);
				TroopCamera = FindFirstValidTransform(ExtractTroopCameraTransform);
				EidolonCamera = FindFirstValidTransform(ExtractEidolonCameraTransform);
			}
			else {
				HeroCamera = FindLastValidTransform(maxCloseIndex, ExtractHeroCameraTransform);
				TroopCamera = FindLastValidTransform(maxCloseIndex, ExtractTroopCameraTransform);
				EidolonCamera = FindLastValidTransform(maxCloseIndex, ExtractEidolonCameraTransform);
			}
		}
		
		void SetAllInvalid() {
			HeroCamera = null;
			TroopCamera = null;
			EidolonCamera = null;
		}
		
		
		Transform FindFirstValidTransform(Func<CameraParam, Transform> extractor) {
			int count = aspectRatioCameraParams == null ? 0 : aspectRatioCameraParams.Length;
			return FindValidTransformInRange(0, count - 1, true, extractor);
		}
		
		Transform FindLastValidTransform(int backwardsFrom, Func<CameraParam, Transform> extractor) {
			return FindValidTransformInRange(backwardsFrom, 0, false, extractor);
		}
		
		/// <summary>
		/// Walks from startIndex to endIndex inclusive in either direction. It skips null entries,
		/// entries without a CameraParam and empty transforms. stopAt is one step past endIndex,
		/// for example -1 when walking down to 0. Returns null when nothing qualifies.
		/// </summary>
		Transform FindValidTransformInRange(int startIndex, int endIndex, bool stepUp, Func<CameraParam, Transform> extractor) {
			if (extractor == null) {
				return null;
			}
			
			int step = stepUp ? 1 : -1;
			int stopAt = endIndex + step;
			for (int i = startIndex; i != stopAt; i += step) {
				var arcp = aspectRatioCameraParams[i];
				if (arcp == null) {
					continue;
				}
				if (arcp.cameraParam == null) {
					continue;
				}
				var t = extractor(arcp.cameraParam);
				if (t == null) {
					continue;
				}
				return t;
			}
			
			return null;
		}
		
		static Transform ExtractHeroCameraTransform(CameraParam cameraParam) {
			return cameraParam.hero;
		}
		
		static Transform ExtractTroopCameraTransform(CameraParam cameraParam) {
			return cameraParam.troop;
		}
		
		static Transform ExtractEidolonCameraTransform(CameraParam cameraParam) {
			return cameraParam.eidolon;
		}
		
		/// <summary>
		/// Returns only the sign of the difference, so ratios less than 1 apart, such as 1.333 and
		/// 1.778, still order correctly instead of comparing as equal.
		/// </summary>
		static int ComparerCameraParams(AspectRatioCameraParam a, AspectRatioCameraParam b) {
			float diff = a.AspectRatio - b.AspectRatio;
			if (diff > 0.0f) {
				return 1;
			}
			if (diff < 0.0f) {
				return -1;
			}
			return 0;
		}
	}
}
