/*
 * Applies the performance settings stored in SettingsMan to the running game: particle activation,
 * anti-aliasing, bloom, frame-rate cap, screen resolution, character-light shadows and the
 * main-town player count. InitSetting subscribes to setting changes and to model post-processing.
 * It then either writes a preset into SettingsMan or re-applies the saved values. A preset switch
 * goes through SetGlobalQuality, which fills SettingsMan from the config tables and then calls
 * UpdatePerformance. Other edits go through OnSettingChangedImpl, which pushes the values and
 * marks the preset Customize when any cached value differed. Each setter compares against a
 * private cache field and returns early when nothing changed.
 */
using System.Collections.Generic;
using Client;
using Metadata;
using Unique;
using UnityEngine;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA
{
	public class PerformanceSettingMan : Singleton<PerformanceSettingMan>
	{
		private LuaFixDelegateVoid Fix_InitSetting;
		private LuaFixDelegateVoid Fix_OnSettingChanged;
		private LuaFixDelegateVoid Fix_SetDefaultQuality;
		private LuaFixDelegateVoid<int> Fix_SetShadowQuality;
		private LuaFixDelegateVoid<int> Fix_SetResolution;
		private LuaFixDelegateVoid<int> Fix_SetParticleSystemQuality;
		private LuaFixDelegateVoid<ResourceGameObject> Fix_PostProcessModel;
		#region private members

		/// <summary>
		/// Last values actually pushed to the engine. Every setter returns early when its input
		/// equals the cached value, and IsChanged compares these against SettingsMan. The -1
		/// starting values make a first real value count as a change.
		/// </summary>
		private int CityPlayerCountFromQuality = -1;
		private int ParticleSystemQuality = -1;
		private bool AntiAliasing = false;
		private int PostProcessorQuality = -1;
		private bool ShowFPS = false;
		private int MaxFPS = -1;
		private int ResolutionHeight = -1;
		private bool OnlyShowTitle = false;
		private int ShadowQuality = -1;

		/// <summary>
		/// Starts as Uninited, so the first SetGlobalQuality call with any preset passes the
		/// equality check and applies it.
		/// </summary>
		private GlobalSettingType GlobalSetting = GlobalSettingType.Uninited;
		/// <summary>
		/// Filled once by GetResolutions; later calls return this same list.
		/// </summary>
		private List<SettingValue> CurrentDeviceResolutions = new List<SettingValue>();

		/// <summary>
		/// Stays false until InitSettingImpl finishes, so IsChanged reports false while the initial
		/// values are being applied.
		/// </summary>
		private bool Inited = false;

		#endregion

		#region interface

		private bool particleEnable = true;
		/// <summary>
		/// On maps to quality 4 and off to 0. SetParticleSystemEnable treats anything above 1 as
		/// fully on and 0 as fully off.
		/// </summary>
		public bool ParticleEnable
		{
			get { return particleEnable; }
			set
			{
				particleEnable = value;
				SetParticleSystemQuality(value ? 4 : 0);
			}
		}

		/// <summary>
		/// Binds each wrapper delegate to its Impl method; the entry points below call through
		/// these wrappers rather than calling the Impl methods directly.
		/// </summary>
		public PerformanceSettingMan()
        {
            Fix_InitSetting = new LuaFixDelegateVoid(this, InitSettingImpl);
            Fix_OnSettingChanged = new LuaFixDelegateVoid(this, OnSettingChangedImpl);
            Fix_SetDefaultQuality = new LuaFixDelegateVoid(this, SetDefaultQualityImpl);
            Fix_SetShadowQuality = new LuaFixDelegateVoid<int>(this, SetShadowQualityImpl);
            Fix_SetResolution = new LuaFixDelegateVoid<int>(this, SetResolutionImpl);
            Fix_SetParticleSystemQuality = new LuaFixDelegateVoid<int>(this, SetParticleSystemQualityImpl);
            Fix_PostProcessModel = new LuaFixDelegateVoid<ResourceGameObject>(this, PostProcessModelImpl);
        }

		public void InitSetting()
        {
            Fix_InitSetting.Call();
        }

        private void InitSettingImpl()
			{
			// 监听改变设置事件
			var settingsMan = Bean<SettingsMan>.Instance;
			settingsMan.OnSettingChanged += OnSettingChanged;

			ResourceGameObject.OnPostProcess += PostProcessModel;

			// With saved settings, OnSettingChanged passes the saved preset to SetGlobalQuality
			// while GlobalSetting is still Uninited. A saved Customize therefore applies the
			// stored individual values, and any other saved preset is rewritten from the config
			// tables.
			if (!Bean<SettingsMan>.Instance.PerformanceSettingsInited)
			{
				SetGlobalQuality(GlobalSettingType.Default);
			}
			else
			{
				OnSettingChanged();
			}
			
			LogSettings();

			// Set last so the values applied during startup are not counted as user edits.
			Inited = true;
		}

		/// <summary>
		/// Returns true only when it wrote a whole preset into SettingsMan, applied it and saved. A
		/// repeated preset or Customize returns false; Customize is recorded but writes nothing, so
		/// the caller must apply the individual values itself.
		/// </summary>
		private bool SetGlobalQuality(GlobalSettingType quality)
		{
			if (GlobalSetting == quality)
			{
				return false;
			}
			GlobalSetting = quality;

			if (GlobalSetting == GlobalSettingType.Customize)
			{
				return false;
			}

			// Cleared while the preset values are written, so OnSettingChangedImpl stops at its
			// PerformanceSettingsInited check if it is raised during these writes.
			Bean<SettingsMan>.Instance.PerformanceSettingsInited = false;

			if (quality == GlobalSettingType.Default)
			{
				SetDefaultQuality();
			}
			else
			{
				SetQualityLevel(quality);
			}

			UpdatePerformance();

			Bean<SettingsMan>.Instance.PerformanceSettingsInited = true;

			Bean<SettingsMan>.Instance.SaveGlobal();

			return true;
		}

		private void SetDefaultQuality()
		{
            Fix_SetDefaultQuality.Call();
		}

        private void SetDefaultQualityImpl()
        {
            // The OS quality tier indexes the default tables, and iPhone entries sit 3 places
            // later; tier 1 on iPhone reads index 4.
            var platformQuity = (int)Singleton<FightExteranlAPI>.Instance.GetOSQuity();
            if (PlatformInfo.Platform == Platform.iPhone)
            {
                platformQuity += 3;
            }
            Bean<SettingsMan>.Instance.PostProcessorQuality = Config.settingconst.postProcessorQuality.GetDefault(platformQuity);
            Bean<SettingsMan>.Instance.ParticleSystemQuality = Config.settingconst.particleQuality.GetDefault(platformQuity);
            Bean<SettingsMan>.Instance.AntiAliasing = Config.settingconst.msaa.GetDefault(platformQuity);
            Bean<SettingsMan>.Instance.MaxFPSValue = Config.settingconst.maxFps.GetDefault(platformQuity);
            Bean<SettingsMan>.Instance.ShadowQuality = Config.settingconst.shadowQuality.GetDefault(platformQuity);

            Bean<SettingsMan>.Instance.OnlyShowTitle = false;

            // On Android, low-memory or low-end devices take entry 0 of the Android player-count
            // table and others take entry 1. On iPhone, entry 0 or 1 comes from the iOS table, and
            // any other platform takes Android entry 2.
            if (PlatformInfo.Platform == Platform.Android)
            {
                if (Singleton<FightExteranlAPI>.Instance.IsLowMemoryDevice())
                {
                    Bean<SettingsMan>.Instance.MainCityPlayerCount = Config.settingconst.cityPlayerCount_Android.GetQuality(0);
                }
                else
                {
                    if (Singleton<FightExteranlAPI>.Instance.IsLowDevice())
                    {
                        Bean<SettingsMan>.Instance.MainCityPlayerCount = Config.settingconst.cityPlayerCount_Android.GetQuality(0);
                    }
                    else
                    {
                        Bean<SettingsMan>.Instance.MainCityPlayerCount = Config.settingconst.cityPlayerCount_Android.GetQuality(1);
                    }
                }
            }
            else if (PlatformInfo.Platform == Platform.iPhone)
            {
                if (Singleton<FightExteranlAPI>.Instance.IsLowMemoryDevice())
                {
                    Bean<SettingsMan>.Instance.MainCityPlayerCount = Config.settingconst.cityPlayerCount_iOS.GetQuality(0);
                }
                else
                {
                    Bean<SettingsMan>.Instance.MainCityPlayerCount = Config.settingconst.cityPlayerCount_iOS.GetQuality(1);
                }
            }
            else
            {
                Bean<SettingsMan>.Instance.MainCityPlayerCount = Config.settingconst.cityPlayerCount_Android.GetQuality(2);
            }

            // Default height is the original screen height scaled and then truncated by the int
            // cast; 1440 × 0.75 gives 1080.
            var scaleFactor = Singleton<FightExteranlAPI>.Instance.CalcScreenScaleFactor();
            var height = (int)(Singleton<FightExteranlAPI>.Instance.GetScreenOriginalHeight() * scaleFactor);
            Bean<SettingsMan>.Instance.Resolution = height;
        }

		private void SetQualityLevel(GlobalSettingType quality)
		{
			// The preset's enum value minus one is the table index, shifted by 4 on iPhone; enum
			// value 2 reads index 1, or 5 on iPhone. The player count always comes from the
			// Android table here.
			var platformQuality = (int) quality - 1;
			if (PlatformInfo.Platform == Platform.iPhone)
			{
				platformQuality += 4;
			}

			Bean<SettingsMan>.Instance.MainCityPlayerCount = Config.settingconst.cityPlayerCount_Android.GetQuality(platformQuality);
			Bean<SettingsMan>.Instance.PostProcessorQuality = Config.settingconst.postProcessorQuality.GetQuality(platformQuality);
			Bean<SettingsMan>.Instance.ParticleSystemQuality = Config.settingconst.particleQuality.GetQuality(platformQuality);
			Bean<SettingsMan>.Instance.AntiAliasing = Config.settingconst.msaa.GetQuality(platformQuality);
			Bean<SettingsMan>.Instance.MaxFPSValue = Config.settingconst.maxFps.GetQuality(platformQuality);
			Bean<SettingsMan>.Instance.ShadowQuality = Config.settingconst.shadowQuality.GetQuality(platformQuality);

			int height = Singleton<FightExteranlAPI>.Instance.GetScreenOriginalHeight();
			// Clamped to the device height; a table value of 1080 on a 720-pixel-high screen
			// stores 720.
			Bean<SettingsMan>.Instance.Resolution = Mathf.Min(height, Config.settingconst.resolution.GetQuality(platformQuality));
		}

		private void OnSettingChanged()
		{
            Fix_OnSettingChanged.Call();
		}

        /// <summary>
        /// Returns when the config is not loaded or SettingsMan has not been initialised. Returns
        /// again if a new preset was just applied, because SetGlobalQuality already pushed every
        /// value.
        /// </summary>
        private void OnSettingChangedImpl()
        {
            if (Config.settingconst == null)
            {
                return;
            }

            if (!Bean<SettingsMan>.Instance.PerformanceSettingsInited)
                return;

            if (SetGlobalQuality(Bean<SettingsMan>.Instance.GlobalSetting))
            {
                return;
            }

            // Captured before UpdatePerformance, because UpdatePerformance overwrites the cache
            // fields; comparing afterwards would always find them equal.
            var isChanged = IsChanged();

            UpdatePerformance();

            if (isChanged)
            {
                // Only the local preset becomes Customize; SettingsMan.GlobalSetting is not
                // written here.
                GlobalSetting = GlobalSettingType.Customize;
            }
        }

        /// <summary>
        /// Pushes every SettingsMan value through its setter, and each setter skips unchanged
        /// input. AntiAliasing is stored as an int, where 1 means on.
        /// </summary>
        private void UpdatePerformance()
        {
			SetMainTownPlayerNum(Bean<SettingsMan>.Instance.MainCityPlayerCount);
			SetParticleSystemQuality(Bean<SettingsMan>.Instance.ParticleSystemQuality);
			SetAntiAliasing(Bean<SettingsMan>.Instance.AntiAliasing == 1);
			SetPostProcessorQuality(Bean<SettingsMan>.Instance.PostProcessorQuality);
            SetShowFPS(Bean<SettingsMan>.Instance.ShowFPS);
			SetMaxFPS(Bean<SettingsMan>.Instance.MaxFPSValue);
			SetResolution(Bean<SettingsMan>.Instance.Resolution);
			SetOnlyShowTitle(Bean<SettingsMan>.Instance.OnlyShowTitle);
			SetShadowQuality(Bean<SettingsMan>.Instance.ShadowQuality);
        }

		/// <summary>
		/// True once initialised when any cached value differs from SettingsMan. ShowFPS and
		/// OnlyShowTitle are not part of the comparison.
		/// </summary>
		private bool IsChanged()
		{
			return Inited
				&& (!(CityPlayerCountFromQuality == Bean<SettingsMan>.Instance.MainCityPlayerCount &&
			       ParticleSystemQuality == Bean<SettingsMan>.Instance.ParticleSystemQuality &&
			       AntiAliasing == (Bean<SettingsMan>.Instance.AntiAliasing == 1) &&
			       PostProcessorQuality == Bean<SettingsMan>.Instance.PostProcessorQuality &&
			       MaxFPS == Bean<SettingsMan>.Instance.MaxFPSValue &&
			       ResolutionHeight == Bean<SettingsMan>.Instance.Resolution)
					||!(ShadowQuality == Bean<SettingsMan>.Instance.ShadowQuality));
		}

		private void PostProcessModel(ResourceGameObject go)
		{
            Fix_PostProcessModel.Call(go);
		}

        /// <summary>
        /// Runs for each model passed to ResourceGameObject.OnPostProcess, so newly loaded models
        /// follow the current particle quality.
        /// </summary>
        private void PostProcessModelImpl(ResourceGameObject go)
        {
            SetParticleSystemEnable(go, Bean<SettingsMan>.Instance.ParticleSystemQuality);
        }

		private void SetShadowQuality(int quality)
		{
			Fix_SetShadowQuality.Call( quality);
		}

        /// <summary>
        /// Quality 1 turns on soft shadows, sets full intensity and adds the scene layers to the
        /// light's culling mask. Any other value turns shadows off, sets intensity to 0.5 and
        /// removes those layers. The value is cached before the light check, so with no light
        /// present it is still recorded, and a repeat call does nothing.
        /// </summary>
        private void SetShadowQualityImpl(int quality)
        {
            if (ShadowQuality == quality)
            {
                return;
            }

            ShadowQuality = quality;

            var splashCharacterLight = Singleton<SceneManager>.Instance.CharacterLight;
            if (splashCharacterLight != null)
            {
                if (ShadowQuality == 1)
                {
                    splashCharacterLight.shadows = LightShadows.Soft;
                    splashCharacterLight.intensity = 1f;
                    splashCharacterLight.cullingMask |= LayerConstants.SceneLayerMask;
                }
                else
                {
                    splashCharacterLight.shadows = LightShadows.None;
                    splashCharacterLight.intensity = 0.5f;
                    splashCharacterLight.cullingMask &= ~LayerConstants.SceneLayerMask;
                }
            }
        }

		private void SetParticleSystemQuality(int quality)
		{
			Fix_SetParticleSystemQuality.Call( quality);
		}

        /// <summary>
        /// Re-applies activation to the current scene root, every loaded model, every GFX and the
        /// main-town info window. Objects created later get it through PostProcessModel or
        /// SetUIParticleSystemEnable.
        /// </summary>
        private void SetParticleSystemQualityImpl(int quality)
        {
            if (quality == ParticleSystemQuality)
                return;
            ParticleSystemQuality = quality;

            var currentScene = Singleton<SceneManager>.Instance.CurrentScene;
            if (currentScene != null)
            {
                var root = currentScene.Root;
                SetParticleSystemEnable(root, quality);
            }

            var models = ModelManager.Instance.Models;

            for (int i = 0; i < models.Count; i++)
            {
                var model = models[i];
                Global.Assert(model != null);

                SetParticleSystemEnable(model, quality);
            }
            var gfxs = Singleton<GFXManager>.Instance.GFXs;
            for (int i = 0; i < gfxs.Count; i++)
            {
                var gfx = gfxs[i];
                Global.Assert(gfx != null);

                SetParticleSystemEnable(gfx, quality);
            }

            // MainTown
            var winInfo = Bean<UIMan>.Instance.GetWindow<GUIMainTownDynamicInfo>(WindowID.WinMainTownDynamicInfo);
            if (winInfo != null)
            {
                SetParticleSystemEnable(winInfo.gameObject, quality);
            }
        }

		/// <summary>
		/// Reloads city players only when the count actually changes.
		/// </summary>
		private void SetMainTownPlayerNum(int count)
		{
			if (count == CityPlayerCountFromQuality)
				return;

			CityPlayerCountFromQuality = count;

			Bean<CityMan>.Instance.ReloadPlayers();
		}

		private void SetPostProcessorQuality(int quality)
		{
			if (quality == PostProcessorQuality)
				return;

			PostProcessorQuality = quality;

			// Bloom is re-applied from the current stage's data. With no stage or no bloom data,
			// only the cached quality changes.
			var stageData = StageManager.Instance.CurrentStageTemplate;
			if (stageData != null && stageData.BloomData != null)
			{
				Singleton<FightCameraManager>.Instance.SetBloom(stageData.BloomData);
			}
		}

		private void SetAntiAliasing(bool enable)
		{
            if (enable == AntiAliasing)
			    return;

			AntiAliasing = enable;
			enable = false;

		    QualitySettings.antiAliasing = enable ? 4 : 0;
		}

		private void SetShowFPS(bool enable)
		{
			enable = false;
            if (enable == ShowFPS)
				return;

            ShowFPS = enable;
            Singleton<FightUIManager>.Instance.ShowFPS(enable);
		}

		/// <summary>
		/// Passed straight to Application.targetFrameRate, where Unity treats -1 as the platform
		/// default.
		/// </summary>
		private void SetMaxFPS(int maxFPSValue)
		{
			if (maxFPSValue == MaxFPS)
				return;

			MaxFPS = maxFPSValue;
			Application.targetFrameRate = maxFPSValue;
		}

		private void SetResolution(int resolutionHeight)
		{
            Fix_SetResolution.Call(resolutionHeight);
		}

        /// <summary>
        /// A height of 0 is cached but leaves the screen untouched. At or above the device height,
        /// the native size is used and the native height is cached. Otherwise the width keeps the
        /// device aspect ratio: on a 2400×1080 device a height of 720 gives round(720 × 2.222) =
        /// 1600.
        /// </summary>
        private void SetResolutionImpl(int resolutionHeight)
        {
            if (resolutionHeight == ResolutionHeight)
                return;

            ResolutionHeight = resolutionHeight;

            if (resolutionHeight == 0)
                return;

            var originalWidth = Singleton<FightExteranlAPI>.Instance.GetScreenOriginalWidth();
            var originalHeight = Singleton<FightExteranlAPI>.Instance.GetScreenOriginalHeight();

            float ratio = ((float)originalWidth / originalHeight);
            if (resolutionHeight >= originalHeight || resolutionHeight == 0)
            {
                ResolutionHeight = originalHeight;
                Screen.SetResolution(originalWidth, originalHeight, Screen.fullScreen);
            }
            else
            {
                int width = Mathf.RoundToInt(resolutionHeight * ratio);
                Screen.SetResolution(width, resolutionHeight, Screen.fullScreen);
            }
        }

		/// <summary>
		/// Acts only when SettingsMan is already initialised, and keeps it flagged as not
		/// initialised while the saved height is applied. A saved height of 0 is replaced by the
		/// current Screen.height. The width uses the current screen aspect ratio, not the original
		/// one.
		/// </summary>
		public void InitResolution()
		{
		    var settingsMan = Bean<SettingsMan>.Instance;
			if (settingsMan == null)
				return;

			if (settingsMan.PerformanceSettingsInited)
			{
				settingsMan.PerformanceSettingsInited = false;

				ResolutionHeight = settingsMan.Resolution;
				if (ResolutionHeight == 0)
				{
					settingsMan.Resolution = Screen.height;
					ResolutionHeight = settingsMan.Resolution;
				}
				var ratio = ((float)Screen.width / Screen.height);
				var width = Mathf.RoundToInt(ResolutionHeight * ratio);
				Screen.SetResolution(width, ResolutionHeight, Screen.fullScreen);
				settingsMan.PerformanceSettingsInited = true;
			}
		}

		private void SetOnlyShowTitle(bool enable)
		{
			if (enable == OnlyShowTitle)
				return;

			OnlyShowTitle = enable;
		}
        
		/// <summary>
		/// Applies the cached particle quality to a UI root created after the last quality change.
		/// </summary>
		public void SetUIParticleSystemEnable(GameObject root)
		{
			SetParticleSystemEnable(root, ParticleSystemQuality);
		}

		/// <summary>
		/// Quality above 1 activates every particle system under the root, inactive children
		/// included; 0 or 1 deactivates them all.
		/// </summary>
		private void SetParticleSystemEnable(GameObject root, int quality)
		{
			if (root == null)
				return;

			var active = quality > 1;

			var systems = root.GetComponentsInChildren<ParticleSystem>(true);
			for (int i = 0; i < systems.Length; i++)
			{
				systems[i].gameObject.SetActive(active);
			}
		}

		/// <summary>
		/// At quality 1, only objects tagged HostPlayer, UI, Anim or BOSS keep their particles.
		/// Above 1 all are active, and below 1 none are.
		/// </summary>
		private void SetParticleSystemEnable(ResourceGameObject root, int quality)
		{
			if (root == null || root._UnityGameObject == null)
				return;

			var active = quality > 1;
			if (quality == 1)
			{
				active = !(root.Tag != ResourceGameObjectTag.HostPlayer &&
				         root.Tag != ResourceGameObjectTag.UI &&
				         root.Tag != ResourceGameObjectTag.Anim) || root.Tag == ResourceGameObjectTag.BOSS;
			}

			var systems = root._UnityGameObject.GetComponentsInChildren<ParticleSystem>(true);
			for (int i = 0; i < systems.Length; i++)
			{
				systems[i].gameObject.SetActive(active);
			}
		}

		/// <summary>
		/// 所有的像素是宿主设备像素，宿主设备的高度不在设置列表里需要特殊处理
		/// </summary>
		public List<SettingValue> GetResolutions()
		{
			// Built once by copying the config heights in order and inserting the device height
			// before the first larger entry, unless an equal entry comes first. With 720, 1080,
			// 1440 and a 900-pixel device the list is 720, 900, 1080, 1440; with a 1080 device
			// nothing is inserted. A device taller than every entry adds nothing.
			if (CurrentDeviceResolutions.Count > 0)
			{
				return CurrentDeviceResolutions;
			}

			var height = Singleton<FightExteranlAPI>.Instance.GetScreenOriginalHeight();
			var values = Config.settingconst.resolution.values;
			var hasSplice = false;
			using (var rm = TempList<int>.Alloc())
			{
				for (int i = 0; i < values.Length; i++)
				{
					var h = values[i].value;
					if (!hasSplice)
					{
						if (height < h)
						{
							var v = new SettingValue();
							v.value = height;
							v.use_desc = false;
							CurrentDeviceResolutions.Add(v);
							hasSplice = true;
						}
						if (height == h)
						{
							hasSplice = true;
						}
					}
					CurrentDeviceResolutions.Add(values[i]);
				}
			}

			return CurrentDeviceResolutions;
		}

		/// <summary>
		/// Player-count options always come from the Android table, whatever the platform.
		/// </summary>
		public SettingValue[] GetMainCityPlayerCount()
		{
			return Config.settingconst.cityPlayerCount_Android.values;
		}

		public SettingValue[] GetFPS()
		{
			return Config.settingconst.maxFps.values;
		}

		public SettingValue[] GetPostProcessors()
		{
			return Config.settingconst.postProcessorQuality.values;
		}

		public SettingValue[] GetParticleQuality()
		{
			return Config.settingconst.particleQuality.values;
		}

		public SettingValue[] GetShadowQuality()
		{
			return Config.settingconst.shadowQuality.values;
		}

		/// <summary>
		/// Logs the values stored in SettingsMan, not the cached values last applied.
		/// </summary>
		public void LogSettings()
		{
			var log = $"[start printing setting]\r\n\r\n" +
			          $"Globale:{Bean<SettingsMan>.Instance.GlobalSetting}\r\n" +
			          $"Resolution:{Bean<SettingsMan>.Instance.Resolution}\r\n" +
			          $"PlayerCount:{Bean<SettingsMan>.Instance.MainCityPlayerCount}\r\n" +
			          $"Max FPS:{Bean<SettingsMan>.Instance.MaxFPSValue}\r\n" +
			          $"Particle:{Bean<SettingsMan>.Instance.ParticleSystemQuality}\r\n" +
			          $"PostProcessor:{Bean<SettingsMan>.Instance.PostProcessorQuality}\r\n" +
			          $"MAXX:{Bean<SettingsMan>.Instance.AntiAliasing}\r\n" +
			          $"FPS:{Bean<SettingsMan>.Instance.ShowFPS}\r\n" +
			          $"OnlyTitle:{Bean<SettingsMan>.Instance.OnlyShowTitle}\r\n" +
			          $"[end printing setting]";
			LogMan.Info(log);
		}
		#endregion
	}
}
