/*
 * Window shown at the start of a tournament season, presenting the player's current rank and its
 * stars. When the window is shown, ConfigRank reads the current and last-season ranks from
 * TournamentMan. With no current rank the window closes at once. The close and confirm buttons
 * both just close it.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITournamentNewSeason : GUIWindow
    {
        public UILabel descLabel;
        public Collider btnClose;
        public Collider btnConfirm;
        public UITransformStatus starStatus;
        public UISprite rankSprite;
        public UISprite[] starSprites;
        public UILabel rankNameLabel;

        protected override void OnInit()
        {
            base.OnInit();
            InitUIEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
            ConfigRank();
        }

        private void InitUIEvent()
        {
            UIEventUtils.OnClick(btnClose, () => Finish());
            UIEventUtils.OnClick(btnConfirm, () => Finish());
        }

        private void ConfigRank()
        {
            var curConfRank = Bean<TournamentMan>.Instance.GetCurrentRank();
            if (curConfRank == null)
            {
                Finish();
            }
            else
            {
                // The last-season line is shown only if a last-season rank exists; otherwise the
                // description is blank.
                var lastSeasonRank = Bean<TournamentMan>.Instance.GetLastSeasonRank();
                if (lastSeasonRank != null)
                {
                    descLabel.SetTextEx(Locale.L("ui.tournament.lastseason", Locale.L(lastSeasonRank.name), Locale.L(curConfRank.name)));
                }
                else
                {
                    descLabel.SetTextEx(string.Empty);
                }
                rankNameLabel.SetTextEx(Locale.L(curConfRank.name));
                rankSprite.SetSpriteEx(curConfRank.icon);
                // Ranks with stars set the star layout by max_star and light the first
                // GetCurrentStar sprites; 2 current stars with 5 sprites light sprites 0 and 1.
                if (curConfRank.max_star > 0)
                {
                    starStatus.SetStatus(curConfRank.max_star.ToString(), true);
                    for (int i = 0; i < starSprites.Length; i++)
                    {
                        starSprites[i].SetActiveEx(i < Bean<TournamentMan>.Instance.GetCurrentStar());
                    }
                }
                else
                {
                    // Star-less ranks switch the star layout to its "0" status and leave the star
                    // sprites as they are.
                    starStatus.SetStatus("0", true);
                }
            }
        }
    }
}
