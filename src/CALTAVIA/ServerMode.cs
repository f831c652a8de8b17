namespace CALTAVIA
{
    /// <summary>
    /// The mode of the connected server (DataServer.mode, ServerMan.GetSelectedServerMode): the
    /// store-review server hides paid and audited modules, the closed test server the VIP level.
    /// </summary>
    public static class ServerMode
    {
        public const int Normal = DataServer.ModeNormal;
        public const int AppStoreAudit = DataServer.ModeAppstore;
        public const int CLOSED_TEST = DataServer.ModeDevelopment;
    }
}
