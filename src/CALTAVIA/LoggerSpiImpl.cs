using LANRAREL.Common;

namespace CALTAVIA
{
	/// <summary>
	/// Sends the protocol layer's log to the game's log: its messages to the network log, its
	/// errors to the error log.
	/// </summary>
	public class LoggerSpiImpl : ILoggerSpi
	{
		public void Log(string msg, long param1, long param2)
		{
			LogMan.Net(string.Format(msg, param1, param2));
		}

		public void Error(string msg, params object[] args)
		{
			LogMan.Error(msg, args);
		}
	}
}
