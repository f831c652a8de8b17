/*
 * Fills a list with the ways to obtain a hero. The hero can come from a hero fragment, a fragment
 * config, a hero's data or a hero config, and every path ends in SetObtainWayImpl with a hero
 * config. A missing hero or a hero with no obtain-way ids clears the list and shows the empty
 * marker. Otherwise HeroMan's sibling ItemMan builds the entries, tagged with the parent command
 * id (or CmdHeroInfoDialog when none was set).
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroObtainWayPanel : GUIView
    {
        public GameObject empty;
        public UIList list;

        /// <summary>
        /// Stays CmdNone until SetParentCmdId is called, and CmdNone maps to CmdHeroInfoDialog when
        /// entries are built.
        /// </summary>
        private CmdID parentCmdId = CmdID.CmdNone;

        public void SetParentCmdId(CmdID id)
        {
            parentCmdId = id;
        }

        public void SetObtainWay(DataItemHeroFragment fragment)
        {
            // Unlike the other overloads, a null fragment or fragment config returns without
            // clearing the list or showing the empty marker.
            if (fragment == null || fragment.ConfFragment == null)
            {
                return;
            }

            SetObtainWay(fragment.ConfFragment);
        }

        public void SetObtainWay(ConfItemHeroFragment conf)
        {
            if (conf == null)
            {
                list.SetData(null);
                empty.SetActiveEx(true);
                return ;
            }

            ConfHero heroConf = Config.Get<ConfHero>(conf.hero_id, true);
            SetObtainWayImpl(heroConf);
        }

        public void SetObtainWay(DataHero hero)
        {
            if (hero == null)
            {
                list.SetData(null);
                empty.SetActiveEx(true);
                return ;
            }

            SetObtainWayImpl(hero.Conf);
        }

        public void SetObtainWay(ConfHero hero)
        {
            SetObtainWayImpl(hero);
        }

        private void SetObtainWayImpl(ConfHero confHero)
        {
            if (confHero == null || confHero.obtain_way_ids == null || confHero.obtain_way_ids.Length == 0)
            {
                list.SetData(null);
                empty.SetActiveEx(true);
                return; 
            }

            empty.SetActiveEx(false);
            var objects = Bean<ItemMan>.Instance.GetObtainWays(confHero, parentCmdId == CmdID.CmdNone ? CmdID.CmdHeroInfoDialog : parentCmdId);
            list.SetData(new ListProvider(objects));
        }

        public void ScrollToTop()
        {
            list.ResetPosition();
        }
    }
}
