namespace CALTAVIA
{
    /// <summary>
    /// Server retcodes the client tells apart by name (RejectReason.retcode). Public codes are
    /// FORMAL_ERROR (10000) and up, see ErrorMan.
    /// </summary>
    public enum ErrorCodes
    {
        ERR_INVALID_TOKEN = 10001,
    }
}
