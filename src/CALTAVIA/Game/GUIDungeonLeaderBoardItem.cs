/*
 * Row for the dungeon star leaderboard: accepts only dungeon-star ranking data and fills name,
 * faction and star count from it.
 */
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game {
    public class GUIDungeonLeaderBoardItem : GUICommonTopRankListItem {
        public UILabel nameLabel;
        public UILabel factionLabel;
        public UILabel starNumLabel;

        protected override bool HookRightItemForData(DataRank d) {
            return d.rankingType == RankingType.RankingDungeonStar;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank) {
            // name and extraName fall back separately, so one label can show the localized
            // placeholder while the other shows text.
            if (!dataRank.name.IsNullOrEmpty()) nameLabel.SetTextEx(dataRank.name);
            else nameLabel.SetTextEx(Locale.L("ui.rankinglist.none"));

            if (!dataRank.extraName.IsNullOrEmpty()) factionLabel.SetTextEx(dataRank.extraName);
            else factionLabel.SetTextEx(Locale.L("ui.rankinglist.none"));
            starNumLabel.SetTextEx(dataRank.value);
        }
    }
}
