/*
 * Background scene for top tournament battles that preloads its bundles and picks the background
 * texture by zone.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class TopTournamentBattleScene : UIBackgroundScene
    {
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            PreloadBeforeShow(operations, UISceneModelSituation.TopTournament, 1f);
        }

        public static void LoadScene(GUIWindow window, int zoneId)
        {
            LoadScene(window);
            // Zones are numbered from 1 and textures from 0, so zone 1 selects texture 0.
            GUIUniversalBackground.ChangeTexture(zoneId - 1);
        }
    }
}
