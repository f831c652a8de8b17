/*
 * Wraps a network request whose sending and reply handling are driven from Lua. The task registers
 * a callback for the expected reply protocol and forwards replies, dropped answers, logouts and
 * errors to Lua functions. It settles itself unless the Lua side returns true to report it handled
 * the event. A background task leaves settling to Lua, which calls SetAccept or SetReject.
 */
using LANRAREL.IO;
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA {

	/// <summary>
	/// 处理lua发送关键协议，客户端可能会断线
	/// </summary>
    public class NetworkLuaTask : NetworkTask {

        public readonly string receivedProtocol;
        public readonly bool backgroundTask = false;

		public NetworkLuaTask(string receivedProtocol, bool backgroundTask = false) {
            this.receivedProtocol = receivedProtocol;
            this.backgroundTask = backgroundTask;

            // With no reply protocol named, no handler is registered and the task must be finished
            // from Lua.
            if (!string.IsNullOrEmpty(receivedProtocol)) {
                // The handler list is inherited and may not exist yet, so it is created on first
                // use.
                if (handlers == null)
                    handlers = new List<ProtocolCallback>();
                handlers.Add(new ProtocolCallback(receivedProtocol, OnResponse));
			}
		}

        public void SendLuaProtocol(LuaProtocol protocol, bool lockui = true) {
			this.Send(protocol, lockui, false);
		}

        public void SetAccept(object result) {
			SetFinishAccept(result);
		}

        public void SetReject(FFResult reason, int retcode, string servermsg) {
			SetFinishReject(new RejectReason(reason, retcode, servermsg));
		}
        
		public void OnResponse(Protocol re) {
            // The Lua function is named "On" plus the protocol, so a reply named Foo calls OnFoo.
            // A false return on a foreground task accepts it with a null result.
            if (!this.CallLuaReturnBoolean("On" + receivedProtocol, re) && !backgroundTask)
                SetFinishAccept(null);
        }

        public override void OnAnswerDropped() {
            //消息被扔掉，等同报错
            if (!this.CallLuaReturnBoolean("OnAnswerDropped") && !backgroundTask)
                SetFinishReject(new RejectReason(FFResult.Net_AnswerDropped, 0, ""));
        }

        public override void OnUserOffline(RejectReason reason) {
            // Only Lua is told; the task is not finished here.
            this.CallLua("OnUserOffline", (int)reason.reason, reason.retcode, reason.servermsg);
        }

        public override void OnUserLogout() {
            if (!this.CallLuaReturnBoolean("OnUserLogout") && !backgroundTask)
                Cancel(new RejectReason(FFResult.Net_UserLogout, 0, ""));
        }

        protected override void RemoteTaskBegin() {
            this.CallLua("RemoteTaskBegin");
        }

        protected void OnErrorInfo(ErrorInfo error) {
            // Besides rejecting with the server retcode, a floating error text is shown only for
            // retcodes that ErrorMan enables.
            if (!this.CallLuaReturnBoolean("OnErrorInfo", error.retcode, error.msg) && !backgroundTask) {
                SetFinishReject(new RejectReason(FFResult.RejectByRetcode, error.retcode, error.msg));
                if (ErrorMan.IsEnabledFloatingMessage(error.retcode))
                    Singleton<VirtualUIMan>.Instance.ShowNetworkErrorMessage(ErrorMan.Format(error.retcode, error.msg));
            }
        }

    }
}
