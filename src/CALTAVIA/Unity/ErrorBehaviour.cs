namespace CALTAVIA.Unity
{
    /// <summary>
    /// What the UI extensions do when a looked-up object is missing: log it at a level (the log
    /// values are those of LogMan.Tag, to which they are cast), throw, or ignore it.
    /// </summary>
    public enum ErrorBehaviour
    {
        Ignore = 0,
        LogVerbose = LogMan.Tag.Verbose,
        LogInfo = LogMan.Tag.Info,
        LogWarn = LogMan.Tag.Warning,
        LogError = LogMan.Tag.Error,
        Throw = 1 << 30,
    }
}
