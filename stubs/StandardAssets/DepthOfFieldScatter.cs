// Stands in for Unity's Standard Assets depth-of-field effect: keeps the focus settings the
// animation camera sets.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[RequireComponent(typeof (Camera))]
	public class DepthOfFieldScatter : PostEffectsBase
	{
		public float focalLength = 10f;
		public float focalSize = 0.05f;
		public float aperture = 11.5f;
		public float maxBlurSize = 2f;
	}
}
