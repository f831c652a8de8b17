/*
 * Ranking row for the top arena list. field2 gets the name, field3 gets value1, and field4 gets
 * the rank description looked up from value cast to int.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITopArenaRankingListItem : GUICommonTopRankListItem
    {
        public UILabel field3;
        public UILabel field4;

        protected override bool HookRightItemForData(DataRank d)
        {
            return d.rankingType == RankingType.RankingTopArena;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            field2.SetTextEx(dataRank.name);
            field3.SetTextEx(dataRank.value1);
            field4.SetTextEx(Bean<TopArenaMan>.Instance.GetDisplayMltryRankDesc((int)dataRank.value));
        }
    }
}
