/*
 * Faction war map panel payload: self info, rankings, map and log, without the area brief.
 */
using System;

namespace CALTAVIA
{
    public class FactionWarMapPanelEventArgs : EventArgs
    {
        public DataFactionWarSelfInfo selfInfo;
        public DataFactionWarRankingList rankingList;
        public DataFactionWarMap map;
        public DataFactionWarLog log;
    }
}
