/*
 * Fills the container's items with one faction per ranking entry in order, leaving the rest
 * hidden. Every item must be a GUIFactionWarSituationItem, and the list must not be longer than
 * the items.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionWarSituationView : GUIFactionWarContainerView
    {
        protected override void OnInit()
        {
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i] as GUIFactionWarSituationItem;
                item.Init();
            }
        }

        public void OnShow(List<DataFactionWarRank> rankingList)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].SetActiveEx(false);
            }
            for (int i = 0; i < rankingList.Count; i++)
            {
                var item = items[i] as GUIFactionWarSituationItem;
                item.OnShow(rankingList[i]);
            }
        }
    }
}
