/*
 * A list item for one language. It shows the localized name from the key ui.language.{name}.name,
 * for example ui.language.en.name for a language named en. On click, it closes the selector when
 * that language is already the locale, and otherwise asks LangSelector to switch the game locale.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA
{
    public class GUILanguageSelectorItem : UILayoutViewItem
    {
        public UILabel languageTitle;

        private GUILanguageSelector.LanguageSelectData _data;

        protected override void OnItemDataUpdated(int i, object d)
        {
            _data = d as GUILanguageSelector.LanguageSelectData;
            if (_data != null)
            {
                languageTitle.SetTextEx(Locale.L(string.Format("ui.language.{0}.name", _data.conf.name)));
            }
        }

        protected override void OnItemClick()
        {
            Global.Assert(_data != null);
            LogMan.Info("OnItemClick {0}", _data.conf.name);
            if (AppConfig.path_context.locale.Equals(_data.conf.name))
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdLanguageSelect, null, false);
            }
            else
                LangSelector.Instance.ChangeGameLocale(_data.conf.name);
        }
    }
}
