/*
 * Holds editor-time debug choices and resolves the district and language list used in the editor.
 * District names come from subfolders of bin_override. GetAllLanguages then loads
 * baselanguages.xml for that district, or the common one, into a static cache that RefreshDistrict
 * clears. Outside the editor, the district comes from package settings on standalone builds and is
 * "cn" elsewhere.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace CALTAVIA{
	[Serializable]
	public class ConfEditorDebug
	{
		public enum ResType
		{
            Random,
			iOS,
			Android
		}
		/// <summary>
		/// Shared instance, also held by AppConfig.editor_debug, so GetLocale's call through
		/// AppConfig reaches this same object.
		/// </summary>
		private static readonly ConfEditorDebug instance = new ConfEditorDebug();

		public bool enableEditorSelectedLocale = false;
		public LogLevel unityConsoleLog = LogLevel.None;
		/// <summary>
		/// Indices into GetAvalibleDistricts and the loaded language array; both start at 0, and
		/// only RefreshDistrict resets the locale index.
		/// </summary>
		private int editorSelectedDistrict = 0;
		private int editorSelectedLocale = 0;
		public bool readEditorPatchXML = true;
		public bool autoPrintLeakSource = true;
        public Locale.DebugMode debugLocale = Locale.DebugMode.Disable;
		public ResType resType;


		private ConfEditorDebug()
		{
		}

		public static ConfEditorDebug GetInstance()
		{
			return instance;
		}
		/// <summary>
		/// Static cache shared by _GetAllLanguages and GetAllLanguages, which read different paths.
		/// Whichever call fills it first decides the contents until RefreshDistrict clears it.
		/// </summary>
		private static ConfLanguage[] sLangs;
        public static ConfLanguage[] _GetAllLanguages()
        {
            // Prefers the district's file, then the common one; if neither exists it returns null
            // without caching, so the next call looks again.
            if (sLangs == null)
            {
                string srcFile = null;
                string defFile = Path.GetFullPath(
                    "../../ff_resource/com.lorderex.ff/config_override/common/baselanguages.xml");

                string intendedFile = Path.GetFullPath(
                    string.Format("../../ff_resource/com.lorderex.ff/config_override/{0}/baselanguages.xml", AppConfig.editor_debug.GetDistrict()));
                if (File.Exists(intendedFile))
                {
                    srcFile = intendedFile;
                }
                else if (File.Exists(defFile))
                {
                    srcFile = defFile;
                }
                if (srcFile == null)
                    return null;

                sLangs = (ConfLanguage[])CALTAVIA.XMLUtil.Read(srcFile,
                    typeof(ConfLanguage[]), "baselanguages", false);
            }

            return sLangs;
        }

		public ConfLanguage[] GetAllLanguages()
		{
			// Same lookup as _GetAllLanguages, but under a config subfolder.
			if (sLangs == null)
			{
                string srcFile = null;
                string defFile = Path.GetFullPath(
					"../../ff_resource/com.lorderex.ff/config_override/common/config/baselanguages.xml");

                string intendedFile = Path.GetFullPath(
					string.Format("../../ff_resource/com.lorderex.ff/config_override/{0}/config/baselanguages.xml", GetDistrict()));
				if (File.Exists (intendedFile))
				{
					srcFile = intendedFile;
				}
				else  if (File.Exists(defFile))
				{
					srcFile = defFile;
				}
				if (srcFile == null)
					return null;

				sLangs = (ConfLanguage[])CALTAVIA.XMLUtil.Read(srcFile,
				     typeof(ConfLanguage[]), "baselanguages",false);
			}
			return sLangs;
		}
		/// <summary>
		/// 获取所有地区
		/// </summary>
		/// <returns>The avalible districts.</returns>
		public static string[] GetAvalibleDistricts()
		{	
			// In the editor only, collects subfolder names of ExternalFolder/bin_override. The
			// HashSet drops duplicates, and its enumeration order fixes which district each index
			// picks.
			if (PlatformInfo.IsEditorInResource || PlatformInfo.IsEditor) {
				var npath= Path.Combine (AppPathInit.ExternalFolder,"bin_override");
				var dirs=Directory.GetDirectories(npath);
				HashSet<string> sets=new HashSet<string>();
				for (int i = 0; i < dirs.Length; i++) {
					var name=Path.GetFileName(dirs[i]);
					if(!string.IsNullOrEmpty(name)){
						sets.Add(name);
					}
				}
				return sets.ToArray();
			}
			return new string[0];
		}

		public string GetDistrict()
		{
			// Editor: the district at editorSelectedDistrict, or null when there are none.
			// Standalone: the package's debug_district. Any other platform: "cn".
			if (PlatformInfo.IsEditorInResource || PlatformInfo.IsEditor) {
				var dists = GetAvalibleDistricts();
				if (dists.Length == 0) return null;
				return dists[editorSelectedDistrict];
			}
			if (PlatformInfo.IsStandalone)
				return InternalConfig.packagesettings.debug_district;
			return "cn";
		}
		/// <summary>
		/// 获取当前语言
		/// </summary>
		/// <returns>The locale.</returns>
        public String GetLocale()
        {
            // Returns the name at editorSelectedLocale, or "cn" when no language file was found.
            var Langs = AppConfig.editor_debug.GetAllLanguages();
            if (Langs != null)
                return Langs[editorSelectedLocale].name;
            return "cn";
        }
		/// <summary>
		/// 刷新地区信息 
		/// </summary>
		public void RefreshDistrict()
		{
			// Clearing the cache makes GetAllLanguages reload from the currently selected
			// district, using the config-subfolder paths.
			sLangs = null;
			GetAllLanguages ();
			// Compares the locale index against the language count, and resets the locale
			// when the index is past the end.
			if (sLangs == null || editorSelectedLocale >= sLangs.Length) {
				editorSelectedLocale = 0;
			}
		}
	}
}
