using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The resource points of one faction war map: one pooled GUIFactionWarResrcPtsItem per point
    /// name of the map config, placed at the slot of the same (1-based) index, filled from the
    /// map's occupation data. SwitchDisplay toggles every point between its details and its name
    /// only.
    /// </summary>
    public class GUIFactionWarResrcPtsView : GUIView
    {
        /// <summary>
        /// The item status that shows the point's name only.
        /// </summary>
        public const int nameStatus = 0;

        private const int statusNotOccupied = 1;
        private const int statusOccupied = 2;

        /// <summary>
        /// Where each point sits: slot i holds point index i + 1.
        /// </summary>
        public Transform[] resrcPtSlots;

        private readonly List<GUIFactionWarResrcPtsItem> items = new List<GUIFactionWarResrcPtsItem>();
        private readonly Dictionary<GUIFactionWarResrcPtsItem, int> itemStatus = new Dictionary<GUIFactionWarResrcPtsItem, int>();
        private bool namesOnly;

        public void OnShow(FactionWarAreaType areaType, int mapIndex, GameObjectPool pool)
        {
            items.Clear();
            itemStatus.Clear();
            ConfFactionWarArea area = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(areaType);
            ConfFactionWarMap map = Config.Get<ConfFactionWarMap>(area.mapIds[mapIndex - 1]);
            int count = map.names == null ? 0 : map.names.Length;
            for (int i = 0; i < count; ++i)
            {
                Transform slot = resrcPtSlots.GetItemEx(i);
                if (slot == null) continue;
                GameObject go = pool.Alloc();
                go.transform.parent = slot;
                go.transform.localPosition = Vector3.zero;
                GUIFactionWarResrcPtsItem item = go.GetComponent<GUIFactionWarResrcPtsItem>();
                item.Init(areaType, mapIndex, i + 1);
                items.Add(item);
            }
        }

        public void Resfresh(DataFactionWarMap map)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                GUIFactionWarResrcPtsItem item = items[i];
                DataFactionWarOccupiedResrcPtBrief info = map.occupiedResrcPt.Find(x => x != null && x.resrcPtIndex == item.resrcPtIndex);
                if (info == null) continue;
                int status = info.occupyRoleId != default(PlayerId) ? statusOccupied : statusNotOccupied;
                itemStatus[item] = status;
                item.SetContent(status, info);
                if (namesOnly) item.SetStatus(nameStatus);
            }
        }

        public void SwitchDisplay()
        {
            namesOnly = !namesOnly;
            for (int i = 0; i < items.Count; ++i)
            {
                int status;
                if (!itemStatus.TryGetValue(items[i], out status)) status = statusNotOccupied;
                items[i].SetStatus(namesOnly ? nameStatus : status);
            }
        }
    }
}
