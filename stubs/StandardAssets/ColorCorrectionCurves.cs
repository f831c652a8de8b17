// Stands in for Unity's Standard Assets colour-correction effect: saturation and per-channel curves,
// baked into a lookup table by UpdateTextures.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[RequireComponent(typeof (Camera))]
	public class ColorCorrectionCurves : PostEffectsBase
	{
		public AnimationCurve redChannel;
		public AnimationCurve greenChannel;
		public AnimationCurve blueChannel;
		public AnimationCurve zCurve;
		public AnimationCurve depthRedChannel;
		public AnimationCurve depthGreenChannel;
		public AnimationCurve depthBlueChannel;
		public float saturation = 1f;
		public Shader colorCorrectionCurvesShader = null;
		public Shader colorCorrectionSelectiveShader = null;
		public Shader simpleColorCorrectionCurvesShader = null;
		private Texture2D rgbChannelTex;

		/// <summary>
		/// Row 0 holds the red, green and blue curves sampled at 256 points.
		/// </summary>
		public void UpdateTextures()
		{
			if (redChannel == null || greenChannel == null || blueChannel == null)
				return;
			if (rgbChannelTex == null)
				rgbChannelTex = new Texture2D(256, 4, TextureFormat.ARGB32, false);
			for (int i = 0; i < 256; i++)
			{
				float k = i / 255f;
				rgbChannelTex.SetPixel(i, 0, new Color(Mathf.Clamp01(redChannel.Evaluate(k)), Mathf.Clamp01(greenChannel.Evaluate(k)), Mathf.Clamp01(blueChannel.Evaluate(k))));
			}
			rgbChannelTex.Apply();
		}
	}
}
