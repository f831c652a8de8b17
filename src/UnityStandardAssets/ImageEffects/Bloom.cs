/*
 * Applies a mobile bloom that extracts bright areas at quarter resolution, builds a chain of
 * smaller buffers, and merges them back onto the camera image with one material. The character
 * light is also scaled for this camera only: its intensity is changed in OnPreRender and put back
 * in OnPostRender. If the material could not be created, the image is copied through unchanged.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[RequireComponent(typeof (Camera))]
	[AddComponentMenu("Image Effects/Mobile Optimized/Bloom")]
	public class Bloom : PostEffectsBase
	{
        [Range(0.0f, 2.0f)]
        public float threshold = 1.0f;
        
        [Range(0.0f, 90.0f)]
        public float highAngle = 45.0f;

        [Range(0.0f, 90.0f)]
        public float lowAngle  = 0.0f;

        /// <summary>
        /// Multiplier applied to the character light while this camera renders. The range keeps it
        /// above zero.
        /// </summary>
        [Range(0.01f, 1.0f)]
        public float characterLightScale = 1.0f;
        private Light characterLight = null;
        /// <summary>
        /// Intensity saved in OnPreRender so that OnPostRender can restore it exactly.
        /// </summary>
        private float characterLightIntensity = 1.0f;

		public Shader bloomShader = null;
		private Material _mtrl;

        void OnDestroy()
        {
            if(_mtrl == null)
                return;
            DestroyImmediate(_mtrl);
            _mtrl = null;
        }

        /// <summary>
        /// Always looks up the Hidden/Bloom shader and overwrites any shader set in the inspector.
        /// The material is created or reused through the base class. If support fails, the effect
        /// is disabled.
        /// </summary>
        public override bool CheckResources()
		{
			CheckSupport (false);
            bloomShader = ShaderManager.Find("Hidden/Bloom", true);
			_mtrl = CheckShaderAndCreateMaterial (bloomShader,_mtrl);

			if (!isSupported)
				ReportAutoDisable ();
			return isSupported;			
		}

        /// <summary>
        /// The light is searched for by object name on every pre-render until it is found. The
        /// intensity is read fresh each frame, so edits made between frames are kept.
        /// </summary>
        void OnPreRender()
        {
            if (characterLight == null)
            {
                GameObject gameobject = GameObject.Find("Character Light");
                if (gameobject != null)
                {
                    characterLight = gameobject.GetComponent<Light>();
                }
            }
            
            if (characterLight != null)
            {
                characterLightIntensity = characterLight.intensity;
                characterLight.intensity = characterLightIntensity * characterLightScale;
            }
        }

        void OnPostRender()
        {
            if (characterLight != null)
            {
                characterLight.intensity = characterLightIntensity;
            }
        }

        void OnRenderImage(RenderTexture src, RenderTexture dst)
		{
			if (_mtrl == null) {
				Graphics.Blit(src, dst);
				return;
			}

			// Each level is a quarter of the one above, rounded to the nearest pixel. For a
			// 1920x1080 source, s1/s2 are 480x270, s3/s4 are 120x68, and s5/s6 are 30x17.
			RenderTexture s1 = RenderTexture.GetTemporary((int)(src.width  * 0.25f + 0.5f), (int)(src.height * 0.25f + 0.5f), 0, src.format);
			RenderTexture s2 = RenderTexture.GetTemporary((int)(src.width  * 0.25f + 0.5f), (int)(src.height * 0.25f + 0.5f), 0, src.format);
			RenderTexture s3 = RenderTexture.GetTemporary((int)(s1.width   * 0.25f + 0.5f), (int)(s1.height  * 0.25f + 0.5f), 0, s1.format);
			RenderTexture s4 = RenderTexture.GetTemporary((int)(s1.width   * 0.25f + 0.5f), (int)(s1.height  * 0.25f + 0.5f), 0, s1.format);
			RenderTexture s5 = RenderTexture.GetTemporary((int)(s3.width   * 0.25f + 0.5f), (int)(s3.height  * 0.25f + 0.5f), 0, s3.format);
			RenderTexture s6 = RenderTexture.GetTemporary((int)(s3.width   * 0.25f + 0.5f), (int)(s3.height  * 0.25f + 0.5f), 0, s3.format);
			
			s1.filterMode = FilterMode.Bilinear;
			s2.filterMode = FilterMode.Bilinear;
			s3.filterMode = FilterMode.Bilinear;
			s4.filterMode = FilterMode.Bilinear;
			s5.filterMode = FilterMode.Bilinear;
			s6.filterMode = FilterMode.Bilinear;		
			
			s1.wrapMode = TextureWrapMode.Clamp;
			s2.wrapMode = TextureWrapMode.Clamp;
			s3.wrapMode = TextureWrapMode.Clamp;
			s4.wrapMode = TextureWrapMode.Clamp;
			s5.wrapMode = TextureWrapMode.Clamp;
			s6.wrapMode = TextureWrapMode.Clamp;

            // Packs the threshold and the tangents of the two angles for the shader, with w =
            // threshold * (tan(low) - tan(high)). With the defaults (1, 0, 45 degrees) this gives
            // (1, 0, 1, -1).
            Vector4 param = new Vector4();
            param.x = threshold;
            param.y = Mathf.Tan(lowAngle  * Mathf.PI / 180);
            param.z = Mathf.Tan(highAngle * Mathf.PI / 180);
            param.w = param.y * param.x - param.z * param.x;

            _mtrl.SetVector ("_Param", param);
			// Pass 0 fills s1 from the source, and pass 1 shrinks it twice. Each level is then
			// processed with passes 2 and 3, and that result becomes _SubTex for pass 4 at the
			// next larger level. The final pass 4 merges s2 into the camera image.
			Graphics.Blit (src, s1, _mtrl, 0);
			Graphics.Blit (s1, s3, _mtrl, 1);
			Graphics.Blit (s3, s5, _mtrl, 1);
			Graphics.Blit (s5, s6, _mtrl, 2);
			// Each texture is reused as a target after its contents have been read.
			// DiscardContents marks the old data as not needed before it is overwritten.
			s5.DiscardContents ();
			Graphics.Blit (s6, s5, _mtrl, 3);
			_mtrl.SetTexture ("_SubTex", s5);
			Graphics.Blit (s3, s4, _mtrl, 4);
			s3.DiscardContents ();
			Graphics.Blit (s4, s3, _mtrl, 2);
			s4.DiscardContents ();
			Graphics.Blit (s3, s4, _mtrl, 3);
			_mtrl.SetTexture ("_SubTex", s4);
			Graphics.Blit (s1, s2, _mtrl, 4);
			s1.DiscardContents ();
			Graphics.Blit (s2, s1, _mtrl, 2);
			s2.DiscardContents ();
			Graphics.Blit (s1, s2, _mtrl, 3);
			_mtrl.SetTexture ("_SubTex", s2);
			Graphics.Blit (src, dst, _mtrl, 4);
			
			// Every temporary texture taken above is returned here. Skipping one would leak a
			// pooled render texture each frame.
			RenderTexture.ReleaseTemporary (s1);
			RenderTexture.ReleaseTemporary (s2);
			RenderTexture.ReleaseTemporary (s3);
			RenderTexture.ReleaseTemporary (s4);
			RenderTexture.ReleaseTemporary (s5);
			RenderTexture.ReleaseTemporary (s6);
		}
	}
}
