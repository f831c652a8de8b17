using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Dialog with one hero (or one fashion) in two tabs: how to obtain it, and its details. The
    /// openers name the tab by index: 0 for the obtain ways (a hero not owned), 1 for the details.
    /// </summary>
    public class GUIHeroInfoDialog : GUIWindow
    {
        public const int TabObtainWay = 0;
        public const int TabInfo = 1;

        /// <summary>
        /// What the details tab shows of the hero.
        /// </summary>
        public enum ContentMode
        {
            HeroInfo,
            HeroAssistance,
        }

        public class Cmd : CmdBase
        {
            public ICmdAction<GUIHeroInfoDialog> action;

            public Cmd() : base(CmdID.CmdHeroInfoDialog)
            {
            }

            public void SetAction(ICmdAction<GUIHeroInfoDialog> _action)
            {
                action = _action;
            }
        }

        /// <summary>
        /// A hero by config ID: the player's own one of that ID when there is one, otherwise the
        /// config's starting hero with the given star rise and augite.
        /// </summary>
        public class CmdActionOpenWithHeroId : ICmdAction<GUIHeroInfoDialog>
        {
            public int HeroId;
            public int AugiteId;
            public int TabIndex;
            public int HeroUpStar;

            public void OnRefresh(GUIHeroInfoDialog win)
            {
                win.ShowHero(win.HeroFromConfig(HeroId, HeroUpStar, AugiteId), TabIndex, ContentMode.HeroInfo, false);
            }
        }

        /// <summary>
        /// A hero the player has too few of for a cost: shown with the insufficient tip.
        /// </summary>
        public class CmdActionOpenWithInsufficientStatus : ICmdAction<GUIHeroInfoDialog>
        {
            public int HeroId;
            public int TabIndex;

            public void OnRefresh(GUIHeroInfoDialog win)
            {
                win.ShowHero(win.HeroFromConfig(HeroId, 0, 0), TabIndex, ContentMode.HeroInfo, true);
            }
        }

        public class CmdActionOpenWithDataHero : ICmdAction<GUIHeroInfoDialog>
        {
            public DataHero Hero;
            public int TabIndex;
            public ContentMode ContentMode;

            public void OnRefresh(GUIHeroInfoDialog win)
            {
                win.ShowHero(Hero, TabIndex, ContentMode, false);
            }
        }

        /// <summary>
        /// A fashion; Quality is the quality the opener showed it with, -1 when it showed none.
        /// </summary>
        public class CmdActionOpenFashion : ICmdAction<GUIHeroInfoDialog>
        {
            public DataHeroFashion Fashion;
            public int Quality = -1;

            public void OnRefresh(GUIHeroInfoDialog win)
            {
                win.ShowFashion(Fashion);
            }
        }

        public UILabel heroName;
        public UIUnifiedIcon heroIcon;
        public GameObject insufficientTip;
        /// <summary>
        /// One toggle and one panel per tab, in tab index order.
        /// </summary>
        public UIToggle[] tabs;
        public GameObject[] tabPanels;
        public GUIHeroDetailInfoPane detail;
        public GUIHeroObtainWayPanel obtainWay;
        public Collider btnClose;

        private int currentTab = TabInfo;

        protected override void OnInit()
        {
            base.OnInit();
            if (btnClose != null) btnClose.OnClick(OnClickLockBack);
            for (int i = 0; i < tabs.Length; i++)
            {
                int tab = i;
                tabs[i].OnClick(() => SelectTab(tab));
            }
            obtainWay.SetParentCmdId(CmdID.CmdHeroInfoDialog);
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

        DataHero HeroFromConfig(int heroId, int upStar, int augiteId)
        {
            var owned = Bean<HeroMan>.Instance.GetHeroByCfgId(heroId);
            if (owned != null)
            {
                return owned;
            }
            var conf = Config.Get<ConfHero>(heroId, false);
            return new DataHero(heroId, 0, conf != null ? conf.init_level : 1, 0, 0, upStar, augiteId);
        }

        void ShowHero(DataHero hero, int tabIndex, ContentMode mode, bool insufficient)
        {
            insufficientTip.SetActiveEx(insufficient);
            if (hero == null)
            {
                return;
            }
            var conf = Config.Get<ConfHero>(hero.cfgId, false);
            heroName.SetTextEx(conf != null ? conf.NameWithColor : string.Empty);
            heroIcon.ShowEx(hero);

            detail.RefreshHeroInfo(hero, mode == ContentMode.HeroInfo);
            if (mode == ContentMode.HeroAssistance)
            {
                detail.subInfo.ShowAsHeroAssistance();
            }
            else
            {
                detail.subInfo.ShowAsHeroInfoDialog();
            }
            obtainWay.SetObtainWay(hero);
            SelectTab(tabIndex);
        }

        void ShowFashion(DataHeroFashion fashion)
        {
            insufficientTip.SetActiveEx(false);
            if (fashion == null)
            {
                return;
            }
            heroName.SetTextEx(fashion.Name);
            heroIcon.ShowEx(fashion.Hero);
            detail.RefreshFashionInfo(fashion);
            detail.subInfo.ShowAsHeroFashionDialog();
            // A fashion is not obtained through the hero's ways, so only the details tab is shown.
            SelectTab(TabInfo);
        }

        void SelectTab(int tab)
        {
            if (tab < 0 || tab >= tabPanels.Length)
            {
                tab = TabInfo;
            }
            currentTab = tab;
            for (int i = 0; i < tabPanels.Length; i++)
            {
                tabPanels[i].SetActiveEx(i == currentTab);
            }
            if (currentTab < tabs.Length)
            {
                tabs[currentTab].value = true;
            }
            if (currentTab == TabObtainWay)
            {
                obtainWay.ScrollToTop();
            }
            else
            {
                detail.ScrollToTop();
            }
        }
    }
}
