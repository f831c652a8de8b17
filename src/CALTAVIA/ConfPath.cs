/*
 * Builds the file and folder paths the game reads and writes from string templates, resolved
 * against the shared ConfPathContext held in AppConfig.path_context. Almost every getter hands a
 * template to Parse, which passes the template, the context and any arguments to
 * StringUtil.Format. Named slots such as {external_folder}, {os} or {locale} match ConfPathContext
 * field names, while {0} and {1} take the call's arguments. Many results then go through
 * PriorityPathMan.ExternalPathFirst: some always, others only on Android naked packages. Editor
 * and standalone builds switch to district override folders, and a few values are cached on first
 * use.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALTAVIA
{
	/// <summary>
	/// The XmlType attribute gives this class the element name "path" when it is handled by
	/// XmlSerializer.
	/// </summary>
	[Serializable]
	[XmlType("path")]
	public class ConfPath
	{
		/// <summary>
		/// Folders that hold loose files rather than asset bundles. NonBundleFolders resolves and
		/// caches them, and IsExtractedFileRemovedByUser matches file paths against them by ordinal
		/// prefix.
		/// </summary>
		private static readonly string[] nonBundleFolders = new string[]
		{
			"bin",
			"bootconfig",
			"bootlocale/{locale}",
			"locale/{locale}",
			"navmesh",
			"Android/audio",
			"Android/lua",
			"Android/depends",
		};

		/// <summary>
		/// AutoUpdatePath resolves these templates into one path each, in this order. Every entry
		/// is rooted at {external_folder}.
		/// </summary>
		private static readonly string[] autoUpdatePath = new string[]
		{
			"{external_folder}/bin",
			"{external_folder}/dll_apk",
			"{external_folder}/bootconfig",
			"{external_folder}/bootlocale/{locale}",
			"{external_folder}/locale/{locale}",
			"{external_folder}/navmesh",
			"{external_folder}/{os}/assets",
			"{external_folder}/{os}/lua",
			"{external_folder}/{os}/depends",
		};

		/// <summary>
		/// Equal to the first entry of GlobalBundles; the two constants below equal its third and
		/// fourth entries.
		/// </summary>
		public const string GlobalBundleShareCode = "share_code";

		public const string GlobalFont = "font";

		public const string GlobalDynamicFont = "dynfont";

		const string allBundelRoot = "{init_data_folder}/{os}/assets";

		const string externalAssetsDir = "{external_folder}/{os}/assets";
		/// <summary>
		/// A plain string.Format pattern used by FormatXMLFile. Folder "cfg" and name "items" give
		/// "cfg/items.xml". It has no named slots and never goes through Parse.
		/// </summary>
		const string xmlFile = "{0}/{1}.xml";
		/// <summary>
		/// GetDependListFile and GetMainDependListFile try these templates with the locale-specific
		/// file before the generic one, and the external copy before the internal one.
		/// </summary>
		const string full_dependency_file = "{external_folder}/{os}/depends/full_dependency.depends";
		const string main_dependency_file = "{external_folder}/{os}/depends/main_dependency.depends";
		const string full_dependency_file_with_locale = "{external_folder}/{os}/depends/locale/{locale}/full_dependency.depends";
		const string main_dependency_file_with_locale = "{external_folder}/{os}/depends/locale/{locale}/main_dependency.depends";
		const string resource_rev_file = "{external_folder}/res_rev.txt";

		const string example_boot_config_folder = "{external_folder}/bootconfig_example";
		const string boot_locale_folder = "{init_data_folder}/bootlocale/{locale}";

		/// <summary>
		/// GetLocalSaveFolder fills {0} with the server id and {1} with the role id. Each server
		/// and role pair gets its own folder beside the shared global one.
		/// </summary>
		const string save_folder_local = "{external_folder}/{save}/{0}_{1}";
		const string save_folder_global = "{external_folder}/{save}/global";

		/// <summary>
		/// {0} is the config name passed to ExternalIdQueryFile.
		/// </summary>
		const string external_id_query_file = "{external_folder}/quick_cmd/id_query/{0}.txt";
		const string internal_quick_cmd_folder = "{init_data_folder}/quick_cmd";

		const string external_log_folder = "{external_folder}/log";
		/// <summary>
		/// {0} is the index passed to GetExternalLogFile.
		/// </summary>
		const string external_log_file = "{external_folder}/log/log_{0}.txt";
		const string external_deadlock_file = "{external_folder}/log/dead_lock.txt";

		const string external_crash_log_folder = "{external_folder}/log/crash";

		const string external_xml_config_override_folders = "{external_folder}/config_override";

		const string example_xml_external_config_folder = "{external_folder}/config_example";

		const string initial_locale_folder = "{init_data_folder}/locale/{locale}/dictionary";
	    const string sensitive_words_file = "{init_data_folder}/locale/{locale}/sensitivewords/sensitivewords.txt";
	    const string sensitive_name_file = "{init_data_folder}/locale/{locale}/sensitivewords/sensitivenames.txt";
	    const string sensitive_Barrage_file = "{init_data_folder}/locale/{locale}/sensitivewords/sensitivebarrages.txt";
		const string appstore_audit_folder = "{init_data_folder}/locale/{locale}/appstoreaudit";
		/// <summary>
		/// Not a full path but a fragment. Once parsed, IsLocaleFile looks for it inside other
		/// paths, and IsBootLocaleFile uses the boot-locale fragment the same way.
		/// </summary>
		const string locale_pattern = "/locale/{locale}/dictionary/";
		const string boot_locale_pattern = "/bootlocale/{locale}/";
		
		const string initial_config_editor_test_patch_folder = "{external_folder}/config_editor_test_patch";

		const string resource_path = "{external_folder}/{os}/{0}";
		const string navimesh_file = "{init_data_folder}/navmesh/{0}.navmesh";

		/// <summary>
		/// {0} is the data root and {1} the page name. GetHtmlFile splits off the ?locale= query
		/// before resolving the path and adds it back afterwards.
		/// </summary>
		const string html_file = "{0}/html/{1}.html?locale={locale}";
		
		/// <summary>
		/// The mp4 and ogg templates share their slots: {0} is a root folder, or the original
		/// bundle identifier in one branch of GetVideoFile, and {1} is the video name. Editor and
		/// standalone builds pick the ogg template.
		/// </summary>
		const string video_file = "{0}/video/{1}.mp4";
		const string ogg_video_file = "{0}/video_ogg/{1}.ogg";
		const string subtitle_file = "{0}/video/locale/{locale}/{1}.srt";
		
		const string internal_audio_folder = "{init_data_folder}/{os}/audio/";
		const string external_audio_folder = "{external_folder}/{os}/audio/";
		/// <summary>
		/// These templates have no root slot, so the result is a relative path with only {os}
		/// resolved.
		/// </summary>
		const string short_audio_folder = "{os}/audio/";
		const string google_play_audio_file = "{os}/audio/FF_BGM_pre.pck";
		/// <summary>
		/// AudioVoicePck fills {0} with the language. CustomVoicePackage returns this template as
		/// it stands, with {0} still unfilled.
		/// </summary>
		const string audio_voice_pck = "voicelocale/{0}/FF_vo.pck";
		public const string ColorPaletteResourceName = "palettedata";
		public const string ShaderData = "shaderdata";
		public const string chat_record_public_rootPath = "public";
		public const string chat_record_private_rootPath = "private";
		public const string chat_record_speech_data_name_format = "{0}_{1}_{2}.dat";
		public const string chat_record_normal_data_name_format = "{0}.chat";
		public const string verFile = "ver.txt";
		public const string contentsFile = "contents.txt";
		public const string google_play_download_record = "download_record.txt";
		public const string google_play_big_zip_record = "big_zip.txt";
		public const string patchVersionFile = "patch.txt";

		const string custom_audio_voice_pkg = "voicelocale/{0}/FF_vo.pck";
		const string audio_voice_dl_pck = "voicelocale/{0}/FF_dl_vo.pck";
		/// <summary>
		/// This template has no root slot, so PatchInfoFile is just a file name containing the
		/// platform string.
		/// </summary>
		const string patch_info_file = "patch_{os}.txt";
		const string lua_bin_file = "{init_data_folder}/{os}/lua/lua.bin";
		/// <summary>
		/// Fixed to the StandaloneWindows subfolder instead of {os}, so AtlasInfoFilePath names the
		/// same subfolder on every platform.
		/// </summary>
		const string atlas_info_path = "{init_data_folder}/StandaloneWindows/atlas_info.txt";
		const string external_fight_stats_folder = "{external_folder}/fight_stats";
		const string update_xml = "{external_folder}/bootconfig/update.xml";
		const string patchdownload_xml = "{external_folder}/bootconfig/patchdownload.xml";
		const string debug_xml = "{external_folder}/bootconfig/debug.xml";

		const string pack_exclude = "{external_folder}/{os}/assets/depend/pack_exclude";
		/// <summary>
		/// These entries are relative. DllHistoryFile, ConfigHistoryFile, DllApkDll and the two
		/// patch-path methods return them without a root.
		/// </summary>
		const string dll_history_file = "dll_apk/patch/history.txt";
		const string config_history_file = "patch_for_update/config/patch/history.txt";
		const string dll_apk_dll = "dll_apk/Assembly-CSharp.dll";
		/// <summary>
		/// {0} is the local revision and {1} the remote one. GetDllPatchFilePath(3, 5) gives
		/// dll_apk/patch/3.5.dpatch.
		/// </summary>
		const string dll_patch_file = "dll_apk/patch/{0}.{1}.dpatch";
		const string config_patch_file = "patch_for_update/config/patch/{0}.{1}.cpatch";
		const string patch_for_update_dir = "{external_folder}/patch_for_update";
		const string dll_apk_patch_dir = "{external_folder}/dll_apk/patch";

		/// <summary>
		/// Several of these base templates have a bin_override or config_override twin with a
		/// {district} slot. The getters below pick the twin on non-mobile builds, or on editor and
		/// standalone builds.
		/// </summary>
		const string initial_config_folder = "{init_data_folder}/bin";
		const string editor_initial_config_folder = "{init_data_folder}/bin_override/{district}";
		const string config_full_file = "bin/config.conf";
		const string editor_config_full_file = "bin_override/{district}/config.conf";
		const string lua_config_file = "{init_data_folder}/bin/luaconfig.conf";
		const string editor_lua_config_file = "{init_data_folder}/bin_override/{district}/luaconfig.conf";
		const string boot_config_folder = "{init_data_folder}/bootconfig";
		const string editor_boot_config_folder = "{init_data_folder}/config_override/{district}/bootconfig";
		const string external_xml_config_folders = "{external_folder}/config";
		/// <summary>
		/// A public list of global bundle names held by each instance.
		/// </summary>
		public readonly string[] GlobalBundles = new string[]
		{
			"share_code",
			"shaders",
			"font",
            "dynfont",
            "gfx_textures",
		};

		/// <summary>
		/// Bundles loaded before the rest of the content. InitLoadingBundles resolves all of them,
		/// and InitLoadingBundlesExternal keeps only those present in the external folder.
		/// </summary>
		readonly string[] initLoadingBundles = new string[]
		{
			"{init_data_folder}/{os}/assets/global",
			"{init_data_folder}/{os}/assets/depend/atlas",
			"{init_data_folder}/{os}/assets/depend/locale",
			"{init_data_folder}/{os}/assets/main/solos/colorpalette",
			"{init_data_folder}/{os}/assets/main/solos/shaderdata",
			"{init_data_folder}/{os}/assets/main/ui/ui_message_box.bundle",
			"{init_data_folder}/{os}/assets/main/ui/ui_message_box_opaque.bundle",
			"{init_data_folder}/{os}/assets/main/ui/ui_extract.bundle",
			"{init_data_folder}/{os}/assets/main/ui/locale/{locale}/ui_download_assets.bundle",
		};

		/// <summary>
		/// AllBundleFolders resolves these three bundle roots, in this order.
		/// </summary>
		readonly string[] allBundles = new string[]
		{
			"{init_data_folder}/{os}/assets/depend",
			"{init_data_folder}/{os}/assets/global",
			"{init_data_folder}/{os}/assets/main",
		};

		readonly string mainBundle = "{init_data_folder}/{os}/assets/main";
		readonly string editorOnlyBundles = "{init_data_folder}/{os}/assets/main_dev";

		/// <summary>
		/// Lazy caches for the getters below: null means not yet built. Once set, a value is reused
		/// even if the context or the update settings change later.
		/// </summary>
		string googlePlayBaseListFile = null;
		string updateListFile = null;
		string internalUpdateListFile = null;
		string externalUpdateListFile = null;
		string updateAppFile = null;
		string localePattern = null;
		string bootLocalePattern = null;

		public string ExternalIdQueryFile(string config_name)
		{
			return Parse(external_id_query_file, config_name);
		}

		public string GetExternalLogFile(int index)
		{
			return Parse(external_log_file, index);
		}

		public string GetExternalDeadLockFile
		{
			get
			{
				return Parse(external_deadlock_file);
			}
		}

		/// <summary>
		/// Returns the ConfPath held in AppConfig.path. The static helpers such as IsLocaleFile
		/// read their cached patterns through it.
		/// </summary>
		public static ConfPath Instance
		{
			get
			{
				return AppConfig.path;
			}
		}

		/// <summary>
		/// True only on Android when the naked_package setting is on. Many getters below use it to
		/// decide whether to resolve external-first.
		/// </summary>
		public bool AndroidNakedPackage
		{
			get
			{
				return PlatformInfo.Platform == Platform.Android && InternalConfig.packagesettings.naked_package;
			}
		}

		public bool AndroidSmallPackage
		{
			get
			{
				return PlatformInfo.Platform == Platform.Android && InternalConfig.packagesettings.small_package;
			}
		}

		public string InternalQuickCmdFolder
		{
			get
			{
				// On naked Android packages the parsed path goes through ExternalPathFirst;
				// everywhere else it is returned as parsed. The locale, sensitive-word, audit and
				// boot-locale getters below repeat this pattern.
				var path = Parse(internal_quick_cmd_folder);
				if(AndroidNakedPackage) return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string ExternalLogFolder
		{
			get
			{
				return Parse(external_log_folder);
			}
		}

		public string InitialLocaleFolder
		{
			get
			{
				var path = Parse(initial_locale_folder);
				if(AndroidNakedPackage) return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string LocalePattern
		{
			get
			{
				// Parsed on first access and then cached, because IsLocaleFile and
				// IsBootLocaleFile read these patterns on every check.
				return localePattern ?? (localePattern = Parse(locale_pattern));
			}
		}

		public string BootLocalePattern
		{
			get
			{
				return bootLocalePattern ?? (bootLocalePattern = Parse(boot_locale_pattern));
			}
		}

		public string SensitiveWordsFile
		{
			get
			{
				var path = Parse(sensitive_words_file);
				if (AndroidNakedPackage) return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string SensitiveNamesFile
		{
			get
			{
				var path = Parse(sensitive_name_file);
				if (AndroidNakedPackage) return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string SensitiveBarragesfile
		{
			get
			{
				var path = Parse(sensitive_Barrage_file);
				if (AndroidNakedPackage) return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string AppStoreAuditFolder
		{
			get
			{
				var path = Parse(appstore_audit_folder);
				if (AndroidNakedPackage) return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string BootLocaleFolder
		{
			get
			{
				var path = Parse(boot_locale_folder);
				if(AndroidNakedPackage) return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string ExternalCrashLogFolder
		{
			get
			{
				return Parse(external_crash_log_folder);
			}
		}

		public string ExternalXMLConfigFolder
		{
			get
			{
				return Parse(external_xml_config_folders);
			}
		}

		public string ExternalXMLConfigOverrideFolder
		{
			get
			{
				return Parse(external_xml_config_override_folders);
			}
		}

		public string ExampleExternalXMLConfigFolder
		{
			get
			{
				return Parse(example_xml_external_config_folder);
			}
		}

		public string BootConfigFolder
		{
			get
			{
				var path = Parse(boot_config_folder);
				// The order matters. The editor or standalone override replaces the base folder
				// first, except in code-generation runs, and the naked-package redirect then
				// applies to whichever folder was chosen.
				if(!PlatformInfo.IsCodeGen && (PlatformInfo.IsEditor || PlatformInfo.IsEditorInResource || PlatformInfo.IsStandalone))
				{
					path = Parse(editor_boot_config_folder);
				}
				if(AndroidNakedPackage) path = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				return path;
			}
		}

		public string ExampleBootConfigFolder
		{
			get
			{
				return Parse(example_boot_config_folder);
			}
		}

		public string InitialBinaryConfigFolder
		{
			get
			{
				var path = Parse(initial_config_folder);
				// Non-mobile builds always use the district override and never get the
				// external-first redirect. On mobile the redirect happens only for naked Android
				// packages.
				if(!PlatformInfo.IsMobile)
				{
					path = Parse(editor_initial_config_folder);
				}
				else if(AndroidNakedPackage)
				{
					path = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				}
				return path;
			}
		}

		public string InitialEditorPatchXMLConfigFolder
		{
			get
			{
				return Parse(initial_config_editor_test_patch_folder);
			}
		}

		public string ExternalFightStatsFolder
		{
			get
			{
				return Parse(external_fight_stats_folder);
			}
		}

		public string AtlasInfoFilePath
		{
			get
			{
				return Parse(atlas_info_path);
			}
		}

		public string ExternalLuaConfigFile
		{
			get
			{
				// Unlike most getters here, both branches go through ExternalPathFirst; the
				// platform only decides between the override file and the base file.
				if(!PlatformInfo.IsMobile)
				{
					var path = Parse(editor_lua_config_file);
					return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				}
				else
				{
					var path = Parse(lua_config_file);
					return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
				}
			}
		}

		public string ExternalLuaBinFile
		{
			get
			{
				var path = Parse(lua_bin_file);
				return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(path);
			}
		}

		public string GetLocalSaveFolder(int serverid, long roleid)
		{
			// Server 12 and role 3456 fill the last path segment as 12_3456.
			return Parse(save_folder_local, serverid, roleid);
		}

		public string GetGlobalSaveFolder()
		{
			return Parse(save_folder_global);
		}

		public string AllBundleRoot
		{
			get
			{
				return Parse(allBundelRoot);
			}
		}

		public string[] AllBundleFolders
		{
			get
			{
				// A new array is built on each call, one resolved path per template.
				var results = new string[allBundles.Length];

				for(int i = 0; i < allBundles.Length; i++)
				{
					results[i] = Parse(allBundles[i]);
				}

				return results;
			}
		}

		public string ExternalAssetsDir
		{
			get
			{
				return Parse(externalAssetsDir);
			}
		}

		public string MainBundleFolder
		{
			get
			{
				return Parse(mainBundle);
			}
		}

		public string[] InitLoadingBundles
		{
			get
			{
				// Keeps the order of initLoadingBundles. Each entry is parsed and, on naked
				// Android packages, resolved external-first.
				var results = new string[initLoadingBundles.Length];

				for(int i = 0; i < initLoadingBundles.Length; i++)
				{
					results[i] = Parse(initLoadingBundles[i]);
					if(AndroidNakedPackage) results[i] = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(results[i]);
				}
				
				return results;
			}
		}

		public string[] InitLoadingBundlesExternal
		{
			get
			{
				var results = new List<string>();

				for(int i = 0; i < initLoadingBundles.Length; i++)
				{
					// ChangeToExternalPath maps each parsed path into the external folder, and a
					// path is kept only if a file or directory exists there. The result can be
					// shorter than the list, even empty, but it keeps the list's order.
					string p = ChangeToExternalPath(Parse(initLoadingBundles[i]));
					if(FileUtils.FileExists(p) || FileUtils.DirectoryExists(p))
					{
						results.Add(p);
					}
				}
				
				return results.ToArray();
			}
		}

		string[] _nonBundleFolders = null;

		public string[] NonBundleFolders
		{
			get
			{
				// Built on first use and cached. Every later call returns the same array instance,
				// so all callers share it.
				if(_nonBundleFolders == null)
				{
					var results = new string[nonBundleFolders.Length];

					for(int i = 0; i < nonBundleFolders.Length; i++)
					{
						results[i] = Parse(nonBundleFolders[i]);
					}

					_nonBundleFolders = results;
				}

				return _nonBundleFolders;
			}
		}

		public string CustomVoicePackage
		{
			get
			{
				return audio_voice_pck;
			}
		}

		public bool IsExtractedFileRemovedByUser(string file, string absoluteFilePath)
		{
			// Only Android can report a removal; on other platforms the result is false. A file
			// counts as removed only if its path starts, by ordinal comparison, with a resolved
			// non-bundle folder and absoluteFilePath no longer exists. A missing file outside
			// those folders gives false. On Android, file must not be null.
			if(PlatformInfo.Platform == Platform.Android)
			{
				var outFolders = NonBundleFolders;
				for(int i = 0; i < outFolders.Length; i++)
				{
					if(file.StartsWith(outFolders[i], StringComparison.Ordinal))
					{
						return !FileUtils.FileExists(absoluteFilePath);
					}
				}                   
			}

			return false;
		}

		public string[] AutoUpdatePath
		{
			get
			{
				// A new array on each call, one entry per template in autoUpdatePath order.
				var results = new string[autoUpdatePath.Length];

				for(int i = 0; i < autoUpdatePath.Length; i++)
				{
					results[i] = Parse(autoUpdatePath[i]);
				}

				return results;
			}		
		}

		public string GooglePlayBaseListFile
		{
			get
			{
				// The name is the update prefix plus .base.up.res.txt, so prefix abc gives
				// abc.base.up.res.txt. It is then converted by ToInternalPath and cached.
				return (googlePlayBaseListFile == null) 
					? (googlePlayBaseListFile = string.Format("{0}.base.up.res.txt", updateTxtPrefix).ToInternalPath()) 
					: googlePlayBaseListFile;
			}
		}

		public string UpdateListFile
		{
			get
			{
				// A bare file name such as abc.up.res.txt. InternalUpdateListFile and
				// ExternalUpdateListFile build and cache their paths from it, so all three keep
				// the prefix that was read first.
				return (updateListFile == null) 
					? (updateListFile = string.Format("{0}.up.res.txt", updateTxtPrefix)) 
					: updateListFile;
			}
		}	

		public string InternalUpdateListFile
		{
			get
			{
				return (internalUpdateListFile == null) 
					? (internalUpdateListFile = UpdateListFile.ToInternalPath()) 
					: internalUpdateListFile;
			}
		}		

		public string ExternalUpdateListFile
		{
			get
			{
				return (externalUpdateListFile == null) 
					? (externalUpdateListFile = UpdateListFile.ToExternalPath()) 
					: externalUpdateListFile;
			}
		}

		string updateTxtPrefix
		{
			get
			{
				// If update_txt_prefix is null or empty, the original bundle identifier is used as
				// the prefix.
				if (Unique.ExtendedString.IsNullOrEmpty(InternalConfig.update_setting.update_txt_prefix))
					return PlatformInfo.originalBundleIdentifier;

				return InternalConfig.update_setting.update_txt_prefix;
			}
		}

		public string UpdateAppFile
		{
			get
			{
				// Uses the same prefix as the list files with .up.app.txt appended, and is cached
				// on first use.
				return (updateAppFile == null) 
					? (updateAppFile = string.Format("{0}.up.app.txt", updateTxtPrefix)) 
					: updateAppFile;
			}
		}

		public string[] NonBundlePostfixes
		{
			get
			{
				// A new one-entry array holding only the update list file name.
				return new string[] {UpdateListFile};
			}
		}

		public string EditorOnlyBundles
		{
			get
			{
				return Parse(editorOnlyBundles);
			}
		}

		public string GetNavimeshFile(string name)
		{
			// Navmesh files are resolved external-first on every platform, not only on naked
			// packages.
			var innerFile = Parse(navimesh_file, name);
			return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(innerFile);
		}

		public string GetOrdinaryExternalFirstFile(string pattern)
		{
			// No arguments are passed, so the caller's pattern can use named context slots but no
			// positional ones.
			var innerFile = Parse(pattern);
			return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(innerFile);
		}

		public string FormatXMLFile(string folder, string name)
		{
			return string.Format(xmlFile, folder, name);
		}

		/// <returns>本地化的依赖文件优先,然后non_local的依赖文件。</returns>
		public string GetDependListFile()
		{
			// The fallback order is: the locale-specific file, then the generic file in the
			// external folder, then both again mapped into the initial data folder. The last
			// candidate is returned without an existence check, so the method always returns a
			// path, even one to a missing file.
			var withLocale = Parse(full_dependency_file_with_locale);
			LogMan.Log("GetDependListFile withLocale:{0}", withLocale);
			if(FileUtils.FileExists(withLocale))
				return withLocale;
			
			var dependFile = Parse(full_dependency_file);
			LogMan.Log("GetDependListFile dependFile:{0}", dependFile);
			if(FileUtils.FileExists(dependFile))
				return dependFile;

			// 尝试使用内部文件
			var innerWithLocale = ChangeToInternalPath(withLocale);
			LogMan.Log("GetDependListFile innerWithLocale:{0}", innerWithLocale);
			if(FileUtils.FileExists(innerWithLocale))
				return innerWithLocale;

			// ChangeToInternalPath relies on both candidates starting with the external folder,
			// since their templates begin with {external_folder}.
			var innerDepend = ChangeToInternalPath(dependFile);
			LogMan.Log("GetDependListFile innerDepend:{0}", innerDepend);

			return innerDepend;
		}
		
		public string GetMainDependListFile()
		{
			// The same four-step fallback as GetDependListFile, applied to the main dependency
			// templates.
			var withLocale = Parse(main_dependency_file_with_locale);
			LogMan.Log("GetMainDependListFile withLocale:{0}", withLocale);
			if(FileUtils.FileExists(withLocale))
				return withLocale;
			
			var dependFile = Parse(main_dependency_file);
			LogMan.Log("GetMainDependListFile dependFile:{0}", dependFile);
			if(FileUtils.FileExists(dependFile))
				return dependFile;

			// 尝试使用内部文件
			var innerWithLocale = ChangeToInternalPath(withLocale);
			LogMan.Log("GetMainDependListFile innerWithLocale:{0}", innerWithLocale);
			if(FileUtils.FileExists(innerWithLocale))
				return innerWithLocale;

			var innerDepend = ChangeToInternalPath(dependFile);
			LogMan.Log("GetMainDependListFile innerDepend:{0}", innerDepend);

			return innerDepend;
		}

		public string GetResourceRevFile()
		{
			return Parse(resource_rev_file);
		}

		public string InternalAudioFolder
		{
			get
			{
				return Parse(internal_audio_folder);
			}
		}	

		public string ExternalAudioFolder
		{
			get
			{
				return Parse(external_audio_folder);
			}
		}	

		public string ShortAudioFolder
		{
			get
			{
				return Parse(short_audio_folder);
			}
		}		

		public string GooglePlayAudioFile
		{
			get
			{
				return Parse(google_play_audio_file);
			}
		}		

		public string PatchInfoFile
		{
			get
			{
				return Parse(patch_info_file);
			}
		}

		public string UnzipRecordFile
		{
			get
			{
				// Built with Path.Combine on AppPathInit.ExternalFolder instead of going through
				// Parse and the path context.
				var path = Path.Combine(AppPathInit.ExternalFolder, "unzipRecord.txt");
				return path;
			}
		}

		public string AudioVoicePck(string language)
		{
			// Only {0} is filled. Language en gives the relative path voicelocale/en/FF_vo.pck.
			return string.Format(audio_voice_pck, language);
		}

		public string AudioVoiceDlPck(string language)
		{
			return string.Format(audio_voice_dl_pck, language);
		}

		public string InternalVideoFile(string file)
		{
			// {0} is the initial data folder and {1} the video name. ExternalVideoFile below does
			// the same with the external folder.
			var pattern =  (PlatformInfo.IsEditor || PlatformInfo.IsStandalone)? ogg_video_file: video_file;

			// 内部视频
			return Parse(pattern, AppConfig.path_context.init_data_folder, file);
		}

		public string ExternalVideoFile(string file)
		{
			var pattern =  (PlatformInfo.IsEditor || PlatformInfo.IsStandalone)? ogg_video_file: video_file;
			
			// 外部视频
			return Parse(pattern, AppConfig.path_context.external_folder, file);
		}

		public string GetHtmlFile(string file)
		{
			Global.Assert(AppConfig.path_context != null);
			// The resolved path ends in a ?locale= query. The string is cut at the first '?', only
			// the file part goes through ExternalPathFirst, and the query is appended back
			// unchanged.
			var innerFile = Parse(html_file, AppConfig.path_context.init_data_folder, file);
			var index = innerFile.IndexOf('?');

            var pattern = innerFile.Substring(0,index);
            var tag = innerFile.Substring(index);

			var file2 = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(pattern);
            return file2 + tag;
        }

		public string GetVideoFile(string file)
		{
			Global.Assert(AppConfig.path_context != null);
			
			// 视频在unity中的只支持ogg格式，在外部准备的视频支持mp4格式
			// 外部视频
			bool hasExternalVideo = FileUtils.FileExists(ExternalVideoFile(file));
			bool hasInternalVideo = FileUtils.FileExists(InternalVideoFile(file));

			if(!hasExternalVideo && !hasInternalVideo)
				return string.Empty;
			
			var pattern = video_file;
			if(PlatformInfo.IsEditor || PlatformInfo.IsStandalone)
				pattern = ogg_video_file;
			
			var innerFile = Parse(pattern, AppConfig.path_context.init_data_folder, file);

			// On Android players, if the internal video exists, the result uses the original
			// bundle identifier as its root instead of the data folder.
			if(!PlatformInfo.IsEditor && PlatformInfo.Platform == Platform.Android)
			{
				// 对于内外视频均可用pattern , 对于内部视频，这样设置的是/后面的路径，前面的应该是一致的.
				if(FileUtils.FileExists(innerFile))
				{
					return Parse(pattern, 
						PlatformInfo.originalBundleIdentifier,
						file);
				}
			}

			var externalPathFirst = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(innerFile);
			if(!externalPathFirst.StartsWith("file:", StringComparison.Ordinal))
			{
				return "file:///" + externalPathFirst;
			}

			return externalPathFirst;
		}
		public string GetSubtitleFile(string file)
		{
			// A null or empty name is reported through LogMan.Crash, and the method returns an
			// empty string instead of a path.
			if(string.IsNullOrEmpty(file))
			{
				LogMan.Crash("Subtitle file is null or empty");
				return "";
			}
			
			Global.Assert(AppConfig.path_context != null);
			
			// 内部视频
			var innerFile = Parse(subtitle_file, 
				AppConfig.path_context.init_data_folder, 
				file);

			// {0} is the data root and {1} the subtitle name under video/locale. The result is
			// always resolved external-first.
			return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(innerFile);
		}
		
		public string UpdateXML
		{
			get
			{
				return Parse(update_xml);
			}
		}
		
		public string PatchdownloadXML
		{
			get
			{
				return Parse(patchdownload_xml);
			}
		}
		
		public string DebugXML
		{
			get
			{
				return Parse(debug_xml);
			}
		}
		
		public string PackExclude
		{
			get
			{
				return Parse (pack_exclude);
			}
		}

		public string DllHistoryFile {
			get { return dll_history_file; }
		}

		public string ConfigHistoryFile {
			get { return config_history_file; }
		}

		public string DllApkDll {
			get { return dll_apk_dll; }
		}

		public string ConfigFullFile
		{
			get
			{
				// Mobile builds get the raw relative path bin/config.conf. Other builds get the
				// district override, parsed and resolved external-first.
				if(!PlatformInfo.IsMobile)
				{
					var outfile = Parse(editor_config_full_file);
					return Singleton<PriorityPathMan>.Instance.ExternalPathFirst(outfile);
				}
				
				return config_full_file;
			}
		}

		public string PatchForUpdateDir
		{
			get
			{
				return Parse (patch_for_update_dir);
			}
		}

		public string DllApkPatchDir
		{
			get
			{
				return Parse (dll_apk_patch_dir);
			}
		}

		public string GetDllPatchFilePath(int localRev, int remoteRev)
		{
			return string.Format (dll_patch_file, localRev, remoteRev);
		}

		public string GetConfigPatchFilePath(int localRev, int remoteRev)
		{
			// Uses the same revision scheme as the dll patch, under patch_for_update/config/patch
			// with a .cpatch extension.
			return string.Format (config_patch_file, localRev, remoteRev);
		}

		/// <summary>
		/// 解析具体的数据地址.
		/// </summary>
		/// <returns>The parse.</returns>
		/// <param name="path">Path.</param>
		string Parse(string path, params object[] args)
		{
			// May only run after AppConfig.path_context is assigned. The args fill the positional
			// slots in order; GetLocalSaveFolder, for example, passes the server id and then the
			// role id.
			Global.Assert(AppConfig.path_context != null);
			return StringUtil.Format(path, AppConfig.path_context, args);
		}

		/// <summary>
		/// Array form of Parse: one result per template, in the same order, all using the same
		/// arguments.
		/// </summary>
		string[] Parse(string[] paths, params object[] args)
		{
			Global.Assert(AppConfig.path_context != null);

			var results = new string[paths.Length];

			for(int i = 0; i < paths.Length; i++)
			{
				results[i] = StringUtil.Format(paths[i], AppConfig.path_context, args);
			}

			return results;
		}

		/// <summary>
		/// Changes to path(split by '/') to external path.
		/// </summary>
		/// <returns>The to external path.</returns>
		/// <param name="innerPath">Path.</param>
		public static string ChangeToExternalPath(string innerPath)
		{
			// Precondition: innerPath must begin with the initial data folder, because exactly
			// that many leading characters are cut. With init_data_folder /data/init, the path
			// /data/init/bin leaves /bin for ToExternalPath. A shorter string makes Substring
			// throw.
			var leftPath = innerPath.Substring(AppConfig.path_context.init_data_folder.Length);
			var externalPath = leftPath.ToExternalPath();

			return externalPath;
		}
		
		public static string ChangeToInternalPath(string externalPath)
		{
			// The mirror of ChangeToExternalPath. It cuts the length of external_folder from the
			// front and hands the rest to ToInternalPath, so externalPath must start with that
			// folder.
			var leftPath = externalPath.Substring(AppConfig.path_context.external_folder.Length);
			var innerPath = leftPath.ToInternalPath();
			
			return innerPath;
		}

		public static bool IsExternalPath(string path)
		{
			// Null or empty paths are neither external nor internal. Otherwise an ordinal prefix
			// test against the context folder decides; IsInternalPath works the same way.
			if(string.IsNullOrEmpty(path))
				return false;

			var isExternal = path.StartsWith(AppConfig.path_context.external_folder, StringComparison.Ordinal);
			return isExternal;
		}

		public static bool IsInternalPath(string path)
		{
			if(string.IsNullOrEmpty(path))
				return false;
			
			var isExternal = path.StartsWith(AppConfig.path_context.init_data_folder, StringComparison.Ordinal);
			return isExternal;			
		}

		public static bool IsLocaleFile(string path)
		{
			if(string.IsNullOrEmpty(path))
				return false;

			// The path must contain the resolved locale dictionary fragment and end in .txt,
			// compared case-insensitively. A .TXT file therefore matches, but a .bytes file does
			// not.
			return path.Contains(Instance.LocalePattern) && path.EndsWith(".txt", StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsBootLocaleFile(string path)
		{
			if(string.IsNullOrEmpty(path))
				return false;

			// The same test, using the boot-locale fragment.
			return path.Contains(Instance.BootLocalePattern) && path.EndsWith(".txt", StringComparison.OrdinalIgnoreCase);
		}
	}
}
