/*
 * Fills the level-up panel with the old level, the new level and the total fight power, and hides
 * the fight-power label when that value is 0.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUILevelUp : CALTAVIA.Unity.GUIView
    {
        public UILabel valLevelOld;
        public UILabel valLevelNew;
        public UILabel valFightPower;

        public void SetData(int oldLv, int newLv, int getTotalFightPower)
        {
            valLevelOld.SetTextEx(oldLv);
            valLevelNew.SetTextEx(newLv);
            valFightPower.SetTextEx(getTotalFightPower);
            valFightPower.SetActiveEx(0 != getTotalFightPower);
        }
    }
}
