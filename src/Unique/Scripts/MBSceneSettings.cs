using System.Collections;
using UnityEngine;

namespace Unique.Scripts
{
	/// <summary>
	/// 场景设置, 用于捕获并设置一些场景设置到其他场景的实例.
	/// 需要保存的有:
	/// RenderSettings
	/// LightmapLetting
	/// </summary>
	public class MBSceneSettings : MonoBehaviour
	{
		/// <summary>
		/// 保存照明贴图.
		/// </summary>
		[System.Serializable]
		public class LightmapItem
		{
			/// <summary>
			/// 远处照明贴图.
			/// </summary>
			public Texture2D lightmapFar;

			/// <summary>
			/// 近处照明贴图.
			/// </summary>
			public Texture2D lightmapNear;
		}

		/// <summary>
		/// 保存所有照明信息.
		/// </summary>
		public LightmapItem[] lightmapItems;

		/// <summary>
		/// The type of lightmap directional data to encode.
		/// </summary>
		public LightmapsMode lightmapsMode;

		/// <summary>
		/// Light probes used by scene objects (see Light Probe group).
		/// </summary>
		public LightProbes lightProbes;

		public bool fog;

		/// <summary>
		/// Fog color.
		/// </summary>
		public Color fogColor;

		/// <summary>
		/// Fog mode.
		/// </summary>
		public FogMode fogMode;

		/// <summary>
		/// Density for exponential fog.
		/// </summary>
		public float fogDensity;

		/// <summary>
		/// Start distance for linear fog.
		/// </summary>
		public float fogStartDistance;

		/// <summary>
		/// End distance for linear fog.
		/// </summary>
		public float fogEndDistance;

		/// <summary>
		/// The color of the scene's ambient light.
		/// </summary>
		public Color ambientLight;

		/// <summary>
		/// The skybox used by the scene.
		/// </summary>
		public Material skybox;

		/// <summary>
		/// The strength of light beams emanating from light sources.
		/// </summary>
		public float haloStrength;

		/// <summary>
		/// The strength of flare effects in the scene.
		/// </summary>
		public float flareStrength;

		/// <summary>
		/// The fade speed of flares in the scene.
		/// </summary>
		public float flareFadeSpeed;

		/// <summary>
		/// A cookie texture containing light beam profile.
		/// </summary>
		public Texture2D haloTexture;

		/// <summary>
		/// A cookie texture for paticle system (SpotLight only).
		/// </summary>
		public Texture2D spotCookie;

		/// <summary>
		/// Runs as a coroutine: lightmaps and render settings are applied first, then one frame
		/// passes before the children under this object are static-batched.
		/// </summary>
		private IEnumerator Start()
		{
			_LoadLightmapSettings();
			_LoadRenderSettings();
			yield return null;
			// After combining, the batched child renderers should not be moved on their own.
			StaticBatchingUtility.Combine(gameObject);
		}

		/// <summary>
		/// Save settings.
		/// </summary>
		public void SaveSettings()
		{
			// Copies the current global lighting and render state into the serialized fields;
			// Start writes them back when this scene object loads.
			_SaveLightmapSettings();
			_SaveRenderSettings();
		}

		/// <summary>
		/// Save照明设置.
		/// </summary>
		private void _SaveLightmapSettings()
		{
			lightmapsMode = LightmapSettings.lightmapsMode;
			lightProbes = LightmapSettings.lightProbes;

			// The saved array keeps the live lightmap order, so the lightmap indices that
			// renderers use still point to the same textures after loading.
			int length = LightmapSettings.lightmaps.Length;

			lightmapItems = new LightmapItem[length];

			for (var i = 0; i < length; ++i)
			{
				LightmapData newSaveData = LightmapSettings.lightmaps[i];

				lightmapItems[i] = new LightmapItem
				{
					lightmapFar = newSaveData.lightmapFar,
					lightmapNear = newSaveData.lightmapNear,
				};
			}
		}

		/// <summary>
		/// Load照明设置.
		/// </summary>
		private void _LoadLightmapSettings()
		{
			LightmapSettings.lightmapsMode = lightmapsMode;
			LightmapSettings.lightProbes = lightProbes;

			// lightmapItems must not be null here; an empty array leaves the scene with no
			// lightmaps.
			int length = lightmapItems.Length;

			LightmapData[] lightmapDatas = new LightmapData[length];

			for (var i = 0; i < length; ++i)
			{
				LightmapItem saveData = lightmapItems[i];

				lightmapDatas[i] = new LightmapData
				{
					lightmapFar = saveData.lightmapFar,
					lightmapNear = saveData.lightmapNear,
				};
			}

			LightmapSettings.lightmaps = lightmapDatas;
		}

		/// <summary>
		/// Load渲染环境设置.
		/// </summary>
		private void _LoadRenderSettings()
		{
			RenderSettings.fog = fog;
			RenderSettings.fogColor = fogColor;
			RenderSettings.fogMode = fogMode;
			RenderSettings.fogDensity = fogDensity;
			RenderSettings.fogStartDistance = fogStartDistance;
			RenderSettings.fogEndDistance = fogEndDistance;
			RenderSettings.ambientLight = ambientLight;
			RenderSettings.skybox = skybox;
			RenderSettings.haloStrength = haloStrength;
			RenderSettings.flareStrength = flareStrength;
			RenderSettings.flareFadeSpeed = flareFadeSpeed;
			// Camera.main may not exist yet when Start runs, so the background is set by a
			// coroutine that checks again every frame.
			StartCoroutine(_CoSetCameraBackgroundColor());
		}

		private IEnumerator _CoSetCameraBackgroundColor()
		{
			while (null == Camera.main)
			{
				yield return null;
			}
			// The clear color matches the fog, so distant geometry fades into the background.
			Camera.main.backgroundColor = fogColor;
		}

		/// <summary>
		/// Save渲染环境设置.
		/// </summary>
		private void _SaveRenderSettings()
		{
			fog = RenderSettings.fog;
			fogColor = RenderSettings.fogColor;
			fogMode = RenderSettings.fogMode;
			fogDensity = RenderSettings.fogDensity;
			fogStartDistance = RenderSettings.fogStartDistance;
			fogEndDistance = RenderSettings.fogEndDistance;
			ambientLight = RenderSettings.ambientLight;
			skybox = RenderSettings.skybox;
			haloStrength = RenderSettings.haloStrength;
			flareStrength = RenderSettings.flareStrength;
			flareFadeSpeed = RenderSettings.flareFadeSpeed;
		}
	}
}
