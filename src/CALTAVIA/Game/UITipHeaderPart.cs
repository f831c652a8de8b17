/*
 * Fills a tip's header with an icon chosen by the runtime type of data, plus name text, info text
 * and an optional lock marker. A string is taken as a sprite name and shown on the plain sprite,
 * with a background picked by isSkill. Each listed config type goes to the unified icon's matching
 * Show overload and hides the plain sprite. Null data hides both icon views. The labels and the
 * lock update on every call.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;

    public class UITipHeaderPart : UITipPartBase
    {
        /// <summary>
        /// Background sprites for string icons, chosen by isSkill.
        /// </summary>
        private const string STRING_ICON_NORMAL_BG = "atlas_general_common/common_checkbox_a02_background";
        private const string STRING_ICON_SKILL_BG = "atlas_town_common_shared/CreatePlayer_button_b03_normal";

        public UIUnifiedIcon icon;
        public UISprite string_icon;
        public UISprite string_icon_bg;
        public GameObject icon_lock;
        public UILabel nameLabel;
        public UILabel infoLabel;

        public override TipPartType PartType { get { return TipPartType.HEADER; } }

        public void OnRefresh(object data, string _name, string _info, bool showIconLock = false, bool isSkill = false)
        {
            // Data of a type not listed below leaves both icon views as they were, while the
            // labels and lock still update.
            if (data != null)
            {
                if (data is string)
                {
                    icon.SetActiveEx(false);
                    string_icon.SetActiveEx(true);
                    string_icon.SetSpriteEx(data as string);
                    // Only this branch sets the background sprite.
                    string_icon_bg.SetSpriteEx(isSkill ? STRING_ICON_SKILL_BG : STRING_ICON_NORMAL_BG);
                }
                else if (data is ConfHero)
                {
                    icon.SetActiveEx(true);
                    string_icon.SetActiveEx(false);
                    icon.Show(data as ConfHero);
                }
                else if (data is ConfItemEquipment)
                {
                    icon.SetActiveEx(true);
                    string_icon.SetActiveEx(false);
                    icon.Show(data as ConfItemEquipment);
                }
                else if (data is ConfItem)
                {
                    icon.SetActiveEx(true);
                    string_icon.SetActiveEx(false);
                    icon.Show(data as ConfItem);
                }
                else if (data is ConfTitle)
                {
                    icon.SetActiveEx(true);
                    string_icon.SetActiveEx(false);
                    icon.Show(data as ConfTitle);
                }
                else if (data is ConfGalleryItem)
                {
                    icon.SetActiveEx(true);
                    string_icon.SetActiveEx(false);
                    icon.Show(data as ConfGalleryItem);
                }
                else if (data is ConfCurrency)
                {
                    icon.SetActiveEx(true);
                    string_icon.SetActiveEx(false);
                    icon.Show(data as ConfCurrency);
                }
                else if (data is ConfFarmArea.ConfFarmAssistant)
                {
                    icon.SetActive(true);
                    string_icon.SetActiveEx(false);
                    icon.Show(data as ConfFarmArea.ConfFarmAssistant);
                }
            }
            else
            {
                icon.SetActiveEx(false);
                string_icon.SetActiveEx(false);
            }
            nameLabel.SetTextEx(_name);
            infoLabel.SetTextEx(_info);
            // showIconLock defaults to false, so the lock stays hidden unless the caller asks for
            // it.
            icon_lock.SetActiveEx(showIconLock);
        }
    }
}
