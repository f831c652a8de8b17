using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Copies each LogMan entry to the engine's console (Debug.Log, LogWarning, LogError by tag)
    /// while EnableConsoleLog is on. LogMan drops what is logged while its listeners run, so the
    /// console's own callback can't feed the line back.
    /// </summary>
    public static class LogToUnityConsole
    {
        static bool inited;

        public static bool EnableConsoleLog = true;

        public static void Init()
        {
            if (inited)
                return;
            inited = true;
            LogMan.EventReceiveLog += OnLog;
        }

        static void OnLog(LogLine line)
        {
            if (!EnableConsoleLog || UnityConsoleToLog.IsForwarding)
                return;
            var text = line.stack == null ? line.msg : line.msg + "\n" + line.stack;
            if (line.tag >= LogMan.Tag.Error)
                Debug.LogError(text);
            else if (line.tag == LogMan.Tag.Warning)
                Debug.LogWarning(text);
            else
                Debug.Log(text);
        }
    }
}
