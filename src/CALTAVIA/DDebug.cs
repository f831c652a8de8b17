namespace CALTAVIA
{
    /// <summary>
    /// Debug log lines tagged with a group name, e.g. "[CGPlay] ..."; written through LogMan.DebugLog.
    /// </summary>
    public static class DDebug
    {
        public static void LogGroup(string group, string msg)
        {
            LogMan.DebugLog("[{0}] {1}", group, msg);
        }
    }
}
