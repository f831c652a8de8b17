/*
 * Renders tower ranking rows. The row accepts only tower ranking data and shows the entry's name
 * and value. It then fills its award icons from the reward config that matches the row's rank.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUITowerRankItem : GUICommonTopRankListItem
    {
        public UILabel field3;
        public UIUnifiedIcon[] awards;
        protected override bool HookRightItemForData(DataRank d)
        {
            return d.rankingType == RankingType.RankingTower;
        }
        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            field2.SetTextEx(dataRank.name);
            field3.SetTextEx(dataRank.value.ToString());
            // Hides every icon first, so a reused row keeps no icons from an earlier rank and
            // shows none when no config matches.
            for (int i = 0; i < awards.Length; i++)
            {
                awards[i].SetActiveEx(false);
            }
            var reward = TowerTools.GetFitTowerRankRewardConfig(dataRank.rank);
            if (reward != null)
            {
                // Fills only as many icons as both the slots and the rewards allow; extra icons
                // stay hidden when rows are reused.
                for (int i = 0; i < awards.Length && i < reward.reward.Length; i++)
                {
                    awards[i].SetActiveEx(true);
                    awards[i].ShowEx(reward.reward[i]);
                }
            }
        }
    }
}
