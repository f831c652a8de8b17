/*
 * A panel of city tiles for one war area. SetAreaType binds each tile in turn to the area's big
 * cities, which are those whose level reaches the manager's threshold. Refresh then gives each
 * tile the flag of the faction that holds its city, according to an area brief. SetAreaType must
 * run first, because Refresh matches tiles to cities by the CityId that SetAreaType stores.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public class GUIFactionWarCityBriefsView : GUIFactionWarContainerView
    {
        FactionWarAreaType areaType;

        public void SetAreaType(FactionWarAreaType factionWarAreaType)
        {
            areaType = factionWarAreaType;
            // The using block disposes the temporary list once the tiles are bound.
            using (var cityIds = CollectBigCityIds())
            {
                // Tiles are bound in the order the cities were collected, map by map, and the item
                // list needs at least as many entries as there are cities.
                for (int i = 0; i < cityIds.Count; ++i)
                {
                    (items[i] as GUIFactionWarCityBriefItem).Init(cityIds[i]);
                }
            }
        }

        TempList<int> CollectBigCityIds()
        {
            var cityIds = TempList<int>.Alloc();
            var mapIds = Config.factionwarareas[areaType].mapIds;
            for (int i = 0; i < mapIds.Length; ++i)
            {
                var cities = Config.Get<ConfFactionWarMap>(mapIds[i]).cities;
                for (int j = 0; j < cities.Length; ++j)
                {
                    // Cities below CityLevelThreshold are skipped and get no tile.
                    if (Config.Get<ConfFactionWarCity>(cities[j].key).level >= Bean<FactionWarMan>.Instance.CityLevelThreshold)
                        cityIds.Add(cities[j].key);
                }
            }
            return cityIds;
        }

        public void Refresh(DataFactionWarAreaBrief areaBrief)
        {
            var cityFlags = CollectCityFlags(areaBrief);
            for (int i = 0; i < items.Count; ++i)
            {
                var item = items[i] as GUIFactionWarCityBriefItem;
                item.SetActiveEx(true);
                int flagIndex;
                // A city missing from the brief gets -1, which leaves its tile without a flag.
                if (cityFlags.TryGetValue(item.CityId, out flagIndex))
                {
                    item.SetContent(flagIndex);
                }
                else
                {
                    item.SetContent(-1);
                }
            }
        }

        Dictionary<int, int> CollectCityFlags(DataFactionWarAreaBrief areaBrief)
        {
            var dict = new Dictionary<int, int>();
            // With a null brief or null map list the dictionary stays empty, so every tile shows
            // no flag.
            if (areaBrief == null || areaBrief.maps == null)
                return dict;
            for (int i = 0; i < areaBrief.maps.Count; i++)
            {
                foreach (KeyValuePair<int, EnhancedFactionId> pair in areaBrief.maps[i].cityToFaction)
                {
                    // Dictionary.Add throws ArgumentException if the same city id appears in more
                    // than one map of the brief.
                    dict.Add(pair.Key, Bean<FactionWarMan>.Instance.GetFlagIndex(pair.Value));
                }
            }
            return dict;
        }
    }
}
