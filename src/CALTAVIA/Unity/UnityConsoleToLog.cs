using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Feeds the engine's own log messages (Debug.Log* from engine and plugin code) into LogMan,
    /// so they reach the log file too. Exceptions and asserts are logged as errors with their stack.
    /// </summary>
    public static class UnityConsoleToLog
    {
        static bool redirected;

        /// <summary>
        /// True while an engine message is being handed to LogMan; LogToUnityConsole doesn't write
        /// such a line back to the console it came from.
        /// </summary>
        public static bool IsForwarding { get { return forwarding; } }

        [System.ThreadStatic]
        static bool forwarding;

        public static void RedirectUnityLogs()
        {
            if (redirected)
                return;
            redirected = true;
            Application.logMessageReceived += OnUnityLog;
        }

        static void OnUnityLog(string condition, string stackTrace, LogType type)
        {
            forwarding = true;
            try
            {
                Forward(condition, stackTrace, type);
            }
            finally
            {
                forwarding = false;
            }
        }

        static void Forward(string condition, string stackTrace, LogType type)
        {
            switch (type)
            {
                case LogType.Error:
                case LogType.Assert:
                case LogType.Exception:
                    LogMan.Error("[unity] {0}\n{1}", condition, stackTrace);
                    break;
                case LogType.Warning:
                    LogMan.Warning("[unity] {0}", condition);
                    break;
                default:
                    LogMan.Log("[unity] {0}", condition);
                    break;
            }
        }
    }
}
