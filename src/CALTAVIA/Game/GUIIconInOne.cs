/*
 * Wraps a unified icon that can show any item config with its colored name and optional tips. The
 * gem overload shows the gem's config, then puts a level caption into usage text slot 0.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIIconInOne : GUIView
    {

        public UIUnifiedIcon icon;

        public void Show(DataItemGem gem,bool enableTips)
        {
            if(gem!=null)
            {
                Show(gem.Conf, enableTips);
                icon.SetCustomUsageText(0, StringConstants.Level + gem.Level);
            }
        }
        /// <summary>
        /// 公共接口，只需要实际的ConfItem
        /// </summary>
        public void Show(ConfItem item, bool enableTips)
        {
            if (item !=null)
            {
                icon.Params.ShowTip = enableTips;
                icon.SetName(item.NameWithColor);
                icon.Show(item);
            }
        }

        public void SetIconOnly(bool only)
        {
            icon.Params.OnlyMain = only;
        }
    }
}
