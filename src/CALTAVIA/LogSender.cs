/*
 * Collects log files from AppConfig.path.ExternalLogFolder and adds an info.txt describing the
 * upload, plus a screenshot when asked. It names every file with one tag-and-time prefix and hands
 * the batch, with the log server URL, to a shared sender singleton. All public variants funnel
 * into the private Send and differ only in the flags they pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Uploads the client's log files (the folder ConfPath names) to the log server of the
    /// server constants, under a tag that names the occasion (auto_crash, auto_update, manual …),
    /// optionally with a screenshot and a note of suggestion text.
    /// </summary>
    public class LogSender
    {
        /// <summary>
        /// Forwards to the sender singleton's Update; this class keeps no state of its own.
        /// </summary>
        public void Update()
        {
            Singleton<MelvotixLogSender>.Instance.Update();
        }

        /// <summary>Sends the newest log file.</summary>
        public void SendLog(string tag, bool isAutoBugLog, Action<bool> onFinish = null)
        {
            Send(tag, isAutoBugLog, false, false, null, onFinish);
        }

        public void SendLogWithScreenShoot(string tag)
        {
            Send(tag, false, false, true, null, null);
        }

        /// <summary>The newest log file, written while verbose logging was on.</summary>
        public void SendVerboseLogWithScreenShoot(string tag)
        {
            Send(tag + "_verbose", false, false, true, null, null);
        }

        /// <summary>Every log file of the folder, the crash logs with them.</summary>
        public void SendAllLogsWithScreenShoot(string tag)
        {
            Send(tag, false, true, true, null, null);
        }

        /// <summary>
        /// Here name serves as the tag, and suggestInfo becomes a line in info.txt.
        /// </summary>
        public void SendLogWithSuggestionInfo(string name, bool isAutoBugLog, string suggestInfo, Action<bool> onFinish)
        {
            Send(name, isAutoBugLog, false, false, suggestInfo, onFinish);
        }

        private void Send(string tag, bool isAutoBugLog, bool allLogs, bool withScreenShot, string suggestInfo, Action<bool> onFinish)
        {
            string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // Example: tag "manual" with local stamp S names the newest log "manual_S_" plus its
            // file name, and the extras become "manual_S_info.txt" and "manual_S_screen.jpg", so
            // the files of one upload share a prefix.
            string prefix = string.Format("{0}_{1}_", tag, stamp);
            var files = new List<MelvotixLogSender.LogFiles>();

            foreach (string path in LogFilePaths(allLogs))
            {
                byte[] content = ReadShared(path);
                // Unreadable files are skipped rather than stopping the whole upload.
                if (content != null)
                    files.Add(new MelvotixLogSender.LogFiles(prefix + Path.GetFileName(path), content));
            }

            var info = new StringBuilder();
            info.AppendLine("tag: " + tag);
            info.AppendLine("auto: " + isAutoBugLog);
            info.AppendLine("time: " + stamp);
            info.AppendLine("platform: " + Application.platform);
            if (!string.IsNullOrEmpty(suggestInfo))
                info.AppendLine("suggestion: " + suggestInfo);
            // info.txt is always added, so the batch is never empty even when no log file is found
            // or readable.
            files.Add(new MelvotixLogSender.LogFiles(prefix + "info.txt", Encoding.UTF8.GetBytes(info.ToString())));

            if (withScreenShot)
                files.Add(new MelvotixLogSender.LogFiles(prefix + "screen.jpg", CaptureScreen()));

            // A missing server-constants config or an empty URL falls back to
            // ConfServerConst.FailDefaultLogServerURL.
            string url = Config.serverconst != null && !string.IsNullOrEmpty(Config.serverconst.log_server_url)
                ? Config.serverconst.log_server_url
                : ConfServerConst.FailDefaultLogServerURL;
            Singleton<MelvotixLogSender>.Instance.SendLog(files.ToArray(), url, onFinish);
        }

        private static IEnumerable<string> LogFilePaths(bool allLogs)
        {
            string folder = AppConfig.path.ExternalLogFolder;
            // A missing folder yields no files, which leaves only info.txt and any screenshot.
            if (!Directory.Exists(folder))
                return Enumerable.Empty<string>();
            if (allLogs)
                return Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
            // Only log_*.txt files in the folder itself count here, and Take(1) keeps the one with
            // the latest UTC write time, or none.
            return Directory.GetFiles(folder, "log_*.txt")
                .OrderByDescending(File.GetLastWriteTimeUtc)
                .Take(1);
        }

        /// <summary>The file's bytes, read while the logger may still have it open; null if it can't be read.</summary>
        private static byte[] ReadShared(string path)
        {
            try
            {
                // FileShare.ReadWrite lets the file open while another handle, such as the running
                // logger's, still writes to it.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
            catch (IOException e)
            {
                // Only IOException is caught; the file is then reported as a warning and left out
                // of the batch.
                LogMan.Warning("Send log: can't read {0}: {1}", path, e.Message);
                return null;
            }
        }

        private static byte[] CaptureScreen()
        {
            // Copies the whole screen from the current render target into an RGB24 texture without
            // mipmaps, then encodes it as JPEG.
            var texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            texture.Apply();
            byte[] jpg = texture.EncodeToJPG();
            // The texture is destroyed once encoded, because Unity objects are not released by
            // garbage collection alone.
            UnityEngine.Object.Destroy(texture);
            return jpg;
        }
    }
}
