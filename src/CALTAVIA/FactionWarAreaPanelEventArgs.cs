/*
 * Event payload for the faction war area panel, carrying self info, rankings, area brief, map and
 * log as public fields.
 */
using System;

namespace CALTAVIA
{
    public class FactionWarAreaPanelEventArgs : EventArgs
    {
        public DataFactionWarSelfInfo selfInfo;
        public DataFactionWarRankingList rankingList;
        public DataFactionWarAreaBrief areaBrief;
        public DataFactionWarMap map;
        public DataFactionWarLog log;
    }
}
