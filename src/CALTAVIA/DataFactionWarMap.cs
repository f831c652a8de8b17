/*
 * Turns a map-info message into a pooled list of fort summaries, one per fortsInfo entry and in
 * the same order. Dispose releases the list.
 */
using System;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;


namespace CALTAVIA
{
	// 阵营战 地图
    public class DataFactionWarMap : IDisposable
    {
		public TempList<DataFactionWarOccupiedResrcPtBrief> occupiedResrcPt = TempList<DataFactionWarOccupiedResrcPtBrief>.Alloc();

        public DataFactionWarMap(MarshalData marshalData)
        {
            GFactionBattleDataNotifyMapInfo mapInfo = (marshalData as GFactionBattleDataNotifyMapInfo);
            for (int i = 0; i < mapInfo.fortsInfo.Count; i++)
            {
                occupiedResrcPt.Add(new DataFactionWarOccupiedResrcPtBrief(mapInfo.fortsInfo[i]));
            }
        }

        public void Dispose()
        {
            occupiedResrcPt.Dispose();
        }
    }
}
