using System;
using System.Net.Sockets;
using LANRAREL.Common;

namespace LANRAREL.IO
{
	/// <summary>
	/// The IO of one connected TCP socket: the poll loop reads into the session's input buffer and
	/// writes its output buffer; the session is opened when the IO is made.
	/// </summary>
	public class StreamIO : NetIO
	{
		private readonly byte[] chunk = new byte[16384];

		internal StreamIO(Socket sc, NetSession s) : base(sc, s)
		{
			s.OnOpen();
		}

		protected override EventType UpdateEvent()
		{
			EventType ev = new EventType();
			session.OnSend();
			if (session.closing)
				ev.POLLCLOSE = true;
			else
			{
				ev.POLLIN = true;
				ev.POLLOUT = session.obuffer.size() > 0;
			}
			return ev;
		}

		internal override void PollIn()
		{
			int n;
			try
			{
				n = channel.Receive(chunk);
			}
			catch (SocketException)
			{
				session.Close(CloseCode.CLOSE_ONRESET);
				return;
			}
			if (n <= 0)
			{
				session.Close(CloseCode.CLOSE_ONRECV);
				return;
			}
			session.ibuffer.insert(session.ibuffer.size(), chunk, 0, n);
			session.OnRecv();
		}

		internal override void PollOut()
		{
			lock (session.ilock)
			{
				try
				{
					int n = channel.Send(session.obuffer.array(), 0, session.obuffer.size(), SocketFlags.None);
					session.obuffer.erase(0, n);
				}
				catch (SocketException)
				{
					session.Close(CloseCode.CLOSE_ONSEND);
				}
			}
		}

		internal override void PollErr()
		{
			session.Close(CloseCode.CLOSE_ONERROR);
		}
	}
}
