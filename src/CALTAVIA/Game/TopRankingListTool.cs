/*
 * Opens ranking-list pages. Tower and arena rankings use the inner list window, built from a
 * ranking command id, a player-info command id and an int array. Every other method first sets the
 * ranking manager's CurRankingType and then opens the shared ranking window, so the window is
 * opened with the type already chosen.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public static class TopRankingListTool
    {
        public static void GoRankingListTower()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIInnerTopRankingList.Cmd(CmdID.CmdTowerRank, CmdID.CmdTowerSimplePlayerInfo, new int[] { 4 }));
        }

        public static void GoRankingNormal()
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = RankingType.RankingPower;
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }

        public static void GoRankingListCrossServerBattleAsync()
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = RankingType.RankingCrossServerBattleAsync;
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }

        public static void GoRankingListCrystalTransport()
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = RankingType.RankingCrystalTransport;
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }

        public static void GoRankingListArena()
        {
            // The arena ranking uses the arena rank and arena player-info commands rather than the
            // shared window.
            Bean<UIMan>.Instance.NavigateShow(new GUIInnerTopRankingList.Cmd(CmdID.CmdArenaRank, CmdID.CmdArenaSimplePlayerInfo, new int[] { 1 }));
        }

        public static void GoTheFirstRankingList()
        {
            // Takes the first sub-item of the first configured ranking item, so the config must
            // hold at least one of each or the indexing throws.
            Bean<TopRankingListMan>.Instance.CurRankingType = Config.rankinglist.rankingListItems[0].subItems[0];
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }

        public static void GoRankingListFactionWar()
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = RankingType.RankingFactionWarPlayerTodayScore;
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }

        public static void GoRankingFactionBoss()
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = RankingType.RankingFactionBoss;
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }

        public static void GoRankingListHeroTrial()
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = RankingType.RankingHeroTrial;
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }

        public static void GoRankingListStock()
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = RankingType.RankingStock;
            Bean<UIMan>.Instance.NavigateShow(new GUITopRankingList.Cmd());
        }
    }
}
