/*
 * Forwards each faction gambling packet-send notification to OnFactionGamblingPacketSendNotifyRecv
 * when a delegate is assigned; otherwise the notification is dropped.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionGamblingPacketSendNotify : BackgroundSingletonTask<BGTaskFactionGamblingPacketSendNotify>
    {
        public Action<FactionGamblingPacketSendNotify>          OnFactionGamblingPacketSendNotifyRecv;

        private void OnFactionGamblingPacketSendNotify(FactionGamblingPacketSendNotify p)
        {
            if (OnFactionGamblingPacketSendNotifyRecv != null)
            {
                OnFactionGamblingPacketSendNotifyRecv(p);
            }
        }
    }
}
