/*
 * Boots the editor environment in stages. Init sets the path context, reads the boot locale and
 * config, registers bundle folders, and loads dependency tables with a shared string interner. It
 * then starts an asynchronous load of global bundles, whose completion callback sets isLoaded.
 * External locale and config load once, synchronously, and only when the module flags ask for
 * them. Tick must keep driving ResourceManAsync for the callback to fire, and Destroy releases it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unique;
using CALTAVIA.Fight;

namespace CALTAVIA.Unity
{
	public class FFEditorEnv : Singleton<FFEditorEnv>
	{
		[Flags]
		public enum Module
		{
			/// <summary>
			/// Mini = 0 skips the external locale and config step.
			/// </summary>
			Mini = 0,
			ExternalLocalAndConfig = 1 << 0,
			All = ExternalLocalAndConfig,
		}

		private bool isLoaded = false;
		private bool isConfigLoaded = false;
		private bool isLoading = false;

		public bool IsInited()   { return isLoaded; }

		public void Init(Module module)
		{
			// While a load is pending, a repeated Init skips the base setup; once the callback has
			// cleared isLoading, another Init runs the whole base setup again and resets isLoaded.
			if (!isLoading)
			{
				isLoading = true;
				isLoaded = false;
				InitAppPathContext();
				LoadBootFiles();
				RegisterBundles();

				Unique.StringIntern intern = new StringIntern();

				Singleton<BundleDependency>.Instance.Load(intern);
				Singleton<BundleDependencyForMain>.Instance.Load(intern);
				LoadGlobalBundles();
			}

			if (!isConfigLoaded && (module & Module.ExternalLocalAndConfig) != 0)
			{
				LoadExternalLocaleFiles();
				LoadExternalConfigFiles();
				isConfigLoaded = true;
			}

			// Runs on every Init call, whether or not base loading was skipped.
			UnityFightMan.SetupVirutalManagers();
		}

		public void Tick()
		{
			Singleton<ResourceManAsync>.Instance.Update();
		}

		public void Destroy()
		{
			Singleton<ResourceManAsync>.Instance.Release();
		}

		public void RegisterBundles()
		{
			List<string> bundleFolders = new List<string>();
			bundleFolders.AddRange(AppConfig.path.AllBundleFolders);
			// Editor-only bundles are registered after all the regular folders.
			bundleFolders.Add(AppConfig.path.EditorOnlyBundles);

			Singleton<BundlePathMan>.Instance.ClearAndRegisterBundles(bundleFolders.ToArray(), null);
		}

		private void InitAppPathContext()
		{
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs
			(
				AppPathInit.ExternalFolder, AppPathInit.InitDataFolder,
				"zhcn", "save",
				"", "", AppConfig.editor_debug.GetDistrict()
			);
		}

		private void LoadBootFiles()
		{
			// Clears all locale data first; LoadExternalLocaleFiles later adds the external locale
			// folder on top.
			LocaleReader.Clear();
			LocaleReader.AddLocaleFromFolder(AppConfig.path.BootLocaleFolder);
			ConfigSerializer.ReadStaticFields(typeof(AppConfig), AppConfig.path.BootConfigFolder, FFDataFormat.DATA_FORMAT_XML, false, true, false);
		}

		private void LoadGlobalBundles()
		{
			foreach (string path in AppConfig.path.GlobalBundles)
				Singleton<ResourceManAsync>.Instance.MarkLoadGlobal(path);
			// Shader data is loaded only long enough for GlobalBundelsLoaded to read its metadata,
			// then marked for unload.
			Singleton<ResourceManAsync>.Instance.MarkLoadMainAndDependent("shaderdata");
			Singleton<ResourceManAsync>.Instance.UnloadUnusedAndLoadSequential(GlobalBundelsLoaded);
		}

		private void GlobalBundelsLoaded()
		{
			ShaderManager.LoadMetadata();
			Singleton<ResourceManAsync>.Instance.MarkUnloadMainAndDependent("shaderdata");
			Singleton<ResourceManAsync>.Instance.UnloadUnused();
			isLoaded = true;
			isLoading = false;
		}

		private void LoadExternalLocaleFiles()
		{
			LocaleReader.AddLocaleFromFolder(AppConfig.path.InitialLocaleFolder);
		}

		private void LoadExternalConfigFiles()
		{
			try
			{
				ConfigSerializer.ReadStaticFields(typeof(Config), AppConfig.path.InitialBinaryConfigFolder, AppConfig.boot.configFormat, false, true, false);
			}
			catch (FFException)
			{
				// Logs a warning and rethrows, so isConfigLoaded stays false and a later Init
				// retries.
				Debug.LogWarning("bin二进制不匹配!");
				throw;
			}
		}
	}
}
