/*
 * Keeps one shared list of external asset paths that should win over their internal copies.
 * SetPriorityAssets fills it by walking the external folder, on mobile and only when resource
 * versions match. ExternalPathFirst checks the list to send each requested path to its external or
 * internal copy.
 */
using System.Collections.Generic;
using Unique;

namespace CALTAVIA
{
    public class PriorityPathMan : Singleton<PriorityPathMan>
    {
        readonly List<string> priorityAssetPaths;
        public PriorityPathMan()
        {
            priorityAssetPaths = new List<string>();
        }
        /// <summary>
        /// Empty input is ignored, and non-external paths are logged and dropped. Duplicates are
        /// not filtered, so filling twice without ClearPriorityPaths repeats entries.
        /// </summary>
        public void AddToPriorityPath(string assetPath)
        {
            if (string.IsNullOrEmpty(assetPath))
                return;
            if (!ConfPath.IsExternalPath(assetPath))
            {
                LogMan.Error("Add non external assets:{0}.", assetPath);
            }
            else
                priorityAssetPaths.Add(assetPath);
        }
        public void ClearPriorityPaths()
        {
            priorityAssetPaths.Clear();
        }
        public void SetPriorityAssets()
        {
            if (PlatformInfo.IsMobile && AppResourceVersion.Instance.ResourceVersionMatch())
            {
                AddToPrioritySet(AppPathInit.ExternalFolder);
            }
        }
        bool IsInBlackList(string path)
        {
            // Ordinal suffix test on the end of the path: a path ending in "/log" matches, but one
            // ending in "/logs" does not.
            if (path.EndsWith("/UnityCache", System.StringComparison.Ordinal)
                || path.EndsWith("/log", System.StringComparison.Ordinal)
                || path.EndsWith("/save", System.StringComparison.Ordinal))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds the folder itself, then its files, then recurses into subfolders. A blacklisted
        /// folder skips its whole subtree, and a missing folder adds nothing.
        /// </summary>
        void AddToPrioritySet(string folder)
        {
            if (!FileUtils.DirectoryExists(folder) || IsInBlackList(folder))
                return;

            this.AddToPriorityPath(folder);

            var subs = FileUtils.GetDirectories(folder);
            var assets = FileUtils.GetFiles(folder);
            for (int i = 0; i < assets.Length; i++)
            {
                if (IsInBlackList(assets[i]))
                    continue;
                AddToPriorityPath(assets[i]);
            }
            for (int i = 0; i < subs.Length; ++i)
            {
                if (IsInBlackList(subs[i]))
                    continue;
                AddToPrioritySet(subs[i]);
            }
        }
        /// <summary>
        /// Off mobile the path comes back unchanged. An external path not in the list switches to
        /// its internal form only if that file exists. An internal path switches to external only
        /// when its external form is listed.
        /// </summary>
        public string ExternalPathFirst(string path)
        { 
            if (string.IsNullOrEmpty(path))
            {
                LogMan.Error("ExternalPathFirst bad argument.");
                return path;
            }
            if (PlatformInfo.IsMobile)
            {
                var isExt = ConfPath.IsExternalPath(path);
                var islnt = ConfPath.IsInternalPath(path);
                if (isExt)
                {
                    if (-1 == priorityAssetPaths.FindIndex((s) => s.ReversedEquals(path)))//not in priority
                    {
                        string inPath = ConfPath.ChangeToInternalPath(path);
                        if (FileUtils.FileExists(inPath))
                            path = inPath;
                    }
                }
                else if (islnt)
                {
                    string extPath = ConfPath.ChangeToExternalPath(path);
                    if (-1 != priorityAssetPaths.FindIndex((s) => s.ReversedEquals(extPath)))
                    {
                        path = extPath;
                    }
                }
                else
                {
                    LogMan.Error("Neither internal nor external path:{0}.", path);
                }
            }
            return path;
        }
    }
}
