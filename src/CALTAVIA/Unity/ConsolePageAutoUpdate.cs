/*
 * Debug console page for choosing the auto-update source and the server-list source, toggling
 * patch auto-download, showing the size of downloaded patch data, and restarting the app or
 * logging out. Every control is immediate-mode: OnGUI redraws it on each pass and acts in the same
 * pass a button reports a click. Update-source choices are stored in SettingsMan with an override
 * flag. The auto-download flag is written to an XML file, while the server-list choice only
 * changes SettingsMan. In the editor, a test downloader kept in a field lives across passes and is
 * advanced only by this page's drawing.
 */
using CALTAVIA.Game ;
using System;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class ConsolePageAutoUpdate : ConsolePage
    {
        /// <summary>
        /// Null means no test run is active; set when Start is clicked, ticked on every draw, and
        /// set back to null by Stop.
        /// </summary>
        private HttpFileDownloader testDownloader;
        public ConsolePageAutoUpdate()
            : base("Auto Update")
        {
        }

        public override void OnGUI()
        {
            GUILayout.BeginVertical();
            // res update
            GUILayout.BeginHorizontal();
            // One row of three update-source buttons; the current mode's label carries a leading
            // star.
            DrawResUpdateButtons();
            GUILayout.EndHorizontal();

            // The GoBack button and the test downloader controls exist only in the editor.
            if (PlatformInfo.IsEditor)
            {
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("GoBack"))
                {
                    Singleton<AutoUpdateMan>.Instance.StartReAutoUpdate();
                }
                // test downloader
                if (testDownloader == null)
                {
                    // Offered only while no downloader exists, so a second click cannot replace a
                    // running one.
                    if (GUILayout.Button("开始下载"))
                    {
                        // The two callbacks only log each file's success or its error; nothing
                        // else reacts to the result.
                        testDownloader = new HttpFileDownloader((filename, data) =>
                        {
                            Debug.LogFormat("download file:{0} successfully", filename);
                        }, (filename, err) =>
                        {
                            Debug.LogErrorFormat("download file:{0} failed, error:{1}", filename, err);
                        }, true);
                        // The five Download calls are bracketed by BeginRecordBunchDownload and
                        // EndRecordBunchDownload.
                        testDownloader.BeginRecordBunchDownload();
                        testDownloader.Download("1.apk",
                            "http://files.example/prestable/app_170218_1.6.0.0_smallpackage.apk"
                        );
                        testDownloader.Download("2.apk",
                            "http://files.example/prestable/app_170217_1.6.0.0_smallpackage.apk"
                        );
                        testDownloader.Download("3.apk",
                            "http://files.example/prestable/app_170215_1.6.0.0_smallpackage.apk"
                        );
                        testDownloader.Download("4.apk",
                            "http://files.example/release/app_channel_a_1170213_1.5.0.apk"
                        );
                        testDownloader.Download("5.apk",
                            "http://files.example/release/app_channel_b_1170118_1.5.0.apk"
                        );
                        testDownloader.EndRecordBunchDownload();
                    }
                }

                // Checked after the Start block, so Pause, Resume and Stop appear in the same pass
                // that created the downloader.
                if (testDownloader != null)
                {
                    if (GUILayout.Button("暂停"))
                    {
                        testDownloader.Pause();
                    }
                    if (GUILayout.Button("继续"))
                    {
                        testDownloader.Resume();
                    }
                    if (GUILayout.Button("停止"))
                    {
                        // Close first, then clear the field, so the Start button shows again on
                        // the next pass.
                        testDownloader.Close();
                        testDownloader = null;
                    }
                }
                // Checked again because Stop above may have just set the field to null.
                if (testDownloader != null)
                {
                    // The downloader is ticked only here, so it advances only while this page is
                    // drawn in the editor.
                    testDownloader.Tick(0);
                    GUILayout.Label(string.Format("DownloadSpeed:{0}", testDownloader.DownloadSpeed));
                }
                GUILayout.EndHorizontal();
            }


            // The label reflects whatever value AppConfig currently holds.
            string label = AppConfig.patchdownload.auto_download ? "自动已启用" : "自动已禁用";
            GUILayout.Label(label, GUILayout.Width(300f));
            if (GUILayout.Button("Switch自动"))
            {
                //don't init it unless restart the app.
                SwitchPatchdownloadAutoDownload(!AppConfig.patchdownload.auto_download);
            }
			
            // Scans the folders on every draw, so the shown size follows files as they arrive.
            string fileSize = CheckPatchdownloadedResourceSize();
            GUILayout.Label(fileSize);

            if (GUILayout.Button("重启"))
            {
                Bean<SDKMan>.Instance.RestartApp();
            }
            // Logout is offered only while the sync layer's state is anything other than Closed.
            if (Bean<CALTAVIA.Net.SyncLayer>.Instance.GetState() != CALTAVIA.Net.SyncLayer.State.Type.Closed)
            {
                if (GUILayout.Button("Logout")) Bean<CALTAVIA.Net.SyncLayer>.Instance.UserLogout();
            }

            GUILayout.EndVertical();

            // The server-list row sits after EndVertical, outside the vertical group above.
            GUILayout.BeginHorizontal();
            DrawServerListButtons();
            GUILayout.EndHorizontal();
        }

        /// <summary>
        /// The label switch covers only the three known modes; for any other value all three labels
        /// stay null. The buttons are drawn in the order TestOnline, ReleaseOnline, LocalTest.
        /// </summary>
        private void DrawResUpdateButtons()
        {
            string buttonOutTest = null; 
            string buttonInTest = null;
            string buttonRelease = null;

            switch (Singleton<AutoUpdateMan>.Instance.UpdateMode)
            {
                case UpdateMode.TestOnline:
                    buttonOutTest = "*外网";
                    buttonInTest = "内网";
                    buttonRelease = "对外发布";
                    break;
                case UpdateMode.ReleaseOnline:
                    buttonOutTest = "外网";
                    buttonInTest = "内网";
                    buttonRelease = "*对外发布";
                    break;
                case UpdateMode.LocalTest:
                    buttonOutTest = "外网";
                    buttonInTest = "*内网";
                    buttonRelease = "对外发布";
                    break;
            }

            if (GUILayout.Button(buttonOutTest))
            {
                SwitchAutoUpdate(UpdateMode.TestOnline);
            }
            if (GUILayout.Button(buttonRelease))
            {
                SwitchAutoUpdate(UpdateMode.ReleaseOnline);
            }
            if (GUILayout.Button(buttonInTest))
            {
                SwitchAutoUpdate(UpdateMode.LocalTest);
            }
        }

        /// <summary>
        /// Here the variable names differ from the update row: buttonRelease carries the 外网 label
        /// and selects TestOnline, and buttonOutTest carries 对外发布 and selects ReleaseOnline. The
        /// star still marks the current ServerListMode.
        /// </summary>
        private void DrawServerListButtons()
        {
            string buttonOutTest = null;
            string buttonInTest = null;
            string buttonRelease = null;

            switch (Bean<SettingsMan>.Instance.ServerListMode)
            {
                case UpdateMode.TestOnline:
                    buttonRelease = "*外网";
                    buttonOutTest = "对外发布";
                    buttonInTest = "内网";
                    break;
                case UpdateMode.ReleaseOnline:
                    buttonRelease = "外网";
                    buttonOutTest = "*对外发布";
                    buttonInTest = "内网";
                    break;
                case UpdateMode.LocalTest:
                    buttonRelease = "外网";
                    buttonOutTest = "对外发布";
                    buttonInTest = "*内网";
                    break;
            }
            //服务器列表切换时，不依赖自动更新的设置
            GUILayout.Label("服务器列表下载地址：");
            if (GUILayout.Button(buttonRelease))
            {
                SwitchServerListUrl(UpdateMode.TestOnline);
            }
            if (GUILayout.Button(buttonOutTest))
            {
                SwitchServerListUrl(UpdateMode.ReleaseOnline);
            }
            if (GUILayout.Button(buttonInTest))
            {
                SwitchServerListUrl(UpdateMode.LocalTest);
            }
        }

        /// <summary>
        /// Writes no file: it only makes sure the parent folder of the update XML exists, then
        /// stores the mode with the override flag set.
        /// </summary>
        public void SwitchAutoUpdate(int mode)
        {
            //update
            var xmlPath = AppConfig.path.UpdateXML;
            FileUtils.CreateParentDirectoryIfNeed(xmlPath);

            //override settings
            Bean<SettingsMan>.Instance.AutoUpdateMode = mode;
            Bean<SettingsMan>.Instance.OverrideAutoUpdateSetting = true; //强制覆盖settings
        }

        /// <summary>
        /// Unlike the update and server-list switches, this persists the setting by writing the
        /// whole patchdownload config to its XML path under the root element patchdownload.
        /// </summary>
        private void SwitchPatchdownloadAutoDownload(bool activate)
        {
            var xmlPath = AppConfig.path.PatchdownloadXML;
            FileUtils.CreateParentDirectoryIfNeed(xmlPath);
            // write on demand
            ConfPatchdownload confValue = AppConfig.patchdownload;
            confValue.auto_download = activate;
            XMLUtil.Write(xmlPath, confValue, typeof(ConfPatchdownload), "patchdownload");
        }

        /// <summary>
        /// Adds three sums before formatting: top-level files in the external folder named patch_
        /// plus the platform string (subfolders are not searched), the whole pack-exclude tree, and
        /// the downloaded audio. For example, patch files of 3 MB and 2 MB, a 1 MB exclude tree and
        /// no audio give 6 MB. If the external folder is missing, it returns a message instead of a
        /// size.
        /// </summary>
        private string CheckPatchdownloadedResourceSize()
        {
            string externalPath = AppPathInit.ExternalFolder;
            if (!Directory.Exists(externalPath))
                return "externalpath doesn't exist.";
            DirectoryInfo info = new DirectoryInfo(externalPath);
            FileInfo[] fileInfos = info.GetFiles();
            string platformString = PlatformInfo.PlatformString;
            long size = 0L;
            for (int i = 0; i < fileInfos.Length; i++)
            {
                if (fileInfos[i].Name.StartsWith("patch_" + platformString))
                {
                    size += fileInfos[i].Length;
                }
            }
            size += CalcuExcludeResourceSize();
            size += CalcuExtraAudioResourceSize();
            return StringUtil.BytesFormatString(size);
        }

        /// <summary>
        /// Returns 0 when the pack-exclude folder is missing; otherwise it returns the recursive
        /// total of every file beneath it.
        /// </summary>
        private long CalcuExcludeResourceSize()
        {
            string excludeFolder = AppConfig.path.PackExclude;
            if (!Directory.Exists(excludeFolder))
                return 0L;
            DirectoryInfo di = new DirectoryInfo(excludeFolder);
            return CalculateFileSize(di);
        }

        /// <summary>
        /// Counts top-level audio files whose names contain download. Under voicelocale it counts
        /// files containing dl inside each direct subfolder only, so files directly in voicelocale
        /// or nested deeper are skipped. Returns 0 when the audio folder is missing.
        /// </summary>
        private long CalcuExtraAudioResourceSize()
        {
            long size = 0L;
            string extraAudioFolder = AppConfig.path.ExternalAudioFolder;
            if (!Directory.Exists(extraAudioFolder))
                return 0L;
            DirectoryInfo di = new DirectoryInfo(extraAudioFolder);
            var allFiles = di.GetFiles();
            foreach (var audio in allFiles)
            {
                if (audio.Name.Contains("download"))
                {
                    size += audio.Length;
                }
            }

            string audioLocaleFolder = Path.Combine(extraAudioFolder, "voicelocale");
            if (Directory.Exists(audioLocaleFolder))
            {
                DirectoryInfo localeDI = new DirectoryInfo(audioLocaleFolder);
                var allDirs = localeDI.GetDirectories();
                foreach (var dir in allDirs)
                {
                    var allLocaleFile = dir.GetFiles();
                    foreach (var localeFile in allLocaleFile)
                    {
                        if (localeFile.Name.Contains("dl"))
                        {
                            size += localeFile.Length;
                        }
                    }
                }
            }

            return size;
        }

        /// <summary>
        /// Depth-first: each subfolder's total is added before this folder's own files. A folder
        /// holding a 10-byte file and a subfolder with a 5-byte file yields 15. The Length test
        /// only skips the loop when there are no subfolders.
        /// </summary>
        private long CalculateFileSize(DirectoryInfo folder)
        {
            long totalSize = 0L;
            if (folder.GetDirectories().Length > 0)
            {
                var allSubFolder = folder.GetDirectories();
                foreach (var subFolder in allSubFolder)
                {
                    totalSize += CalculateFileSize(subFolder);
                }
            }
            var fileInfos = folder.GetFiles();
            foreach (var file in fileInfos)
            {
                totalSize += file.Length;
            }
            return totalSize;
        }

        /// <summary>
        /// Changes only SettingsMan.ServerListMode; the update mode and its override flag are left
        /// untouched.
        /// </summary>
        private void SwitchServerListUrl(int mode)
        {
            //switch server list, don't save, valid until restart
            Bean<SettingsMan>.Instance.ServerListMode = mode;
        }
    }
}
