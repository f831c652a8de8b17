/*
 * Maps bonuses to a fixed row of icon slots by index. Slot i shows bonus i and its count when both
 * exist and is hidden otherwise, so bonuses beyond the slot count are not shown.
 */
namespace CALTAVIA.Game
{
    using System;
    using System.Linq;
    using UnityEngine;
    using CALTAVIA.Unity;

    public class UITipIconsPart : UITipPartBase
    {
        public UIUnifiedIcon[] uiIcons;

        public override TipPartType PartType { get { return TipPartType.ICONS; } }

        public void OnRefresh(ConfBonus[] bonuses)
        {
            var max1 = uiIcons.Length;
            var max2 = bonuses.Length;
            for (var i = 0; i < max1; ++i)
            {
                // Null slots are skipped and keep their current state.
                if (uiIcons[i] != null)
                {
                    // For example, 4 slots and 2 bonuses show slots 0 and 1 and hide slots 2 and
                    // 3, and a null bonus entry also hides its slot.
                    if (i < max2 && bonuses[i] != null)
                    {
                        uiIcons[i].Show(bonuses[i]);
                        uiIcons[i].SetText(UIUnifiedIcon.LabelUsage.Count, bonuses[i].bonus_count.ToStringEx());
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
