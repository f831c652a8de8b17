/*
 * Faction war main panel payload holding only self info and the ranking list.
 */
using System;

namespace CALTAVIA
{
    public class FactionWarMainPanelEventArgs : EventArgs
    {
        public DataFactionWarSelfInfo selfInfo;
        public DataFactionWarRankingList rankingList;
    }
}
