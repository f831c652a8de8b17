/*
 * Panel showing the player's current rank, stars or credit score, rank level and season ranking
 * rewards. ConfigRank reads everything from TournamentMan and does nothing when there is no
 * current rank.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITournamentRankView : GUIView
    {
        public UITransformStatus starStatus;
        public UISprite rankSprite;
        public UISprite[] starSprites; 
        public UILabel scoreLabel;
        public UILabel rankNameLabel;
        public UITransformStatus rankLevelStatus;
        public TweenPosition tween;
        public Collider showRegulation;
        public UIUnifiedIcon[] seasonRewards;
        public UILabel seasonRewardsDesc;
        public GameObject seasonRewardGo;

        public void ConfigRank()
        {
            var conf = Bean<TournamentMan>.Instance.GetCurrentRank();
            if (conf == null)
                return;
            rankNameLabel.SetTextEx(Locale.L(conf.name));
            rankSprite.SetSpriteEx(conf.icon);
            // Ranks with stars light the first GetCurrentStar star sprites; star-less ranks show
            // the credit score instead, and the star sprites are left untouched.
            if (conf.max_star > 0)
            {
                starStatus.SetStatus(conf.max_star.ToString(), true);
                for (int i = 0; i < starSprites.Length; i++)
                {
                    starSprites[i].SetActiveEx(i < Bean<TournamentMan>.Instance.GetCurrentStar());
                }
            }
            else
            {
                starStatus.SetStatus("0", true);
                scoreLabel.SetTextEx(Bean<TournamentMan>.Instance.GetCurrentCredit().ToString());
            }
            rankLevelStatus.SetStatus(conf.icon_level.ToString(), true);
            // Season rewards show only while the season is open and the player has a positive
            // ranking.
            if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen() && Bean<TournamentMan>.Instance.GetRanking() > 0)
            {
                var rankingRewards = Bean<TournamentMan>.Instance.GetRankingRewards();
                // If either reward array is null the icons keep their previous state, but the
                // description and group are still shown.
                if (seasonRewards != null && rankingRewards != null)
                {
                    // Reward slots beyond the ranking reward count are hidden.
                    for (int i = 0; i < seasonRewards.Length; ++i)
                    {
                        if (i < rankingRewards.Length)
                        {
                            seasonRewards[i].SetActiveEx(true);
                            seasonRewards[i].ShowEx(rankingRewards[i]);
                        }
                        else
                        {
                            seasonRewards[i].SetActiveEx(false);
                        }
                    }
                }
                seasonRewardsDesc.SetTextEx(Locale.L("ui.tournament.season.rank.self", Bean<TournamentMan>.Instance.GetRanking()));
                seasonRewardGo.SetActiveEx(true);
            }
            else
            {
                seasonRewardGo.SetActiveEx(false);
            }
        }
    }
}
