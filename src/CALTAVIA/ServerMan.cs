/*
 * Tracks the server the player picked in the list and the server the live session is connected to.
 * OnInit binds to the shared server record in DataRun and subscribes to SyncLayer. A successful
 * login stores the connected server there, and logout clears that record in place. UserLogin
 * passes the server chosen by SelectServer on to SyncLayer, so SelectServer must run first. Id
 * comparisons read a server id of 0 as the current connected server. Names of players on other
 * servers are formatted through one reused helper object.
 */
using CALTAVIA.Net;

namespace CALTAVIA
{
	public class ServerMan : Bean<ServerMan>
	{
		/// <summary>
		/// Only one instance exists, and each name request overwrites its fields. The value handed
		/// to GetRemoteName therefore always holds the latest call's name and server id.
		/// </summary>
		class CrossServerPlayerNameHelper : IRemoteName
		{
			string name;
			int serverId;
			public string Name { get { return name; } }
			public int ServerId { get { return serverId; } }

			public void Set(string name, int serverId)
			{
				this.name = name;
				this.serverId = serverId;
			}
		}

		DataServerRun data;
		ConfServerMultipleLanguage selectedServer;

		CrossServerPlayerNameHelper playerNameHelper = new CrossServerPlayerNameHelper();

		/// <summary>
		/// Stores a reference to the shared DataRun server record rather than a copy. Other code
		/// reading that record sees the selection and connection changes made here.
		/// </summary>
		public override void OnInit()
		{
			data = Singleton<DataRun>.Instance.server;
			SyncLayer syncLayer = Bean<SyncLayer>.Instance;
			syncLayer.OnUserLoginSuccess += RecvSessionOpened;
			syncLayer.OnUserLogout += RecvSessionClose;
		}

		public int GetSelectedServerIndex()
		{
			return data.selectedServerIndex;
		}

		public int GetSelectedServerMode()
		{
			return data.connected.mode;
		}

		public bool IsAppStore()
		{
			return data.connected.mode == 1;
		}

		public int GetCurrentServerId()
		{
			// Returns 0 before OnInit has run or when no connected record exists. Callers that
			// compare ids then see 0 as the current server.
			if (data == null || data.connected == null)
				return 0;
			return data.connected.serverid;
		}

		public bool IsSameServer(PlayerId playerId)
		{
			// A player id with serverId 0 is counted as local, the same as one carrying the
			// connected server's id.
			return playerId.serverId == 0 || playerId.serverId == GetCurrentServerId();
		}

		public bool IsSameServerId(int serverId1, int serverId2)
		{
			// Before comparing, a zero on either side is replaced by the current server id. For
			// example, (0, 12) matches while connected to server 12. With no connection both sides
			// can become 0, so (0, 0) always matches.
			if (serverId1 == 0) serverId1 = GetCurrentServerId();
			if (serverId2 == 0) serverId2 = GetCurrentServerId();
			return serverId1 == serverId2;
		}

		public void SelectServer(ConfServerMultipleLanguage confServer)
		{
			selectedServer = confServer;
			// Keeps the full config locally and writes only its index into the shared run data.
			data.selectedServerIndex = confServer.index;
		}

		/// <summary>
		/// 每个服务器都要走这个审核用的配置，做一些功能的屏蔽
		/// </summary>
		public bool CheckModuleIsAudit(int id, ConfAppStoreAudit.ModuleType type)
		{
			// Does a linear scan over every loaded audit row on each call. It returns true as soon
			// as a non-null row matches both the module type and the module id.
			ObjectDictionary<int, ConfAppStoreAudit> allLoadedData = Config.ReadFullDict<ConfAppStoreAudit>();
			var enumerator = allLoadedData.Values.GetEnumerator();
			while(enumerator.MoveNext())
			{
				if(enumerator.Current != null)
				{
					if (enumerator.Current.type == type && enumerator.Current.moduleId == id)
						return true;
				}
			}
			return false;
		}
		public void UserLogin(string clientIdentity, SDKInfo sdk)
		{
			Bean<SyncLayer>.Instance.UserLogin(new ConnectInfo(GetSelectedServer(), clientIdentity, sdk));
		}

		void RecvSessionOpened(DataServer server, DataUserVersion version)
		{
			// The login event hands over the server record, which replaces the previous connected
			// object.
			data.connected = server;
		}

		void RecvSessionClose(RejectReason reason)
		{
			// The existing object is cleared rather than set to null, so GetCurrentServerId and
			// IsAppStore can still read it after logout.
			data.connected.Clear();
		}

		public ConfServerMultipleLanguage GetSelectedServer()
		{
			return selectedServer;
		}

		public DataServer GetConnectedServer()
		{
			return data.connected;
		}

		public string GetCurrentServerName()
		{
			// Falls back to an empty string when no server has been selected yet.
			return selectedServer != null ? selectedServer.Name : string.Empty;
		}

		public string GetPlayerNameExtendByServerId(string playerName, int serverId)
		{
			playerNameHelper.Set(playerName, serverId);
			return Singleton<VirtualUIMan>.Instance.GetRemoteName(playerNameHelper);
		}
	}
}
