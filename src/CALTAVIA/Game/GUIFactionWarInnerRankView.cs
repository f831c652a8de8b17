using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The faction ranking shown inside the faction war area and map windows: one faction row
    /// (GUIFactionWarSituationItem, set on the prefab) per ranking entry, in ranking order; rows
    /// beyond the ranking stay hidden.
    /// </summary>
    public class GUIFactionWarInnerRankView : GUIFactionWarContainerView
    {
        private FactionWarMan.PanelType panel = FactionWarMan.PanelType.None;

        protected override void OnInit()
        {
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i] as GUIFactionWarSituationItem;
                if (item != null) item.Init();
            }
        }

        public void OnShow(FactionWarMan.PanelType panelType)
        {
            panel = panelType;
            this.SetActiveEx(true);
            // Shows the ranking already known until the window's next update arrives.
            var known = Bean<FactionWarMan>.Instance.RankingList;
            Show(known);
        }

        public void Refresh(DataFactionWarRankingList rankingList)
        {
            if (rankingList == null) return;
            Show(rankingList.rankList);
        }

        private void Show(System.Collections.Generic.List<DataFactionWarRank> rankList)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].SetActiveEx(false);
            }
            if (rankList == null) return;
            for (int i = 0; i < rankList.Count && i < items.Count; i++)
            {
                var item = items[i] as GUIFactionWarSituationItem;
                if (item != null) item.OnShow(rankList[i]);
            }
        }
    }
}
