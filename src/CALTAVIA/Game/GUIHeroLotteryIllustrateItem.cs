/*
 * A list cell for one hero config. It shows the hero icon, marks the hero as rare when
 * InitQualification reaches the configured rare threshold, and opens the hero info dialog when
 * clicked.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    using UnityEngine;

    public class GUIHeroLotteryIllustrateItem : UIListItem
    {
        public UIUnifiedIcon heroIcon;
        public GameObject rareGameObject;
        /// <summary>
        /// Null until the first data update, so a click before then does nothing.
        /// </summary>
        ConfHero conf;

        protected override void OnStart()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            gameObject.OnClick(OnClickShowHeroInfo);
        }

        void OnClickShowHeroInfo()
        {
            if (conf != null)
                HeroTool.OpenHeroInfoDialog(conf.id, 1, 0);
        }

        public override bool IsRightItemForData(object d)
        {
            return d is ConfHero;
        }

        public override void OnItemDataUpdated(int i , object d)
        {
            base.OnItemDataUpdated(i, d);
            // The cast assumes IsRightItemForData has already routed only ConfHero data to this
            // cell.
            conf = (ConfHero)d;

            heroIcon.ShowEx(conf);
            rareGameObject.SetActiveEx(conf.InitQualification >= Config.herolotteryconst.rare_qualification);
        }
    }
}
