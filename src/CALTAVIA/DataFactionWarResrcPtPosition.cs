/*
 * Holds a fort's place as area, map and resource point indices.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class DataFactionWarResrcPtPosition
    {
        public int areaIndex;
        public int mapIndex;
        public int resrcPtIndex;

        /// <summary>
        /// Region index maps to areaIndex and fort index maps to resrcPtIndex.
        /// </summary>
        public DataFactionWarResrcPtPosition(GFactionBattleDataFortPosition income)
        {
            this.areaIndex = income.regionIndex;
            this.mapIndex = income.mapIndex;
            this.resrcPtIndex = income.fortIndex;
        }

        public DataFactionWarResrcPtPosition(int areaIndex, int mapIndex, int resrcPtIndex)
        {
            this.areaIndex = areaIndex;
            this.mapIndex = mapIndex;
            this.resrcPtIndex = resrcPtIndex;
        }

        /// <summary>
        /// Returns a new instance with the same three indices, so changing the copy leaves this one
        /// as it is.
        /// </summary>
        public DataFactionWarResrcPtPosition Clone()
        {
            return new DataFactionWarResrcPtPosition(this.areaIndex, this.mapIndex, this.resrcPtIndex);
        }
    }
}
