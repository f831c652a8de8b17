/*
 * A leaderboard row for crystal transport rankings: it accepts only that ranking type, shows the
 * entry's name and value, and fills its bonus icons from the rewards for its rank.
 */
using CALTAVIA.Unity;
using Metadata;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportLeaderBoardItem : GUICommonTopRankListItem
    {
        public UILabel factionLabel;
        public UILabel scoreLabel;
        public UIUnifiedIcon[] uiIcons;

        protected override bool HookRightItemForData( DataRank d)
        {
            return d.rankingType == RankingType.RankingCrystalTransport;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            factionLabel.SetTextEx(dataRank.name);
            scoreLabel.SetTextEx(dataRank.value);

            ConfBonus[] bonuses = Bean<CrystalTransportMan>.Instance.GetBonusesByRank(dataRank.rank);
            // Null icon slots are skipped, and icons beyond the bonus count, or all of them when
            // bonuses is null, are hidden. For example, three icons and two bonuses show icons 0
            // and 1 and hide icon 2.
            for (int i = 0; i < uiIcons.Length; i++)
            {
                if (uiIcons[i] == null)
                    continue;
                if (bonuses == null||i>=bonuses.Length)
                {
                    uiIcons[i].SetActiveEx(false);
                    continue;
                }
                
                uiIcons[i].SetActiveEx(true);
                // The count mode is set before Show, so that the count from SetCount is displayed
                // in that mode.
                uiIcons[i].Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.xCount;
                uiIcons[i].Show(bonuses[i])
                    .SetCount(bonuses[i].bonus_count, UIUnifiedIcon.Kth._1);
            }
        }
    }
}
