/*
 * Copies one faction's ranking row from the server message: faction ID paired with server ID,
 * name, score, occupied cities, fort count and score per unit time.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class DataFactionWarRank
    {
        public EnhancedFactionId factionId;

        public string factionName;

        public int factionScore;

        public List<int> occupiedCities = new List<int>();

        public int occupiedFortNum;

        public int scorePerUnitTime;

        public DataFactionWarRank(GFactionBattleDataFactionRank rank)
        {
            this.factionId = new EnhancedFactionId(rank.factionId, rank.serverId);
            this.factionName = rank.factionName;
            this.factionScore = rank.factionScore;
            // The message's list replaces the field's initial empty list.
            this.occupiedCities = rank.occupyCitis;
            this.occupiedFortNum = rank.occupyFortNum;
            this.scorePerUnitTime = rank.scorePerUnitTime;
        }
    }
}
