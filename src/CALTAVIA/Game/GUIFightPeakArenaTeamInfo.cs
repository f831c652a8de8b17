/*
 * Fills one team row of the peak arena board: its 1-based number, a win marker for status 0 or a
 * lose marker for status 1 (any other value shows neither), and hero icons for up to min(icon
 * count, `HeroNum`) slots. A null player gets only the number and markers, and a missing hero
 * leaves its icon as it was.
 */
using System.Collections.Generic;
using UnityEngine;
using Client;
using Client.Character;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIFightPeakArenaTeamInfo : MonoBehaviour
    {
        public UILabel lbIndex;
        public List<UIUnifiedIcon> icons;
        public GameObject spWin;
        public GameObject spLose;

        public void SetData(int index, Player player, int status)
        {
            lbIndex.SetTextEx(index);
            spWin.SetActiveEx(status == 0);
            spLose.SetActiveEx(status == 1);
            if (player == null) return;
            int max = FFMathf.Min(icons.Count, Player.HeroNum);
            for (int i = 0; i < max; ++i)
            {
                var hero = player.GetHero(i);
                if (hero != null) {
                    icons[i].ShowEx(hero.Skin, hero.Data);
                }
            }
        }
    }
}
