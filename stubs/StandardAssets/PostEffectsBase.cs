// Stands in for Unity's Standard Assets image-effect base: checks the device supports image
// effects, makes the effect's material from its shader, and turns the effect off where unsupported.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[RequireComponent(typeof (Camera))]
	public class PostEffectsBase : MonoBehaviour
	{
		protected bool isSupported = true;

		protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
		{
			if (s == null)
			{
				enabled = false;
				return null;
			}
			if (m2Create != null && m2Create.shader == s)
				return m2Create;
			m2Create = new Material(s);
			m2Create.hideFlags = HideFlags.DontSave;
			return m2Create;
		}

		public virtual bool CheckResources()
		{
			return isSupported;
		}

		protected void Start()
		{
			CheckResources();
		}

		protected bool CheckSupport(bool needDepth)
		{
			isSupported = true;
			if (!SystemInfo.supportsImageEffects || !SystemInfo.supportsRenderTextures)
			{
				enabled = false;
				isSupported = false;
			}
			return isSupported;
		}

		protected void ReportAutoDisable()
		{
			Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform.");
		}
	}
}
