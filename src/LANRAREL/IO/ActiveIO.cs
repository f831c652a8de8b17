/*
 * Opens one outgoing TCP connection for a session prototype away from the calling thread. Open
 * queues a Task on the ThreadPool, and its run resolves the manager's host, builds a socket and
 * connects with a timeout. On success it clones the prototype into a fresh session and registers a
 * StreamIO with PollIO for polling. Every failure path that reports goes through ConnectFail,
 * which closes any socket and reports the attempt's generation to the manager.
 */
using System;
using System.Net;
using System.Net.Sockets;
using LANRAREL.Common;
using CALTAVIA;

namespace LANRAREL.IO
{
	public class ActiveIO
	{
		////////////////////////////////////////////////////////////////////////
		// Public
		////////////////////////////////////////////////////////////////////////
		public static ActiveIO Open(Session assoc_session, Manager manager)
		{
            Global.Assert(assoc_session != null && manager != null);
			ActiveIO io = new ActiveIO(assoc_session, manager); 
			// The connect below can block for up to the configured timeout, so the work runs in a
			// pool task instead of in the caller.
			ThreadPool.AddTask(new Task(io));
			return io;
		}
		////////////////////////////////////////////////////////////////////////
		// private
		////////////////////////////////////////////////////////////////////////
		private const int SO_SENDBUF = 65535;
		private const int SO_RECVBUF = 65535;
		private readonly Session  prototype; // 只代表一次尝试连接
		private readonly string  hostName;
		private readonly int      port; 
		private Socket            socket;
        /// <summary>
        /// The manager as a GameLinker, which supplies Generation and receives OnConnectOpenFail;
        /// HostName and Port are copied once in the constructor.
        /// </summary>
        private CALTAVIA.GameLinker manager;
		////////////////////////////////////////////////////////////////////////
		private ActiveIO(Session prototype, Manager manager)
		{
			this.prototype = prototype;
			this.manager = manager as CALTAVIA.GameLinker;
			this.hostName=manager.HostName;
			this.port=manager.Port;
		}

		private void Open()
		{
           
			if(hostName.Equals("0.0.0.0"))
            {
				CALTAVIA.LogMan.Crash("Error! Client 0.0.0.0 @服务器同学");
            }
			// The config value is in seconds; for example 3.5 becomes 3500 milliseconds for
			// WaitOne.
			int to = (int)(CALTAVIA.Config.clientconst.socketOpenTimeout*1000);
			IPAddress ip = null;
            try
            {
                IPAddress[] ips = Dns.GetHostAddresses(hostName);
                if (ips != null && ips.Length > 0)
                {
                    // Only the first resolved address is tried.
                    ip = ips[0];
                }
            }
            catch (Exception e)
            {
                CALTAVIA.LogMan.Crash("ip解析失败: hostName:{0} 错误：{1}", hostName, e);
            }

            AddressFamily addressFamily;
            // When DNS returned nothing or threw, the host name itself is parsed as a literal
            // address; IPAddressUtil hands it back unchanged and reports IPv4.
            if (ip == null)
            {
                string newHostName = IPAddressUtil.GetServerIP(hostName, out addressFamily);
                try
                {
                    ip = IPAddress.Parse(newHostName);
                }
                catch (Exception e)
                {
                    CALTAVIA.LogMan.Crash("ip 解析失败: hostName:{0} addressFamily:{1} newHostName:{2}. 错误：{3}", hostName, addressFamily, newHostName, e);
                    ConnectFail(string.Format("connect #{0} invalid host name '{1}'", prototype.generation, hostName));
                    return;
                }
            }
            else
            {
                addressFamily = ip.AddressFamily;
            }

			try
			{
                // The socket family follows the chosen address, so an IPv6 address gets an IPv6
                // socket.
                socket = new Socket(addressFamily, SocketType.Stream, ProtocolType.Tcp);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SO_SENDBUF);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, SO_RECVBUF);
			}
			catch (SocketException e)
			{
				ConnectFail(string.Format("connect #{0} Socket ctor or SetSocketOption fail '{1}'", prototype.generation, e.Message));
				return;
			}

			IPEndPoint ep = new IPEndPoint(ip, port);
			// A newer connect attempt has started since this prototype was made, so this one stops
			// here without calling ConnectFail.
			if(manager.Generation != prototype.generation)
			{
				return;
			}
			LogMan.Net(string.Format("begin connect #{0}: {1}, timeout {2}", prototype.generation, ep, to));
			IAsyncResult ar = socket.BeginConnect(ep, null, null);
			// WaitOne returns false when the timeout passes before the connect completes.
			bool success = ar.AsyncWaitHandle.WaitOne(to);
			if(!success)
			{
				ConnectFail(string.Format("connect #{0} time out", prototype.generation));
			}
			else if(!ar.IsCompleted)
			{
				ConnectFail(string.Format("connect #{0} failed: async request not complete", prototype.generation));
			}
			else
			{
				try
				{
					// EndConnect rethrows any error from the asynchronous connect, such as a
					// refused connection.
					socket.EndConnect(ar);
				}
				catch(SocketException e)
				{
					ConnectFail(string.Format("connect #{0} failed, socket error code {1}", prototype.generation, e.ErrorCode));
					return;
				}
				catch(Exception e)
				{
					ConnectFail(string.Format("connect #{0} failed, {1}", prototype.generation, e));
					return;
				}
				LogMan.Net(string.Format("connected #{0}", prototype.generation));
				//建立IO的Session
				NetSession newsession = (NetSession)prototype.Clone();
				newsession.InitSession();
				PollIO.register(new StreamIO(socket, newsession));
			}
		}

        private void ConnectFail(string reason)
        {
            LogMan.Net(reason);
            if (socket != null)
                socket.Close();
            // The failed attempt is identified to the manager only by its generation number.
            manager.OnConnectOpenFail(prototype.generation);
        }

		private class Task : Runnable
		{
			private readonly ActiveIO io;
			public Task(ActiveIO io){ this.io = io;}
			public override void run(){ io.Open();}
		}
	}
}
