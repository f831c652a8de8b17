/*
 * Base for a connection owner. It tracks its live sessions in a locked set and routes sends,
 * closes and security changes only to sessions in that set. Sessions call AddSession when opened
 * and DelSession when closed, and subclasses react through the abstract callbacks. Decoded
 * protocols and raw-data notices arrive through the virtual hooks. Protocol.Decode consults
 * InputPolicy before it decodes a frame.
 */
using System;
using System.Collections.Generic;
using System.Net;

using LANRAREL.Common;
using LANRAREL.Common.Security;


namespace LANRAREL.IO
{
	public abstract class Manager
	{
		////////////////////////////////////////////////////////////////////////
		// protected abstract method
		////////////////////////////////////////////////////////////////////////
		protected internal abstract void    OnAddSession(Session session);
		protected internal abstract void    OnDelSession(Session session);
        protected internal abstract void OnConnectOpenFail(int generation);
		public abstract String  Identification();
        public string HostName { get; set; }
        public int Port { get; set; }
		////////////////////////////////////////////////////////////////////////
		// helpers
		////////////////////////////////////////////////////////////////////////
		private readonly HashSet<Session> set = new HashSet<Session>();

		internal void AddSession(Session session)
		{
            // The session joins the set before OnAddSession runs, so Send and Close already accept
            // it inside the callback; exceptions from the callback are logged, not rethrown.
            lock (set)
            {
                set.Add(session);
            }
            try
            {
                OnAddSession(session);
            }
            catch (Exception ex)
            {
                CALTAVIA.LogMan.Log("add session fail", ex);
            }
		}

		internal void DelSession(Session session)
		{
			try
			{
				// OnDelSession runs while the session is still in the set, so the subclass can
				// still send to it or close it from inside the callback.
				OnDelSession(session);
			}
			catch(Exception ex)
			{
				CALTAVIA.LogMan.Log("del session fail", ex);
			}
            lock (set)
            {
                set.Remove(session);
            }
		}

		internal bool SetISecurity(Session session, Security.Type type, Octets key)
		{
			if(!IsValidSession(session))
				return false;
			session.SetISecurity(type, key);
			return true;
		}

		internal bool SetOSecurity(Session session, Security.Type type, Octets key)
		{
			if(!IsValidSession(session))
				return false;
			session.SetOSecurity(type, key);
			return true;
		}

		public bool Send(Session session, Protocol protocol)
		{
			if(!IsValidSession(session))
				return false;
			return session.Send(protocol);
		}

		public bool Close(Session session)
		{
			if(!IsValidSession(session))
				return false;
			session.Close(CloseCode.CLOSE_ACTIVE);
			return true;
		}


		/// <summary>
		/// A negative size is rejected. A serial with bit 0x40000000 (the Lua flag) is accepted for
		/// any type; otherwise the type must be known to ProtocolAndDataManager or registered as a
		/// stub. For example, serial 0x40000007 passes even for an unregistered type.
		/// </summary>
		internal bool InputPolicy(int type, int serial, int size)
		{
			if (size < 0)
				return false;
			if ( (serial & 0x40000000) != 0 )
				return true;
			else
			{
                if (LANRAREL.Common.ProtocolAndDataManager.Instance.IsProtocol(type))
                    return true;
				Protocol p = Protocol.GetStub(type);
				return p != null;
			}
		}

		private bool IsValidSession(Session session)
		{
			if(session == null)
				return false;
            lock (set)
            {
                return set.Contains(session);
            }
		}

		////////////////////////////////////////////////////////////////////////
		// virtual method
		////////////////////////////////////////////////////////////////////////
		protected internal virtual IPEndPoint OnCheckAddress(IPEndPoint sa)
		{
			return sa;
		}

		public virtual void OnRecvProtocol(Session session, Protocol protocol){}

		public virtual void OnRecvData(Session session){}
	}
}
