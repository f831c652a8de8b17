// Stands in for the radial blur camera effect: blurs the picture outward from center by BlurAmount.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[RequireComponent(typeof (Camera))]
	public class RadialBlur : PostEffectsBase
	{
		public Shader RadialBlurShader = null;
		public float BlurAmount = 0f;
		public Vector2 center = new Vector2(0.5f, 0.5f);
		private Material _mtrl;

		public override bool CheckResources()
		{
			CheckSupport(false);
			_mtrl = CheckShaderAndCreateMaterial(RadialBlurShader, _mtrl);
			if (!isSupported)
				ReportAutoDisable();
			return isSupported;
		}

		void OnRenderImage(RenderTexture src, RenderTexture dst)
		{
			if (_mtrl == null || BlurAmount <= 0f)
			{
				Graphics.Blit(src, dst);
				return;
			}
			_mtrl.SetVector("_Param", new Vector4(center.x, center.y, BlurAmount, 0f));
			Graphics.Blit(src, dst, _mtrl);
		}
	}
}
