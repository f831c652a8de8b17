/*
 * Forwards each faction gambling packet-get notification to OnFactionGamblingPacketGetNotifyRecv
 * when a delegate is assigned; otherwise the notification is dropped.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionGamblingPacketGetNotify : BackgroundSingletonTask<BGTaskFactionGamblingPacketGetNotify>
    {
        public Action<FactionGamblingPacketGetNotify>          OnFactionGamblingPacketGetNotifyRecv;

        private void OnFactionGamblingPacketGetNotify(FactionGamblingPacketGetNotify p)
        {
            if (OnFactionGamblingPacketGetNotifyRecv != null)
            {
                OnFactionGamblingPacketGetNotifyRecv(p);
            }
        }
    }
}
