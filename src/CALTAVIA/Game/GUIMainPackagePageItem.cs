/*
 * One tab of the bag's page list. It shows a page's localized name, plus a hint when the page's
 * indicator is lit. A click writes its row index as the page index into the bag window's Cmd.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainPackagePageItem : UILayoutViewItem
    {
        public UnityEngine.Collider btn;
        public UnityEngine.GameObject hint;
        public UIToggle toggle;
        public UILabel btnName;
        public UILabel btnMaskName;
        private ConfBagShow.PageInfo info;
        private int pageIndex;

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            // The row index is the page index, since the bag window passes page_infos in order.
            pageIndex = i;
            info = d as ConfBagShow.PageInfo;
            if (info == null) return;
            btnName.SetTextEx(Locale.L(info.page_name));
            SetIndicator();
        }

        protected override void OnItemClick()
        {
            Bean<UIMan>.Instance.UpdateCmd<GUIMainPackage.Cmd>(cmd => cmd.ChangePageIndex(pageIndex));
        }

        protected override void OnItemSelect(bool select, bool init)
        {
            base.OnItemSelect(select, init);
            btnMaskName.SetTextEx(Locale.L(info.page_name));
        }

        private void SetIndicator()
        {
            hint.SetActiveEx(ItemTool.GetPageInfoBagShowIndicator(info));
        }
    }
}
