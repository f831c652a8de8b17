/*
 * Compares the resource version in the packaged ver.txt with the copy in the external folder on
 * mobile. When the external copy is missing or differs, it clears previously updated files and
 * copies the packaged ver.txt out again. A version of zero stands for a file that was not found.
 * isAndroidNeedToUnzip is set whenever that reset happens.
 */
using System.IO;
using CALTAVIA.Unity;

namespace CALTAVIA
{
    public class AppResourceVersion : Singleton<AppResourceVersion>
    {
        public int resVersionInternal;
        public int resVersionExternal;

        /// <summary>
        /// Becomes true only inside OverrideExternalVerFile, whether or not the copy succeeds, and
        /// is not reset here.
        /// </summary>
        public bool isAndroidNeedToUnzip { get; private set; }

        public void Init()
        {
            if (PlatformInfo.IsMobile)
            {
                ReadInternalVer();
                ReadExternalVer();
                // There are three cases. A present internal version with a missing external one is
                // adopted. Any other difference, including an internal 0 against a stored external
                // version, also resets. Equal versions, including both 0, leave the files
                // untouched.
                if (HasInternalVer() && !HasExternalVer())
                {
                    LogMan.Log("没有外部 {0}, resVersionInternal:{1}, resVersionExternal:{2}", "ver.txt", resVersionInternal, resVersionExternal);

                    // Copying the version into the field keeps ResourceVersionMatch true
                    // afterwards.
                    resVersionExternal = resVersionInternal;

                    ClearAutoUpdateFolder();

                    OverrideExternalVerFile();
                }
                else if (!ResourceVersionMatch())
                {
                    LogMan.Log("{0} 不匹配, resVersionInternal:{1}, resVersionExternal:{2}", "ver.txt", resVersionInternal, resVersionExternal);

                    ClearAutoUpdateFolder();

                    OverrideExternalVerFile();
                }
            }
        }

        public void RemoveExternalVerFile()
        {
            if (FileUtils.RemoveFileIfExists("ver.txt".ToExternalPath()))
                LogMan.Log("remove external {0} success", "ver.txt");
            else
                LogMan.Log("remove external {0} failed", "ver.txt");
        }

        private void OverrideExternalVerFile()
        {
            isAndroidNeedToUnzip = true;
            if (FileUtils.CopyToExternal("ver.txt".ToInternalPath()))
            {
                LogMan.Log("不存在外部 {0}，CopyToExternal success", "ver.txt");
            }
            else
            {
                LogMan.Log("不存在外部 {0}，CopyToExternal failed", "ver.txt");
            }
        }

        private void ReadInternalVer()
        {
            if (PlatformInfo.IsMobile)
            {
                var verPath = "ver.txt".ToInternalPath();
                // An existing file is parsed by FileUtils.ReadResVersion; a missing one yields 0,
                // which HasInternalVer treats as absent.
                if (FileUtils.FileExists(verPath))
                {
                    FileUtils.ReadResVersion(verPath, out resVersionInternal);
                    LogMan.Log("Read internal {0}, resource version: {1}", verPath, resVersionInternal);
                }
                else
                {
                    LogMan.Log("Internal {0} not exists!", verPath);
                    resVersionInternal = 0;
                }
            }
            else
            {
                resVersionInternal = 0;
            }
        }

        private void ReadExternalVer()
        {
            if (PlatformInfo.IsMobile)
            {
                var verPath = "ver.txt".ToExternalPath();
                if (FileUtils.FileExists(verPath))
                {
                    FileUtils.ReadResVersion(verPath, out resVersionExternal);
                    LogMan.Log("Read external {0}, resource version: {1}", verPath, resVersionExternal);
                }
                else
                {
                    LogMan.Log("External {0} not exists!", verPath);
                    resVersionExternal = 0;
                }
            }
            else
            {
                resVersionExternal = 0;
            }
        }

        private bool HasInternalVer()
        {
            // Zero is the marker for a version that was not read.
            return resVersionInternal != 0;
        }

        private bool HasExternalVer()
        {
            return resVersionExternal != 0;
        }

        public bool ResourceVersionMatch()
        {
            return resVersionInternal == resVersionExternal;
        }

        private void ClearAutoUpdateFolder()
        {
            try
            {
                // With small_package, only the external copy of AppConfig.path.DllApkDll is
                // removed. Otherwise every top-level file in ExternalFolder is deleted while its
                // subfolders are kept, and each AutoUpdatePath entry is removed as a whole
                // directory or as a single file.
                if (InternalConfig.packagesettings.small_package)
                {
                    FileUtils.RemoveFileIfExists(AppConfig.path.DllApkDll.ToExternalPath());
                }
                else
                {
                    var files = Directory.GetFiles(AppPathInit.ExternalFolder);
                    foreach (var file in files)
                    {
                        LogMan.Log("clear auto update file: {0} [{1}]", file, FileUtils.RemoveFileIfExists(file));
                    }
                    var updatePath = AppConfig.path.AutoUpdatePath;
                    foreach (var path in updatePath)
                    {
                        if (Directory.Exists(path))
                        {
                            LogMan.Log("clear auto update folder: {0}", path);
                            Directory.Delete(path, true);
                        }
                        else
                            LogMan.Log("clear auto update file: {0} [{1}]", path, FileUtils.RemoveFileIfExists(path));
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMan.Error(ex.Message);
            }
            // Runs even when deletion threw, so ResourceManAsync's cache is cleaned after every
            // attempt.
            ResourceManAsync.Instance.CleanCache();
        }
    }
}
