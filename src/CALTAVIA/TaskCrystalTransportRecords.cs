/*
 * Fetches the player's faction crystal transport records and finishes with a list of
 * DataCrystalTransportRecord. The list is built by NetDataUtil.GetCrystalTransportRecordList from
 * the separate events and records lists in the reply.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
    public class TaskCrystalTransportRecords : NetworkCommitTask
    {
        public TaskCrystalTransportRecords()
        {
        }

        protected override void RemoteTaskBegin()
        {
            FactionCrystalTransportPersonalRecordsGet req = new FactionCrystalTransportPersonalRecordsGet();
            Send(req);
        }

        private void OnFactionCrystalTransportPersonalRecordsGet_Re(FactionCrystalTransportPersonalRecordsGet_Re p)
        {
            Result result = new Result
            {
                record = NetDataUtil.GetCrystalTransportRecordList(p.events, p.records),
            };
            SetFinishAccept(result);
        }


        public class Result
        {
            public List<DataCrystalTransportRecord> record;
        }
    }
}
