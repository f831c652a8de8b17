/*
 * Fills one cell of the captain list from a DataCaptain: the hero icon, the grade frame and frame
 * effect, the name and grade titles, the level, the troop and assist flags and a new-content
 * indicator. Owned captains show the got area, with a star count and a grade-count status taken
 * from CaptainMan.GetHugeGradeName, while unowned captains show a darkened ungot area. The colour
 * returned by that same call tints the frame sprite, so unowned captains keep the white default.
 */
using UnityEngine;
using Unique;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainListItem : UIListItem
    {
        public UILabel nameLabel;
        public UILabel gradeNameLabel;
        public GameObject ungotArea;
        public UISprite ungotSprite;
        public GameObject gotArea;
        public UISprite gotSprite;
        public UIUnifiedIcon icon;
        public UISprite frameSprite;
        public UILabel titleLabel;
        public GameObject expLabel;
        public GameObject indicator;
        public GameObject troopFlag;
        public GameObject assistFlag;
        public UILabel captainLevel;
        public GameObject[] frameEffects;
        public GameObject captainGradeStar;
        public GameObject[] captainStarFlags;

        private DataCaptain captain;

        /// <summary>
        /// Reports unobtained when no data has been bound yet.
        /// </summary>
        public CaptainStatus GetDataStatus(){
            return captain != null ? captain.CaptainStatus : CaptainStatus.CAPTAIN_UNOBTAINED;
        }

        public override bool IsRightItemForData(object d)
        {
            return (d is DataCaptain);
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            // This is a direct cast, so data of any other type throws; IsRightItemForData is what
            // limits this row to DataCaptain.
            captain = (DataCaptain)d;

            if (icon != null)
            {
                // The live hero is preferred; when Hero is null, the hero config is shown instead.
                DataHero hero = captain.Hero;
                if (hero != null)
                    icon.Show(hero);
                else
                    icon.Show(captain.HeroConf);

                icon.SetDarkenEx(captain.CaptainStatus == CaptainStatus.CAPTAIN_UNOBTAINED);
            }

            if (frameEffects != null)
            {
                // The effect index is treated as 1-based: index 2 turns on frameEffects[1], and 0
                // or less turns every effect off.
                int curIndex = CaptainTool.CaptainGradeEffectIndex(captain.grade);
                for (int i = 0, cnt = frameEffects.Length; i < cnt; ++i)
                {
                    frameEffects[i].SetActiveEx(i == curIndex - 1);
                }
            }


            nameLabel.SetTextEx(captain.HeroNameWithColor);
            gradeNameLabel.SetTextEx(CaptainTool.CaptainGradeTitle(captain.grade));
            // White is the default; only the obtained branch overwrites it, through
            // GetHugeGradeName.
            FFVector3 huge_color = new FFVector3(1f, 1f, 1f);
            if (captain.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED)
            {
                gotArea.SetActiveEx(true);
                ungotSprite.SetDarkenEx(false);
                ungotArea.SetActiveEx(false);
                // The out parameters always overwrite these starting values.
                int star = 1, sameCount = 1;
                string hugeGradeName = Bean<CaptainMan>.Instance.GetHugeGradeName(captain.grade, out huge_color, out sameCount, out star);
                UIStatus.SetStatus(captainGradeStar, sameCount.ToString());
                if (captainStarFlags != null)
                {
                    for (int i = 0, cnt = captainStarFlags.Length; i < cnt; ++i)
                    {
                        // Star flags are lit from the first one up to the star count, e.g. star 3
                        // lights flags 0 to 2.
                        captainStarFlags[i].SetActiveEx(i < star);
                    }
                }
            } else {
                gotArea.SetActiveEx(false);
                ungotArea.SetActiveEx(true);
                ungotSprite.SetDarkenEx(true);
            }

            string iconName = CaptainTool.CaptainGradeIcon(captain.grade);
            // A grade with no frame icon hides the frame entirely.
            if (string.IsNullOrEmpty(iconName))
            {
                frameSprite.SetActiveEx(false);
            }
            else
            {
                frameSprite.SetActiveEx(true);
                frameSprite.SetSpriteEx(iconName);
                frameSprite.SetColorEx(new Color(huge_color.x, huge_color.y, huge_color.z, 1));
            }

            troopFlag.SetActiveEx(Bean<HeroMan>.Instance.IsInTroopByCfgId(captain.CaptainId));
            assistFlag.SetActiveEx(Bean<HeroMan>.Instance.IsInAssistsByCfgId(captain.CaptainId));
            // expLabel shows the raw level, while captainLevel below shows the display level from
            // CaptainTool with the level prefix.
            expLabel.SetTextEx(captain.level);
            titleLabel.SetTextEx(CaptainTool.CaptainGradeTitle(captain.grade));
            indicator.SetActiveEx(captain.NumOfNewIndicator() > 0);
            captainLevel.SetTextEx(StringConstants.Level + CaptainTool.GetCaptainShowLevel(captain));
        }
    }
}
