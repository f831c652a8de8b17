/*
 * Tints and weights the camera image in one blit, passing an overlay color and a grayscale color
 * to the Hidden/ColorCorrection shader. The material is created in CheckResources and destroyed
 * with the component. If the material is missing, the image is passed through unchanged.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[RequireComponent(typeof (Camera))]
	[AddComponentMenu("Image Effects/Mobile Optimized/Color Correction")]
	public class ColorCorrection : PostEffectsBase
	{

        public Color overlay  = Color.white;

        public Color grayscale = new Color(0.3f, 0.59f, 0.11f, 0);

		private Material   _mtrl;
        public Shader shader = null;

        void OnDestroy()
        {
            if(_mtrl == null)
                return;
            DestroyImmediate(_mtrl);
            _mtrl = null;
        }

		public override bool CheckResources()
		{
			CheckSupport (false);
            // The shader is always replaced by the one found by name, so a value set in the
            // inspector is not used.
            shader = ShaderManager.Find("Hidden/ColorCorrection", true);
			_mtrl = CheckShaderAndCreateMaterial (shader,_mtrl);

			if (!isSupported)
				ReportAutoDisable ();
			return isSupported;			
		}
		
		void OnRenderImage (UnityEngine.RenderTexture src, UnityEngine.RenderTexture dst)
		{
			if (_mtrl == null) {
				Graphics.Blit(src, dst);
				return;
			}

            // Both colors are uploaded every frame, so inspector edits take effect on the next
            // render.
            _mtrl.SetColor("_Overlay", overlay);
            _mtrl.SetColor("_Grayscale", grayscale);
            Graphics.Blit(src, dst, _mtrl);
		}

	}
}
