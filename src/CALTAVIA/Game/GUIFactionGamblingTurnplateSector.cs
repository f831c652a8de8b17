/*
 * Shows one wheel sector's award for a given packet quality, picking the per-quality entry by
 * 1-based index, e.g. quality 2 reads element 1.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingTurnplateSector : GUIView
    {
        public UISprite spriteBg;
        public UIUnifiedIcon iconAward;

        public void RefreshData(ConfFactionGamblingAwardWeighting data, int quality)
        {
            // Bonus awards show an item icon with a tooltip and a normal count; any other type
            // shows the gambling bonus as a percentage without a tooltip.
            if (data.award_type == FactionGamblingAwardType.Bonus)
            {
                // A quality above the array length leaves the icon as it was.
                if (quality <= data.award_bonus.Length)
                {
                    ConfBonus awardBonus = data.award_bonus[quality - 1];
                    this.iconAward.Params.ShowTip = true;
                    this.iconAward.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Normal;
                    this.iconAward.ShowEx(awardBonus);
                }
            }
            else
            {
                if (quality <= data.award_gambling_bonus.Length)
                {
                    ConfFactionGamblingBonus awardBonus = data.award_gambling_bonus[quality - 1];
                    this.iconAward.Params.ShowTip = false;
                    this.iconAward.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Percentage;
                    this.iconAward.Show(awardBonus).SetCount((long)awardBonus.awardPercent);
                }
            }
        }
    }
}
