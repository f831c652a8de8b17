/*
 * Holds per-connection buffers and the inbound and outbound Security filters. Input moves received
 * bytes from ibuffer through isec into isecbuf, and Output moves outgoing data through osec into
 * obuffer. Close only sets flags; PassiveIO, for one, checks closing when it builds its poll
 * events.
 */
using System;
using LANRAREL.Common;
using LANRAREL.Common.Security;


namespace LANRAREL.IO
{
	public abstract class NetSession : ICloneable
	{
		public NetSession()
		{
			ibuffer = new Octets(DEFAULTIOBUF);
			obuffer = new Octets(DEFAULTIOBUF);
			isecbuf = new Octets(DEFAULTIOBUF);
			isec = Security.Create(Security.Type.Null);
			osec = Security.Create(Security.Type.Null);
		}

		protected NetSession(int isize, int osize, int ssize, Security ise, Security ose)
		{
			ibuffer = new Octets(isize);
			obuffer = new Octets(osize);
			isecbuf = new Octets(ssize);
			// The filters are cloned so each session made from a prototype keeps its own filter
			// state.
			isec = (Security) ise.Clone();
			osec = (Security) ose.Clone();
		}

		internal readonly Octets ibuffer;
		internal readonly Octets obuffer;
		internal readonly Octets isecbuf;

		internal bool closing = false;
		internal    CloseCode closeCode = CloseCode.None;

		private static readonly int DEFAULTIOBUF    = 32768;
		private static readonly int INPUT_BUFFER_MAX  = 131070;
		private static readonly int OUTPUT_BUFFER_MAX = 131070;


		////////////////////////////////////////////////////////////////////////
		// public
		////////////////////////////////////////////////////////////////////////
		public abstract object Clone();
		////////////////////////////////////////////////////////////////////////
		// protected abstract method
		////////////////////////////////////////////////////////////////////////
		internal abstract void OnRecv();
		internal abstract void OnSend();
		internal abstract void OnOpen();
		internal abstract void OnClose();
		////////////////////////////////////////////////////////////////////////
		// auxiliary
		////////////////////////////////////////////////////////////////////////

		internal bool Output(Octets data)
		{
			// All or nothing: if the data doesn't fit in the remaining capacity, nothing is
			// appended and false is returned. For example, size 131000 plus 100 bytes against a
			// capacity of 131070 fails.
			if(data.size() + obuffer.size() > obuffer.capacity())
				return false;		
			osec.Update(data);
			obuffer.insert(obuffer.size(), data);
			return true;
		}

		internal Octets Input()
		{
			isec.Update(ibuffer);
			isecbuf.insert(isecbuf.size(), ibuffer);
			ibuffer.clear();
			// The returned isecbuf is shared; the caller must clear it after taking its bytes, as
			// Session.OnRecv does.
			return isecbuf;
		}

		internal Security isec;
		internal Security osec;

		internal readonly Object ilock = new Object();

		internal void SetISecurity(Security.Type type, Octets key)
		{
			Security tmp = Security.Create(type);
			// A null or empty key leaves the new filter without a parameter.
			if(key != null && key.size() != 0)
				tmp.SetParameter( key );
			// Both filter swaps use ilock, the same lock Session takes around its send queue.
			lock(ilock)
			{
				isec = tmp;
			}
		}

		internal void SetOSecurity(Security.Type type, Octets key)
		{
			Security tmp = Security.Create(type);
			if(key != null && key.size() != 0)
				tmp.SetParameter( key );
			lock(ilock)
			{
				osec = tmp;
			}
		}


		public void InitSession()
		{
			ibuffer.reserve(INPUT_BUFFER_MAX);
			obuffer.reserve(OUTPUT_BUFFER_MAX);

			SetISecurity(Security.Type.Null, new Octets());
			SetOSecurity(Security.Type.Null, new Octets());
		}

		internal void Close(CloseCode code)
		{
			// Only the first close code sticks; later calls change nothing.
			if(!closing)
			{
				closing = true;
				closeCode = code;
			}
		}
	}
}
