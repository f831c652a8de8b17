/*
 * A list row that accepts either a ConfBonus or a ConfCost item and, after the base update, shows
 * that entry on bonusIcon; when bonusIcon is unassigned or destroyed, Unity's object truth test
 * skips the display.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIBonusListItem : UIListItem
    {
        public UIUnifiedIcon bonusIcon;
        public override bool IsRightItemForData(object d)
        {
            return d is ConfBonus || d is ConfCost;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            ConfBonus confBonus = d as ConfBonus;
            if (confBonus != null && bonusIcon)
            {
                bonusIcon.ShowEx(confBonus);
            }

            ConfCost cfgCost = d as ConfCost;
            if (cfgCost != null && bonusIcon)
            {
                bonusIcon.ShowEx(cfgCost);
            }
        }
    }
}
