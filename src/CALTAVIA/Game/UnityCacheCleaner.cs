/*
 * Clears the Unity resource cache at most once per marker file on devices. An empty file in the
 * external folder records that the cache was cleaned. CleanCacheIfNeeded cleans and writes the
 * marker when the file is absent, and MarkNeedCleanCache deletes the file so the next call cleans
 * again.
 */
#region

using System.IO;
using CALTAVIA.Unity;
using FileUtils = CALTAVIA.FileUtils;
using System;

#endregion

namespace CALTAVIA.Game
{
    /// <summary>
    ///     专门处理两个问题：
    /// 1. 替换unity3d文件后启动游戏没有响应或者发生nullreference异常，需要清理一次缓存
    /// 2. 在重启游戏后可以检查是否需要清理缓存的标记并进行处理
    /// </summary>
    class UnityCacheCleaner
    {
        private const string cleanCacheFileName = "/UnityCacheCleanPatch";

        public static void CleanCacheIfNeeded()
        {
            // Editor runs never clean the cache or touch the marker.
            if (PlatformInfo.IsEditor) return;
            try
            {
                var cacheFilePath = AppPathInit.ExternalFolder + cleanCacheFileName;
                if (!FileUtils.FileExists(cacheFilePath))
                {
                    // The marker is written only when CleanCache reports success, so a failed
                    // clean is tried again on the next call. OpenWrite inside using creates the
                    // empty file and closes the handle.
                    if (Singleton<ResourceManAsync>.Instance.CleanCache())
                    {
                        using (File.OpenWrite(cacheFilePath))
                        {
                            LogMan.Log("UnityCacheCleaner clean cache success");
                        }
                    }
                }
                else
                {
                    LogMan.Log("UnityCacheCleaner already cleaned cache");
                }
            }
            catch (Exception e)
            {
                LogMan.Error("UnityCacheCleaner clean cache error:{0}", e);
            }
        }

        /// <summary>
        /// on game version updated
        /// </summary>
        public static void MarkNeedCleanCache()
        {
            var externalFolder = AppPathInit.ExternalFolder;
            var cacheFilePath = externalFolder + cleanCacheFileName;
            // Only the marker is removed here. The actual clean waits until CleanCacheIfNeeded
            // runs.
            FileUtils.RemoveFileIfExists(cacheFilePath);
        }
    }
}
