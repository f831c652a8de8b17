/*
 * A listening poll entry. While its session isn't closing, it asks to be polled for reads. Each
 * read event on a stream socket accepts a connection and registers a StreamIO with a clone of the
 * session.
 */
using System;
using System.Net.Sockets;
using LANRAREL.Common;
using CALTAVIA;

namespace LANRAREL.IO
{
	public class PassiveIO : PollIO
	{
		private NetSession  assoc_session;

		private enum Type { STREAM, DGRAM }

		private PassiveIO(Socket ssc, NetSession session, Type t) : base(ssc)
		{
			type = t;
			(assoc_session = session).InitSession();
		}
		
		private Type type;

		protected override EventType UpdateEvent()
		{
			EventType ev = new EventType();
			if(assoc_session.closing)
				ev.POLLCLOSE=true;
			else
				ev.POLLIN=true;
			return ev;
		}

		internal override void PollIn()
		{
			if(type == Type.STREAM)
			{
				try
				{
					// Accept errors are only logged, so the listener stays registered and is
					// polled again.
					Socket sc = channel.Accept();

					NetSession newsession = (NetSession)assoc_session.Clone();
					register(new StreamIO(sc, newsession));
				}
				catch(Exception e)
				{
					LogMan.Warning("PassiveIO.PollIn: {0}" , e);
				}
			}
        }

		public static PassiveIO Open(NetSession assoc_session)
		{
			return null;
		}
	}
}
