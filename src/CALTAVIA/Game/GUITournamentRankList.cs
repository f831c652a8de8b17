/*
 * Window listing all tournament ranks. On each refresh it rebuilds the list, then scrolls to the
 * first rank with an award ready to claim. If no award is ready, it scrolls to the player's
 * current rank instead.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITournamentRankList : GUIWindow
    {
        public Collider closeBtn;
        public UIList rankList;

        private readonly ListProvider cachedListProvider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(closeBtn, OnClickClose);
        }

        private void OnClickClose()
        {
            Finish();
        }


        protected override void OnRefresh()
        {
            base.OnRefresh();
            RefreshList();
        }

        private void RefreshList()
        {
            cachedListProvider.Set(Bean<TournamentMan>.Instance.GetRankList());
            rankList.SetData(cachedListProvider, true);
            var index = Bean<TournamentMan>.Instance.GetOpenRankAwardIndex();
            // A negative index means no award is open; the current rank's position in the rank
            // list is used instead.
            if (index < 0)
                index = Bean<TournamentMan>.Instance.GetRankList().IndexOf(Bean<TournamentMan>.Instance.GetCurrentRank());
            rankList.ScrollToIndex(index);
        }

    }
}
