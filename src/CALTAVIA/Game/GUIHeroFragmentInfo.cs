using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Dialog for one kind of hero fragment: the fragment, how many the player holds against the
    /// count a hero takes, and in two tabs the ways to obtain it and the hero it makes.
    /// </summary>
    public class GUIHeroFragmentInfo : GUIWindow
    {
        /// <summary>
        /// The tab to open on, as the bag passes it: the obtain ways for fragments the player
        /// wants more of, the details for fragments held.
        /// </summary>
        public enum State
        {
            UnOwned = 0,
            Owned = 1,
        }

        public class Cmd : CmdBase
        {
            public ICmdAction<GUIHeroFragmentInfo> action;

            public Cmd() : base(CmdID.CmdHeroFragmentInfo)
            {
            }
        }

        /// <summary>
        /// A fragment stack from the bag.
        /// </summary>
        public class CmdActionOpen : ICmdAction<GUIHeroFragmentInfo>
        {
            public DataItemHeroFragment Fragment;
            public int TabIndex;

            public void OnRefresh(GUIHeroFragmentInfo win)
            {
                win.Show(new HeroFragmentInfoModel { Fragment = Fragment, TabIndex = TabIndex });
            }
        }

        /// <summary>
        /// A fragment kind by config ID, held or not.
        /// </summary>
        public class CmdActionOpenById : ICmdAction<GUIHeroFragmentInfo>
        {
            public int FragmentId;
            public int TabIndex;

            public void OnRefresh(GUIHeroFragmentInfo win)
            {
                win.Show(new HeroFragmentInfoModel { FragmentId = FragmentId, TabIndex = TabIndex });
            }
        }

        public UIUnifiedIcon fragmentIcon;
        public UILabel fragmentName;
        public UILabel fragmentCount;
        /// <summary>
        /// One toggle and one panel per tab, in State order.
        /// </summary>
        public UIToggle[] tabs;
        public GameObject[] tabPanels;
        public GUIHeroObtainWayPanel obtainWay;
        public GUIHeroDetailInfoPane heroDetail;
        public Collider btnClose;

        protected override void OnInit()
        {
            base.OnInit();
            if (btnClose != null) btnClose.OnClick(OnClickLockBack);
            for (int i = 0; i < tabs.Length; i++)
            {
                int tab = i;
                tabs[i].OnClick(() => SelectTab(tab));
            }
            obtainWay.SetParentCmdId(CmdID.CmdHeroFragmentInfo);
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.action != null)
            {
                cmd.action.OnRefresh(this);
            }
        }

        void Show(HeroFragmentInfoModel model)
        {
            // The ID comes from the fragment when the model names none.
            int id = model.FragmentId != 0 ? model.FragmentId : (model.Fragment != null ? model.Fragment.id : 0);
            var conf = Config.Get<ConfItemHeroFragment>(id, false);
            if (conf == null)
            {
                return;
            }

            fragmentIcon.ShowEx(conf);
            fragmentName.SetTextEx(conf.NameWithColor);
            int held = Bean<ItemMan>.Instance.GetItemCountByID(id);
            fragmentCount.SetTextEx(string.Format("{0}/{1}", held, conf.req_fragment_count_to_convert));

            if (model.Fragment != null)
            {
                obtainWay.SetObtainWay(model.Fragment);
            }
            else
            {
                obtainWay.SetObtainWay(conf);
            }

            var confHero = Config.Get<ConfHero>(conf.hero_id, false);
            if (confHero != null)
            {
                var hero = Bean<HeroMan>.Instance.GetHeroByCfgId(conf.hero_id)
                    ?? new DataHero(conf.hero_id, 0, confHero.init_level, 0, 0, 0);
                heroDetail.RefreshHeroInfo(hero, false);
                heroDetail.subInfo.ShowAsHeroInfoSimple();
            }
            SelectTab(model.TabIndex);
        }

        void SelectTab(int tab)
        {
            if (tab < 0 || tab >= tabPanels.Length)
            {
                tab = (int)State.Owned;
            }
            for (int i = 0; i < tabPanels.Length; i++)
            {
                tabPanels[i].SetActiveEx(i == tab);
            }
            if (tab < tabs.Length)
            {
                tabs[tab].value = true;
            }
            if (tab == (int)State.UnOwned)
            {
                obtainWay.ScrollToTop();
            }
        }
    }
}
