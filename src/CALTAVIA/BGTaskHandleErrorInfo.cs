/*
 * Turns server protocols that no running task claimed into user feedback. Creating the instance
 * subscribes to the SyncLayer singleton's OnProtocolWithoutTaskError event, so handling starts at
 * construction. An ErrorInfo becomes a floating network error message only when ErrorMan enables
 * one for its return code. A stray Login_Re is reported as a crash log.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using CALTAVIA.Net;


namespace CALTAVIA
{
    public class BGTaskHandleErrorInfo : BackgroundSingletonTask<BGTaskHandleErrorInfo>
    {
        public BGTaskHandleErrorInfo()
        {
            SyncLayer sync = Bean<SyncLayer>.Instance;

            sync.OnProtocolWithoutTaskError += OnProtocolWithoutTaskError;
        }

        void OnErrorInfo(ErrorInfo e)
        {
            if (ErrorMan.IsEnabledFloatingMessage(e.retcode))
            {
                // The shown text comes from ErrorMan.Format, which combines the return code with
                // the server's message.
                Singleton<VirtualUIMan>.Instance.ShowNetworkErrorMessage(ErrorMan.Format(e.retcode, e.msg));
            }
        }

        

        void OnProtocolWithoutTaskError(LANRAREL.IO.Protocol p)
        {
            if (p is LANRAREL.Realm.ErrorInfo)
                OnErrorInfo(p as LANRAREL.Realm.ErrorInfo);
            else if (p is LANRAREL.Realm.Login_Re)
            {
                LogMan.Crash("@请通知陈刚，出现了没用的Login_Re");
            }
        }
    }
}
