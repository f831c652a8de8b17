/*
 * Summarizes one map as its index plus a dictionary from city ID to the occupying faction.
 */
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	// 阵营战 地图 概要
    public class DataFactionWarMapBrief
    {
		public int mapId; // 地图Id

        public Dictionary<int, EnhancedFactionId> cityToFaction = new Dictionary<int, EnhancedFactionId>(); // 一个地图里有多个城，key是城的id，value是军团Id
        
        public DataFactionWarMapBrief(GFactionBattleDataOccupyCityInfo mapBrief)
        {
            mapId = mapBrief.mapIndex;

            // The dictionary is fresh from its initializer, so each city key in occupyCityInfos
            // goes in once.
            cityToFaction.Clear ();

            var itr = mapBrief.occupyCityInfos.GetEnumerator();
            while (itr.MoveNext())
            {
                // City owners keep their server ID as given, without the zero check that the role
                // records apply.
                cityToFaction.Add(itr.Current.Key, 
                    new EnhancedFactionId(itr.Current.Value.factionId, itr.Current.Value.serverId));
            }
        }
    }
}
