namespace CALTAVIA
{
    /// <summary>
    /// Why a request or a connection was turned down: the result code, and for
    /// FFResult.RejectByRetcode the server's return code and message.
    /// </summary>
    public struct RejectReason
    {
        public FFResult reason;
        public int retcode;
        public string servermsg;

        public RejectReason(FFResult reason)
            : this(reason, 0, null)
        {
        }

        public RejectReason(FFResult reason, int retcode, string servermsg)
        {
            this.reason = reason;
            this.retcode = retcode;
            this.servermsg = servermsg;
        }
    }
}
