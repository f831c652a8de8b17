/*
 * Gem level-up window holding a list of candidate gems and labels for name and level.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIItemGemLevelup : GUIWindow
    {
        public UIList optionalGems;
        public UILabel gemName;
        public UILabel gemLevel;
    }
}
