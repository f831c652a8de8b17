/*
 * Opens one faction gambling packet by id and finishes with the reply's award type, item award,
 * cash figures, sector and the packet's history record.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionGamblingPacketGet : NetworkCommitTask
    {
        /// <summary>
        /// Set only by the constructor and sent as packetId.
        /// </summary>
        private long packetID;

        public TaskFactionGamblingPacketGet(long packetID)
        {
            this.packetID = packetID;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new FactionGamblingPacketGet();
            p.packetId = packetID;
            Send(p, true);
        }

        void OnFactionGamblingPacketGet_Re(FactionGamblingPacketGet_Re p)
        {
            // Several reply fields are renamed here: cash becomes hasCash, sectorId becomes
            // sectorID and record becomes packetHistory.
            SetFinishAccept(new Result()
            {
                awardType = p.awardType,
                itemAward = p.itemAward,
                hasCash = p.cash,
                cashIncrement = p.cashIncrement,
                sectorID = p.sectorId,
                packetHistory = p.record,
            });
        }

        public class Result
        {
            public int awardType;
            public GCostOrBonusResult itemAward;
            public int hasCash;
            public int cashIncrement;
            public int sectorID;
            public GFactionGamblingPacketHistory packetHistory;
        }
    }
}
