/*
 * Fills one row of the cross-server tournament leaderboard. The row shows the player's name with
 * their server name, a fight power line worded by season type, reward icons for the row's rank and
 * the player's tier text. Tournament and server lookups go through TournamentMan and EnterMan.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUITournamentLeaderBoardItem : GUICommonTopRankListItem
    {
        public UILabel nameLabel;
        public UILabel rankLabel;
        public UIUnifiedIcon[] awards;
        public UILabel fightpowerLabel;

        /// <summary>
        /// Accepts only rows of the cross-server tournament ranking type.
        /// </summary>
        protected override bool HookRightItemForData(DataRank d)
        {
            return d.rankingType == RankingType.RankingTournamentCrossServer;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            if (dataRank == null) return;
            if (dataRank.name.IsNullOrEmpty()) nameLabel.SetTextEx(Locale.L("ui.rankinglist.none"));
            else
            {
                // extraId is used as a server id. When no short server name is found, only the
                // plain name is shown.
                var serverName = Bean<EnterMan>.Instance.GetSimpleCrossServerName((int)dataRank.extraId);
                nameLabel.SetTextEx(string.IsNullOrEmpty(serverName) ? dataRank.name : Locale.L("ui.tournament.leaderboard.fullname", dataRank.name, serverName));
            }

            // Season types other than NORMAL and BO3 leave the fight power label unchanged.
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    fightpowerLabel.SetTextEx(Locale.L("ui.tournament.leaderborad.fightpower", dataRank.extraName));
                    break;
                case SeasonType.BO3:
                    fightpowerLabel.SetTextEx(Locale.L("ui.tournament.leaderborad.bo3.fightpower", dataRank.extraName));
                    break;
                default:
                    break;
            }

            var bonuses = Bean<TournamentMan>.Instance.GetTopRankingAward(dataRank.rank);
            // Shows one icon per reward and hides the rest. With 3 icons and 2 rewards, the third
            // icon is hidden, and a null reward list hides every icon.
            for (int i = 0; i < awards.Length; i++)
            {
                if (bonuses != null && i < bonuses.Length)
                {
                    awards[i].SetActiveEx(true);
                    awards[i].ShowEx(bonuses[i]);
                }
                else
                {
                    awards[i].SetActiveEx(false);
                }
            }

            // value1 is looked up as a tournament rank, and an unknown rank clears the label. A
            // tier with max_star 0 shows the value field, and any other tier shows value2.
            var level = Bean<TournamentMan>.Instance.GetConfTournamentRank((int)dataRank.value1);
            if (level == null)
            {
                rankLabel.SetTextEx(string.Empty);
            }
            else
            {
                if (level.max_star == 0)
                    rankLabel.SetTextEx(Locale.L("ui.tournament.leaderborad.legend", Locale.L(level.name), dataRank.value));
                else
                    rankLabel.SetTextEx(Locale.L("ui.tournament.leaderborad.ladder", Locale.L(level.name), dataRank.value2));
            }
        }
    }
}
