/*
 * Fills the hero sub-info view from a ConfHero: alias, coloured name, initial stars and localised
 * description. OnInit passes initialisation on to the stars widget.
 */
using UnityEngine;
using CALTAVIA;
using Client;
using CALTAVIA.Unity;
using Metadata;

namespace CALTAVIA.Game
{
    public class GUIGetHeroSubInfo : GUIView
    {
        public UILabel aliasName;
        public UILabel heroName;
        public UIHeroStars stars;
        public UILabel desc;

        public void OnInit()
        {
            stars.OnInit();
        }

        public void SetHero(ConfHero hero)
        {
            aliasName.SetTextEx(hero.AliasName);
            heroName.SetTextEx(hero.NameWithColor);
            stars.SetStarsNew(hero.InitStar, false);
            desc.SetTextEx(Locale.L(hero.desc1));
        }
    }
}
