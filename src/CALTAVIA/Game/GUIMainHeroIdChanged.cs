/*
 * Shows the main hero after a hero id change. OnShow makes the back button hide the window
 * registered under CmdHeroQualityUp, passes the command's old hero id to ShowBeforeIdChanged, and
 * then renders the current main hero's model and stars. OnHide destroys that model.
 */
using UnityEngine;
using System;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainHeroIdChanged : CALTAVIA.Unity.GUIWindow
    {
        public UILabel heroName;
        public GUIHeroModel heroModel;
        public UIHeroStars heroStars;
        public Collider btnBack;
        /// <summary>
        /// Groups the old, new and difference labels of one stat. Serializable lets the Unity
        /// inspector fill the nested labels of each instance below.
        /// </summary>
        [Serializable]
        public class UpLabels
        {
            public UILabel oldValue;
            public UILabel newValue;
            public UILabel diffValue;
        }
        public UpLabels qualityColor;

        public UpLabels qualification;
        public UpLabels attack;
        public UpLabels defence;
        public UpLabels hp;

        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            /// <summary>
            /// Registers under CmdHeroQualityUp, the same id the back button hides, so the close
            /// targets the window this command opened.
            /// </summary>
            public Cmd (int oldHeroId) : base(CmdID.CmdHeroQualityUp)
            {
                this.oldHeroId = oldHeroId;
            }
            public int oldHeroId;
        }
        protected override void OnInit()
        {
            base.OnInit();
        }
        
        protected override void OnShow()
        {
            base.OnShow();
            UIEventUtils.OnClick(btnBack, () =>
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroQualityUp);
            });
            ShowBeforeIdChanged(Command.oldHeroId);
            DataHero mainHero = Bean<HeroMan>.Instance.GetMain();
            heroModel.ShowHero(mainHero, true);
            heroStars.SetStarsNew(mainHero.Star);

        }
        
        protected override void OnHide()
        {
            if(heroModel != null) {
                heroModel.Destroy();
            }
        }
        
        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        private void ShowBeforeIdChanged(int oldHeroID)
        {
        }
    }
}
