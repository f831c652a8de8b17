/*
 * Holds references to a raffle section's background, icon and effect objects.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIRaffleSection : GUIView
    {
        // GUI variables
        public UISprite backgroundSprite; // 背景
        public UISprite icon; // 祭天神器或天神碎片的icon

        public GameObject[] effect; // 0是背景星星闪烁，1是星星向外飞
    }

}
