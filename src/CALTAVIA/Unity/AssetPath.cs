/*
 * Static string tests over asset file paths, most of them extension methods on string. They
 * extract a locale from a "/locale/<name>/" segment and cut a path down to its relative part
 * starting at "asset". Suffix and substring checks sort files into bundles, dependency lists, boot
 * data, the game DLL with its patches, and configs, several of them against names from AppConfig.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace CALTAVIA.Unity
{
    public static class AssetPath
    {
        private static readonly Regex RegLocaleMark = new Regex("[/\\\\]locale[/\\\\](\\w+)[/\\\\]");

        /// <summary>
        /// Cuts from the first "asset" onward, so "/data/assets/ui/a.bundle" gives
        /// "assets/ui/a.bundle". Without a match the path is returned unchanged.
        /// </summary>
        public static string GetRelativeAssetPath(string fullPath)
        {
            int index = fullPath.IndexOf("asset", StringComparison.Ordinal);
            if (index > -1)
            {
                return fullPath.Substring(index);
            }
            return fullPath;
        }

        /// <summary>
        /// The Contains test lets most paths skip the regex. A match needs a slash or backslash on
        /// both sides of the locale name: "ui\locale\fr\b.bundle" gives "fr", while
        /// "locale/fr.bundle" gives null.
        /// </summary>
        public static string GetLocale(string path)
        {
            if (!path.Contains("locale"))
            {
                return null;
            }

            Match match = RegLocaleMark.Match(path);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }
            return null;
        }

        /// <summary>
        /// Paths without a locale segment always match; otherwise the locale must equal the
        /// configured one.
        /// </summary>
        public static bool IsLocaleMatch(this string path)
        {
            string locale = GetLocale(path);
            if (locale != null && locale != AppConfig.path_context.locale)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the file name, without directory or extension, against the configured global
        /// bundle names.
        /// </summary>
        public static bool IsGlobalBundle(this string path)
        {
            string[] globalBundles = AppConfig.path.GlobalBundles;
            string name = Path.GetFileNameWithoutExtension(path);
            return ArrayExtension.IndexOfEx<string>(globalBundles, name) > -1;
        }

        public static bool IsAssetBundleFile(this string path)
        {
            if (path != null)
            {
                return path.EndsWith(".bundle", StringComparison.Ordinal);
            }
            return false;
        }

        public static bool IsAssetDependFile(this string path)
        {
            if (path != null)
            {
                return path.EndsWith(".depends", StringComparison.Ordinal);
            }
            return false;
        }

        /// <summary>
        /// A plain substring test, so any path containing "boot" passes, including a "bootconfig"
        /// one. Unlike the two suffix checks above, this test and the ones below throw on a null
        /// path.
        /// </summary>
        public static bool IsBootAssets(this string path)
        {
            return path.Contains("boot");
        }

        public static bool IsBootConfigXML(this string path)
        {
            return path.Contains("bootconfig");
        }

        public static bool IsDLL(this string path)
        {
            return path.EndsWith("Assembly-CSharp.dll", StringComparison.Ordinal);
        }

        public static bool IsDLLPatch(this string path)
        {
            return path.EndsWith(".dpatch", StringComparison.Ordinal);
        }

        public static bool IsConfig(this string path)
        {
            return path.EndsWith(AppConfig.path.ConfigFullFile, StringComparison.Ordinal);
        }

        public static bool IsConfigPatch(this string path)
        {
            return path.EndsWith(".cpatch", StringComparison.Ordinal);
        }

        public static bool IsDllPatchHistory(this string path)
        {
            return path.EndsWith(AppConfig.path.DllHistoryFile, StringComparison.Ordinal);
        }

        public static bool IsConfigPatchHistory(this string path)
        {
            return path.EndsWith(AppConfig.path.ConfigHistoryFile, StringComparison.Ordinal);
        }
    }
}
