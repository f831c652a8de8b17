/*
 * Lets Lua script code act as a version-sync unit. The protocol type is looked up by name once, at
 * construction, and stays 0 if the name is not found. GetTask and OnReceiveProtocol forward to Lua
 * functions with the same names.
 */
using LANRAREL;
using LANRAREL.IO;
using LuaInterface;

namespace CALTAVIA
{
	public class VersionSyncLuaProtocol : VersionSyncUnit<LuaProtocol>
	{
		int protocolType = 0;
		string identifier = null;

		public VersionSyncLuaProtocol(string protocolName, string identifier)
		{
			var c = LANRAREL.Common.ProtocolAndDataManager.Instance.GetConfProtocol (protocolName);

			if (null != c)
			{
				protocolType = c.type;
			}

			this.identifier = identifier;
		}

		public override int ProtocolType
		{
			get
			{
				return protocolType;
			}
		}

		public override string UnitIdentifier
		{
			get
			{
				return identifier;
			}
		}

		public override Protocol GetSendProtocol()
		{
			return null;
		}

		public override NetworkTask GetTask()
		{
			// If Lua returns anything other than a NetworkTask, the result is null.
			return LuaExtension.CallLuaReturnObject(this, "GetTask", new object[0]) as NetworkTask;
		}

		public override void OnReceiveProtocol(LuaProtocol pr)
		{
			LuaExtension.CallLua(this, "OnReceiveProtocol", new object[] { pr });
		}
	}
}
