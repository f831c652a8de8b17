/*
 * Builds one FactionWarPanelDataChangedEventArgs from a faction battle panel data packet and
 * raises PanelDataChanged with it; null packets are skipped.
 */
using System;
using LANRAREL.Realm;
using LANRAREL.Common;

namespace CALTAVIA
{
    public class BGTaskFactionWarPanelDataChanged : BackgroundSingletonTask<BGTaskFactionWarPanelDataChanged>
    {
        public event Action<object, FactionWarPanelDataChangedEventArgs> PanelDataChanged;

        private void OnFactionBattlePanelDataNotify(FactionBattlePanelDataNotify p)
        {
            if (p == null)
            {
                return;
            }

            // The conversion work only happens when someone is subscribed.
            if (PanelDataChanged != null)
            {
                // Each of the four panels is looked up in the same dataMap by its
                // FactionWarNetDataType key and built from its MarshalData by its own constructor;
                // NetDataUtil decides what happens when a key is missing.
                PanelDataChanged(this, new FactionWarPanelDataChangedEventArgs
                {
                    selfInfo = NetDataUtil.ToFactionWarPanelData(FactionWarNetDataType.SelfInfo, p.dataMap, (MarshalData x) => new DataFactionWarSelfInfo(x)),
                    rankingList = NetDataUtil.ToFactionWarPanelData(FactionWarNetDataType.RankingList, p.dataMap, (MarshalData x) => new DataFactionWarRankingList(x)),
                    areaBrief = NetDataUtil.ToFactionWarPanelData(FactionWarNetDataType.RegionBrief, p.dataMap, (MarshalData x) => new DataFactionWarAreaBrief(x)),
                    mapInfo = NetDataUtil.ToFactionWarPanelData(FactionWarNetDataType.MapInfo, p.dataMap, (MarshalData x) => new DataFactionWarMap(x)),
                });
            }
        }
    }
}
