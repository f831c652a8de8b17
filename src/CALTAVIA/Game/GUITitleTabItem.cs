/*
 * List cell for one title tab. It shows the tab's localized name and icon, marks the tab selected
 * when it matches the tab id stored on TitleMan, and sets the new-item count when that tab needs a
 * hint.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUITitleTabItem : UIListItem
    {
        public UILabel tabNameLabel;
        public UISprite tabIcon;
        public UINewIndicator indicator;
        public GameObject selectedFlag;

        public override bool IsRightItemForData(object d)
        {
            return d is ConfTitleTab;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            bool bSelected = false;
            int hintNum = 0;
            var item = d as ConfTitleTab;
            if (item != null)
            {
                tabNameLabel.SetLocalTextEx(item.name);
                tabIcon.SetSpriteEx(item.icon_path);

                // When the stored tab id is 0, tab 1 is selected instead.
                bSelected = item.id == Bean<TitleMan>.Instance.BackTitleUITabId ||
                            (item.id == 1 && Bean<TitleMan>.Instance.BackTitleUITabId == 0);
                hintNum = Bean<TitleMan>.Instance.TabNeedShowHint(item.id)
                    ? Bean<TitleMan>.Instance.NumOfTitleTabNewIndicator(item.id)
                    : 0;
            }
            // Data that is not a ConfTitleTab keeps both defaults, which clears the flag and sets
            // the count to zero.
            selectedFlag.SetActiveEx(bSelected);
            indicator.SetNumEx(hintNum);
        }
    }
}
