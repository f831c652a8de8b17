/*
 * Fills the award-icons part of a regulation panel: a title, falling back to a localized reward
 * title when none is given, and up to four bonus icons, each showing its bonus and count with a
 * tip enabled. The object's status is set to the shown count as text.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRegulationAwardIconsPart : UIRegulationPartBase
    {
        public UILabel                    titleLabel;
        public UIUnifiedIcon[]            uiIcons;

        public override RegulationPartType PartType
        {
            get { return RegulationPartType.AWARDICONS; }
        }

        //刷新
        public void OnRefresh(ConfBonus[] bonuses, string titleStr = "")
        {
            if (string.IsNullOrEmpty(titleStr))
                titleLabel.SetTextEx(Locale.L("ui.arena.top.reward"));
            else
                titleLabel.SetTextEx(titleStr);
            var icoCount = uiIcons.Length;
            var bonusCount = bonuses.Length;
            // At most four bonuses are shown. For example, six bonuses give a count of 4 and
            // status "4"; icons past the count, or whose bonus is null, are hidden.
            if (bonusCount > 4)
                bonusCount = 4;
            gameObject.SetStatus(bonusCount.ToString());

            for (int i = 0; i < icoCount; i++)
            {
                if (uiIcons[i] != null)
                {
                    if (i < bonusCount && bonuses[i] != null)
                    {
                        uiIcons[i].Show(bonuses[i]).SetCount(bonuses[i].bonus_count);
                        uiIcons[i].Params.ShowTip = true;
                        uiIcons[i].SetActiveEx(true);
                    }
                    else
                    {
                        uiIcons[i].SetActiveEx(false);
                    }
                }
            }
        }
    }
}
