/*
 * Fetches update metadata in two phases: app.txt first, then the resource version list and the
 * patch version table together, and moves to DownloadBigZipState once both of those parse. app.txt
 * can instead trigger an app update, a redirect to another folder or a quit. Callbacks from the
 * shared downloader set fields that _DoTick reads each frame, and on exit the parsed results are
 * copied into Content, where later states read them. If small items were already downloaded, the
 * state skips the fetches entirely.
 */
using Unique;
using Unique.FSM;
using CALTAVIA.Unity;
using ICSharpCode.SharpZipLib.Zip;

namespace CALTAVIA.Game
{
    public class DownloadMetafileState : FiniteStateMachine<DownloadAssets>.State
    {
        /// <summary>
        /// Short keys used as the file name in each download and matched in OnSuccess and OnFail to
        /// tell the three downloads apart.
        /// </summary>
        private const string k_AppTxt = "1";
        private const string k_ResTxt = "2";
        private const string k_PatchTxt = "3";
        private readonly string[] _hosts;

        private HttpFileDownloader _downloader;
        private AutoUpdateMan.UpAppFileParseResult _appTxtResult;
        private VersionTable _resTxtResult;
        private MiscPatchVersionTable _patchTxtResult;

        private bool _downloadAppTxtStarted;
        private bool _downloadAppTxtFinished;
        private bool _downloadOtherTxtStarted;
        private bool _skip;
        /// <summary>
        /// Counts successful parses of the two second-phase files; its IsDownloadOver test ends the
        /// state.
        /// </summary>
        private readonly DownloadCounter _otherTxtCounter = new DownloadCounter();

        public DownloadMetafileState(DownloadAssets content)
            : base(content)
        {
            _hosts = AppConfig.update_url.GetUrls(AutoUpdateMan.Instance.UpdateMode);
            ResetDownloadCounter();
        }

        protected override void _OnEnter(Event e, State lastState)
        {
            // When skipping, all three results stay null, and they are still copied into Content
            // on exit.
            if (Content.DownloadSmallItemFinished)
                _skip = true;
        }

        private void DownloadAppTxt()
        {
            // The previous downloader is closed first so that only one stays active; a redirect or
            // a retry calls this again.
            if (_downloader != null)
                _downloader.Close();

            _downloader = new HttpFileDownloader(OnSuccess, OnFail, false, 4, 4);
            _downloader.BeginRecordBunchDownload();
            var url = AutoUpdateMan.Instance.GetUpdateAppFile().ToRandStr();
            _downloader.Download(k_AppTxt, url, _hosts);
            _downloader.EndRecordBunchDownload();
        }

        private void DownloadOtherTxt()
        {
            // The counter is reset on each call so that a retry of both files does not count an
            // earlier success twice.
            ResetDownloadCounter();

            if (_downloader != null)
                _downloader.Close();

            _downloader = new HttpFileDownloader(OnSuccess, OnFail, false, 4, 4);
            _downloader.BeginRecordBunchDownload();

            var url = AutoUpdateMan.Instance.GetUpdateListFile().ToRandStr();
            _downloader.Download(k_ResTxt, url, _hosts);
            url = PatchDownloadMan.Instance.GetPatchVersionUrl();
            _downloader.Download(k_PatchTxt, url, _hosts);
            _downloader.EndRecordBunchDownload();
        }

        private void ResetDownloadCounter()
        {
            _otherTxtCounter.Reset();
            // The total of 2 matches the two downloads started in DownloadOtherTxt.
            _otherTxtCounter.SetTotalCount(2);
        }

        private void OnSuccess(FileMeta file, byte[] content)
        {
            if (file.filename == k_AppTxt)
            {
                if (!AutoUpdateMan.CheckAutoUpadte(content, out _appTxtResult))
                {
                    Content.QuitGame(Locale.L("boot.update.malformed.app.txt"));
                }
                else
                {
                    PlatformInfo.remoteClientVersion = _appTxtResult.remoteVersion;
                    // Branches in order: an app update is needed; a redirect with a folder; no
                    // update needed while VersionCompare of client against remote version is
                    // positive, which quits; otherwise the second phase may start.
                    if (_appTxtResult.NeedUpdateApp())
                    {
                        AutoUpdateMan.DownloadApp(_appTxtResult.appDownloadUrl,
                            _appTxtResult.remoteVersion,
                            () => Content.QuitGame(Locale.L("boot.update.app.nourl")));
                    }
                    else if (_appTxtResult.Redirected() && !_appTxtResult.redirectFolder.IsNullOrEmpty())
                    {
                        // A redirect changes the folder and fetches app.txt again;
                        // _downloadAppTxtFinished stays false, so the second phase waits for the
                        // new result.
                        AutoUpdateMan.Instance.upTxtFolder = _appTxtResult.redirectFolder;
                        DownloadAppTxt();
                    }
                    else if (_appTxtResult.NoNeedUpdate() && AppVersion.VersionCompare(PlatformInfo.clientVersion, PlatformInfo.remoteClientVersion) > 0)
                    {
                        Content.QuitGame("Small Package NoNeedUpdate!");
                    }
                    else
                        _downloadAppTxtFinished = true;
                }
            }
            else if (file.filename == k_ResTxt)
            {
                _resTxtResult = new VersionTable();
                // A parse failure quits without counting, so the state never advances past this
                // file.
                if (!_resTxtResult.ReadTableFromByte(content))
                {
                    Content.QuitGame(Locale.L("boot.update.list.download.error"));
                    return;
                }
                _otherTxtCounter.NotifySuccess();
            }
            else if (file.filename == k_PatchTxt)
            {
                _patchTxtResult = new MiscPatchVersionTable();
                if (!_patchTxtResult.ReadFromMemory(content))
                {
                    Content.QuitGame(Locale.L("boot.update.list.download.error"));
                    return;
                }
                _otherTxtCounter.NotifySuccess();
            }
        }

        private void OnFail(FileMeta file, string errorInfo)
        {
            if (file.filename == k_AppTxt)
            {
                VirtualUIMan.Instance.ShowYesNoMessage(Locale.L("game.tip"), Locale.L("boot.update.res.error"),
                    Locale.L("boot.confirm"), Locale.L("game.quit"), retry =>
                    {
                        if (retry)
                            DownloadAppTxt();
                        else
                            UnityEngine.Application.Quit();
                    });
            }
            else if (file.filename == k_ResTxt || file.filename == k_PatchTxt)
            {
                // A failure of either second-phase file retries both, since DownloadOtherTxt
                // always requests the pair.
                VirtualUIMan.Instance.ShowYesNoMessage(Locale.L("game.tip"), Locale.L("boot.update.res.error"),
                    Locale.L("boot.confirm"), Locale.L("game.quit"), retry =>
                    {
                        if (retry)
                            DownloadOtherTxt();
                        else
                            UnityEngine.Application.Quit();
                    });
            }
        }

        protected override State _DoTick(float deltaTime)
        {
            if (_skip)
                return new DownloadBigZipState(Content);

            // While the counter is not over, app.txt starts on the first tick and the second phase
            // starts once app.txt is accepted; the started flags keep each start to one.
            if (!_otherTxtCounter.IsDownloadOver)
            {
                if (!_downloadAppTxtStarted)
                {
                    _downloadAppTxtStarted = true;
                    DownloadAppTxt();
                }

                if (_downloadAppTxtFinished && !_downloadOtherTxtStarted)
                {
                    _downloadOtherTxtStarted = true;
                    DownloadOtherTxt();
                }
            }
            else
            {
                return new DownloadBigZipState(Content);
            }

            if (_downloader != null)
                _downloader.Tick(deltaTime);

            return this;
        }

        protected override void _OnExit(Event e, State nextState)
        {
            if (_downloader != null)
                _downloader.Close();
            _downloader = null;

            // Results reach Content only on exit; DownloadBigZipState reads Content.appTxtResult
            // for the archive md5, length and version.
            Content.appTxtResult = _appTxtResult;
            Content.resTxtResult = _resTxtResult;
            Content.patchTxtResult = _patchTxtResult;
        }
    }
}
