/*
 * Shows the faction rankings for one chapter. OnShow subscribes to FetchedFactionRankings, clears
 * the view and requests rankings for the chapter id carried in its Cmd. Results arrive later
 * through the handler, which copies and sorts them, numbers their ranks, and fills the player's
 * own row and the list. OnHide unsubscribes, so a reply that arrives after hiding is not shown.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIFactionRoutineDungeonFactionRanking : GUIWindow {
        [SerializeField]
        Collider buttonClose;
        [SerializeField]
        UIList factionList;

        [SerializeField]
        UILabel labelMyRanking;
        [SerializeField]
        UILabel labelMyName;
        [SerializeField]
        UILabel labelMyTime;
        [SerializeField]
        GUIFactionBadge myBadge;
        [SerializeField]
        GameObject goMyRanking;

        /// <summary>
        /// Reused backing list for listProvider, refilled on each SetupList.
        /// </summary>
        List<DataRank> data;
        ListProvider listProvider;

        public GUIFactionRoutineDungeonFactionRanking() {
            data = new List<DataRank>();
            listProvider = new ListProvider();
        }

        protected override void OnInit() {
            base.OnInit();

            buttonClose.OnClick(OnClickButtonClose);
        }

        protected override void OnShow() {
            base.OnShow();

            Bean<FactionRoutineDungeonMan>.Instance.FetchedFactionRankings += OnFetchedFactionRankings;

            Clear();

            UpdateData();
        }


        protected override void OnHide() {
            base.OnHide();
            Bean<FactionRoutineDungeonMan>.Instance.FetchedFactionRankings -= OnFetchedFactionRankings;
        }

        void OnFetchedFactionRankings(object sender, FactionRoutineDungeonRankingEventArgs e) {
            if (e == null) {
                return;
            }

            Setup(e.MyRanking, e.Rankings);
        }

        void OnClickButtonClose() {
            Finish();
        }

        void Setup(DataRank myRanking, IList<DataRank> rankings) {
            if (rankings == null || rankings.Count <= 0) {
                Clear();
                return;
            }

            // Sorting a copy leaves the event's list order alone, but the rank values are written
            // onto the same DataRank objects.
            var dataList = new List<DataRank>(); {
                dataList.AddRange(rankings);
            }
            // Ordered by RankingDataComparer, so lower values come first; for example, a value of
            // 30 ranks above 45.
            dataList.NullSedimentingSort(Singleton<RankingDataComparer>.Instance);

            DataRank unit = null;
            var count = dataList.Count;
            for (int i = 0; i < count; ++i) {
                unit = dataList[i];
                if (unit == null) {
                    continue;
                }

                // Rank is the 1-based position after sorting. The player's entry takes the rank of
                // the row with the matching id; without a match it keeps whatever rank it already
                // had.
                unit.rank = i + 1;
                if (myRanking != null && unit.id == myRanking.id) {
                    myRanking.rank = unit.rank;
                }
            }

            SetupMine(myRanking);
            SetupList(dataList);
        }

        void SetupMine(DataRank myRanking) {
            // A value of zero or less counts as no record, and the player's row is hidden.
            if (myRanking == null || myRanking.value <= 0) {
                ClearMine();
                return;
            }

            var myRankingString = string.Empty;
            // A rank of zero or less shows the out-of-ranking text instead of a number.
            if (myRanking.rank > 0) {
                myRankingString = myRanking.rank.ToString();
            }
            else {
                myRankingString = FactionRoutineDungeonStrings.OutOfRanking;
            }

            goMyRanking.SetActiveEx(true);
            labelMyRanking.SetTextEx(myRankingString);
            labelMyName.SetTextEx(myRanking.name);
            // The value is formatted as a server time with the ranking format, and value2 is
            // passed to the badge as an int.
            var timeString = Bean<TimeMan>.Instance.ServerTime(myRanking.value, FactionRoutineDungeonStrings.TimeRankingFormat);
            labelMyTime.SetTextEx(timeString);
            if (myBadge != null) {
                myBadge.Setup((int)myRanking.value2);
            }
        }

        void SetupList(IList<DataRank> rankings) {
            if (rankings == null) {
                ClearList();
                return;
            }

            data.Clear();
            data.AddRange(rankings);
            listProvider.Set(data);
            factionList.SetData(listProvider);
        }

        void Clear() {
            ClearMine();
            ClearList();
        }

        void ClearMine() {
            goMyRanking.SetActiveEx(false);
            labelMyRanking.SetTextEx(string.Empty);
            labelMyName.SetTextEx(string.Empty);
            labelMyTime.SetTextEx(string.Empty);
            if (myBadge != null) {
                myBadge.Setup(0);
            }
        }

        void ClearList() {
            data.Clear();
            listProvider.Set(data);
            factionList.SetData(listProvider);        
        }

        /// <summary>
        /// Without a command no fetch is made, so the view stays in the cleared state from OnShow.
        /// </summary>
        void UpdateData() {
            var cmd = GetCmd<Cmd>();
            if (cmd == null) {
                return;
            }

            Bean<FactionRoutineDungeonMan>.Instance.FetchFactionRankings(cmd.ChapterId);
        }

        #region Cmds
        public class Cmd : CmdBase {
            public Cmd(int chapterId) : base(CmdID.CmdFactionRoutineDungeonFactionRankings) {
                ChapterId = chapterId;
            }

            public int ChapterId { get; private set; }
        }
        #endregion

        #region Comparing
        class RankingDataComparer : Singleton<RankingDataComparer>, IComparer<DataRank> {
            public int Compare(DataRank x, DataRank y) {
                // The difference of values is cast to int, giving ascending order; for example, x
                // 30 and y 45 give -15.
                return (int)(x.value - y.value);
            }
        }
        #endregion
    }
}
