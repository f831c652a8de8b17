/*
 * Equipment icon that adds a strengthen level label and a switch to a default background on top of
 * UIIconCommon's display.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIIconEquipment : UIIconCommon
    {
        public UILabel strengthen_lv;
        public UISprite default_bg;
        /// <summary>
        /// Hides the base check and accepts both owned items and templates.
        /// </summary>
        public new static bool DataAccepted(object data)
        {
            return data is DataItemEquipment || data is ConfItemEquipment;
        }

        public void SetStrengthenLevel(string lv)
        {
            strengthen_lv.SetTextEx(lv);
        }

        /// <summary>
        /// The default background and the framed icon are shown in turn: turning one on turns the
        /// other off.
        /// </summary>
        public void SetDefaultBgVisible(bool visible)
        {
            default_bg.SetActiveEx(visible);
            icon_frame_bg.SetActiveEx(!visible);
            icon.SetActiveEx(!visible);
        }

        protected override void SetData(object data)
        {
            base.SetData(data);
            if (data is DataItemEquipment) {
                // Only an owned item has a strengthen level, formatted with LevelTemplate; a
                // template clears the label.
                SetStrengthenLevel(string.Format(StringConstants.LevelTemplate, ((DataItemEquipment)data).StrengthenLevel));
            } else {
                SetStrengthenLevel(string.Empty);
            }
        }
    }
}
