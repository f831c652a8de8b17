/*
 * Asks the server for the player's personal faction battle records with an empty request and
 * finishes with them converted to DataFactionWarPersonalRecord objects.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 获取门派战个人战报
    public class TaskFactionBattleGetPersonRecord : NetworkCommitTask
    {
        public TaskFactionBattleGetPersonRecord()
        {
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleGetPersonRecord sent = new FactionBattleGetPersonRecord();
            this.Send(sent);
        }

        private void OnFactionBattleGetPersonRecord_Re(FactionBattleGetPersonRecord_Re p)
        {
            Result result = new Result();
            // The reply's records pass through NetDataUtil once, and the Result holds only this
            // converted list.
            result.personalRecords = NetDataUtil.ToDataFactionWarPersonalRecords(p.records);

            this.SetFinishAccept(result);
        }

        public class Result
        {
            public List<DataFactionWarPersonalRecord> personalRecords;
        }
    }
}
