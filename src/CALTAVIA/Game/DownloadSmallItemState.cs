/*
 * Downloads the individual files and patch packages the local copy still lacks, then marks the run
 * finished. On enter it loads or creates the download record and prunes entries whose file is gone
 * or whose MD5 no longer matches the server lists. It then starts a download unless the record is
 * already finished. Each completed file is unzipped, MD5-checked, added to the priority paths and
 * written to the record, and the counter tracks successes. Tick drives the downloader and
 * publishes progress. When the counter reports all done, it saves the record and either asks for a
 * restart on Android or reloads the boot config and sets the shared finished flag.
 */
using System.Collections.Generic;

using CALTAVIA.Unity;
using UnityEngine;
using Unique.FSM;
using System;
using System.IO;

namespace CALTAVIA.Game
{
    public class DownloadSmallItemState
        : FiniteStateMachine<DownloadAssets>.State
    {
        /// <summary>
        /// Update host URLs for the current update mode, passed with every download request.
        /// </summary>
        readonly string[] _hosts;
        /// <summary>
        /// When true, server-list files are not considered, only patch packages are fetched, and
        /// progress is mapped into the 0.6 to 1.0 range.
        /// </summary>
        readonly bool _bigZipSuccess;

        readonly MiscPatchVersionTable _miscPatch;
        readonly VersionTable _serverVersionTable; 
        
        
        /// <summary>
        /// Persisted map of downloaded files to their MD5s, which lets an interrupted run resume
        /// without fetching the same files again.
        /// </summary>
        DownloadRecord _downloadRecord;
        HttpFileDownloader _downloader;
        DownloadCounter _downloadCounter;
        /// <summary>
        /// Set when a downloaded file matches a global bundle name; it makes the caches get cleared
        /// once all downloads end.
        /// </summary>
        bool _needClearCache;
        /// <summary>
        /// Set on Android after completion, so Tick stops setting the shared finished flag while
        /// the restart prompt is open.
        /// </summary>
        bool _waitForReboot;

        public DownloadSmallItemState(DownloadAssets content, bool bigZipSuccess)
            : base(content)
        {
            _hosts = AppConfig.update_url.GetUrls(Singleton<AutoUpdateMan>.Instance.UpdateMode);
            _bigZipSuccess = bigZipSuccess;
            _miscPatch = Content.patchTxtResult;
            _serverVersionTable = Content.resTxtResult;
        }

        protected override void _OnEnter(Unique.FSM.Event e, FiniteStateMachine<DownloadAssets>.State lastState)
        {
            _downloadRecord = GetDownloadRecord();

            // A finished record means an earlier run completed; nothing is downloaded, and Tick
            // sets the shared finished flag on its first pass.
            if (_downloadRecord.finished)
                return;
            
            UpdateDownloadRecord(_downloadRecord);
            
            BeginDownload();
        }

        /// <summary>
        /// If no record can be loaded, an empty one is created and saved at the external path, so
        /// the caller never gets null.
        /// </summary>
        DownloadRecord GetDownloadRecord()
        {
            var path = "download_record.txt".ToExternalPath();
            var record = DownloadRecord.GetAtPath(path);
            if (record == null)
            {
                record = new DownloadRecord(path);
                record.Save();
            }

            return record;
        }

        /// <summary>
        /// An entry is dropped when its file is missing, or when the server list or patch list
        /// gives a different MD5. For example, a file recorded with MD5 A but listed on the server
        /// as B is removed and so downloaded again. Removals are collected first because the
        /// dictionary can't change while it is enumerated.
        /// </summary>
        void UpdateDownloadRecord(DownloadRecord record)
        {
            
            List<string> toClearRecord = new List<string>();
            foreach (var item in record.alreadyDownloaded)
            {
                string filename = item.Key;
                string md5 = item.Value;
                
                if (!FileUtils.FileExists(filename.ToExternalPath()))
                {
                    toClearRecord.Add(filename);
                    continue;
                }

                if (_serverVersionTable.HasFile(filename) && _serverVersionTable.FileMd5(filename) != md5)
                {
                    toClearRecord.Add(filename);
                    continue;
                }

                if (_miscPatch.ContainsByInnerFileName(filename) && _miscPatch.GetPackageByInnerFileName(filename).innerFileMd5 != md5)
                {
                    toClearRecord.Add(filename);
                    continue;
                }
            }
            
            foreach (var item in toClearRecord)
            {
                record.alreadyDownloaded.Remove(item);
            }

            // Saving right away keeps the pruning even if the download is later interrupted.
            record.version = _serverVersionTable.Version;
            record.Save();
        }

        void BeginDownload()
        {
            // The list is rebuilt on every call, so a retry fetches only what the record still
            // lacks.
            var toBeDownload = GetToBeDownload();
            
            // With nothing to fetch, the record is marked finished here without saving, and Tick
            // completes on its next pass.
            if(toBeDownload.Length == 0)
            {
                _downloadRecord.finished = true;
                return;
            }
            else if(Application.internetReachability == NetworkReachability.NotReachable)
            {
                // Offline, the user can retry, which runs this method again, or quit.
                Singleton<VirtualUIMan>.Instance.ShowYesNoMessage(Locale.L("game.tip"),
                    Locale.L("boot.download.offline"),
                    Locale.L("boot.confirm"),
                    Locale.L("game.quit"),
                    RetryOrExit);
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                // On mobile data the user only confirms, and the download then starts with the
                // same list.
                Singleton<VirtualUIMan>.Instance.ShowYesMessage(Locale.L("boot.download.via.carrier"),
                    Locale.L("boot.confirm"),
                    () => { DoDownload(toBeDownload); });                   
            }
            else
            {
                DoDownload(toBeDownload);
            }
        }


        private void RetryOrExit(bool state)
        {
            if (state)
            {
                BeginDownload();
            }
            else
            {
                Application.Quit();
            }
        }

        /// <summary>
        /// The counter is reused but reset to the new total, and any earlier downloader is closed
        /// before being replaced, so a retry starts from a clean state.
        /// </summary>
        void DoDownload(FileMeta[] toBeDownload)
        {
            if (_downloadCounter == null)
                _downloadCounter = new DownloadCounter();

            _downloadCounter.Reset();
            _downloadCounter.SetTotalCount(toBeDownload.Length);

            if (_downloader != null)
                _downloader.Close();

            _downloader = new HttpFileDownloader(OnSuccess, null, true, 4, 4);
            _downloader.BeginRecordBunchDownload();
            foreach (var item in toBeDownload)
            {
                _downloader.Download(item, _hosts);
            }
            _downloader.EndRecordBunchDownload();
        }

        /// <summary>
        /// Files whose path contains one of the three listed fragments are skipped, as is any file
        /// the record already lists.
        /// </summary>
        bool NeedToDownload(string filename)
        {
            if (filename.Contains("patch_for_update") || filename.Contains("dll_apk/raw_config")
                || filename.Contains("dll_apk/patch"))
            {
                return false;
            }
            else if (_downloadRecord.Contains(filename))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A package present in the internal path is never fetched. One already in the external
        /// folder is fetched again only if its recorded MD5 differs from the package's inner MD5. A
        /// package found nowhere is fetched unless its type is None.
        /// </summary>
        bool MiscPackageNeedToDownload(MiscPatchVersionTable.Package p)
        {
            if (FileUtils.FileExists(p.innerFileName.ToInternalPath()))
            {
                //already in preload or local dir
                return false;
            }
            else if(FileUtils.FileExists(p.innerFileName.ToExternalPath()))
            {
                //already in external folder
                return _downloadRecord.FileMd5(p.innerFileName) != p.innerFileMd5;
            }
            else
            {
                //need download
                return p.type != PackageType.None;
            }
        }

        /// <summary>
        /// Server-list files are considered only when the big zip did not succeed. Each needed file
        /// is then queued under a temp name with an MD5-bearing URL, and files that the comparison
        /// with the base list marks for deletion are removed from the external folder. Patch
        /// packages are checked in every case and are fetched from the patch URL head plus the zip
        /// name.
        /// </summary>
        FileMeta[] GetToBeDownload()
        {
            List<FileMeta> result = new List<FileMeta>();

            if (!_bigZipSuccess)
            {
                var old = ReadVersionTable(AppConfig.path.GooglePlayBaseListFile);

                var toBeUpdated = new List<string>();
                var toBeDeleted = new List<string>();
                VersionTable.Difference(old, _serverVersionTable, toBeDeleted, toBeUpdated);

                foreach (var filename in _serverVersionTable.Files)
                {
                    if(!NeedToDownload(filename))
                    {
                        continue;
                    }

                    var downloadToLocalFile = filename.ToTemp();
                    var checkMD5 = _serverVersionTable.FileMd5(filename);
                    var downloadFromServerFile = filename.ToServerURLWithMD5Retry(checkMD5);
                    result.Add(new FileMeta(downloadToLocalFile, downloadFromServerFile));
                }

                foreach (var filename in toBeDeleted)
                {
                    LogMan.Log("delete file {0}", filename);
                    var deleteFile = filename.ToExternalPath();
                    FileUtils.RemoveFileIfExists(deleteFile);
                }
            }

            foreach (var package in _miscPatch.GetPackages())
            {
                if (!MiscPackageNeedToDownload(package))
                {
                    continue;
                }

                var downloadToLocalFile = package.innerFileName.ToTemp();
                var downloadFromServerFile = (Singleton<PatchDownloadMan>.Instance.GetUrlHead() + package.zipFileName).ToRandStr();

                result.Add(new FileMeta(downloadToLocalFile, downloadFromServerFile));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns null rather than an empty table when the file can't be read.
        /// </summary>
        VersionTable ReadVersionTable(string path)
        {
            var ret = new VersionTable();
            if(!ret.ReadTableFromFile(path))
            {
                return null;
            }
            return ret;
        }

        /// <summary>
        /// The URL, with its random suffix trimmed, picks the branch. A .zip URL is a patch package
        /// checked against the patch list; anything else is a server-list file unzipped from its
        /// data and checked against the server list. Only a file that passes the MD5 check is
        /// prioritised, recorded and counted, so a failed file is never reported to the counter.
        /// </summary>
        void OnSuccess(FileMeta tempFile, byte[] content)
        {
            if(tempFile.url.TrimRandStr().EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                var innerFilename = tempFile.filename.TrimTemp();
                var path = tempFile.filename.ToExternalPath();
                if (FileUtils.UnzipSingleFile(path, true))
                {
                    string correctMd5 = _miscPatch.GetPackageByInnerFileName(innerFilename).innerFileMd5;
                    if (Content.CheckMD5(innerFilename.ToExternalPath(), correctMd5))
                    {                       
                        Singleton<PriorityPathMan>.Instance.AddToPriorityPath(innerFilename.ToExternalPath());
                        _downloadRecord.AddDownloadedFile(innerFilename, correctMd5);
                        _downloadCounter.NotifySuccess();
                    }
                }
            }
            else
            {
                if(FileUtils.UnzipFileData(tempFile.filename, true))
                {
                    string trimedFilename = tempFile.filename.TrimTemp();
                    string correctMd5 = _serverVersionTable.FileMd5(trimedFilename);
                    if (Content.CheckMD5(trimedFilename.ToExternalPath(), correctMd5))
                    {
                        Singleton<PriorityPathMan>.Instance.AddToPriorityPath(trimedFilename.ToExternalPath());
                        _downloadRecord.AddDownloadedFile(trimedFilename, correctMd5);
                        _downloadCounter.NotifySuccess();

                        //@hotfix 热更新资源清除cache
                        IfNeedClearCache(trimedFilename);
                    }
                }
            }

            
        }

        /// <summary>
        /// Compares the bare file name, without folder or extension, to each global bundle name.
        /// For example, a path ending in ui.bundle gives ui and matches an entry ui.
        /// </summary>
        void IfNeedClearCache(string file)
        {
            var name = Path.GetFileNameWithoutExtension(file);
            var globalBundles = AppConfig.path.GlobalBundles;
            foreach (var _name in globalBundles)
            {
                if (name == _name)
                {
                    _needClearCache = true;
                    break;
                }
            }

        }

        /// <summary>
        /// Restarts the app through the SDK manager and, when its region check passes, also tracks
        /// a restart event.
        /// </summary>
        private static void AutoRebootGame()
        {
            Bean<SDKMan>.Instance.RestartApp();

            if (Bean<SDKMan>.Instance.IsKorea())
            {
                FFAdjustHelper.TrackEvent("loading_restart");
            }
        }

        override protected FiniteStateMachine<DownloadAssets>.State _DoTick(float deltaTime)
        {
            // Sets the shared flag but returns this, so the machine stays in this state.
            if (!_waitForReboot && _downloadRecord != null && _downloadRecord.finished)
            {
                Content.finished = true;
                return this;
            }
            if(_downloader != null)
            {
                _downloader.Tick(deltaTime);

                // After a successful big zip the download fills the last 40 percent: downloader
                // progress 0.5 gives 0.6 + 0.2 = 0.8. Otherwise the downloader's own progress is
                // used as is.
                Content.progress = _bigZipSuccess ?
                    0.6f + _downloader.Progress * 0.4f
                    : _downloader.Progress;

                Bean<UIMan>.Instance.NavigateShowOrUpdate(Content.downloadAssetsCmd,
                    c => {
                        c.process = Content.progress;
                        c.message = Locale.L("download.assets.download.small.items", _downloader.DownloadSpeed);
                    });

                // The downloader has stopped while the counter still waits for files that were
                // never counted. The downloader is dropped, and confirming the message calls
                // BeginDownload, which rebuilds the list from the record.
                if(_downloader.IsDownloading == false && _downloadCounter.IsDownloadOver == false)
                {
                    _downloader.Close();
                    _downloader = null;

                    Singleton<VirtualUIMan>.Instance.ShowYesMessage(
                        Locale.L("boot.update.res.error"), 
                        Locale.L("boot.confirm"),
                        BeginDownload);
                }
            }

            // Clearing the counter and downloader before finishing makes this block run only once.
            if (_downloadCounter != null && _downloadCounter.IsDownloadOver)
            {
                _downloadCounter = null;
                _downloader = null;
                OnDownloadAllOver();
            }

            return this;
        }

        void OnDownloadAllOver()
        {
            LogMan.Log("OnDownloadAllOver");

            // The record is saved as finished first, so a restart after this point skips
            // downloading.
            _downloadRecord.finished = true;
            _downloadRecord.Save();

            if (_needClearCache)
            {
                //clear cache
                Singleton<ResourceManAsync>.Instance.CleanCache();
                UnityCacheCleaner.MarkNeedCleanCache();
                LogMan.Log("auto update clean cache because of global bundles changed");
            }

            // A failure while writing the patch list shows the quit prompt.
            SaveMetafiles();

            Singleton<VirtualSDKMan>.Instance.OnResourceLoaded();

            // On Android the state waits for the user to accept a restart. Other platforms finish
            // at once and reload the static boot config from its folder.
            if (PlatformInfo.Platform == Platform.Android)
            {
                _waitForReboot = true;

                var msg = Locale.L("download.assets.finish");
                var cb = Locale.L("enter.mantenance.confirm");

   
                Singleton<VirtualUIMan>.Instance.ShowYesMessage(msg, cb, AutoRebootGame);
                
            }
            else
            {
                Content.finished = true;
                ConfigSerializer.ResetStaticFields(typeof(AppConfig));
                ConfigSerializer.ReadStaticFields(typeof(AppConfig), AppConfig.path.BootConfigFolder, FFDataFormat.DATA_FORMAT_XML, false, true, false);
            }
        }

        void SaveMetafiles()
        {
            try
            {
                if (_miscPatch != null) _miscPatch.WriteTableToFile("patch.txt".ToExternalPath());
            }
            catch(Exception)
            {
                Content.QuitGame(Locale.L("boot.update.list.write.error"));
            }
        }
    }
}
