using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.Common.Security;
using LANRAREL.IO;

namespace CALTAVIA
{
	/// <summary>
	/// The client's one link to the game server. The poll thread turns connect, close and received
	/// protocols into events; the main loop takes them with Fetch.
	/// </summary>
	public class GameLinker : Manager
	{
		public static readonly GameLinker Instance = new GameLinker();

		public enum LinkState
		{
			Closed,
			Opening,
			Connected,
		}

		public class Event
		{
			public enum Type
			{
				Connected,
				Close,
				Protocol,
				RecvData,
			}

			public Type type;
			public CloseCode closeCode;
			public Protocol protocol;
		}

		/// <summary>
		/// Called on the poll thread as each event is queued.
		/// </summary>
		public event Action<Event> OnLinkerEventEnqueuing;
		public string resourceVersion;

		private readonly Queue<Event> events = new Queue<Event>();
		private Session session;
		private bool polling;

		public LinkState Status { get; private set; }
		public int Generation { get; private set; }

		/// <summary>
		/// Drops the link there is and connects again; each attempt has its own generation, so
		/// the answer of an older one is ignored.
		/// </summary>
		public void Open(string ip, int port)
		{
			Close();
			session = null;
			lock (events)
			{
				events.Clear();
			}
			if (!polling)
			{
				PollIO.Init();
				polling = true;
			}
			HostName = ip;
			Port = port;
			Status = LinkState.Opening;
			ActiveIO.Open(new Session(this, ++Generation), this);
		}

		public void Close()
		{
			Session s = session;
			if (s != null)
				Close(s);
			else if (Status == LinkState.Opening)
			{
				Generation++;
				Status = LinkState.Closed;
			}
		}

		public bool Send(Protocol p)
		{
			return Send(session, p);
		}

		public void SetISecurity(Security.Type type, Octets key)
		{
			SetISecurity(session, type, key);
		}

		public void SetOSecurity(Security.Type type, Octets key)
		{
			SetOSecurity(session, type, key);
		}

		public bool Fetch(out Event e)
		{
			lock (events)
			{
				e = events.Count > 0 ? events.Dequeue() : null;
			}
			return e != null;
		}

		private void Enqueue(Event e)
		{
			if (OnLinkerEventEnqueuing != null)
				OnLinkerEventEnqueuing(e);
			if (e.type == Event.Type.RecvData)
				return;
			lock (events)
			{
				events.Enqueue(e);
			}
		}

		protected internal override void OnAddSession(Session s)
		{
			if (s.generation != Generation)
			{
				Close(s);
				return;
			}
			session = s;
			Status = LinkState.Connected;
			Enqueue(new Event { type = Event.Type.Connected });
		}

		protected internal override void OnDelSession(Session s)
		{
			if (s != session)
				return;
			session = null;
			Status = LinkState.Closed;
			Enqueue(new Event { type = Event.Type.Close, closeCode = s.closeCode });
		}

		protected internal override void OnConnectOpenFail(int generation)
		{
			if (generation != Generation)
				return;
			Status = LinkState.Closed;
			Enqueue(new Event { type = Event.Type.Close, closeCode = CloseCode.CLOSE_EXCEPTION });
		}

		public override string Identification()
		{
			return "GameLinker";
		}

		public override void OnRecvProtocol(Session s, Protocol p)
		{
			Enqueue(new Event { type = Event.Type.Protocol, protocol = p });
		}

		public override void OnRecvData(Session s)
		{
			Enqueue(new Event { type = Event.Type.RecvData });
		}
	}
}
