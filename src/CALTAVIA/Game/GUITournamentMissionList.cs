/*
 * Window that lists tournament missions from TournamentMan. The list is rebuilt and scrolled to
 * the top on refresh. While the window is shown it also listens for mission status changes and
 * rebuilds the list without scrolling. Missions whose award is already claimed are reported to the
 * list as finished.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITournamentMissionList : GUIWindow
    {
        public UnityEngine.Collider closeBtn;
        public UIListView missionListView;

        private readonly TournamentMissionDataProvider cachedListViewProvider = new TournamentMissionDataProvider();

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(closeBtn, OnClickClose);
        }

        private void OnClickClose()
        {
            Finish();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Subscribed only while shown and removed in OnHide, so status changes refresh the
            // list only while the window is visible.
            Bean<TournamentMan>.Instance.OnMissionStatusChanged += OnMissionStatusChanged;
        }

        protected override void OnHide()
        {
            Bean<TournamentMan>.Instance.OnMissionStatusChanged -= OnMissionStatusChanged;
            base.OnHide();
        }

        /// <summary>
        /// Same rebuild as RefreshList, except that the last SetData flag is false and the scroll
        /// position is kept.
        /// </summary>
        private void OnMissionStatusChanged()
        {
            cachedListViewProvider.Set(Bean<TournamentMan>.Instance.GetMissionList());
            missionListView.SetData(cachedListViewProvider, true, false);
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            RefreshList();
        }

        private void RefreshList()
        {
            cachedListViewProvider.Set(Bean<TournamentMan>.Instance.GetMissionList());
            missionListView.SetData(cachedListViewProvider, true, true);
            missionListView.ScrollTo(0);
        }

        public class TournamentMissionDataProvider : UILayoutViewFinishableDataProvider
        {
            public TournamentMissionDataProvider() : base(UILayoutViewOption.None)
            {
            }

            /// <summary>
            /// A mission counts as finished once its award status is Empty; data that is not a
            /// mission is never finished.
            /// </summary>
            protected override bool IsFinished(int index, object data)
            {
                if (data is ConfTournamentMission)
                {
                    return Bean<TournamentMan>.Instance.GetMissionStatus((ConfTournamentMission)data) == AwardStatus.Empty;
                }
                return false;
            }
        }
    }
}
