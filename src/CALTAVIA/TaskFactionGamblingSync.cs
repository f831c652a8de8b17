/*
 * Requests the faction's gambling packets and finishes with the packet list and the reply's
 * totalPacket count, renamed todayFactionPacketCount.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionGamblingSync : NetworkCommitTask
    {
        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionGamblingSync();
            Send(p, true);
        }

        void OnFactionGamblingSync_Re(LANRAREL.Realm.FactionGamblingSync_Re p)
        {
            // The packet list is the reply's own list object, not a copy.
            SetFinishAccept(new Result()
            {
                packets = p.packets,
                todayFactionPacketCount = p.totalPacket,
            });
        }

        public class Result
        {
            public List<GFactionGamblingPacket> packets;
            public int todayFactionPacketCount;
        }
    }
}
