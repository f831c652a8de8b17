/*
 * Unpacks the Android package's zipped entries to external storage, then continues to
 * Content.UpdateOrBoot. On enter it locks the zip and uses IsNeedToUnzip to decide whether work is
 * needed. It then either shows the extract progress window or marks itself finished at once. Each
 * tick calls DoExtract repeatedly within a 50 ms budget, updating progress, registering each
 * extracted entry with PriorityPathMan, and writing a record file once every entry is done. A
 * failed unzip step sends the game to GameQuitState, and the zip is unlocked on exit.
 */
using System.IO;
using System.Text;
using Client;
using CALTAVIA.Unity;
using Unique;
using Unique.FSM;

namespace CALTAVIA.Game
{
    public class GameExtractForAndroidState : GameFSMState
    {
        /// <summary>
        /// A single window command, reused for every progress update so the same extract window is
        /// shown or refreshed.
        /// </summary>
        private GUIExtractAndUpdate.Cmd cmd;
        private bool finished;

        private FileStream recordFileStream;
        private StreamWriter recordFileWriter;
        /// <summary>
        /// A running entry count filled by AndroidUnzipTool.UnzipAll and used as the numerator of
        /// the progress ratio.
        /// </summary>
        private long processedCount;


        public GameExtractForAndroidState(Game content)
            : base(content, GameFSMStateType.Extract)
        {
            cmd = new GUIExtractAndUpdate.Cmd();
        }

        protected override void _OnEnter(Event e, State lastState)
        {
            AndroidUnzipTool.LockZipFileForUnzip();

            // The splash is closed only when extraction will run and its progress window is shown.
            if (IsNeedToUnzip())
            {
                App.Instance.CloseSplash();
                PrepareExtract();
            }
            else
            {
                FinishExtract();
            }

        }

        protected override void _OnExit(Event e, State nextState)
        {
            AndroidUnzipTool.UnlockZipFileForUnzip();
        }

        void PrepareExtract()
        {
            Bean<UIMan>.Instance.NavigateShowOrUpdate(cmd, c =>
            {
                c.process = 0f;
                c.message = Locale.L("boot.extract");
            });
        }

        /// <summary>
        /// The checks run in order. Editor, naked and small packages never unzip. An upgraded
        /// install always unzips after deleting the old record. Otherwise a missing record file
        /// means an unzip is needed.
        /// </summary>
        private bool IsNeedToUnzip()
        {
            if (PlatformInfo.IsEditor)
            {
                return false;
            }

            if (AppConfig.path.AndroidNakedPackage)
            {
                LogMan.DebugLog("Android naked package, no need to unzip");
                return false;
            }

            if (InternalConfig.packagesettings.small_package)
            {
                LogMan.Log("it is a small package, no need to unzip");
                return false;
            }

            string unzipRecordFile = AppConfig.path.UnzipRecordFile;

            if (Singleton<AppResourceVersion>.Instance.isAndroidNeedToUnzip)
            {
                //如果安装包升级了，就要重新解压，不管之前有没有已经解压的记录文件
                FileUtils.RemoveFileIfExists(unzipRecordFile);
                return true;
            }
            //解压缩记录文件，如果存在，代表以前已经解压过了，不再解压
            return !File.Exists(unzipRecordFile);
        }

        protected override State _DoTick(float deltaTime)
        {
            var startDt = System.DateTime.Now;

            while (true)
            {
                //必须在循环最上方，否则没有解压文件时，会出现Bean<UIMan>.Instance为空
                if (finished)
                {
                    OnExtractFinished();
                    return Content.UpdateOrBoot();
                }

                if (!DoExtract())
                    return new GameQuitState(Content);

                var dt = System.DateTime.Now - startDt;
                // The time budget per tick in milliseconds: extraction steps repeat within one
                // tick until it is exceeded, then carry on next tick.
                const float clock = 50;
                if (dt.TotalMilliseconds > clock)
                {
                    break;
                }
            }
            return this;
        }

        private void OnExtractFinished()
        {
            if (recordFileWriter != null)
            {
                ((TextWriter)recordFileWriter).Dispose();
                recordFileWriter = null;
            }

            if (recordFileStream != null)
            {
                ((Stream)recordFileStream).Dispose();
                recordFileStream = null;
            }
        }

        bool DoExtract()
        {
            bool finished;
            string lastProcessedEntry;
            if (!AndroidUnzipTool.UnzipAll(out finished, out lastProcessedEntry, out processedCount))
				return false;

			AddToPriorityPathMan(lastProcessedEntry);

            if (finished)
            {
                LogMan.Log("Unzip finished.");
                FinishExtract();
                // The record is written only after a complete unzip, so an interrupted run is
                // unzipped again on the next launch.
                SaveRecord();
            }
            else
            {
                // For example, 300 of 1200 entries gives a process value of 0.25 in the window.
                float process = (float)processedCount / (float)AndroidUnzipTool.TotalZipEntryCount;
                Bean<UIMan>.Instance.NavigateShowOrUpdate(cmd, c =>
                {
                    c.process = process;
                    c.message = Locale.L("boot.extract");
                });
            }
            return true;
        }

        private void AddToPriorityPathMan(string entry)
        {
            if (entry == null)
                return;

            // The entry is mapped to its external-storage path before it is added to
            // PriorityPathMan.
            string androidExternalPath = AndroidUnzipTool.AndroidExternalStoragePath(entry);
			Singleton<PriorityPathMan>.Instance.AddToPriorityPath(androidExternalPath);
        }

        void FinishExtract()
        {
            this.finished = true;
        }

		private void SaveRecord()
        {
            string unzipRecordFile = AppConfig.path.UnzipRecordFile;
            using (var fileWriterStream = File.Create(unzipRecordFile))
            {
                var bytes = Encoding.UTF8.GetBytes("Unzip complete.\n");
                fileWriterStream.Write(bytes, 0, bytes.Length);
            }
        }

    }
}
