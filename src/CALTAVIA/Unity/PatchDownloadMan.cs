/*
 * Fetches a remote version table of optional patch packages, downloads the zip packages it lists,
 * checks their MD5, extracts them on a thread-pool worker, and records each package's status in
 * the global save. StartPatchVersionDownload fetches patch.txt through wwwDl; OnSuccess then runs
 * ReadVersion, which merges entries into patch_package_info, reconciles them with files on disk
 * and prunes unknown keys. Start, Resume, TryAutoPatchDownLoad and CheckPackageCanResume lead to
 * DownLoadPackage, which queues every name in packagewilldownload on hwrDl. Each package's
 * OnSuccess or OnFail lowers packageDownloading, and the last one triggers StartExtract. Tick must
 * be called regularly: it drives both downloaders, runs the finish callback set by the worker, and
 * refreshes Progress and Message. Per-package and overall statuses are shared between the main
 * thread and the worker under a static lock.
 */
using System;
using System.Collections.Generic;
using Unique;
using Unique.Audio;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using CALTAVIA.Game;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Singleton holding two downloaders: wwwDl fetches only the version table and hwrDl fetches
    /// package zips. The rest of its state is either persisted through SettingsMan or kept in
    /// memory for the current batch.
    /// </summary>
    public class PatchDownloadMan : Singleton<PatchDownloadMan> {
        /// <summary>
        /// Keys of patch_package_info, which are zip file names, to queue on the next
        /// DownLoadPackage call. TryAutoPatchDownLoad clears and refills it; CheckPackageCanResume
        /// appends to it.
        /// </summary>
        public System.Collections.Generic.List<string> packagewilldownload = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Reads the volatile flag that DoExtract sets on the worker thread for the duration of an
        /// extraction.
        /// </summary>
        public bool isExtracting {
            get {
                return extracting;
            }
        }
        /// <summary>
        /// Overall status stored as an int in the global save, so it survives restarts. Each
        /// assignment writes the value and calls SaveGlobal under the lock.
        /// </summary>
        public PatchDownloadStatus currentDownLoadStatus {
            set {
                lock (PatchDownloadMan.mutex)
                {
                    Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_download_status = (int)value;
                    Bean<CALTAVIA.SettingsMan>.Instance.SaveGlobal();
                }
            }
            get {
                lock (PatchDownloadMan.mutex)
                {
                    return (CALTAVIA.PatchDownloadStatus)Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_download_status;
                }
            }
        }
        /// <summary>
        /// Number of packages in the current batch that have not yet reached OnSuccess or OnFail.
        /// </summary>
        public int DownloadingFileCount {
            get {
                return packageDownloading;
            }
        }
        private HttpFileDownloader hwrDl;
        private HttpFileDownloader wwwDl; //访问patch.txt的downloader
        private float progress;
        private string message;
        private string ioExceptionMsg;
        /// <summary>
        /// Minimum gap between automatic start attempts, measured in the units of TimeMan.Now.
        /// </summary>
        private readonly long AutoTryInterval = 3600L;
        /// <summary>
        /// Zip names that passed the MD5 check in the current batch. DownLoadPackage clears it at
        /// the start of a batch, and StartExtract hands this same object to the worker.
        /// </summary>
        private PatchDownloadMan.ExtractParams extractinfos = new PatchDownloadMan.ExtractParams(false);
        private int packageDownloading;
        private MiscPatchVersionTable packageVersion = new MiscPatchVersionTable();
        /// <summary>
        /// Assigned on the worker thread at the end of a successful DoExtract. Tick invokes it and
        /// unsubscribes it, so the completion message appears on the thread that calls Tick.
        /// </summary>
        private FFAction OnExtracFinish;
        /// <summary>
        /// False during automatic or startup-resumed batches so their completion message is
        /// suppressed; ExtractFinished sets it back to true.
        /// </summary>
        private bool showExtractMsg = true;
        /// <summary>
        /// Static lock guarding the persisted patch data, which both the main thread and the
        /// extraction worker read and write.
        /// </summary>
        private static readonly object mutex = new object();
        /// <summary>
        /// True for batches started without the player (automatic or resumed at startup). It forces
        /// a pause when LAN is lost and suppresses the extract-error dialog; DoExtract resets it.
        /// </summary>
        private bool autodownload = false;
        /// <summary>
        /// Set only after patch.txt has been parsed. TryAutoPatchDownLoad does nothing until then.
        /// </summary>
        private bool downloadpermission = false;
        private volatile bool extracting = false;
        /// <summary>
        /// Time of the last automatic attempt that passed the throttle check in StartAutomaticly.
        /// </summary>
        private long lastAutoTryTime = 0;
        private string urlhead;

        public PatchDownloadMan() {
            progress = 0.0f;
        }

        public string Message {
            get {
                return message;
            }
        }

        public float Progress {
            get {
                return progress;
            }
        }

        /// <summary>
        /// Caches a per-platform folder prefix. On platforms outside the switch it stays null, so
        /// the switch runs on every call and callers concatenate null, which C# treats as an empty
        /// string.
        /// </summary>
        public string GetUrlHead() {
            if ( null == urlhead ) {
                switch (PlatformInfo.Platform) {
                    case Platform.Android:
                        urlhead = "packageinfo/Android/";
                        break;
                    case Platform.StandaloneWindows:
                        urlhead = PlatformInfo.IsEditorInResource ? "packageinfo/EditorWindows/" : "packageinfo/StandaloneWindows/";
                        break;
                    case Platform.iPhone:
                        urlhead = "packageinfo/iOS/";
                        break;
                }
            }
            return urlhead;
        }

        /// <summary>
        /// The version-table path is built from the same prefix as the packages and passed through
        /// ToRandStr, as DownLoadPackage does for package paths.
        /// </summary>
        public String GetPatchVersionUrl() {
            string urlhead = GetUrlHead();

            string url = urlhead + AppConfig.path.PatchInfoFile;
            return url.ToRandStr();
        }

        /// <summary>
        /// Skipped while the app's auto update has started or when the player has not allowed extra
        /// downloads.
        /// </summary>
        public void StartPatchVersionDownload() {
            if (Singleton<AutoUpdateMan>.Instance.HasStartAutoUpdate)
                return;

            if (!Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload)
                return;
            

            // Converts a persisted PAUSE into NOT_START before the table arrives. As a result,
            // only a batch saved as ON_GOING reaches CheckPackageCanResume in OnSuccess and
            // resumes by itself.
            ResetPauseState();

            // Only one version-table request is kept; an earlier one is closed before a new
            // downloader replaces it.
            if (wwwDl != null)
                wwwDl.Close();
            wwwDl = new HttpFileDownloader(OnSuccess, OnFail, false, 1, 1);
            wwwDl.Download("patch.txt", GetPatchVersionUrl(), AppConfig.update_url.GetTextDownloadHosts(Singleton<AutoUpdateMan>.Instance.UpdateMode));
        }

        /// <summary>
        /// Manual entry point. It does nothing on standalone Windows builds outside the editor and
        /// persists the Wi-Fi-only choice before checking anything else.
        /// </summary>
        public void Start(bool onlyWifi, bool showMsg = true) {
            LogMan.Log("start patch download.");

            if (Platform.StandaloneWindows == PlatformInfo.Platform
                && !PlatformInfo.IsEditor)
                return;

            Bean<CALTAVIA.SettingsMan>.Instance.PatchDownloadOnlyWifi = onlyWifi;

            if (packagewilldownload.EmptyEx()) {
                LogMan.Log("There is no patch package needs to be downloaded！");
            }
            else if (Application.internetReachability == NetworkReachability.NotReachable) {
                if (showMsg)
                    VirtualUIMan.Instance.ShowErrorMessage(Locale.L("ui.message.network.not.reachable"));
            }
            else if (onlyWifi && !(NetworkReachability.ReachableViaLocalAreaNetwork == Application.internetReachability)) {
                if (showMsg)
                    VirtualUIMan.Instance.ShowErrorMessage(Locale.L("ui.dialog.patch.download.wifi.turnon"));
            }
            else {
                DownLoadPackage();
            }
        }

        /// <summary>
        /// Acts only when the overall status is PAUSE.
        /// </summary>
        public void Resume() {
            LogMan.DebugLog("Try resume");
            if (currentDownLoadStatus != PatchDownloadStatus.PAUSE)
                return;

            Dictionary<string, DataSavePatchInfo>.Enumerator iter = GetPkgEnumerator();

            long totalsize = 0;

            // Sums the sizes of paused packages for the disk check, which then requires twice the
            // total.
            while (iter.MoveNext()) {
                if (null == iter.Current.Value)
                    continue;

                if (PatchDownloadStatus.PAUSE == iter.Current.Value.status) {
                    totalsize += iter.Current.Value.packageSize;
                }
            }

            if (!IsDiskSpaceEnough(totalsize))
                return;

            bool onlywifi = Bean<CALTAVIA.SettingsMan>.Instance.PatchDownloadOnlyWifi;
            // When hwrDl is null, for example after StartExtract dropped it, the work goes through
            // Start. Otherwise the packages are re-queued on the existing downloader and the
            // remaining PAUSE entries are switched back to ON_GOING.
            if (hwrDl == null) {
                Start(onlywifi);
            }
            else {
                if (Application.internetReachability == NetworkReachability.NotReachable) {
                    VirtualUIMan.Instance.ShowErrorMessage(Locale.L("ui.message.network.not.reachable"));
                }
                else if (onlywifi && !(NetworkReachability.ReachableViaLocalAreaNetwork == Application.internetReachability)) {
                    VirtualUIMan.Instance.ShowMessage(Locale.L("ui.dialog.patch.download.wifi.turnon"));
                }
                else {
                    DownLoadPackage();
                    ResumeOrPause(true);

                    currentDownLoadStatus = PatchDownloadStatus.ON_GOING;
                }
            }
        }

        public void StopWWWDl() {
            if (wwwDl != null)
                wwwDl.Close();
            wwwDl = null;
        }

        /// <summary>
        /// Ignored once progress reaches 0.965. Because download progress is scaled by 0.97, this
        /// means hwrDl.Progress of about 0.995 or more, so a batch near its end is not interrupted.
        /// </summary>
        public void Pause() {
            if (0 <= progress.CompareTo(0.965f))
                return;

            LogMan.DebugLog("try pause");

            if (currentDownLoadStatus == PatchDownloadStatus.ON_GOING) {
                // The downloader is closed but the reference is kept, so Resume can re-queue on
                // the same object through DownLoadPackage.
                if (hwrDl != null)
                    hwrDl.Close();

                currentDownLoadStatus = PatchDownloadStatus.PAUSE;
                ResumeOrPause(false);
            }
        }

        /// <summary>
        /// True if at least one package recorded in the save is still NOT_START.
        /// </summary>
        public bool DownloadEnabled() {
            Dictionary<string, DataSavePatchInfo>.Enumerator iter = GetPkgEnumerator();

            while (iter.MoveNext()) {
                if (null != iter.Current.Value
                    && PatchDownloadStatus.NOT_START == iter.Current.Value.status)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checked only on real mobile devices; desktop and simulators always pass. The external
        /// folder must hold twice needsize, so 150 MB of packages needs 300 MB free.
        /// </summary>
        public bool IsDiskSpaceEnough(long needsize, bool prompt = true) {
            if (PlatformInfo.IsMobile && !PlatformInfo.IsSimulator)
            {
                if(!FileUtils.CheckStorage(AppConfig.path_context.external_folder, needsize * 2, true))
                {
                    if(prompt)
                       VirtualUIMan.Instance.ShowErrorMessage(Locale.L("ui.dialog.patch.download.disk.error"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the same per-file extraction as the worker, synchronously on the caller's thread,
        /// including deletion of the zip unless the result is WaitingForExtract.
        /// </summary>
        public bool SingleExtract(string file, bool ifforce) {
            return ExtractCore(file, ifforce);
        }

        /// <summary>
        /// The message set by the worker waits until one of the two listed commands is active. It
        /// is cleared only after being shown, so it is displayed once.
        /// </summary>
        public void ShowIOExceptionDialog() {
            if (!(string.IsNullOrEmpty(ioExceptionMsg))) {
                if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdMainContents) || Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdRoleInfo)) {
                    CALTAVIA.Game.UIUtils.ShowSystemErrorMessage(Locale.L("ui.dialog.patch.download.io.exception", ioExceptionMsg));
                    ioExceptionMsg = null;
                }
            }
        }

        /// <summary>
        /// Automatic start. It requires the config switch, LAN, a parsed version table and the
        /// configured dungeon finished, and it returns while a package downloader exists.
        /// </summary>
        public void TryAutoPatchDownLoad() {
            if (!AppConfig.patchdownload.auto_download)
                return;

            if (!(NetworkReachability.ReachableViaLocalAreaNetwork == Application.internetReachability))
                return;

            if (!downloadpermission)
                return;

            int dungeonID = Config.extraresources.auto_patch_download_trig_dungeon_id;
            if (!Bean<DungeonMan>.Instance.IsFinished(dungeonID))
                return;

            if (hwrDl != null && (NetworkReachability.ReachableViaLocalAreaNetwork == Application.internetReachability))
                return;

            // Starts only from COMPLETED or NOT_START, so a batch that is running, paused or
            // extracting is never replaced.
            if (PatchDownloadStatus.COMPLETED == currentDownLoadStatus || PatchDownloadStatus.NOT_START == currentDownLoadStatus) {
                Dictionary<string, DataSavePatchInfo>.Enumerator iter = GetPkgEnumerator();
                long diskspaceneed = 0;

                packagewilldownload.Clear();

                // Rebuilds the list from every NOT_START package and sums their sizes. The disk
                // check runs without a prompt, and when it fails the list is emptied again.
                while (iter.MoveNext()) {
                    if (null == iter.Current.Value)
                        continue;

                    if (PatchDownloadStatus.NOT_START == iter.Current.Value.status) {
                        packagewilldownload.Add(iter.Current.Key);
                        diskspaceneed += iter.Current.Value.packageSize;
                    }
                }

                if (0 < packagewilldownload.Count && IsDiskSpaceEnough(diskspaceneed, false)) {
                    showExtractMsg = false;
                    StartAutomaticly();
                } else {
                    packagewilldownload.Clear();
                }
            }
        }

        /// <summary>
        /// Returns early until the global save is loaded, because every status read goes through
        /// it.
        /// </summary>
        public void Tick(float deltaTime) {
            if (Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal == null)
                return;

            // The version-table downloader is ticked whatever the overall status, so patch.txt can
            // arrive before any package batch exists.
            if (wwwDl != null)
                wwwDl.Tick(deltaTime);

            // Runs here rather than on the worker so the completion dialog is shown from the Tick
            // caller's thread.
            if (OnExtracFinish != null) {
                OnExtracFinish();
                OnExtracFinish -= ExtractFinished;
            }

            ShowIOExceptionDialog();

            if (PatchDownloadStatus.ON_GOING != currentDownLoadStatus)
                return;

            if (hwrDl != null) {
                // Losing LAN pauses the batch only when it is Wi-Fi-only or automatic; a manual
                // batch on mobile data continues.
                if (!(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)) {
                    if (Bean<CALTAVIA.SettingsMan>.Instance.PatchDownloadOnlyWifi || autodownload)
                        Pause();
                }

                // The last 3% is left for extraction. For example, half the bytes downloaded gives
                // 0.485 and Message shows "48%". The value is taken before this frame's Tick, so
                // it lags by one frame.
                progress = hwrDl.Progress * 0.97f;
                hwrDl.Tick(deltaTime);
            }

            StringBuilder hudMsg = ObjectPool<StringBuilder>.Alloc();
            // Pooled builders may still hold earlier text, so the length is reset before
            // formatting.
            hudMsg.Length = 0;
            hudMsg.AppendFormat("{0}%", (int)(progress * 100));
            message = hudMsg.ToString();
            ObjectPool<StringBuilder>.Dealloc(hudMsg);
        }

        /// <summary>
        /// Same platform and empty-list guards as Start, plus a time throttle and a LAN check. It
        /// marks the batch as automatic.
        /// </summary>
        private void StartAutomaticly() {
            LogMan.Log("Start Patchdownload automaticly");

            if (Platform.StandaloneWindows == PlatformInfo.Platform
                && !PlatformInfo.IsEditor)
                return;

            if (packagewilldownload.EmptyEx()) {
                LogMan.Log("There is no patch package needs to be downloaded！");
            } else {
                long nowtime = Bean<TimeMan>.Instance.Now;
                // With lastAutoTryTime at 1000, a call at 4600 returns and a call at 4601
                // proceeds. The timestamp is updated before the LAN check, so an attempt that
                // fails that check still uses up the interval.
                if (nowtime <= lastAutoTryTime + AutoTryInterval)
                    return;

                lastAutoTryTime = nowtime;

                if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
                    return;

                autodownload = true;
                DownLoadPackage();
            }
        }

        private void OnSuccess(FileMeta file, byte[] data) {
            string filename = file.filename;

            // The version table sets downloadpermission; of the remaining states, only ON_GOING
            // starts an automatic resume.
            if (filename == "patch.txt") {
                ReadVersion(data);
                downloadpermission = true;

                if (PatchDownloadStatus.NOT_START != currentDownLoadStatus &&
                       PatchDownloadStatus.COMPLETED != currentDownLoadStatus)
                {
                    if(currentDownLoadStatus == PatchDownloadStatus.ON_GOING)
                    {
                        CheckPackageCanResume();
                    }
                }

                if (wwwDl != null)
                    wwwDl.Close();
                wwwDl = null;
            }
            else if (filename != "patch.txt") {
                string path = System.IO.Path.Combine(AppPathInit.ExternalFolder, filename);

                // CheckMD5 already calls OnFail on a mismatch, which lowers the counter and resets
                // the status. Here the bad zip is only deleted, and the counter must not be
                // lowered a second time.
                if (!CheckMD5(file))
                {
                    FileUtils.RemoveFileIfExists(path);
                    return;
                }

                packageDownloading--;
                extractinfos.filewaitingForExtract.Add(filename);
                SetPatchInfoStatus(filename, PatchDownloadStatus.ON_EXTRACTING);

                // Whichever package finishes last, by success or by failure, starts extraction of
                // the names collected so far.
                if (packageDownloading == 0) {
                    StartExtract();
                }
            }
        }

        /// <summary>
        /// Parses the table into packageVersion. Packages without an inner file name are skipped. A
        /// new package, or one whose zip MD5 changed, gets a fresh NOT_START entry; unchanged
        /// entries keep their stored status.
        /// </summary>
        private void ReadVersion(byte[] data) {
            if(packageVersion.ReadFromMemory(data)) {
                MiscPatchVersionTable.Package[] packages = packageVersion.GetPackages();

                foreach (var package in packages) {
                    string filename = package.zipFileName;
                    DataSavePatchInfo oldpackage = GetPatchInfo(filename);

                    if (null == package.innerFileName) {
                        continue;
                    }

                    if (null == oldpackage
                        || oldpackage.md5 != package.zipFileMd5) {
                        ChangePatchInfo(filename, new DataSavePatchInfo {
                            package = package.type,
                            md5 = package.zipFileMd5,
                            packagefile = package.zipFileName,
                            innerfilemd5 = package.innerFileMd5,
                            filepath = package.innerFileName,
                            packageSize = package.zipFileLength,
                            status = PatchDownloadStatus.NOT_START
                        });
                    }
                }

                // Statuses change in memory here and in ChangePatchInfo; the SaveGlobal in
                // ClearRedundantPatchInfo persists them.
                CheckDownloadedFileStatus();
            }

            // Runs even when parsing fails, pruning against whatever packageVersion holds.
            ClearRedundantPatchInfo();
        }

        private void ClearRedundantPatchInfo() {
            var patchInfos = Bean<SettingsMan>.Instance.dataSaveGlobal.patch_package_info;
            var patchInfoIterator = GetPkgEnumerator();

            // Keys are collected first and removed afterwards, because removing from a Dictionary
            // while enumerating it invalidates the enumerator.
            using (var templist = TempList<string>.Alloc()) {
                templist.Clear();

                while(patchInfoIterator.MoveNext()) {
                    if(null != patchInfoIterator.Current.Key
                       && !packageVersion.ContainsByPackageName(patchInfoIterator.Current.Key)) {
                        templist.Add(patchInfoIterator.Current.Key);
                    }
                }

                for(int i = 0; i < templist.Count; ++i) {
                    patchInfos.Remove(templist[i]);
                }

                Bean<SettingsMan>.Instance.SaveGlobal();
            }
        }

        /// <summary>
        /// Reconciles stored statuses with the extracted files. The bundled-resource MD5 list is
        /// loaded only on mobile and cleared at the end. A read error leaves an entry's status as
        /// it was.
        /// </summary>
        private void CheckDownloadedFileStatus() {
            Dictionary<string, DataSavePatchInfo>.Enumerator iter = GetPkgEnumerator();
            if(PlatformInfo.IsMobile)
                InternalResourceMD5Man.Instance.Load();

            while (iter.MoveNext()) {
                if (iter.Current.Value.filepath == null)
                    continue;

                string path = System.IO.Path.Combine(AppPathInit.ExternalFolder, iter.Current.Value.filepath);
                // A COMPLETED entry stays completed if its extracted file exists with the expected
                // inner MD5, or if it is missing but shipped in the bundle with that MD5.
                // Otherwise it drops to NOT_START.
                if (PatchDownloadStatus.COMPLETED == iter.Current.Value.status) {
                    if (!FileUtils.FileExists(path)) {
                        if (InternalResourceMD5Man.Instance.HasFile(iter.Current.Value.filepath) &&
                            InternalResourceMD5Man.Instance.GetMD5(iter.Current.Value.filepath) == iter.Current.Value.innerfilemd5) {
                            continue;
                        }

                        iter.Current.Value.status = PatchDownloadStatus.NOT_START;
                        continue;
                    }

                    try {
                        using (FileStream patchStream = File.OpenRead(path)) {
                            string md5String = MD5Utils.Md5ToString(MD5Utils.MD5(patchStream));
                            if (!md5String.Equals(iter.Current.Value.innerfilemd5)) {
                                iter.Current.Value.status = PatchDownloadStatus.NOT_START;
                            }
                        }
                    } catch (Exception e) {
                        LogMan.Error("Patchdownloadman CheckDownloadedFileStatus md5 {0}", e.Message);
                        continue;
                    }
                }
                else {
                    // Any other status is promoted to COMPLETED when a matching extracted file, or
                    // a matching bundled copy, is already present.
                    if (FileUtils.FileExists(path))
                    {
                        try {
                            using (FileStream patchStream = File.OpenRead(path)) {
                                string md5String = MD5Utils.Md5ToString(MD5Utils.MD5(patchStream));
                                if (md5String.Equals(iter.Current.Value.innerfilemd5)) {
                                    iter.Current.Value.status = PatchDownloadStatus.COMPLETED;
                                }
                            }
                        } catch (Exception e) {
                            LogMan.Error("Patchdownloadman CheckDownloadedFileStatus2 md5 {0}", e.Message);
                            continue;
                        }
                    } else {
                        if (InternalResourceMD5Man.Instance.HasFile(iter.Current.Value.filepath) &&
                            InternalResourceMD5Man.Instance.GetMD5(iter.Current.Value.filepath) == iter.Current.Value.innerfilemd5)
                            iter.Current.Value.status = PatchDownloadStatus.COMPLETED;
                    }
                }
            }

            InternalResourceMD5Man.Instance.Clear();

        }

        /// <summary>
        /// Hashes the downloaded zip and compares it with the zip MD5 from the version table. Both
        /// a mismatch and a read error are reported through OnFail before returning false.
        /// </summary>
        private bool CheckMD5(FileMeta file) {
            string filename = file.filename;
            string packagepath = System.IO.Path.Combine(AppPathInit.ExternalFolder, filename);

            try {
                using (FileStream packageStream = File.OpenRead(packagepath)) {
                    string md5String = MD5Utils.Md5ToString(MD5Utils.MD5(packageStream));

                    if (!CheckMD5Core(filename, md5String)) {
                        OnFail(file, "MD5 doesn't match!");
                        return false;
                    }
                }
            }
            catch (Exception e) {
                LogMan.Error("Patchdownloadman error: fail to get GetMD5, file: {0}, error: {1}", file, e.Message);
                OnFail(file, "GetMD5 failed");
                return false;
            }

            return true;
        }

        /// <summary>
        /// A failed version-table request only drops wwwDl and leaves downloadpermission unchanged.
        /// </summary>
        private void OnFail(FileMeta file, string errorInfo) {
            string filename = file.filename;

            LogMan.Log("Patchdownload: OnFail {0}", filename);

            if (filename == "patch.txt") {
                if (wwwDl != null)
                    wwwDl.Close();
                wwwDl = null;
            }

            // A failed package returns to NOT_START. If it was the last outstanding one,
            // extraction still runs for the packages that succeeded, and DoExtract handles an
            // empty list.
            if (filename != "patch.txt") {
                packageDownloading--;
                SetPatchInfoStatus(filename, PatchDownloadStatus.NOT_START);
                LogMan.Log("download failed, filename: {0}, errorInfo: {1}", filename, errorInfo);

                if (0 == packageDownloading)
                    StartExtract();
            }
        }

        /// <summary>
        /// Runs on a thread-pool worker with the batch's extractinfos; extracting is true for its
        /// duration.
        /// </summary>
        private void DoExtract(System.Object param) {
            LogMan.Log("Patchdownload: Start do extract");

            extracting = true;

            PatchDownloadMan.ExtractParams info = param as PatchDownloadMan.ExtractParams;

            List<string> files = info.filewaitingForExtract;
            bool ifForce = info.ifForce;

            bool allsuccess = true;
            bool haveNotStartedFile = false;

            if (files.EmptyEx()) {
                LogMan.Warning("Patchdownload warning: all files download failed.");
                allsuccess = false;
                haveNotStartedFile = true;
            } else { 
                foreach (var file in files) {
                    LogMan.Log("Patchdownload: do extract {0}", file);

                    allsuccess &= ExtractCore(file, ifForce);
                    var status = GetPatchInfoStatus(file);
                    if (status == PatchDownloadStatus.NOT_START)
                        haveNotStartedFile = true;
                }
            }

            // Packages that failed during download never enter the list, so a batch where one of
            // three downloads failed and two extracted ends COMPLETED. If any listed file falls
            // back to NOT_START, the batch becomes NOT_START and the error dialog is set for
            // manual batches.
            if (allsuccess || !haveNotStartedFile) {
                currentDownLoadStatus = PatchDownloadStatus.COMPLETED;
                OnExtracFinish += ExtractFinished;
            } else {
                currentDownLoadStatus = PatchDownloadStatus.NOT_START;

                if(!autodownload)
                    ioExceptionMsg = Locale.L("ui.dialog.patch.download.extract.error");
            }

            autodownload = false;
            extracting = false;

            LogMan.Log("extract over");
        }

        /// <summary>
        /// The finally block deletes the zip for Success, Fail and exceptions, and keeps it only
        /// for WaitingForExtract, which leaves the entry ON_EXTRACTING. If UnzipEx throws before
        /// returning, res keeps its Success default, so the zip is still deleted.
        /// </summary>
        private bool ExtractCore(string file, bool ifforce) {
            PatchDownloadMan.ExtractResult res = ExtractResult.Success;
            try {
                res = UnzipEx(file, ifforce);

                switch (res) {
                    case PatchDownloadMan.ExtractResult.Fail:
                        SetPatchInfoStatus(file, PatchDownloadStatus.NOT_START);
                        return false;
                    case PatchDownloadMan.ExtractResult.WaitingForExtract:
                        LogMan.Log("PatchdownloadMan: Set file {0} to ON_EXTRACTING", file);
                        SetPatchInfoStatus(file, PatchDownloadStatus.ON_EXTRACTING);
                        return true;
                }
            }
            catch (Exception e) {
                SetPatchInfoStatus(file, PatchDownloadStatus.NOT_START);
                LogMan.Error("LoadSubPackageResource: Get exception: {0} when extracting file: {1}", e.Message, file);
                return false;
            }
            finally {
                if(ExtractResult.WaitingForExtract != res) {
                    string path = file.ToExternalPath();
                    FileUtils.RemoveFileIfExists(path);
                }
            }

            SetPatchInfoStatus(file, PatchDownloadStatus.COMPLETED);

            return true;
        }

        /// <summary>
        /// Invoked from Tick. The message is skipped once when showExtractMsg was cleared, and the
        /// flag is then reset.
        /// </summary>
        private void ExtractFinished() {
            LogMan.Log("Extraction finished! Patch download finished!");

            string head = Locale.L("ui.dialog.patch.download.complete");

            if (showExtractMsg)
                VirtualUIMan.Instance.ShowMessage(head);
            showExtractMsg = true;
        }

        /// <summary>
        /// WaitingForExtract means the target file already exists and extraction was not forced.
        /// </summary>
        public enum ExtractResult {
            Success = 0,
            Fail = 1,
            WaitingForExtract = 2
        }

        /// <summary>
        /// Only the first zip entry's name is read, to find the target path; the archive is closed
        /// before the real unzip. An exception while opening it is caught by ExtractCore, not by
        /// the try below.
        /// </summary>
        private PatchDownloadMan.ExtractResult UnzipEx(string zippackagename, bool ifforce) {
            string zippath = zippackagename.ToExternalPath();
            ZipFile zip = new ZipFile(zippath);
            var f = zip[0];
            var name = f.Name;
            var path = name.ToExternalPath();
            zip.Close();

            // Without force, an existing target is left in place and the zip is kept for later.
            if (!ifforce && FileUtils.FileExists(path))
                return PatchDownloadMan.ExtractResult.WaitingForExtract;


            try {
                // The package type is read before unzipping, so DoAfterUnzip knows which
                // post-processing to run.
                PackageType type = GetPatchInfoType(zippackagename);
                if(!FileUtils.UnzipSingleFile(zippath, false)) {
                    LogMan.Error("UnzipEx failed, file: {0}", zippackagename);
                    return PatchDownloadMan.ExtractResult.Fail;
                }
                DoAfterUnzip(type, path, ifforce);
            }
            catch(Exception e)
            {
                LogMan.Error("UnZipForce: Exception occured: {0}, file: {1}", e.Message, zippackagename);
                return ExtractResult.Fail;
            }

            return PatchDownloadMan.ExtractResult.Success;
        }

        /// <summary>
        /// Creates the package downloader on first use, even when the list then turns out to be
        /// empty.
        /// </summary>
        private void DownLoadPackage() {
            if(hwrDl==null)
              hwrDl = new HttpFileDownloader(OnSuccess, OnFail, true, 5, 1);

            if (packagewilldownload.EmptyEx())
                return ;

            // Resets the extract list and sets the counter to the batch size. OnSuccess and OnFail
            // count it down to zero.
            extractinfos.Clear();
            packageDownloading = packagewilldownload.Count;

            // Every package is queued between BeginRecordBunchDownload and EndRecordBunchDownload,
            // each marked ON_GOING first; the overall status is set afterwards. The list itself is
            // not cleared.
            hwrDl.BeginRecordBunchDownload();

            for (int i = 0; i < packagewilldownload.Count; ++i) {
                SetPatchInfoStatus(packagewilldownload[i], PatchDownloadStatus.ON_GOING);
                string path = (GetUrlHead() + packagewilldownload[i]).ToRandStr();
                hwrDl.Download(packagewilldownload[i], path, AppConfig.update_url.GetUrls(Singleton<AutoUpdateMan>.Instance.UpdateMode));
            }

            hwrDl.EndRecordBunchDownload();

            currentDownLoadStatus = PatchDownloadStatus.ON_GOING;
            Bean<SettingsMan>.Instance.SaveGlobal();
        }

        /// <summary>
        /// Names not found in the save are ignored. Every change triggers SaveGlobal. The nested
        /// lock in GetPatchInfo is re-entrant on the same thread.
        /// </summary>
        private void SetPatchInfoStatus(string filename, PatchDownloadStatus status) {
            lock (PatchDownloadMan.mutex)
            {
                DataSavePatchInfo info = GetPatchInfo(filename);

                if (info != null) {
                    info.status = status;
                    Bean<CALTAVIA.SettingsMan>.Instance.SaveGlobal();
                }
            }
        }

        /// <summary>
        /// UNKNOW marks a name with no saved entry.
        /// </summary>
        private CALTAVIA.PatchDownloadStatus GetPatchInfoStatus(string filename) {
            DataSavePatchInfo info = GetPatchInfo(filename);

            if (info != null)
                return info.status;
            return PatchDownloadStatus.UNKNOW;
        }

        /// <summary>
        /// PackageType.None for unknown names means DoAfterUnzip does nothing for them.
        /// </summary>
        private CALTAVIA.PackageType GetPatchInfoType(string filename) {
            DataSavePatchInfo info = GetPatchInfo(filename);

            if (info != null)
                return info.package;
            return PackageType.None;
        }

        private DataSavePatchInfo GetPatchInfo(string filename) {
            lock (PatchDownloadMan.mutex)
            {
                Dictionary<string, DataSavePatchInfo> dic = Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_package_info;
                DataSavePatchInfo result = null;

                if (dic.TryGetValue(filename, out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The lock covers only creating the enumerator; callers iterate outside it. Changing
        /// fields of the values is fine, but adding or removing keys during iteration invalidates
        /// the enumerator.
        /// </summary>
        private Dictionary<string, DataSavePatchInfo>.Enumerator GetPkgEnumerator() {
            lock (PatchDownloadMan.mutex)
            {
                Dictionary<string, DataSavePatchInfo> dic = Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_package_info;
                return dic.GetEnumerator();
            }
        }

        /// <summary>
        /// Inserts or replaces the entry without saving; the caller is responsible for SaveGlobal.
        /// </summary>
        private void ChangePatchInfo(string filename, DataSavePatchInfo info) {
            lock (PatchDownloadMan.mutex)
            {
                Dictionary<string, DataSavePatchInfo> dic = Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_package_info;

                if (dic.ContainsKey(filename))
                    dic[filename] = info;
                else dic.Add(filename, info);
            }
        }

        /// <summary>
        /// Rebuilds the batch from ON_GOING entries and estimates progress from zips already on
        /// disk. For example, packages of 100 MB and 50 MB with 60 MB present give 60/150 × 0.97 =
        /// 0.388, shown as "38%".
        /// </summary>
        private void CheckPackageCanResume() {
            Dictionary<string, DataSavePatchInfo>.Enumerator iter = GetPkgEnumerator();

            long totalsize = 0;
            long completedsize = 0;

            while (iter.MoveNext()) {
                if (null == iter.Current.Value)
                    continue;

                if (iter.Current.Value.status == PatchDownloadStatus.ON_GOING) {
                    packagewilldownload.Add(iter.Current.Key);
                    totalsize += iter.Current.Value.packageSize;

                    string outerFilePath = System.IO.Path.Combine(AppPathInit.ExternalFolder, iter.Current.Value.packagefile);
                    if (System.IO.File.Exists(outerFilePath)) {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(outerFilePath);
                        completedsize += fileInfo.Length;
                    }
                }
            }

            if(0 == totalsize.CompareTo(0)) {
                progress = 0;
            } else {
                StringBuilder hudMsg = ObjectPool<StringBuilder>.Alloc();
                hudMsg.Length = 0;
                progress = ((float)completedsize / (float)totalsize) * 0.97f;
                hudMsg.AppendFormat("{0}%", (int)(progress * 100));
                message = hudMsg.ToString();
                ObjectPool<StringBuilder>.Dealloc(hudMsg);
            }
            

            // If there is not enough disk, the batch is paused, which persists PAUSE because the
            // status is ON_GOING. Otherwise it restarts silently as an automatic batch.
            if(!IsDiskSpaceEnough(totalsize, false)) {
                Pause();
            } else {
                bool onlywifi = Bean<CALTAVIA.SettingsMan>.Instance.PatchDownloadOnlyWifi;
                showExtractMsg = false;
                autodownload = true;
                Start(onlywifi, false);
            }

        }

        /// <summary>
        /// Flips every PAUSE entry to ON_GOING, or every ON_GOING entry to PAUSE. Only field values
        /// change, so enumerating while setting them is allowed.
        /// </summary>
        private void ResumeOrPause(bool resume) {
            Dictionary<string, DataSavePatchInfo>.Enumerator iter = GetPkgEnumerator();

            PatchDownloadStatus filter = resume ? PatchDownloadStatus.PAUSE : PatchDownloadStatus.ON_GOING;
            PatchDownloadStatus to = resume ? PatchDownloadStatus.ON_GOING : PatchDownloadStatus.PAUSE;

            while (iter.MoveNext()) {
                if (null == iter.Current.Value)
                    continue;

                if (filter == iter.Current.Value.status) {
                    SetPatchInfoStatus(iter.Current.Key, to);
                }
            }

            Bean<CALTAVIA.SettingsMan>.Instance.SaveGlobal();
        }

        /// <summary>
        /// Audio packages reload the downloaded banks only on non-forced extraction once
        /// extraresources is loaded. Painting and video paths are registered as priority paths;
        /// other types need nothing.
        /// </summary>
        private void DoAfterUnzip(PackageType type, string path, bool ifforce) {
            switch(type) {
                case PackageType.BGM:
                case PackageType.Voice:
                    if (!ifforce) {
                        if (Config.extraresources != null) {
                            Unique.Audio.AudioEngine.LoadDownloadedBankAndSetExternalBasePath(false);
                        }
                    }
                    break;
                case PackageType.Painting:
                case PackageType.Video:
                    Singleton<PriorityPathMan>.Instance.AddToPriorityPath(path);
                    break;
            }
        }

        /// <summary>
        /// Compares against the zip MD5 from the version table; a file without a saved entry counts
        /// as a mismatch.
        /// </summary>
        private bool CheckMD5Core(string filename, string md5) {
            var downloadInfo = GetPatchInfo(filename);
            if(null != downloadInfo) {
                if (md5.Equals(downloadInfo.md5))
                    return true;

                LogMan.Warning("Patchdownloadman error： md5 doesn't check, file: {0}, correctmd5: {1}, downloadedmd5: {2}, will set status to NOT_START", filename, downloadInfo.md5, md5);
                return false;
            }

            LogMan.Warning("Patchdownloadman error: doesn't find file {0} in global save", filename);
            return false;
        }

        /// <summary>
        /// hwrDl is closed and set to null before extraction, so later Resume or automatic starts
        /// create a new downloader.
        /// </summary>
        private void StartExtract() {
            if (hwrDl != null)
                hwrDl.Close();
            hwrDl = null;

            ThreadPool.QueueUserWorkItem(_ => DoExtract(extractinfos));
        }

        /// <summary>
        /// A persisted pause is discarded: every entry that is not COMPLETED, including
        /// ON_EXTRACTING, returns to NOT_START, and so does the overall status.
        /// </summary>
        private void ResetPauseState() {
            if (PatchDownloadStatus.PAUSE == currentDownLoadStatus) {
                LogMan.Log("Patchdownloadman: Pause status detected, set to not_start.");

                Dictionary<string, DataSavePatchInfo>.Enumerator iter = GetPkgEnumerator();

                while (iter.MoveNext()) {
                    if (PatchDownloadStatus.COMPLETED != iter.Current.Value.status)
                        SetPatchInfoStatus(iter.Current.Key, PatchDownloadStatus.NOT_START);
                }
                currentDownLoadStatus = PatchDownloadStatus.NOT_START;
            }
        }

        // ====================================
        // ExtractParams
        // ====================================
        public class ExtractParams {
            /// <summary>
            /// Zip names awaiting extraction in the current batch.
            /// </summary>
            public List<string> filewaitingForExtract;
            /// <summary>
            /// When true, extraction overwrites an existing target file and skips the audio bank
            /// reload.
            /// </summary>
            public bool ifForce;

            public ExtractParams(bool ifforce = false) {
                filewaitingForExtract = new List<string>();
                ifForce = ifforce;
            }

            /// <summary>
            /// Resets the force flag as well as the list, so a new batch starts unforced.
            /// </summary>
            public void Clear() {
                if (!filewaitingForExtract.EmptyEx()) filewaitingForExtract.Clear();
                ifForce = false;
            }
        }
    }

}
