/*
 * Runs a Lua-driven version-sync request and registers a handler for the named reply protocol. The
 * handler records the reply and its version field and passes the reply to a Lua function named
 * "On" plus the protocol. It then always accepts the task, whatever Lua returns.
 */
using LANRAREL.IO;
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA {

	/// <summary>
	/// 处理lua发送关键协议，客户端可能会断线
	/// </summary>
	public class VersionSyncLuaTask : VersionSyncTask {

		private readonly string receivedProtocol;

		public VersionSyncLuaTask(string receivedProtocol) {
			this.receivedProtocol = receivedProtocol;

            if (!string.IsNullOrEmpty(receivedProtocol)) {
                if (handlers == null)
                    handlers = new List<ProtocolCallback>();
                handlers.Add(new ProtocolCallback(receivedProtocol, OnResponse));
            }
		}

		protected override void RemoteTaskBegin() {
            this.CallLua("RemoteTaskBegin");
		}

		public void SendLuaProtocol(LuaProtocol protocol, bool lockui = true) {
			this.Send(protocol, lockui, false);
		}

		public void OnResponse(Protocol re) {
			ReceiveProtocol = re;
			if(re is LuaProtocol) {
				// The as cast gives null when the field is not a string.
				Version = re.GetLuaExtendField("version") as string;
			}

            this.CallLua("On" + receivedProtocol, re);
            SetFinishAccept(null);
		}

		protected override void OnErrorInfo(ErrorInfo error) {
			// The base error handling runs before Lua is told the retcode and message.
			base.OnErrorInfo(error);
			this.CallLua("OnErrorInfo", error.retcode, error.msg);
		}

	}
}
