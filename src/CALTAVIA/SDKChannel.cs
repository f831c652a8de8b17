namespace CALTAVIA
{
    /// <summary>
    /// Channel ids the login server list knows by number: the h5 build of a channel (1006) is sent
    /// as its base channel (1001).
    /// </summary>
    public static class SDKChannel
    {
        public const int app_4399 = 1001;
        public const int app_4399_h5 = 1006;
    }
}
