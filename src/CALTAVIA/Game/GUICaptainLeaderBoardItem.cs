/*
 * A leaderboard row for the captain ranking: it accepts only rank entries of the captain type and
 * fills the name, faction and prestige labels, using a localized placeholder when the name or
 * faction text is null or empty.
 */
using UnityEngine;
using Unique;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainLeaderBoardItem : GUICommonTopRankListItem
    {
        public UILabel nameLabel;
        public UILabel factionLabel;
        public UILabel prestigeLabel;

        protected override bool HookRightItemForData(DataRank d)
        {
            return d.rankingType == RankingType.RankingCaptain;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            if (dataRank.extraName.IsNullOrEmpty())
                factionLabel.SetTextEx(Locale.L("ui.rankinglist.none"));
            else
                factionLabel.SetTextEx(dataRank.extraName);

            if (dataRank.name.IsNullOrEmpty())
                nameLabel.SetTextEx(Locale.L("ui.rankinglist.none"));
            else
                nameLabel.SetTextEx(dataRank.name);

            // The ranking value is shown as the prestige figure with no formatting.
            prestigeLabel.SetTextEx(dataRank.value.ToString());
        }
    }

}
