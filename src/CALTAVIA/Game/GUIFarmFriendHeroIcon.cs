/*
 * A list item that shows a hero icon built from a config id and star count. Because the item data
 * has no real hero, it makes a fake hero through HeroMan for display.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFarmFriendHeroIcon : UILayoutViewItem
    {
        public class ViewDataItem
        {
            public int heroCfgId;

            public int heroUpStar;
        }

        public UIUnifiedIcon heroIcon;

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            var data = d as ViewDataItem;
            if (data != null)
            {
                var heroConf = Config.Get<ConfHero>(data.heroCfgId);
                // If no ConfHero exists for the id, no icon is set and the item keeps whatever it
                // showed before.
                if (heroConf != null)
                {
                    var hero = Bean<HeroMan>.Instance.CreateFakeHero(data.heroCfgId, 0, 1, 0, data.heroUpStar, true);
                    heroIcon.Show(hero);
                }
            }
        }

        /// <summary>
        /// Opens the hero info dialog for the item's config id and star count; it does nothing when
        /// the item data is not a ViewDataItem.
        /// </summary>
        private void OnClick()
        {
            var data = this.data as ViewDataItem;
            if (data != null)
            {
                HeroTool.OpenHeroInfoDialog(data.heroCfgId, 1, data.heroUpStar);
            }
        }
    }
}
