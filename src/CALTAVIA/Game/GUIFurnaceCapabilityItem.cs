/*
 * A list item for one furnace capability config entry. It shows the localized name on both the
 * normal and the selected label. It sets the new-indicator from FurnaceMan when asked.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFurnaceCapabilityItem : UILayoutViewItem
    {
        public UILabel            title;
        public UILabel            selecttitle;
        public GameObject         newindicator;
        public GameObject         tutorialArea;
        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            var c = d as ConfFurnaceCapability;
            // Data of any other type leaves the labels as they were.
            if (c != null)
            {
                title.SetTextEx (Locale.L(c.name));
                selecttitle.SetTextEx (Locale.L(c.name));
            }
        }

        /// <summary>
        /// Reads the data the base item stored. OnItemDataUpdated does not call this, so callers
        /// must call it separately.
        /// </summary>
        public void RefreshNewIndicator()
        {
            var c = Data as ConfFurnaceCapability;
            if (c != null)
            {
                newindicator.SetActive (Bean<FurnaceMan>.Instance.NeedIndicator (c));
            }
        }
    }
}
