/*
 * Shows a star rating by activating the first starValue of exactly five star sprites and hiding
 * the rest. Any other array length changes no stars.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 最多5星
    /// </summary>
    public class GUITrialStarView : GUIView
    {
        public UISprite[] starFgs = null;

        /// <summary>
        /// 0表示任何星星都不显示出来
        /// </summary>
        public void UpdateStarShow(int starValue)
        {
            if (starFgs == null || starFgs.Length != 5)
            {
                Locale.L("GUITrialStarView.UpdateStarShow called but ui starFgs is invalid!");
                return;
            }

            // With starValue 3, stars 0 to 2 show and 3 and 4 hide; 0 or a negative value hides
            // all, and anything above 5 shows all. Null entries are skipped.
            for (int i = 0; i < 5; i++)
            {
                if (starFgs[i] == null)
                {
                    continue;
                }

                if (i < starValue)
                {
                    NGUITools.SetActive(starFgs[i].cachedGameObject, true);
                }
                else
                {
                    NGUITools.SetActive(starFgs[i].cachedGameObject, false);
                }
            }
        }
    }
}
