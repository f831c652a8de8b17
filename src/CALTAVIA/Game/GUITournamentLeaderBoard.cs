/*
 * Tournament leaderboard window that reuses the inner top ranking list without changes.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITournamentLeaderBoard : GUIInnerTopRankingList
    {
    }
}
