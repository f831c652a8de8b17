/*
 * Sends a faction gambling packet of the given quality and finishes with the cost, today's send
 * counts, the created packet and the quality that was requested.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionGamblingPacketSend : NetworkCommitTask
    {
        /// <summary>
        /// This field is public and not readonly, so changing it before RemoteTaskBegin runs alters
        /// both the request and Result.quality.
        /// </summary>
        public int quality;

        public TaskFactionGamblingPacketSend(int quality)
        {
            this.quality = quality;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionGamblingPacketSend();
            p.quality = quality;
            Send(p, true);
        }

        void OnFactionGamblingPacketSend_Re(LANRAREL.Realm.FactionGamblingPacketSend_Re p)
        {
            // today_normal_send_count is stored as todayMyPacketCount.
            SetFinishAccept(new Result()
            {
                cost = p.cost,
                todayMyPacketCount = p.today_normal_send_count,
                todayDiamondSentCount = p.today_diamond_send_count,
                packet = p.packet,
                quality = quality,
            });
        }

        public class Result
        {
            public GCostOrBonusResult cost;
            public int todayMyPacketCount;
            public int todayDiamondSentCount;
            public GFactionGamblingPacket packet;
            public int quality;
        }
    }
}
