/*
 * Holds the close button, tab toggles, tab effects and list references, with no behaviour of its
 * own.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    using UnityEngine;

    public class GUILotteryIllustrate : GUIWindow
    {
        public GameObject btnClose;
        public UIToggle[] btnTabs;
        public GameObject[] toggleEffects;
        public UIList list;
    }
}
