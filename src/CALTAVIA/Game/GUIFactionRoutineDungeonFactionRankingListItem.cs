/*
 * Displays one DataRank as a ranking row: rank, name, value formatted as a server time, and badge.
 * When the bound item is not a DataRank, everything is blanked. The rank is shown as already set
 * on the object by the ranking window's Setup, not computed here.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIFactionRoutineDungeonFactionRankingListItem : UIListItem {
        [SerializeField]
        UILabel labelRanking;
        [SerializeField]
        UILabel labelName;
        [SerializeField]
        UILabel labelTime;
        [SerializeField]
        GUIFactionBadge badge;

        DataRank currentlyDisplaying;

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);

            currentlyDisplaying = d as DataRank;
            if (currentlyDisplaying == null) {
                Clear();
            }
            else {
                labelRanking.SetTextEx(currentlyDisplaying.rank);
                labelName.SetTextEx(currentlyDisplaying.name);
                var timeString = Bean<TimeMan>.Instance.ServerTime(currentlyDisplaying.value, FactionRoutineDungeonStrings.TimeRankingFormat);
                labelTime.SetTextEx(timeString);
                if (badge != null) {
                    badge.Setup((int)currentlyDisplaying.value2);
                }
            }
        }

        /// <summary>
        /// Resets the badge with 0, the same value the ranking window uses for an empty own row.
        /// </summary>
        void Clear() {
            labelRanking.SetTextEx(string.Empty);
            labelName.SetTextEx(string.Empty);
            labelTime.SetTextEx(string.Empty);
            if (badge != null) {
                badge.Setup(0);
            }
        }
    }
}
