/*
 * Turns a log-info message into a pooled list of battle records. Null entries are skipped, and the
 * remaining ones keep their order. Dispose returns the list.
 */
using System;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.Common;


namespace CALTAVIA
{
    public class DataFactionWarLog : IDisposable
    {
        public TempList<DataFactionWarBattleRecord> logs = TempList<DataFactionWarBattleRecord>.Alloc();

        public DataFactionWarLog(MarshalData marshalData)
        {
            GFactionBattleDataNotifyLogInfo logInfo = (marshalData as GFactionBattleDataNotifyLogInfo);
            for (int i = 0; i < logInfo.logs.Count; i++)
            {
                if (logInfo.logs[i] != null)
                {
                    logs.Add (new DataFactionWarBattleRecord (logInfo.logs [i]));
                }
            }


        }

        public void Dispose()
        {
            logs.Dispose();
        }
    }
}
