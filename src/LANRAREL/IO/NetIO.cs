/*
 * A poll entry that owns one session's socket; closing records the first close code and passes the
 * session to OnClose.
 */
using System.Net.Sockets;
using LANRAREL.Common;
using CALTAVIA;

namespace LANRAREL.IO
{
	public abstract class NetIO : PollIO
	{
		internal readonly NetSession	session;
		internal NetIO(Socket sc, NetSession s) : base(sc)
		{
			session = s;
		}

		internal override bool Close(CloseCode errcode)
		{
			if(session.closeCode==CloseCode.None)
				session.closeCode=errcode;
            session.OnClose();
			return true;
		}
	}
}
