namespace CALTAVIA
{
	/// <summary>
	/// Why a request or the link was turned down: the kind of result, and the server's retcode and
	/// message when the server gave them.
	/// </summary>
	public struct RejectReason
	{
		public FFResult reason;
		public int retcode;
		public string servermsg;

		public RejectReason(FFResult reason, int retcode = 0, string servermsg = null)
		{
			this.reason = reason;
			this.retcode = retcode;
			this.servermsg = servermsg;
		}

		public override string ToString()
		{
			return reason + " " + retcode + " " + servermsg;
		}
	}
}
