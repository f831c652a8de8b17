/*
 * Sets up the app's path context and picks the game locale, then relays application lifecycle
 * events. InitAppPath builds AppConfig.path_context, and ChangeGameLocale later overwrites its
 * district and locale, so InitAppPath must run first. The locale comes from one of three sources:
 * the editor settings, the device's system language matched against AppConfig.boot.all_locales, or
 * a non-empty locale kept in the global save. A saved locale wins over the system language. Pause,
 * Focus and Exit pass through protected virtual hooks, which raise the matching event only when it
 * has subscribers.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;

	public class AppMan : Bean<AppMan>
	{
		public static void InitAppPath()
		{
			// Replaces any earlier path context; the district comes from the editor debug settings
			// on every platform.
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs
				(
					AppPathInit.ExternalFolder
					, AppPathInit.InitDataFolder
					, null
					, "save"
					, ""
					, ""
					, AppConfig.editor_debug.GetDistrict()
				);
		}

		/// <summary>
		/// The default locale is defined in AppConfig.boot.locale. However, in Unity editor, 
		/// if AppConfig.editor_debug.enableEditorSelectedLocale is true, the locale will 
		/// be defined by AppConfig.editor_debug.GetLocale()
		/// 
		/// For building targets, if the value of 
		/// SettingGlobalSave.locale is not empty, the locale will be defined by that value. 
		/// Otherwise, the locale will be based on device's system language.
		/// </summary>
		public static void ChangeGameLocale()
		{
			AppConfig.path_context.district = AppConfig.editor_debug.GetDistrict();
			if (PlatformInfo.IsEditor)
			{
				if (AppConfig.editor_debug.enableEditorSelectedLocale)
				{
					AppConfig.path_context.locale = AppConfig.editor_debug.GetLocale();
				}
				else
				{
					AppConfig.path_context.locale = GetLocaleBySystemLanguage();
					// Reads the global save, so SettingsMan must have loaded it before this runs;
					// an empty saved locale keeps the system-language pick.
					string locale = Bean<SettingsMan>.Instance.dataSaveGlobal.locale;
					if (!string.IsNullOrEmpty(locale))
						AppConfig.path_context.locale = locale;
				}
			}
			else
			{
				// 根据系统信息决定语言
				string tempLocale= GetLocaleBySystemLanguage();
				LogMan.Log("Inside ChangeGameLocale: GetLocaleBySystemLanguage return with {0}, before:{1}",tempLocale,AppConfig.path_context.locale);
				AppConfig.path_context.locale = tempLocale;
				string otherLocale = Bean<SettingsMan>.Instance.dataSaveGlobal.locale;
				if (!string.IsNullOrEmpty(otherLocale))
				{
					LogMan.Log("Inside ChangeGameLocale: use locale from global save:{0}",otherLocale);
					AppConfig.path_context.locale = otherLocale;
				}
			}
		}

		/// <returns>The locale by system language.</returns>
		static string GetLocaleBySystemLanguage()
		{
			LogMan.Log("GetLocaleBySystemLanguage, locale:{0}, all_locales:{1}, systemLanguage:{2}",
				         AppConfig.boot.locale,
				         AppConfig.boot.all_locales == null ? "null" : string.Join("|", AppConfig.boot.all_locales),
				         Application.systemLanguage);
			// With one locale or none there is nothing to choose, so the boot locale is returned
			// directly; an empty or null list is also logged as an error.
			var locales = AppConfig.boot.all_locales;
			if (locales == null
				|| locales.Length == 0)
			{
				LogMan.Error("AppConfig.boot.all_locales is null or empty!");
				return AppConfig.boot.locale;
			}
			else if (locales.Length == 1)
				return AppConfig.boot.locale;
			bool IsIndonesia = false;
			bool IsChinese = false;
			bool IsEnglish = false;

			// Languages other than English, the three Chinese values and Indonesian set no flag
			// and fall through to the boot locale.
			switch (Application.systemLanguage)
			{
				case SystemLanguage.English:
					IsEnglish = true;
					break;
				case SystemLanguage.Chinese:
				case SystemLanguage.ChineseSimplified:
				case SystemLanguage.ChineseTraditional:
					IsChinese = true;
					break;
				case SystemLanguage.Indonesian:
					IsIndonesia = true;
					break;
			}
			if (IsIndonesia)
			{
				if (ArrayExtension.IndexOfEx(locales, "indo") > -1)
					return "indo";
			}
			else if (IsChinese)
			{
				if (ArrayExtension.IndexOfEx(locales, "zhsg") > -1)
					return "zhsg";
				else if (ArrayExtension.IndexOfEx(locales, "zhcn") > -1)
					return "zhcn";
			}
			else if (IsEnglish)
			{
				// Candidates are tried in a fixed order: for English with all_locales {"zhcn",
				// "ensg", "enus"}, "enin" is missing, so "ensg" is returned even though "enus" is
				// also present.
				if (ArrayExtension.IndexOfEx(locales, "enin") > -1)
					return "enin";
				else if (ArrayExtension.IndexOfEx(locales, "ensg") > -1)
					return "ensg";
				else if (ArrayExtension.IndexOfEx(locales, "enus") > -1)
					return "enus";
			}
			// Also reached when the language matched but none of its candidate locales is in
			// all_locales; the boot locale is not checked against the list.
			return AppConfig.boot.locale;
		}

		// Application status event
		public FFAction<bool> ApplicationPause;
		public FFAction ApplicationExit;
		public System.Action<bool> OnReplaykitRecord;
		public System.Action<bool> OnReplaykitBroadcasting;
		public FFAction<bool> ApplicationFocus;

		public void Pause(bool pause)
		{
			OnApplicationPause(pause);
		}

		public void Focus(bool focus)
		{
			OnApplicationFocus(focus);
		}

		public void Exit()
		{
			OnApplicationExit();
		}

		/// <summary>
		/// Subclasses can override these hooks; the public Pause, Focus and Exit methods let other
		/// code trigger them directly.
		/// </summary>
		protected virtual void OnApplicationPause(bool pause)
		{
			if (ApplicationPause != null)
			{
				ApplicationPause(pause);
			}
		}

		protected virtual void OnApplicationExit()
		{
			if (ApplicationExit != null)
			{
				ApplicationExit();
			}
		}

		protected virtual void OnApplicationFocus(bool focus)
		{
			if (ApplicationFocus != null)
			{
				ApplicationFocus(focus);
			}
		}
	}
}
