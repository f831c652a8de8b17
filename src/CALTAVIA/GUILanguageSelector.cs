/*
 * A window that lists every configured language for selection. Each time it shows, it rebuilds the
 * candidate list from Config.languages and marks the entry whose name equals the current locale.
 * It then hands the list and that index to a single-select provider for the list view. selectIndex
 * stays -1 when no language matches.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class GUILanguageSelector : GUIWindow
    {
        public class CmdLanguageSelector : CmdBase
        {
            public CmdLanguageSelector(CmdID id) : base(id)
            {
            }
        }

        /// <summary>
        /// 语言选择ListView
        /// </summary>
        public UIListView languageList;

        public class LanguageSelectData
        {
            public ConfLanguage conf;
            public bool isSelect;
        }

        private readonly List<LanguageSelectData> languageCandidates = new List<LanguageSelectData>();

        private UILayoutViewSingleSelectableDataProvider languageProvider;

        protected override void OnShow()
        {
            // The list is cleared first so that repeated shows do not append duplicates.
            languageCandidates.Clear();
            int selectIndex = -1;
            var it = CALTAVIA.Config.languages.Values.GetEnumerator();
            // index counts added entries, so it matches each candidate's position in
            // languageCandidates.
            int index = 0;
            while (it.MoveNext())
            {
                languageCandidates.Add(new LanguageSelectData
                {
                    conf = it.Current,
                    isSelect = AppConfig.path_context.locale == it.Current.name
                });
                if (languageCandidates[index].isSelect)
                    selectIndex = index;
                index++;
            }
            LogMan.Info("selectIndex {0}", selectIndex);
            languageProvider = new UILayoutViewSingleSelectableDataProvider(languageCandidates, selectIndex);
            languageList.SetData(languageProvider, true, true);
        }
    }
}
