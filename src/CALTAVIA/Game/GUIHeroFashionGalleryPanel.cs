/*
 * The gallery tab panel, which lists every fashion suite. OnInit loads the suites and selects the
 * first. OnRefresh binds the list and scrolls it to the top, and OnHide unbinds it by passing
 * null.
 */
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GUIHeroFashionGalleryPanel : GUIView
    {

        public UIListView SuiteList;

        UILayoutViewDataProvider SuiteDataProvider_
            = new UILayoutViewSingleSelectableDataProvider();

        GUIHeroFashion Parent_;
        public void OnInit(GUIHeroFashion parent)
        {
            Parent_ = parent;
            SuiteDataProvider_.Set(Bean<HeroFashionMan>.Instance.AllSuites);
            SuiteDataProvider_.SetSelected(0, true);
        }

        void OnDestroy()
        {
            Parent_ = null;
            SuiteDataProvider_ = null;
        }

        public void OnShow()
        {

        }

        public void OnHide()
        {
            // Passing null detaches the data provider, so the list can be bound again on the next
            // refresh.
            SuiteList.SetData(null, true);
        }

        public void OnRefresh()
        {
            SuiteList.SetData(SuiteDataProvider_, true);
            SuiteList.ScrollTo(0);
        }
    }
}
