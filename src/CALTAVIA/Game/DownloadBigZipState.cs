/*
 * Downloads one large resource archive, checks its length and MD5, and unpacks it into the
 * external folder before handing over to DownloadSmallItemState. A BigZipRecord saved on disk
 * remembers whether the download and the unzip finished, so on enter the state can resume an
 * unzip, skip a finished job or fall back to per-file downloads. HTTP callbacks and a thread-pool
 * unzip worker only set fields, and _DoTick reads them each frame to update the progress UI and
 * pick the next state. A 404, an unzip error or a third checksum failure sends it to
 * DownloadSmallItemState with false instead of true.
 */
using Unique.FSM;
using System;
using System.IO;
using System.Threading;
using CALTAVIA.Unity;
using ICSharpCode.SharpZipLib.Zip;

namespace CALTAVIA.Game
{
    public class DownloadBigZipState : FiniteStateMachine<DownloadAssets>.State
    {
        private readonly string[] _hosts;
        private HttpFileDownloader _bigZipDownloader;
        private BigZipRecord _bigZipRecord;
        /// <summary>
        /// Created by BeginUnzip and signalled by the worker only after a successful unzip; _DoTick
        /// polls it to tell unzipping apart from done.
        /// </summary>
        private ManualResetEvent _unzipEvent;

        /// <summary>
        /// Written by the unzip worker thread and read on the main thread through UnzipProgress;
        /// the processed count includes directory and skipped entries, so a full pass reaches the
        /// total.
        /// </summary>
        private int _totalZipEntryCount;
        private int _processedZipEntryCount;
        /// <summary>
        /// This flag and _gotoDownloadSmallItems are checked first in _DoTick; either one switches
        /// to DownloadSmallItemState with false on the next tick.
        /// </summary>
        private bool _bigZipHttp404;
        /// <summary>
        /// Counts failed length or MD5 checks across retries and is not reset while the state
        /// lives.
        /// </summary>
        private int _bigZipMd5ErrorCount;
        private bool _gotoDownloadSmallItems;

        private float UnzipProgress
        {
            get
            {
                // The worker sets the total only after opening the archive, so until then progress
                // reads 0 rather than dividing by zero. Example: 50 of 200 entries gives 0.25.
                if (_totalZipEntryCount == 0)
                    return 0.0f;

                return (float) _processedZipEntryCount/(float) _totalZipEntryCount;
            }
        }

        public DownloadBigZipState(DownloadAssets content)
            : base(content)
        {
            _hosts = AppConfig.update_url.GetUrls(AutoUpdateMan.Instance.UpdateMode);
        }

        protected override void _OnEnter(Event e, State lastState)
        {
            string bigZipRecordFile = "big_zip.txt".ToExternalPath();
            // A missing or unreadable record is replaced by a fresh one, seeded from the remote
            // app.txt result when available and saved at once.
            _bigZipRecord = BigZipRecord.GetAtPath(bigZipRecordFile);
            if (_bigZipRecord == null)
            {
                LogMan.Log("BigZipRecord not exists or broken, add default one!");
                _bigZipRecord = new BigZipRecord(bigZipRecordFile);
                _bigZipRecord.downloadFinished = false;
                _bigZipRecord.unzipFinished = false;
                // Without an app.txt result the new record keeps its default md5, length and
                // version.
                if (Content.appTxtResult != null)
                {
                    LogMan.Info("BigZipRecord not exists, and Content.appTxtResult is null");
                    _bigZipRecord.md5 = Content.appTxtResult.bigZipMd5;
                    _bigZipRecord.len = Content.appTxtResult.bigZipLen;
                    _bigZipRecord.version = Content.appTxtResult.remoteVersion;
                }
                
                _bigZipRecord.Save();
            }
            else
            {
                // Downloaded but not unpacked: resume the unzip if the archive is still on disk;
                // if it is gone, control falls through to a fresh download.
                if (_bigZipRecord.downloadFinished && !_bigZipRecord.unzipFinished)
                {
                    string zipFilePath = AutoUpdateMan.Instance.GetBigZipFile().ToExternalPath();
                    if (File.Exists(zipFilePath))
                    {
                        BeginUnzip(zipFilePath);
                        return;
                    }
                }
                else if (_bigZipRecord.downloadFinished && _bigZipRecord.unzipFinished)
                {
                    // Both steps done: nothing is started, and the first tick sees the finished
                    // record and moves to DownloadSmallItemState with true.
                    LogMan.Log("Big zip file download and unzip done!");
                    return;
                }
                else if (!_bigZipRecord.downloadFinished && !_bigZipRecord.unzipFinished)
                {
                    // Nothing finished but small items already downloaded: the archive is skipped
                    // and the tick falls back to small items.
                    if (Content.DownloadSmallItemFinished)
                    {
                        LogMan.Log("Big zip file download failed but small items download finished!");
                        _gotoDownloadSmallItems = true;
                        return;
                    }
                }
            }

            // Reached for a fresh record, a missing archive, unzip marked done without a download,
            // or nothing done while small items are still pending.
            BeginDownloadBigZip();
        }

        private void BeginDownloadBigZip()
        {
            // Free space for the recorded archive length is checked first, then reachability:
            // offline asks to retry or quit, carrier data needs a confirmation, and any other
            // connection downloads at once.
            if (!FileUtils.CheckStorage(AppConfig.path_context.external_folder, _bigZipRecord.len, true))
            {
                Content.QuitGame(Locale.L("boot.storage.insufficient"));
            }
            else if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
            {
                VirtualUIMan.Instance.ShowYesNoMessage(Locale.L("game.tip"), Locale.L("boot.download.offline"),
                    Locale.L("boot.confirm"), Locale.L("game.quit"), RetryOrExit);
            }
            else if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                VirtualUIMan.Instance.ShowYesMessage(Locale.L("boot.download.via.carrier"), Locale.L("boot.confirm"), DoDownload);
            }
            else
            {
                DoDownload();
            }
        }

        /// <summary>
        /// Callback of the offline dialog: true runs all the checks again, false quits the
        /// application.
        /// </summary>
        private void RetryOrExit(bool state)
        {
            if (state)
                BeginDownloadBigZip();
            else
                UnityEngine.Application.Quit();
        }

        private void DoDownload()
        {
            string randomedFilename = AutoUpdateMan.Instance.GetBigZipFile();
            // A different remote MD5 means the archive changed, so any partial file under the old
            // name is deleted and the record takes the new md5, length and version before
            // downloading.
            if (_bigZipRecord.md5 != Content.appTxtResult.bigZipMd5)
            {
                string externalFilePath = randomedFilename.ToExternalPath();
                bool removed = FileUtils.RemoveFileIfExists(externalFilePath);
                LogMan.Log("Big zip file md5 not equal, old:{0}, new:{1}, removed:{2}",
                    _bigZipRecord.md5, Content.appTxtResult.bigZipMd5, removed);

                _bigZipRecord.md5 = Content.appTxtResult.bigZipMd5;
                _bigZipRecord.len = Content.appTxtResult.bigZipLen;
                _bigZipRecord.version = Content.appTxtResult.remoteVersion;
                _bigZipRecord.Save();
            }

            // Only one downloader is kept alive; a retry closes the previous one before making a
            // new one.
            if (_bigZipDownloader != null)
                _bigZipDownloader.Close();

            _bigZipDownloader = new HttpFileDownloader(OnSuccess, OnFail, true, 1, 4);
            _bigZipDownloader.BeginRecordBunchDownload();
            // The FileMeta pairs the local file name with a request string from ToRandStr, and the
            // download is given the full host list.
            string randStr = randomedFilename.ToRandStr();
            FileMeta fileMeta = new FileMeta(randomedFilename, randStr);
            _bigZipDownloader.Download(fileMeta, _hosts);
            _bigZipDownloader.EndRecordBunchDownload();
        }

        private void OnSuccess(FileMeta file, byte[] fileContent)
        {
            string filename = file.filename;
            string externalFilePath = filename.ToExternalPath();
            // The file on disk, not the byte array, is checked against the length and MD5 held in
            // the record.
            if (File.Exists(externalFilePath))
            {
                FileInfo fileInfo = new FileInfo(externalFilePath);
                if (fileInfo.Length != _bigZipRecord.len || !Content.CheckMD5(externalFilePath, _bigZipRecord.md5))
                {
                    // Example: after the first and second failures, a retry restarts the whole
                    // download; after the third, a retry switches to the small-item fallback
                    // instead.
                    ++_bigZipMd5ErrorCount;
                    FileUtils.RemoveFileIfExists(externalFilePath);
                    VirtualUIMan.Instance.ShowYesNoMessage(Locale.L("game.tip"),
                        Locale.L("boot.update.res.error"), Locale.L("boot.confirm"), Locale.L("game.quit"),
                        retry =>
                        {
                            if (retry)
                            {
                                if (_bigZipMd5ErrorCount <= 2)
                                {
                                    BeginDownloadBigZip();
                                }
                                else
                                {
                                    _gotoDownloadSmallItems = true;
                                }
                            }
                            else
                            {
                                UnityEngine.Application.Quit();
                            }
                        });

                    // Returns without marking the download finished, so the record stays
                    // incomplete.
                    return;
                }
            }
            else
            {
                // A success callback with no file on disk is treated as fatal and quits the game.
                LogMan.Error("Big zip file missing! file.filename:{0} externalFilePath:{1}", filename, externalFilePath);
                Content.QuitGame(Locale.L("boot.update.res.error"));
                return;
            }

            // The record is saved before unzipping so that a restart resumes at the unzip step
            // through _OnEnter.
            _bigZipRecord.downloadFinished = true;
            _bigZipRecord.Save();
            LogMan.Log("Download big zip finished!");

            BeginUnzip(externalFilePath);
        }

        private void BeginUnzip(string zipFilePath)
        {
            LogMan.Log("Begin unzip!");
            // A new unsignalled event for each unzip; after a finished download, _DoTick treats an
            // unsignalled event as unzipping in progress.
            _unzipEvent = new ManualResetEvent(false);
            // The archive is unpacked on a thread-pool thread so the main loop keeps ticking;
            // results reach it only through fields and the event.
            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
              try
              {
                using (ZipFile zip = new ZipFile(zipFilePath))
                {
                    _totalZipEntryCount = (int)zip.Count;
                    var enu = zip.GetEnumerator();
                    // One 8 KB buffer is reused for every entry.
                    var buffer = new byte[8192];
                    while (enu.MoveNext())
                    {
                        // Counted before the file test so that directories and skipped entries
                        // still advance progress.
                        Interlocked.Increment(ref _processedZipEntryCount);

                        ZipEntry zipEntry = enu.Current as ZipEntry;
                        if (zipEntry == null || !zipEntry.IsFile)
                            continue;

                        // Free space is checked for each entry against its uncompressed size
                        // before writing.
                        if (!FileUtils.CheckStorage(AppConfig.path_context.external_folder, zipEntry.Size, false))
                        {
                            Content.QuitGame(Locale.L("boot.storage.insufficient"));
                            return;
                        }

                        // Entries whose name resolves outside the external folder are logged and
                        // not written.
                        string targetUnzipFilePath = Path.Combine(AppPathInit.ExternalFolder, zipEntry.Name);
                        if (!IsInsideFolder(AppPathInit.ExternalFolder, targetUnzipFilePath))
                        {
                            LogMan.Error("Unzip skipped entry outside target folder:{0}", zipEntry.Name);
                            continue;
                        }

                        using (Stream stream = zip.GetInputStream(zipEntry))
                        {
                            FileUtils.CreateParentDirectoryIfNeed(targetUnzipFilePath);
                            // FileMode.Create truncates any existing file, so a resumed unzip
                            // overwrites earlier partial output.
                            using (FileStream fs = new FileStream(targetUnzipFilePath, FileMode.Create, FileAccess.Write))
                            {
                                int len = 0, total = 0;
                                while ((len = stream.Read(buffer, 0, buffer.Length)) != 0)
                                {
                                    fs.Write(buffer, 0, len);
                                    total += len;
                                }

                                // A size mismatch is only logged; the written file is kept and the
                                // unzip goes on.
                                if (total != zipEntry.Size)
                                {
                                    LogMan.Error("Unzip failed! Write file length:{0}, zipEntry.Size:{1}", total, zipEntry.Size);
                                }
                            }

                            // On iPhone each extracted file is also registered with
                            // PriorityPathMan.
                            if (PlatformInfo.Platform == CALTAVIA.Platform.iPhone)
                                PriorityPathMan.Instance.AddToPriorityPath(targetUnzipFilePath);
                        }
                    }
                }

                LogMan.Log("Unzip big zip finished:{0}", zipFilePath);
                // The archive is deleted and the record marked finished before the event is set,
                // so the tick that sees the signal finds unzipFinished true.
                FileUtils.RemoveFileIfExists(zipFilePath);
                _bigZipRecord.unzipFinished = true;
                _bigZipRecord.Save();
                _unzipEvent.Set();
              }
              catch (Exception ex)
              {
                  // An unzip error falls back to the per-file download on the next tick.
                  LogMan.Error("Unzip big zip failed:{0}, error:{1}", zipFilePath, ex);
                  _gotoDownloadSmallItems = true;
              }
            });
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // Both paths are made absolute; an empty folder means the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // A trailing separator is forced so that a sibling such as /data/ext2 does not pass as
            // inside /data/ext.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
                !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            // Example: folder /data/ext and path /data/ext/../other/a resolve to /data/ext/ and
            // /data/other/a, so the result is false. The ordinal comparison is case-sensitive.
            return full.StartsWith(root, StringComparison.Ordinal);
        }

        private void OnFail(FileMeta file, string errorInfo)
        {
            // A 404 sets the flag that sends the next tick to per-file downloads with false; any
            // other error offers a retry of the whole download or quits.
            if (this.IsHttp404(errorInfo))
            {
                _bigZipHttp404 = true;
                _bigZipRecord.Save();
            }
            else
            {
                VirtualUIMan.Instance.ShowYesNoMessage(Locale.L("game.tip"),
                    Locale.L("boot.update.res.error"), Locale.L("boot.confirm"), Locale.L("game.quit"),
                    retry => { if (retry) BeginDownloadBigZip(); else UnityEngine.Application.Quit(); });
            }
        }

        private bool IsHttp404(string error)
        {
            if (error != null)
            {
                LogMan.Log("IsHttp404:{0}", error);
                // Detection is a substring match on the error text; a null error counts as not
                // 404.
                return error.Contains("(404) Not Found");
            }

            return false;
        }

        protected override State _DoTick(float deltaTime)
        {
            // The fallback flags are checked before anything else, so a flag set by a callback or
            // by the worker takes effect on the next frame.
            if (_bigZipHttp404 || _gotoDownloadSmallItems)
                return new DownloadSmallItemState(Content, false);

            if (_bigZipDownloader != null)
                _bigZipDownloader.Tick(deltaTime);

            if (_bigZipRecord != null)
            {
                if (!_bigZipRecord.downloadFinished && _bigZipDownloader != null && _bigZipDownloader.IsDownloading)
                {
                    // The download fills the first 30% of the shared progress bar. Example:
                    // downloader progress 0.5 shows 0.15.
                    Content.progress = _bigZipDownloader.Progress*0.3f;
                    UIMan.Instance.NavigateShowOrUpdate<GUIDownloadAssets.Cmd>(Content.downloadAssetsCmd, c =>
                    {
                        c.process = Content.progress;
                        c.message = Locale.L("download.assets.fetching.big.zip", _bigZipDownloader.DownloadSpeed);
                    }, null, true);
                }
                else if (_bigZipRecord.downloadFinished && _unzipEvent != null && !_unzipEvent.WaitOne(50))
                {
                    // Reached while the event is unsignalled; WaitOne(50) blocks the main thread
                    // for up to 50 ms each tick. The unzip fills 30% to 60%: 50 of 200 entries
                    // gives 0.3 + 0.25 * 0.3 = 0.375.
                    Content.progress = 0.3f + UnzipProgress*0.3f;
                    UIMan.Instance.NavigateShowOrUpdate<GUIDownloadAssets.Cmd>(Content.downloadAssetsCmd, c =>
                    {
                        c.process = Content.progress;
                        c.message = Locale.L("download.assets.inflating.big.zip");
                    }, null, true);
                }
                else if (_bigZipRecord.downloadFinished && _bigZipRecord.unzipFinished)
                {
                    // Reached once both steps are recorded as finished, including when _OnEnter
                    // found them already done.
                    return new DownloadSmallItemState(Content, true);
                }
            }

            return this;
        }

    }
}
