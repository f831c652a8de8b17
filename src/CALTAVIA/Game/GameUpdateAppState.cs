/*
 * Boot-time check for an app update. _OnEnter shows the boot UI, makes sure an update list file
 * exists externally, clears leftover resources, logs loaded bundles outside the basic set, and
 * starts downloading the version file. The download callbacks only set flags or open dialogs.
 * _DoTick pumps the downloader, refreshes the progress UI and turns the flags into the next state,
 * checking quit first, then updateRes, then checkSanity. A failed download asks the user to retry,
 * and a redirect starts a new download from another folder.
 */
using UnityEngine;
using System.IO;
using Unique;
using Unique.Cameras;
using CALTAVIA.Unity;
using CALTAVIA;

namespace CALTAVIA.Game
{
    public class GameUpdateAppState : GameFSMState
    {
        /// <summary>
        /// Used only for the stall log; built with a limit of 30.0.
        /// </summary>
        Counter _loadingTimer = new Counter(30.0f);

        private HttpFileDownloader httpFileDownloader;
        private GUIExtractAndUpdate.Cmd cmd;
        /// <summary>
        /// Set when the error dialog finishes, which makes _DoTick return GameQuitState.
        /// </summary>
        private bool quit;

        /// <summary>
        /// updateRes leads to GameUpdateResState with false, and checkSanity leads to it with true.
        /// </summary>
        private bool updateRes;
        private bool checkSanity;

        public GameUpdateAppState(Game content) : base(content, GameFSMStateType.UpdateApp)
        {
            cmd = new GUIExtractAndUpdate.Cmd();
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State nextState)
        {
            if (httpFileDownloader != null)
                httpFileDownloader.Close();
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State lastState)
        {
            UIMan.Instance.architectureMan.SwitchUIOccasionAndUnload(CALTAVIA.ConfWindow.Occasion.OCCASION_BOOT);

            // In the editor, ResListFileExist sets updateRes and returns false, so no download
            // starts and the next tick moves to the resource update. A missing or uncopyable inner
            // list opens the quit dialog instead.
            if (!ResListFileExist())
            {
                return;
            }

            DestroyResourceResidue();
            CheckResourceResidue();

            UIMan.Instance.NavigateShowOrUpdate<GUIExtractAndUpdate.Cmd>(cmd, c =>
            {
                c.process = 0f;
                c.message = Locale.L("boot.update.updating");
            });

            // The downloader's OnSuccess and OnFail decide the outcome; upTxtFolder is cleared so
            // the first request has no redirect folder, and only a redirect sets it again.
            httpFileDownloader = new HttpFileDownloader(OnSuccess, OnFail);
            AutoUpdateMan.Instance.upTxtFolder = string.Empty;
            DownloadVersionFile();
        }

        bool ResListFileExist()
        {
            if (PlatformInfo.IsEditor)
            {
                updateRes = true;
                return false;
            }

            // An existing external list is used as it is; otherwise the internal list must exist
            // and be copied out.
            if (!File.Exists(AppConfig.path.ExternalUpdateListFile))
            {
                if (!FileUtils.FileExists(AppConfig.path.InternalUpdateListFile))
                {
                    QuitGame("Inner update list file not found.");
                    return false;
                }

                if (!FileUtils.CopyToExternal(AppConfig.path.InternalUpdateListFile))
                {
                    QuitGame("Copy inner update list file error");
                    return false;
                }

            }
            return true;
        }

        void QuitGame(string reason)
        {
            Singleton<Game>.Instance.RemoveSplashVideo();

            var msg = Locale.L("boot.internal.error", reason);
            var evt = new UINodeEventListener();
            // quit is set only when the dialog finishes, so the machine stays here until the user
            // dismisses it.
            evt.onNodeFinish = o => { quit = true; };

            DialogCreator.ShowYesMessage(msg, null, listener: evt);
        }

        void DestroyResourceResidue()
        {
            global::Client.Stages.StagePreLoader.ClearAllCachedAsset();
            SmartCamera.Instance.DestroyResourceResidue();
            ResourceManAsync.Instance.DestroyResourceResidue();
            UIMan.Instance.DestroyResourceResidue();
            ResourceManAsync.Instance.UnloadUnused();
        }

        void CheckResourceResidue()
        {
            string[] basicBundle = AutoUpdateMan.Instance.BasicBundles;
            System.Text.StringBuilder outSB = null;
            string[] residue = BundleLoaderAsync.Instance.GetLoadedBundles();
            // Sorted so the residue log is in name order; only names missing from BasicBundles are
            // collected, and nothing is logged if there are none.
            System.Array.Sort(residue);
            foreach (string r in residue)
            {
                if (!System.Linq.Enumerable.Contains(basicBundle, r))
                {
                    if (outSB == null)
                        outSB = new System.Text.StringBuilder();
                    outSB.AppendFormat("{0}\n", r);
                }
            }
            if (outSB != null)
            {
                LogMan.Info("Find resource residue:\n{0}", outSB);
            }
        }

        void DownloadVersionFile()
        {
            string url = AutoUpdateMan.Instance.GetUpdateAppFile().ToRandStr();
            LogMan.Log("up.app.txt url: " + url);
            // Does nothing before _OnEnter creates the downloader; retries and redirects reuse the
            // same one.
            if (httpFileDownloader != null)
            {
                string[] hosts = AppConfig.update_url.GetTextDownloadHosts(AutoUpdateMan.Instance.UpdateMode);
                httpFileDownloader.Download(AutoUpdateMan.Instance.GetUpdateAppFile(), url, hosts);
                LogMan.Log("{0}/{1}", hosts[0], url);
            }
        }

        protected override Unique.FSM.FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (httpFileDownloader != null)
            {
                httpFileDownloader.Tick(deltaTime);

                UIMan.Instance.NavigateShowOrUpdate<GUIExtractAndUpdate.Cmd>(cmd, c =>
                {
                    // Progress is copied from the downloader on each tick while it exists.
                    c.process = httpFileDownloader.Progress;
                    c.message = Locale.L("boot.update.updating");
                });
            }

            if (quit)
                return new GameQuitState(Content);
            if (updateRes)
                return new GameUpdateResState(Content, false);
            if (checkSanity)
                return new GameUpdateResState(Content, true);

            TickTimeout(deltaTime);

            return this;
        }

        private void TickTimeout(float deltaTime)
        {
            if (_loadingTimer.Increase(deltaTime))
            {
                LogMan.DebugLog("Stucked in GameUpdateAppState[{0}] - quit:{1} updateRes:{2} checkSanity:{3}",
                    System.DateTime.Now, quit, updateRes, checkSanity);
                _loadingTimer.Reset();
            }
        }

        private void OnSuccess(FileMeta file, byte[] fileContent)
        {
            AutoUpdateMan.UpAppFileParseResult ret;
            // Unparseable content opens the quit dialog. Otherwise the checks run in order: app
            // update, resource update, redirect with a non-empty folder, and else the sanity
            // check. For example, a redirect with an empty folder ends in checkSanity.
            if (!AutoUpdateMan.CheckAutoUpadte(fileContent, out ret))
            {
                QuitGame(Locale.L("boot.update.malformed.app.txt"));
            }
            else
            {
                PlatformInfo.remoteClientVersion = ret.remoteVersion;

                if (ret.NeedUpdateApp())
                {
                    // The callback given here opens the quit dialog with the boot.update.app.nourl
                    // text.
                    AutoUpdateMan.DownloadApp(ret.appDownloadUrl, ret.remoteVersion,
                        () => QuitGame(Locale.L("boot.update.app.nourl")));
                }
                else if (ret.NeedUpdateRes())
                {
                    updateRes = true;
                }
                else if (ret.Redirected() && !ret.redirectFolder.IsNullOrEmpty())
                {
                    // Stores the redirect folder and downloads again, so redirects repeat until a
                    // parse gives another outcome.
                    AutoUpdateMan.Instance.upTxtFolder = ret.redirectFolder;
                    DownloadVersionFile();
                }
                else
                {
                    checkSanity = true;
                }
            }
        }

        private void OnFail(FileMeta file, string errorInfo)
        {
            // Every failure, whatever errorInfo says, leads to the retry dialog.
            LogMan.Warning("APP版本更新列表下载失败, 重试");
            RetryUpdateApp();
        }

        private void RetryUpdateApp()
        {
            Singleton<Game>.Instance.RemoveSplashVideo();

            var msg = Locale.L("boot.update.app.error");
            var retry = Locale.L("boot.retry");
            var evt = new UINodeEventListener();
            // Finishing the dialog calls DownloadVersionFile again with the current upTxtFolder,
            // which keeps any redirect folder set earlier.
            evt.onNodeFinish = u => { DownloadVersionFile(); };

            DialogCreator.ShowYesMessage(msg, retry, evt);
        }
    }
}
