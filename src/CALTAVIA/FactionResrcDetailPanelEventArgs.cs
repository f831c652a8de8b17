/*
 * Event payload for the resource point detail panel, exposed as public fields rather than
 * properties.
 */
using System;

namespace CALTAVIA
{
    public class FactionResrcDetailPanelEventArgs : EventArgs
    {
        public DataFactionWarResrcPtDetail resrcPtDetail;
        public DataFactionWarRankingList rankingList;
    }
}
