/*
 * Faction war payload that combines the area panel's fields with the resource point detail; any
 * field left unassigned stays null.
 */
using System;

namespace CALTAVIA
{
    public class FactionWarPanelDataChangedEventArgs : EventArgs
    {
        public DataFactionWarSelfInfo selfInfo;
        public DataFactionWarRankingList rankingList;
        public DataFactionWarAreaBrief areaBrief;
        public DataFactionWarMap mapInfo;
        public DataFactionWarLog log;
        public DataFactionWarResrcPtDetail ResrcPtDetail;
    }
}
