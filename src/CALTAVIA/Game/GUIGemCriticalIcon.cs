/*
 * Shows one gem as an icon with its first base attribute name and value and its suit name, or a
 * none label when it has no suit. SetData keeps the gem so that a click on the icon, wired in
 * OnInit, opens that gem's bag info.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIGemCriticalIcon : GUIView
    {
        public UIUnifiedIcon icon;
        public UILabel attr;
        public UILabel suitName;

        private DataItemGem data;

        public void SetData(DataItemGem gem)
        {
            string startAttr = string.Format("{0} {1}",  gem.GetBaseAttrName(0), gem.GetBaseAttrValueStr(0));

            attr.SetTextEx( startAttr);

            data = gem;
            icon.ShowEx(gem);
            // A suit id of 0 or less means no suit; if the suit lookup returns null, suitName
            // keeps whatever text it had before.
            if(gem.GemConf.suit_id > 0)
            {
                ConfItemGemSuit suitData = Config.Get<ConfItemGemSuit>(gem.GemConf.suit_id, true);
                if (suitData != null)
                {
                    suitName.SetTextEx(Locale.L("gem.suit.title", suitData.GetName()));
                }
            }
            else
            {
                suitName.SetTextEx(Locale.L("gem.suit.title", Locale.L("gem.suit.none")));
            }


        }

        public void OnInit()
        {
            icon.OnClickIcon += OnGemClicked;
        }

        public void OnGemClicked()
        {
            if (data != null)
            {
                GemTool.OpenGemInfoFromBag(data.uuid);
            }
        }
    }

}
