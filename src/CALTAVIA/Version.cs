namespace CALTAVIA
{
    /// <summary>
    /// The source revision the client was built from, shown in the console header and the boot
    /// log next to the client version.
    /// </summary>
    public static class Version
    {
        public const string revision = "0";
    }
}
