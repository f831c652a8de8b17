/*
 * First state of the small-package machine. On Android it extracts the bundled basic resources
 * into storage, then prepares the audio file and engine before moving to DownloadMetafileState. On
 * entry it shows the download UI unless the download record is finished, and notes whether
 * extraction is already recorded or not needed. Tick extracts in slices of about 50 ms so frames
 * keep running. The failed flag holds the state in place once a quit prompt has been shown.
 */
using CALTAVIA.Unity;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Unique.FSM;
using System;

namespace CALTAVIA.Game
{
    public class PrepareDownloadState
        : FiniteStateMachine<DownloadAssets>.State
    {
        /// <summary>
        /// True once extraction is recorded, done, or not needed on this platform.
        /// </summary>
        bool unzipBasicItemsFinished;
        /// <summary>
        /// Set whenever a quit prompt was shown; Tick then never leaves this state.
        /// </summary>
        bool failed;

        public PrepareDownloadState(DownloadAssets content)
            : base(content)
        {

        }

        protected override void _OnEnter(Unique.FSM.Event e, FiniteStateMachine<DownloadAssets>.State lastState)
        {
            ShowDownloadAssetsUI();
            PrepareUnzipBasicItems();
        }

        private void ShowDownloadAssetsUI()
        {
            // With a finished download record, the splash and boot UI are left alone.
            if (Content.DownloadSmallItemFinished) return;

            App.Instance.CloseSplash();
            Bean<UIMan>.Instance.architectureMan.SwitchUIOccasionAndUnload(ConfWindow.Occasion.OCCASION_BOOT);
            Bean<UIMan>.Instance.NavigateShowOrUpdate(Content.downloadAssetsCmd,
                    c => {
                        c.process = 0;
                        c.message = string.Empty;
                    });
        }

        private void PrepareUnzipBasicItems()
        {
            // The record file marks a past full extraction, and non-Android platforms skip
            // extraction.
            if (System.IO.File.Exists(AppConfig.path.UnzipRecordFile) || PlatformInfo.Platform != Platform.Android)
            {
                unzipBasicItemsFinished = true;
            }
            else
            {
                // The lock taken here is released in UnzipAll when extraction finishes or fails.
                AndroidUnzipTool.LockZipFileForUnzip();

                if (!AndroidUnzipTool.CheckUnzipAllStorageEnough())
                {
                    Content.QuitGame(Locale.L("boot.storage.insufficient"));
                    failed = true;
                }
            }
        }

        
        override protected FiniteStateMachine<DownloadAssets>.State _DoTick(float deltaTime)
        {
            var beginTime = DateTime.Now;

            // Calls UnzipAll repeatedly until it is done or has failed, or until more than 50 ms
            // have passed since the tick began. The time check comes after each call, so at least
            // one call runs per tick.
            while (true)
            {
                if (unzipBasicItemsFinished || failed)
                {
                    break;
                }

                UnzipAll();

                if ((DateTime.Now - beginTime).TotalMilliseconds > 50)
                {
                    break;
                }
            }

            if (unzipBasicItemsFinished && !failed)
            {                
                InitUnzipAudioEngineFile();
                // The audio step can set failed and show a quit prompt, so the state stays put
                // instead of moving on.
                if (failed) return this;
                return new DownloadMetafileState(Content);
            }

            return this;
        }


        /// <summary>
        /// Each call extracts one step. Any file it extracted is added to the priority paths, and
        /// on finish the lock is released and the record written.
        /// </summary>
        void UnzipAll()
        {
            bool finished;
            string unzipFileShortName;
            long fullStorage;
            if(!AndroidUnzipTool.UnzipAll(out finished, out unzipFileShortName, out fullStorage))
            {
                AndroidUnzipTool.UnlockZipFileForUnzip();
                Content.QuitGame(Locale.L("boot.unzip.error"));
                failed = true;
                return; 
            }

            if(unzipFileShortName != null)
            {
                var absoluteUnzipFilePath = AndroidUnzipTool.AndroidExternalStoragePath(unzipFileShortName);
                Singleton<PriorityPathMan>.Instance.AddToPriorityPath(absoluteUnzipFilePath);
            }

            if(finished)
            {
                LogMan.Log("Extract Android res finished.");
                AndroidUnzipTool.UnlockZipFileForUnzip();
                SaveRecord();
            }
        }

        /// <summary>
        /// Only the file's existence matters: it makes later launches skip extraction.
        /// </summary>
        void SaveRecord()
        {
            var unzipRecordFile = AppConfig.path.UnzipRecordFile;
            System.IO.File.WriteAllText(unzipRecordFile, "Unzip complete.\n");
            unzipBasicItemsFinished = true;
        }


        /// <summary>
        /// Skipped entirely when the download record is finished. If the audio file exists or the
        /// platform isn't Android, the engine starts at once. Otherwise the entry is extracted
        /// after a storage check against its size, and a failed check or extraction quits.
        /// </summary>
        public void InitUnzipAudioEngineFile()
        {
            if (Content.DownloadSmallItemFinished) return;

            var audiofilePath = AppConfig.path.GooglePlayAudioFile.ToExternalPath();
            if (System.IO.File.Exists(audiofilePath) || PlatformInfo.Platform != Platform.Android)
            {
                InitAudioEngine();
            }
            else
            {
                var entry = AndroidUnzipTool.GetZipEntryByShortPath(AppConfig.path.GooglePlayAudioFile);
                if (entry != null && !FileUtils.CheckStorage(AppConfig.path_context.external_folder, entry.Size, true))
                {
                    LogMan.Log("unzip audiofile storage not enough, need {0}", entry.Size);
                    Content.QuitGame(Locale.L("boot.storage.insufficient"));
                    failed = true;
                }
                else
                {
                    string unzipFilePath;
                    if (AndroidUnzipTool.UnzipByShortPath(AppConfig.path.GooglePlayAudioFile, out unzipFilePath))
                    {
                        InitAudioEngine();
                        LogMan.Log("Unzip google play audio file success");
                    }
                    else
                    {
                        Content.QuitGame(Locale.L("boot.unzip.audio.error"));
                        failed = true;
                        LogMan.Crash("Unzip google play audio file failed");
                    }
                }
            }
        }

        void InitAudioEngine()
        {
            // Initialisation runs at most once. It loads the bank, unmutes both channels, sets the
            // music volume and starts the background music.
            if (Unique.Audio.AudioEngine.HasInitAudioEngine) return;

            Unique.Audio.AudioEngine.Init();
            Unique.Audio.AudioEngine.LoadInitBank();
            Unique.Audio.AudioEngine.MuteBgm(false);
            Unique.Audio.AudioEngine.MuteSfx(false);
            Unique.Audio.AudioEngine.SetBgmVolume(7);
            Unique.Audio.AudioEngine.PlayBGM("Play_Music_zhucheng");
        }
    }
}
