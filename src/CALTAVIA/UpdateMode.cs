namespace CALTAVIA
{
    /// <summary>
    /// Which address set of ConfUpdateUrl the auto update and the server list use: the default
    /// (outside test) set, the dist (release) set, or the home (inside network) set.
    /// </summary>
    public static class UpdateMode
    {
        public const int TestOnline = 0;
        public const int ReleaseOnline = 1;
        public const int LocalTest = 2;
    }
}
