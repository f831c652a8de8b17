/*
 * The concrete session, bound to a Manager and a connect generation. Clone makes the working copy
 * used for each connection, with a fresh receive stream and send queue. OnRecv decodes incoming
 * frames and dispatches them to the manager. Send queues encoded frames, and OnSend moves them
 * into the output buffer as room allows.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.Common.Security;


namespace LANRAREL.IO
{
	public sealed class Session : NetSession
	{
		internal Manager manager;
		internal int generation;

		private Stream ism;
		private Queue<OctetsStream> os;
		
		public override Object Clone()
		{
			try
			{
				Session sj = new Session(ibuffer.capacity(), obuffer.capacity(), isecbuf.capacity(), isec, osec);
				sj.ism = new Stream(sj);
				sj.os = new Queue<OctetsStream>();
				sj.manager = manager;	
				sj.generation = generation;
				return sj;
			}
			catch(Exception e)
			{
				CALTAVIA.LogMan.Log(e.Message);
			}
			return null;
		}

		private Session(int isize, int osize, int ssize, Security ise, Security ose)
		: base(isize, osize, ssize, ise, ose)
		{
		}

		/// <summary>
		/// ism and os stay unset here; only copies made by Clone can receive or send.
		/// </summary>
		public Session(Manager m, int generation)
		{
			manager = m;
            this.generation = generation;
		}

		internal override void OnOpen()
		{
			manager.AddSession(this);
		}

		internal override void OnClose()
		{
			manager.DelSession(this);
		}

		internal override void OnRecv()
		{
			manager.OnRecvData(this);
			Octets op = Input();
			ism.insert(ism.size(),op);
            CALTAVIA.LogMan.NetVerbose("recv package: {0}, remain: {1}", op.size(), ism.remain());
			// op is the shared isecbuf, so clearing it stops its bytes from being appended again
			// on the next receive.
			op.clear();
			try
			{
				Protocol protocol;
				while((protocol = Protocol.Decode(ism)) != null)
				{
					DispatchToManager(manager, protocol);
				}
			}
			catch(ProtocolException)
			{
				// A malformed frame only marks the session for closing with CLOSE_ONERROR; frames
				// decoded earlier in this call have already been dispatched.
				Close(CloseCode.CLOSE_ONERROR);
			}
		}

		private void DispatchToManager(Manager manager, Protocol protocol)
		{
            try
            {
                manager.OnRecvProtocol(this, protocol);
            }
            catch (ProtocolException ex)
            {
                CALTAVIA.LogMan.Crash("ProtocolException: {0}" , ex);
                manager.Close(this);
            }
		}

		internal override void OnSend()
		{
			while(true)
			{
				OctetsStream op = null;
				lock(ilock)
				{
					if(os.Count > 0)
						op = os.Peek();
				}
				// The frame is peeked, not dequeued, until Output accepts it, so a full output
				// buffer leaves it queued for the next call.
				if(op == null || !Output(op))
					return;
				lock(ilock)
				{
					if(os.Count > 0)
						os.Dequeue();
				}
			}
		}

		internal bool Send(Protocol protocol)
		{
			OctetsStream op = new OctetsStream();
			protocol.Encode(op);

			if(protocol.SizePolicy(op.size()))
			{
				lock(ilock)
				{
					os.Enqueue(op);
				}
				return true;
			}
			CALTAVIA.LogMan.Crash("Protocol(" + protocol.GetProtocolType() + ") size is overflow!");
			return false;
		}
	}
}
