namespace CALTAVIA
{
    /// <summary>
    /// The device family the client runs on, as PlatformInfo reports it; the members are the ones
    /// the code names.
    /// </summary>
    public enum Platform
    {
        StandaloneWindows,
        OSX,
        Android,
        iPhone,
        WindowsPhone,
        Unknown,
    }
}
