/*
 * A tab view with a toggle and normal and highlighted labels for the quality name.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroLotteryIllustrateTab : GUIView
    {
        public UIToggle toggle;
        public UILabel label;
        public UILabel highlightLabel;
    }
}
