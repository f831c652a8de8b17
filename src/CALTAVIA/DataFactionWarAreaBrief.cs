/*
 * Builds an area summary from a region brief message. The MarshalData is cast to
 * GFactionBattleDataNotifyRegionBrief, and each map brief in it becomes a DataFactionWarMapBrief
 * in the pooled maps list, in order. Dispose releases that list.
 */
using System;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	// 阵营战 区 概要
    public class DataFactionWarAreaBrief : IDisposable
    {
		public TempList<DataFactionWarMapBrief> maps = TempList<DataFactionWarMapBrief>.Alloc();

        public DataFactionWarAreaBrief(MarshalData marshalData)
        {
            GFactionBattleDataNotifyRegionBrief regionBrief = (marshalData as GFactionBattleDataNotifyRegionBrief);
            for (int i = 0; i < regionBrief.mapBriefInfo.Count; i++ )
            {
                maps.Add(new DataFactionWarMapBrief(regionBrief.mapBriefInfo[i]));
            }
        }

        public void Dispose()
        {
            maps.Dispose();
        }
    }
}
