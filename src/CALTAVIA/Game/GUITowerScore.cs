/*
 * Shows the tower score panel: current and best tower points, the player's tower rank, and that
 * rank's reward. Show first sets the two icons to tower money and money types. A nonzero rank
 * whose reward config has at least two entries then replaces those icons and sets their counts.
 * Rank 0 is treated as unranked and shows dashes.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUITowerScore : GUIView
    {
        public UIUnifiedIcon spiritIcon;
        public UIUnifiedIcon moneyIcon;
        public UILabel currScore;
        public UILabel maxScore;
        public UILabel spiritIconCount;
        public UILabel moneyIconCount;
        public UILabel rank;
        const string NoneStr = "--";
        /// <summary>
        /// Padded dash used for the count labels, unlike NoneStr used for the rank label.
        /// </summary>
        const string NoeStrWithBlank = "   --";
        public void Show()
        {
            var trialData = Singleton<DataRun>.Instance.trials;
            spiritIcon.Show(new ConfBonus()
            {
                bonus_type = EGoodsType.GOODS_TOWER_MONEY,
            });
            moneyIcon.Show(new ConfBonus()
            {
                bonus_type = EGoodsType.GOODS_MONEY
            });
            currScore.SetTextEx(Singleton<DataRun>.Instance.role.tower_point.ToString());
            maxScore.SetTextEx(trialData.towerPointMaxHistoricalRecord.ToString());
            var myRank = trialData.CurTowerRank;
            // Rank 0 means unranked: the count labels show padded dashes and the icons keep their
            // default goods types.
            if (myRank == 0)
            {
                rank.SetTextEx(NoneStr);
                spiritIconCount.SetTextEx(NoeStrWithBlank);
                moneyIconCount.SetTextEx(NoeStrWithBlank);
            }
            else
            {
                rank.SetTextEx(Locale.L("ui_trial_show_rank", myRank.ToString()));
                var rankReward = GetRankReward();
                // reward[0] fills the spirit slot and reward[1] the money slot. With fewer than
                // two entries a warning is logged, and the count labels keep whatever text they
                // had before.
                if (rankReward != null && rankReward.reward != null && rankReward.reward.Length >= 2)
                {
                    spiritIcon.Show(rankReward.reward[0]);
                    moneyIcon.Show(rankReward.reward[1]);
                    spiritIconCount.SetTextEx(rankReward.reward[0].bonus_count.ToString());
                    moneyIconCount.SetTextEx(rankReward.reward[1].bonus_count.ToString());
                }
                else
                {
                    LogMan.Warning(string.Format("rankReward, myTowerRank == {0}", trialData.CurTowerRank.ToString()));
                }
            }

        }

        /// <summary>
        /// Uses the same rank lookup as the ranking rows, keyed by the current tower rank.
        /// </summary>
        ConfTowerRankReward GetRankReward()
        {
            int myRank = Singleton<DataRun>.Instance.trials.CurTowerRank;
            return TowerTools.GetFitTowerRankRewardConfig(myRank);
        }
    }
}
