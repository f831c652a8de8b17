/*
 * A list cell for one rare hero, built from a hero id and grade. It shows the hero model without
 * selection action or sound, then sets the coloured name and the star status from the hero
 * config's InitQuality.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    using UnityEngine;

    public class GUIHeroLotteryRareHero : UIListItem
    {
        public class Data
        {
            public int heroId;
            public int grade;
        }   

        public UILabel heroName;
        public UITransformStatus stars;
        public GUIHeroModel model;

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            // Data of any other type leaves the cell unchanged.
            Data data = (d as Data);

            if(data != null)
            {
                model.PlaySelectionAction = false;
                model.PlaySelectionSound = false;
                model.ShowHero(data.heroId, data.grade, true);

                ConfHero conf = Config.Get<ConfHero>(data.heroId, true);
                // If the config is missing, the model is still shown, but the name and stars keep
                // their previous values.
                if(conf != null)
                {
                    heroName.SetTextEx(conf.NameWithColor);
                    stars.SetStatus(conf.InitQuality.ToString(), true);
                }
            }
        }
    }
}
