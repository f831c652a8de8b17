namespace CALTAVIA
{
    /// <summary>
    /// Progress of the optional resource packages' download, saved as its number in
    /// DataSaveGlobal.patch_download_status (0, the saved default, is a download not started).
    /// UNKNOW answers for a package with no saved record.
    /// </summary>
    public enum PatchDownloadStatus
    {
        NOT_START,
        ON_GOING,
        PAUSE,
        COMPLETED,
        ON_EXTRACTING,
        EXTRACRTED,
        UNKNOW,
    }
}
