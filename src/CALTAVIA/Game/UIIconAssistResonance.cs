/*
 * Shows a hero's icon with its level as the count, or clears the icon when no hero is given.
 */
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIIconAssistResonance : GUIView
    {
        public UIUnifiedIcon icon;

        public void SetHero(DataHero h)
        {
            if (h != null)
            {
                icon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
                icon.Show(h).SetCount(h.level);
            }
            else
            {
                icon.Clear();
            }
        }
    }
}
