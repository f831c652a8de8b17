using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The cities of one faction war map: one pooled GUIFactionWarCityDetailsItem per city of the
    /// map config (with the resource points that are its forts), placed at the slot of the city's
    /// position in the config.
    /// </summary>
    public class GUIFactionWarCityDetailsView : GUIView
    {
        /// <summary>
        /// Where each city sits: slot i holds the i-th city of the map config.
        /// </summary>
        public Transform[] citySlots;

        private readonly List<GUIFactionWarCityDetailsItem> items = new List<GUIFactionWarCityDetailsItem>();

        public void OnShow(FactionWarAreaType areaType, int mapIndex, GameObjectPool pool)
        {
            items.Clear();
            ConfFactionWarArea area = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(areaType);
            ConfFactionWarMap map = Config.Get<ConfFactionWarMap>(area.mapIds[mapIndex - 1]);
            int count = map.cities == null ? 0 : map.cities.Length;
            for (int i = 0; i < count; ++i)
            {
                Transform slot = citySlots.GetItemEx(i);
                if (slot == null) continue;
                GameObject go = pool.Alloc();
                go.transform.parent = slot;
                go.transform.localPosition = Vector3.zero;
                GUIFactionWarCityDetailsItem item = go.GetComponent<GUIFactionWarCityDetailsItem>();
                item.Init(map.cities[i].key, map.cities[i].values ?? new List<int>());
                items.Add(item);
            }
        }

        public void Refresh(DataFactionWarMap map)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                items[i].Refresh(map.occupiedResrcPt);
            }
        }
    }
}
