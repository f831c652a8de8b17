using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	/// <summary>
	/// The main loop's side of GameLinker: sends and fetches through it and logs each protocol,
	/// keep-alives only when every net log is shown; the sizes of the protocols it logs only under
	/// verbose are added up until LogIngnoredProtocolSize reports them.
	/// </summary>
	public class GameLinkerDebugger : Singleton<GameLinkerDebugger>
	{
		private readonly HashSet<int> onlyUnderVerbose = new HashSet<int> { KeepAlive.PROTOCOL_TYPE };
		private readonly HashSet<int> alwaysDetail = new HashSet<int> { ErrorInfo.PROTOCOL_TYPE };
		private int ignoredCount;
		private long ignoredSize;

		public bool Send(Protocol p)
		{
			bool sent = GameLinker.Instance.Send(p);
			Log("Sending ", p);
			return sent;
		}

		public bool Fetch(out GameLinker.Event e)
		{
			if (!GameLinker.Instance.Fetch(out e))
				return false;
			if (e.type == GameLinker.Event.Type.Protocol)
				Log("Recving ", e.protocol);
			return true;
		}

		public bool IsProtocolLogOnlyUnderVerbose(int type)
		{
			return onlyUnderVerbose.Contains(type);
		}

		public bool IsProtocolLogAlwaysDetail(int type)
		{
			return alwaysDetail.Contains(type);
		}

		public void LogIngnoredProtocolSize()
		{
			LogMan.Net(string.Format("protocols logged only under verbose: {0}, {1} bytes", ignoredCount, ignoredSize));
			ignoredCount = 0;
			ignoredSize = 0;
		}

		private void Log(string msg, Protocol p)
		{
			if (!LogMan.ShowAllNetLog && IsProtocolLogOnlyUnderVerbose(p.GetProtocolType()))
			{
				ignoredCount++;
				ignoredSize += p.size;
				LogMan.NetVerbose(msg, p);
			}
			else if (LogMan.EnableVerbose || IsProtocolLogAlwaysDetail(p.GetProtocolType()))
				LogMan.Net(msg, p);
			else
				LogMan.Net(string.Format("{0}[{1}]{2} serial {3}", msg, p.size, p.Name, p.GetSerial()));
		}
	}
}
