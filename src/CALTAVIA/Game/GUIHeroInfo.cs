/*
 * Drives the hero detail window. A command carrying a CmdActionOpen is applied in OnRefresh, which
 * copies the chosen hero, tab, skill slot and sequence into the shared HeroInfoModel and window
 * fields, then refreshes the labels, the 3D hero model, the active tab and the indicators. Every
 * tab except Info is a prototype cloned asynchronously on first use and kept in tab_contents; Info
 * is shown through a separate detail pane command. Hero manager events (level up, evolve, skill
 * level up, star up) play fly-label animations, and evolve and star up open a result panel first
 * and defer their follow-up to UnfinishedWork_, which runs on the next OnShow. Switching heroes
 * advances a circular index over the cached hero list and re-navigates this window with one reused
 * open action, and the live state is written back into the command's action on hide so a reopen
 * restores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroInfo : GUIFlyAttrWnd
	{
        /// <summary>
        /// Values double as indices into tab_contents (five slots) and as model.SelectedTabIndex,
        /// so they must stay 0..4 and contiguous.
        /// </summary>
        public enum HeroInfoTab
        {
            Info					= 0,
            LevelUp					= 1,
            Skill					= 2,
            Evolve					= 3,
            StarUp                  = 4,
        }

        /// <summary>
        /// Chooses which hero list UpdateHeroSequence loads for previous/next switching.
        /// </summary>
        public enum HeroSequence
        {
            All = 0,
            Troop,
            Assist,
        }

        /// <summary>
        /// Passed to OnClickHeroSwitch by the two delegates in SwicthHeroAction_; the target index
        /// is already computed and stored before the switch runs.
        /// </summary>
        public enum HeroSwitch
        {
            Previous = 0,
            Next,
        }

        /// <summary>
        /// Applied by OnRefresh each time the window refreshes. The window also reuses one instance
        /// for hero switching, and SaveActionParameter writes the live state back into whichever
        /// open action the command holds.
        /// </summary>
        public class CmdActionOpen : ICmdAction<GUIHeroInfo>
        {
            public long Hero;
            public int HeroIndex;
            public int SkillIndex;
            public HeroInfoTab Tab;
            public HeroSequence Sequence;
            public GUIHeroDetailInfoPane.SubInfoFlag Flag;
            public bool ForceUnloadModelWhenHide = true;

            /// <summary>
            /// Order matters: the model and HeroIndex are filled before RefreshContents,
            /// RefreshHeroModel, ChangeTab and UpdateIndicator read them.
            /// </summary>
            public void OnRefresh(GUIHeroInfo win)
            {
                var model = win.DataModel;
                // An evolve sets ShowByEvolve, so the next refresh only reloads the hero model and
                // keeps the current hero and tab instead of reapplying this action; the flag is
                // consumed here.
                if (model.ShowByEvolve)
                {
                    model.ShowByEvolve = false;
					win.RefreshHeroModel();
                    return;
                }

               	// Reset to 0 in OnHide, so it holds a hero only while this window is open.
               	Bean<HeroMan>.Instance.CurrentViewHeroUUID = Hero;

			    var mainHero = Bean<HeroMan>.Instance.GetMainUUID();
                // The main hero has no LevelUp or StarUp item, so those requests display Info
                // instead, while model.SelectedTabIndex still keeps the requested Tab. Example:
                // main hero with Tab = StarUp shows Info, and the menu selection is
                // TabIndexToMenuIndex(StarUp, true) = 0.
                var dstTab = mainHero == Hero && (Tab == HeroInfoTab.LevelUp || Tab == HeroInfoTab.StarUp) ? HeroInfoTab.Info : Tab;

                model.Hero			        = Hero;
                model.SkillIndex	        = SkillIndex;
                model.SelectedTabIndex      = (int)Tab;
                model.ForceUnloadModelWhenHide = ForceUnloadModelWhenHide;
                model.Flag                  = Flag;

                // The list is reloaded only when the sequence changes. Sequence starts at -1, so
                // the first open always loads a list.
                if (win.Sequence != Sequence)
                {
                    win.Sequence = Sequence;
                    win.UpdateHeroSequence();
                }

                // HeroIndex must be set before UpdateIndicator, which uses it to find the
                // neighbouring heroes.
                win.HeroIndex               = HeroIndex;
                win.ForceUnloadSceneWhenHide= ForceUnloadModelWhenHide;
                
                win.RefreshContents();
                win.RefreshHeroModel();
                // If the tab is not loaded yet, ChangeTab starts an asynchronous clone and its
                // content refresh happens in the load callback instead.
                win.ChangeTab((int) dstTab);
				win.UpdateIndicator();


                var win_menu = Bean<UIMan>.Instance.GetWindow<GUIMainContentsMenu>(WindowID.WinMainContentsMenu);
                if (win_menu != null)
                {
                    // The menu position differs from the tab value because the main hero's menu
                    // leaves out items; see TabIndexToMenuIndex.
                    win_menu.SetMenuItemSelected(TabIndexToMenuIndex((int) Tab, Bean<HeroMan>.Instance.IsMain(Hero) ));
                    win_menu.Refresh();
                }

                // The detail pane scroll is deferred so it happens after this refresh;
                // _ScrollToSpecific does nothing unless Info is still the selected tab when it
                // runs.
                DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroDeatilInfo, win._ScrollToSpecific, true);
            }
        }

        public class CmdContentsMenu : GUIMainContentsMenu.Cmd
        {
            public override CmdID ContentCmdID
            {
                get { return CmdID.CmdHeroInfoFacade; }
            }

			/// <summary>
			/// Static, so it is shared by every menu command instance. OnClickHeroSwitch sets it to
			/// the hero being switched to, and Items reads it for which entries appear and for
			/// their indicators.
			/// </summary>
			public static DataHero Hero;

            public CmdContentsMenu() : base(CmdID.CmdHeroInfoContentsMenu) {}

            public override IEnumerable<ContentMenuItem> Items
            {
                // Yields Info, LevelUp, Skill, StarUp, Evolve in that order, with LevelUp and
                // StarUp only for a non-null, non-main hero. A regular hero therefore gets menu
                // positions 0..4, and a main or null hero gets Info, Skill, Evolve at 0..2. The
                // activeIndicator values are computed each time the sequence is enumerated.
                get
                {
	                // info
                    yield return new ContentMenuItem
                    {
                        title       = Locale.L("ui.hero.btn.info"),
                        icon        = Config.systemicons[SystemIconType.ICON_SYSTEM_HEROINFO_INFO],
                        index       = (int)HeroInfoTab.Info,
                    };

                    // levelup
                    if (Hero != null && !Hero.IsMainHero)
                    {
                        yield return new ContentMenuItem
                        {
                            title           = Locale.L("ui.hero.btn.hero.upgrade"),
                            icon            = Config.systemicons[SystemIconType.ICON_SYSTEM_HEROINFO_LEVELUP],
                            index           = (int)HeroInfoTab.LevelUp,
                            module          = ModuleName.MODULE_HERO_LEVELUP,
                            activeIndicator = Bean<HeroMan>.Instance.CanHeroLevelUp(Hero.uuid, true),
                        };
                    }

                    // skill
                    yield return new ContentMenuItem
                    {
                        title           = Locale.L("ui.hero.btn.skill.upgrade"),
                        icon            = Config.systemicons[SystemIconType.ICON_SYSTEM_HEROINFO_SKILL],
                        index           = (int)HeroInfoTab.Skill,
                        module          = ModuleName.MODULE_HERO_SKILL_LEVELUP,
                        activeIndicator = HeroUtils.GetUpgradableSkillIndex(Hero, true) >= 0,
                    };

                    // Same condition as the level up item, so both appear or disappear together.
                    if (Hero != null && !Hero.IsMainHero)
                    {
                        yield return new ContentMenuItem
                        {
                            title           = Locale.L("ui.hero.btn.star.up"),
                            icon            = Config.systemicons[SystemIconType.ICON_SYSTEM_HERO_STAR_UP],
                            index           = (int) HeroInfoTab.StarUp,
                            module          = ModuleName.MODULE_NAME_HERO_STAR_UP,
                            activeIndicator = HeroTool.CanHeroStarUp(Hero),
                        };
                    }

					// evolve
                    yield return new ContentMenuItem
                    {
                        title           = Locale.L("ui.hero.btn.hero.evolve"),
                        icon            = Config.systemicons[SystemIconType.ICON_SYSTEM_HEROINFO_EVOLVE],
                        index           = (int)HeroInfoTab.Evolve,
                        module          = ModuleName.MODULE_HERO_EVOLVE,
                        activeIndicator = Hero  != null && Bean<HeroMan>.Instance.CanHeroEvolve(Hero.uuid, true),
                    };
                }
            }
        }

        /// <summary>
        /// Currency bar command; OnShow hooks its back button to OnClickBack.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdHeroInfoCommonCurrency) {  }
        }

        /// <summary>
        /// Main command of this window. Its action is run by OnRefresh on every refresh, not just
        /// on the first show.
        /// </summary>
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIHeroInfo> action;

            public Cmd() : base(CmdID.CmdHeroInfo) {}

            /// <summary>
            /// The detail pane command is shown alongside this window only when opening straight
            /// onto Info.
            /// </summary>
            public override IEnumerable<CmdID> CmdIDRequiredOnShow()
            {
                if (action is GUIHeroInfo.CmdActionOpen && (action as GUIHeroInfo.CmdActionOpen).Tab == GUIHeroInfo.HeroInfoTab.Info)
                    yield return CmdID.CmdHeroInfoDetailOnHero;
            }

            public override CmdBase CreateRequiredCmd(CmdID required)
            {
                // Uses Detail mode, the same as infoCmd, which RefreshTab later shows or updates.
                if (required == CmdID.CmdHeroInfoDetailOnHero) return new GUIHeroDetailInfoPane.Cmd(CmdID.CmdHeroInfoDetailOnHero, GUIHeroDetailInfoPane.Mode.Detail);
                return base.CreateRequiredCmd(required);
            }

        }

	    /// <summary>
	    /// One model for the window's lifetime: open actions write into it, and tabs, indicators
	    /// and fly-label positions read from it.
	    /// </summary>
	    private readonly HeroInfoModel model = new HeroInfoModel();
        public HeroInfoModel DataModel { get { return model; } }

        public UILabel heroName;
	    public UILabel heroAliasName;
        public UISprite heroPosition;
		public UIHeroStars starIcons;
		public Collider heroDisplay;
	    public GameObject troopState;
	    public GUIHeroAttrIndicator attr_indicator;

	    public GameObject contents;
        public UIButton[] switch_btns;
        public GameObject[] switch_indicators;

	    private int HeroIndex;
        /// <summary>
        /// -1 is outside the enum, so the first CmdActionOpen always differs and triggers
        /// UpdateHeroSequence.
        /// </summary>
        private HeroSequence Sequence = (HeroSequence)(-1);
        /// <summary>
        /// Stays null until the first UpdateHeroSequence; until then the switch and indicator
        /// methods return early.
        /// </summary>
        private List<DataHero> HeroList_;
		/// <summary>
		/// Cleared by OnClickBack and handed on to the next open action when switching heroes.
		/// </summary>
		private bool ForceUnloadSceneWhenHide;

        /// <summary>
        /// Created lazily and reused across switches. OnClickHeroSwitch passes the backing field
        /// ActionOpen_ to the new command; it is non-null by then because the property was read
        /// first.
        /// </summary>
        private CmdActionOpen ActionOpen_;
        private CmdActionOpen ActionOpen { get
            {
                if (ActionOpen_ == null) ActionOpen_ = new CmdActionOpen();
                return ActionOpen_;
            }
        }

        /// <summary>
        /// Index 0 switches to the previous hero and index 1 to the next. Built once in OnInit so
        /// each scheduled switch reuses a delegate.
        /// </summary>
        private System.Action[] SwicthHeroAction_ = null;
	    /// <summary>
	    /// Follow-up work set by the evolve and star-up handlers while their result panel covers
	    /// this window; OnShow runs it once and clears it.
	    /// </summary>
	    private System.Action UnfinishedWork_ = null;

        private GUIHeroLevelUpPane level_up;
        private GUIHeroSkillPanelNew hero_skill;
        private GUIHeroEvolvePane hero_evolve;
        private GUIHeroStarUpPane hero_star_up;

        /// <summary>
        /// Indexed by HeroInfoTab. Slot 0 (Info) has no entry in tabProtos, so InitTab never fills
        /// it.
        /// </summary>
        GameObject[] tab_contents = new GameObject[5];

        void _ScrollToSpecific()
        {
            // Runs later through DelayExecuteTool, so it checks the tab again at run time.
            if (model != null && model.SelectedTabIndex == (int)HeroInfoTab.Info)
            {
                GUIHeroDetailInfoPane.ScrollToSpecific(model.Flag);
            }
        }

		/// <summary>
		/// Both switch buttons are registered in InitEventHandler, and OnBeforeDestroy unregisters
		/// them.
		/// </summary>
		protected override void OnInit()
        {
            InitView();
            InitEventHandler();

			starIcons.OnInit();
			SwicthHeroAction_ = new System.Action[]{() => OnClickHeroSwitch(HeroSwitch.Previous), () => OnClickHeroSwitch(HeroSwitch.Next)};

		}


		protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Queues the hero scene bundles into operations before the base preloads, so the scene
            // can be loaded in OnShow.
            HeroSceneModel.PreloadBeforeShow(operations, UISceneModelSituation.Hero);
            base.OnPreloadBeforeShow(operations);
        }

        GUIHeroDetailInfoPane.Cmd infoCmd = new GUIHeroDetailInfoPane.Cmd(CmdID.CmdHeroInfoDetailOnHero, GUIHeroDetailInfoPane.Mode.Detail);
		/// <summary>
		/// Cached detail pane command, reused by RefreshTab so the Info pane is updated rather than
		/// recreated.
		/// </summary>
		protected override void OnShow()
        {
            // Removed again in OnHide by DelEventHandler, so the hero manager events are
            // subscribed only while the window is visible.
            AddEventHandler();

            attr_indicator.OnShow(this);

            // Running the deferred evolve or star-up follow-up here makes its fly labels play only
            // after the result panel has closed and this window is visible again.
            if (UnfinishedWork_ != null)
            {
                UnfinishedWork_();
                UnfinishedWork_ = null;
            }

	        // Panes that already exist get their show call here; panes loaded later get it from
	        // OnTabLoaded.
	        if (level_up != null) level_up.OnShow();
	        if (hero_evolve != null) hero_evolve.OnShow();
            if (hero_skill != null) hero_skill.OnShow();

            // Loads the scene, shows the hero view, then attaches dragging to the heroDisplay
            // collider; OnHide detaches it and unloads the scene.
            HeroSceneModel.LoadScene(this);
            HeroSceneModel.SwitchToHero();
            HeroSceneModel.AddDragEvent(heroDisplay);

            //content menu
            var cmd_content_menu = Bean<UIMan>.Instance.GetCmd<CmdContentsMenu>(CmdID.CmdHeroInfoContentsMenu);
            if (cmd_content_menu != null)
            {
                // Converts the stored tab to a menu position, because the main hero's menu has
                // fewer items.
                var selectedIndex = TabIndexToMenuIndex(model.SelectedTabIndex, Bean<HeroMan>.Instance.IsMain(model.Hero));
	            cmd_content_menu.SelectedIndexOnShow = selectedIndex;

                // Listeners are cleared before adding, so repeated shows do not stack OnClickMenu
                // calls.
                cmd_content_menu.RemoveAllClickMenuListener();
                cmd_content_menu.AddClickMenuListener(OnClickMenu);
            }

            var cmd_commoncurrency = Bean<UIMan>.Instance.GetCmd<CmdCommonCurrency>(CmdID.CmdHeroInfoCommonCurrency);
            if (cmd_commoncurrency != null) cmd_commoncurrency.onClickBack = OnClickBack;

            // Each of these three subscriptions is removed in OnHide.
            Bean<ShopMan>.Instance.onShopRefreshCalls += OnRefreshPanel;

            Bean<ItemMan>.Instance.OnItemPackChanged += OnRefreshPanel;

            Bean<RoleMan>.Instance.OnSkillPointChanged += OnSkillPointRecover;
		}

        /// <summary>
        /// Back from the currency bar unhooks itself and clears both force-unload flags. The
        /// cleared ForceUnloadSceneWhenHide is then carried into any later switch action.
        /// </summary>
        void OnClickBack()
        {
            var cmd_commoncurrency = Bean<UIMan>.Instance.GetCmd<CmdCommonCurrency>(CmdID.CmdHeroInfoCommonCurrency);
            if (cmd_commoncurrency != null) cmd_commoncurrency.onClickBack = null;

            ForceUnloadSceneWhenHide = false;
            model.ForceUnloadModelWhenHide = false;
        }


        protected override void OnRefresh()
        {
            // Without the main command there is no action to apply, so the refresh does nothing.
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return ;
            // 直接刷新
            var act = cmd.action;
            if (act != null)
            {
                // For a CmdActionOpen this applies the stored hero, tab and sequence to the
                // window.
                act.OnRefresh(this);
            }

            // call tutorial
        	Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroInfoShow");
        }

	    /// <summary>
	    /// Refreshes the contents menu red dots and then the two switch-button indicators.
	    /// </summary>
	    void UpdateIndicator()
	    {
		    RefreshContentMenu();

            UpdateSwitchIndicator();
        }

        /// <summary>
        /// Example: with 4 heroes and HeroIndex 0, the right neighbour is index 1 and the left is
        /// index 3. switch_indicators[0] tracks the next hero and [1] the previous one, matching
        /// switch_btns[0] triggering Next.
        /// </summary>
        void UpdateSwitchIndicator()
	    {
            if (HeroList_ == null || !(HeroList_.Count > 0))
                return;

            var heroRight = HeroList_[AdvanceHeroIndex(1, HeroList_)];
            var heroLeft = HeroList_[AdvanceHeroIndex(-1, HeroList_)];

            switch_indicators[0].SetActiveEx(IsHeroHasIndicator(heroRight));
            switch_indicators[1].SetActiveEx(IsHeroHasIndicator(heroLeft));
        }

        /// <summary>
        /// Assist and Troop come from the hero manager caches, and All from the sorted list. Any
        /// other value falls through to All.
        /// </summary>
        void UpdateHeroSequence()
        {
            switch (Sequence)
            {
                case HeroSequence.Assist:
                    HeroList_ = Bean<HeroMan>.Instance.GetAssistsCache(false);
                    break;
                case HeroSequence.Troop:
                    HeroList_ = Bean<HeroMan>.Instance.GetTroopCache(false);
                    break;

                case HeroSequence.All:
                default:
                    HeroList_   = Bean<HeroMan>.Instance.GetSortedAll();
                    break;
            }
        }

        /// <summary>
        /// Copies the live state into the command's open action so a later Refresh or reopen
        /// replays the same hero, tab, skill slot, sequence and scroll flag.
        /// ForceUnloadModelWhenHide is reset to true. Actions of other types are left as they are.
        /// </summary>
        void SaveActionParameter()
        {
            var cmd = GetCmd<Cmd>();
            var act = cmd != null ? cmd.action : null;

            var act_open = act as CmdActionOpen;
            var modify = DataModel;
            if (act_open != null)
            {
                // 记录下面参数是为了方便切换英雄后再切回来的时候不用重新设置了
                act_open.Hero			= modify.Hero;
                act_open.HeroIndex      = HeroIndex;
                act_open.SkillIndex		= modify.SkillIndex;
                act_open.Tab			= (HeroInfoTab) modify.SelectedTabIndex;
                act_open.Sequence		= Sequence;
                act_open.ForceUnloadModelWhenHide = true;
                act_open.Flag           = modify.Flag;
            }
        }

	    /// <summary>
	    /// The panes hide and handlers are removed first. State is saved before base.OnHide, then
	    /// the view hero is cleared, the scene is unloaded, and every pending delayed task,
	    /// including queued switches and scrolls, is dropped.
	    /// </summary>
	    protected override void OnHide()
        {
		    if (level_up != null) level_up.OnHide();
		    if (hero_evolve != null) hero_evolve.OnHide();
            if (hero_skill != null) hero_skill.OnHide();
            DelEventHandler();

            SaveActionParameter();
			
            base.OnHide();

            Bean<HeroMan>.Instance.CurrentViewHeroUUID = 0L;

			attr_indicator.OnHide();
            HeroSceneModel.DelDragEvent(heroDisplay);

            HeroSceneModel.UnloadScene();

            DelayExecuteTool.RemoveAll();

            Bean<ShopMan>.Instance.onShopRefreshCalls -= OnRefreshPanel;

            Bean<ItemMan>.Instance.OnItemPackChanged -= OnRefreshPanel;

	        Bean<RoleMan>.Instance.OnSkillPointChanged -= OnSkillPointRecover;
        }

        protected override void OnHideStarted()
        {
            // Hides the skill level-up effect as soon as hiding starts instead of waiting for
            // OnHide.
            base.OnHideStarted();

            Singleton<GfxEffectMan>.Instance.HideGfx(GfxEffectType.SkillLevelUp);
        }

        /// <summary>
        /// Triggered by shop refreshes and item pack changes. The state is saved first so Refresh
        /// reruns the open action with the current hero and tab rather than the ones it was opened
        /// with.
        /// </summary>
        void OnRefreshPanel()
        {
            SaveActionParameter();
            Refresh();
        }

        protected override void OnBeforeDestroy()
        {
			// Undoes the two registrations from InitEventHandler.
			ClickLimitTool.Remove(switch_btns[0].gameObject);
			ClickLimitTool.Remove(switch_btns[1].gameObject);

		    if (hero_skill != null) hero_skill.OnBeforeDestroy();

        }

	    /// <summary>
	    /// Must stay paired with DelEventHandler so each handler is subscribed exactly once per
	    /// show.
	    /// </summary>
	    void AddEventHandler()
        {
            Bean<HeroMan>.Instance.OnHeroLevelUp += OnHeroLevelUp;
            Bean<HeroMan>.Instance.OnHeroEvolve += OnHeroEvolve;
            Bean<HeroMan>.Instance.OnSkillLevelUp += OnHeroSkillLevelup;
            Bean<HeroMan>.Instance.OnHeroStarUpSuccess += OnHeroStarUp;
        }

        void DelEventHandler()
        {
            Bean<HeroMan>.Instance.OnHeroLevelUp -= OnHeroLevelUp;
            Bean<HeroMan>.Instance.OnHeroEvolve -= OnHeroEvolve;
            Bean<HeroMan>.Instance.OnSkillLevelUp -= OnHeroSkillLevelup;
            Bean<HeroMan>.Instance.OnHeroStarUpSuccess -= OnHeroStarUp;
        }


        void InitView()
        {
			attr_indicator.OnInit();
        }

        void InitEventHandler()
        {
			// Button 0 goes to the next hero and button 1 to the previous one. Both share the
			// HeroInfoSwitchHero click limit.
			ClickLimitTool.Add(
				switch_btns[0].gameObject,
				OnClickHeroSwitchNext, 
				ConfClickLimit.ButtonName.HeroInfoSwitchHero,
				false
			);


            ClickLimitTool.Add(
                switch_btns[1].gameObject,
                OnClickHeroSwitchPrevious, 
                ConfClickLimit.ButtonName.HeroInfoSwitchHero,
                false
            );	
        }

        /// <summary>
        /// Skill point changes always update the indicators, but the skill pane is refreshed only
        /// while its tab is selected.
        /// </summary>
        void OnSkillPointRecover()
        {
            UpdateIndicator();
            if(model.SelectedTabIndex == (int)HeroInfoTab.Skill)
            {
                if (hero_skill != null) hero_skill.OnRefresh(false);
            }
        }

		void OnClickMenu(ContentMenuItem item)
        {
			// A null item is ignored, so the tab stays as it was.
			if (item == null)
				return;

        	OnClickTabBtn(item.index);
			UpdateIndicator();
		}

        void OnClickTabBtn(int index)
	    {
            // The model is updated before ChangeTab so SaveActionParameter and the indicators see
            // the new tab.
            model.SelectedTabIndex = index;
            ChangeTab(index);
        }


        void ChangeTab(int index)
        {
            // When InitTab has started a load, the refresh happens in its callback; otherwise the
            // tab is refreshed now.
            if (!InitTab(index))
            {
                RefreshTab((HeroInfoTab) index);
            }

            var count = tab_contents.Length;
            // Shows only the slot whose index matches and hides every other slot.
            for (int i = 0; i < count; ++i)
            {
                var activeTab = i == index;
                tab_contents[i].SetActiveEx(activeTab);
            }
        }

        /// <summary>
        /// Returns true only when an asynchronous load was started. It returns false when the tab
        /// is already loaded or has no prototype (Info), so the caller refreshes at once.
        /// </summary>
        bool InitTab(int index)
        {
            if (tab_contents[index] != null) return false;

            var tab = (HeroInfoTab) index;

            if (tabProtos.ContainsKey(tab))
            {
                // 如果没有加载，先加载线来
                Singleton<ResourceManAsync>.Instance.CloneWithReference(
                    tabProtos[tab],
                    r =>
                    {
                        // The clone is stored before RefreshTab, because RefreshTab uses the pane
                        // fields that OnTabLoaded assigns.
                        OnTabLoaded(r, index);
                        RefreshTab((HeroInfoTab) index);
                    }
                );

                return true;
            }

            return false;
        }

        /// <summary>
        /// Info has no entry because its content is the detail pane shown through infoCmd.
        /// </summary>
        Dictionary<HeroInfoTab, string> tabProtos = new Dictionary<HeroInfoTab, string>()
        {
            {HeroInfoTab.LevelUp,  "ui_proto_hero_level_up"},
            {HeroInfoTab.Evolve,   "ui_proto_hero_evolve"},
            {HeroInfoTab.Skill,    "ui_proto_hero_skill_upgrade"},
            {HeroInfoTab.StarUp,   "ui_proto_hero_rising_star"},
        };

        /// <summary>
        /// The clone is parented under contents without keeping its world position and its scale is
        /// reset. It is then recorded in its slot and its pane component is initialised. LevelUp,
        /// Skill and Evolve also get OnShow here; StarUp gets only OnInit.
        /// </summary>
        void OnTabLoaded(GameObject go, int index)
        {
            go.transform.SetParent(contents.transform, false);
            go.transform.localScale = Vector3.one;
            tab_contents[index] = go;

            switch ((HeroInfoTab) index)
            {
                case HeroInfoTab.LevelUp:
                {
                    level_up = go.GetComponent<GUIHeroLevelUpPane>();
                    level_up.OnInit();
                    level_up.OnShow();
                    break;
                }

                case HeroInfoTab.Skill:
                {
                    hero_skill = go.GetComponent<GUIHeroSkillPanelNew>();
                    hero_skill.OnInit();
                    hero_skill.OnShow();
                    break;
                }

                case HeroInfoTab.Evolve:
                {
                    hero_evolve = go.GetComponent<GUIHeroEvolvePane>();
                    hero_evolve.OnInit();
                    hero_evolve.OnShow();
                    break;
                }

                case HeroInfoTab.StarUp:
                {
                    hero_star_up = go.GetComponent<GUIHeroStarUpPane>();
                    hero_star_up.OnInit();
                    break;
                }
            }
        }

        void RefreshTab(HeroInfoTab tab)
        {
		    // Any tab other than Info hides the detail pane, which only the Info case shows.
		    if(tab != HeroInfoTab.Info)
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroInfoDetailOnHero, null, true);
			
            switch (tab)
            {
                case HeroInfoTab.Info:
                {
                    var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
                    // Shows the pane on first use and otherwise updates the hero on the cached
                    // infoCmd.
                    Bean<UIMan>.Instance.NavigateShowOrUpdate(infoCmd, cmd => cmd.hero = hero, null, true);
                }
                break;

                case HeroInfoTab.LevelUp :
                {   
                    level_up.SetHero(model.Hero, true);
				}
                break;

                case HeroInfoTab.Skill:
                {
                    // Uses the skill slot the open action supplied; hero switches reset it to 0.
                    hero_skill.SetHero(model.Hero, model.SkillIndex);
                }
                break;

                case HeroInfoTab.Evolve :
                {
                    hero_evolve.SetHero(model.Hero, true);
                }
                break;

                case HeroInfoTab.StarUp:
                {
                    // The star-up pane takes the hero object, so the UUID is looked up first.
                    hero_star_up.SetHero(Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero));
                }
                break;

                default :
                {
                    // Reached only for a tab value outside the enum.
                    LogMan.Warning("tab = {0}, 未支持的枚举", tab);
                }
                break;
            }
        }

		/// <summary>
		/// Plays the effect, replaces any pending fly labels, and runs the resonance tracker for
		/// assist heroes. Then it shows "+N" with the levels gained, stops attribute tracking,
		/// plays the labels and refreshes the pane. Example: from level 10 to 13 the label gets 3.
		/// </summary>
		void OnHeroLevelUp(LevelUpEventArgs obj)
		{
            HeroSceneModel.ShowGfx(GfxEffectType.LevelUpSuccessEffect);

            ClearAllFlyLabelAnimations();
            if (Bean<HeroMan>.Instance.IsInAssists(obj.Hero))
            {
                CheckTroopAssistResonance(obj);
            }

			AddFlyLabel(Locale.L("ui.fly.hero.levelup", obj.Hero.level - obj.FromLevel), LabelType.Content, LabelPosition.HeroLevel);

            var oldestHero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
            if (oldestHero != null)
            {
                Bean<UITrackerMan>.Instance.StopTrackHeroAttr(oldestHero);
            }

			// OnHeroLevelUp here resolves to the parameterless overload, which runs when the
			// labels finish.
			PlayFlyLabelAnimations(OnHeroLevelUp, 0);

			level_up.SetHero(model.Hero, false);

			UpdateIndicator();
		}

        /// <summary>
        /// Assumes the current sum already includes the new level. Example: sum 120 after going
        /// from 10 to 13 gives fromLevelSum 117, so the tracker receives 117 to 120.
        /// </summary>
        void CheckTroopAssistResonance(LevelUpEventArgs obj)
        {
            var levelSum = Bean<HeroMan>.Instance.GetAssistHeroLevelSum();
            var addLevel = obj.Hero.level - obj.FromLevel;

            var fromLevelSum = levelSum - addLevel;
            
            TroopModifyAttrTracker.TroopAssistResonance(this, fromLevelSum, levelSum);
        }

        /// <summary>
        /// Completion step: refreshes the level-up tab, then shakes each of its attribute labels
        /// that is visible.
        /// </summary>
        void OnHeroLevelUp()
        {
			RefreshTab(HeroInfoTab.LevelUp);

            var count = level_up.attr_val.Length;
            for (int i = 0; i < count; ++i)
            {
                var label = level_up.attr_val[i];
                if(label != null && label.isVisible)
                    ShakeLabel(label);
            }
        }


        /// <summary>
        /// Opens the evolve result panel, defers the fly-label follow-up until this window shows
        /// again, and sets ShowByEvolve so the next OnRefresh only reloads the hero model.
        /// </summary>
        void OnHeroEvolve(TaskHeroEvolve.Result obj)
        {
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
            Bean<UIMan>.Instance.NavigateShow(
				new GUIStarUpPanel.CmdHeroEvolve(hero),
                null, false, default(Vector3), false
			);

			UnfinishedWork_ = _OnHeroEvolve;

            DataModel.ShowByEvolve = true;
        }

        /// <summary>
        /// Deferred from OnHeroEvolve(result). It shows the grade label, updates the name colour
        /// for the new grade, stops attribute tracking, plays the labels, refreshes the pane and
        /// indicators, and resumes the fight power indicator.
        /// </summary>
        void _OnHeroEvolve()
        {
            ClearAllFlyLabelAnimations();

			AddFlyLabel(Locale.L("ui.fly.hero.evolve"), LabelType.Title, LabelPosition.HeroGrade);	
			

			var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
			if (hero != null)
			{
				heroName.SetTextEx(hero.NameColoredWithGrade);
                Bean<UITrackerMan>.Instance.StopTrackHeroAttr(hero);
            }

            // The parameterless OnHeroEvolve runs when the labels finish.
            PlayFlyLabelAnimations(OnHeroEvolve, 0);
            hero_evolve.SetHero(model.Hero, false);
			
			UpdateIndicator();
			
			GUIHeroFightPowerIndicator.Instance.Resume();

		}

		/// <summary>
		/// 进化成功时抖动Label
		/// </summary>
		void OnHeroEvolve()
		{
			if (hero_evolve == null)
				return;

			// The attributes are refreshed before shaking so the labels show the new values.
			hero_evolve.RefreshAttrs(model.Hero);		// 刷新属性

			for (int i = 0; i < hero_evolve.evolve_attrs.Count; i++)
			{
				var evolve_attr = hero_evolve.evolve_attrs.ItemAt(i) as GUIHeroEvolveAttr;
				if (evolve_attr != null)
				{
					ShakeLabel(evolve_attr.Attr1);
					ShakeLabel(evolve_attr.Attr2);
				}
			}

			ShakeLabel(hero_evolve.cur_attr.Attr1);
			ShakeLabel(hero_evolve.cur_attr.Attr2);
		}


        void OnHeroSkillLevelup(TaskHeroSkillLevelUp.Result r)
        {
            // Ignored when the skill pane was never loaded or when the result is null.
            if (hero_skill == null || r == null)
                return;

	        var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
            hero_skill.OnRefresh(false);

            ClearAllFlyLabelAnimations();

            // Only slots whose levelUpState entry is true get a label and effect. A slot missing
            // from levelUpState counts as not levelled.
            for (int i = 0; i < r.slotIdx.Count; i++)
            {
                bool isLevelUp = false;
                if(hero.levelUpState.ContainsKey(r.slotIdx[i]))
                    isLevelUp = hero.levelUpState[r.slotIdx[i]];

                if(!isLevelUp)
                    continue;

                // The position in AllSkillData is used as the row index in SkillList for both the
                // label and the effect.
                int index = hero.AllSkillData.FindIndex(x => x.SlotIndex == r.slotIdx[i]);
				AddFlyLabel(Locale.L("ui.fly.hero.skill.levelup"), LabelType.Title, LabelPosition.HeroSkillSlot, index);
                // isClone is true only when the result lists more than one slot.
                ShowSkillLevelupEffect(index, r.slotIdx.Count == 1 ? false : true);
            }

			PlayFlyLabelAnimations(OnHeroSkillLevelupFlyText, 0);

			UpdateIndicator();
        }

        /// <summary>
        /// Returns without effect when the list or the row at index is missing or is not a
        /// GUIHeroSkillItem.
        /// </summary>
        void ShowSkillLevelupEffect(int index, bool isClone = false)
        {
            var lst = hero_skill.SkillList;
	        if (lst == null) return;
	        var item = lst.ItemAt(index) as GUIHeroSkillItem;
	        if (item == null) return; 
            item.SkillIcon.EffectManager.Show(GfxEffectType.SkillLevelUp, true, isClone );
        }

        /// <summary>
        /// Empty completion callback for the skill fly labels.
        /// </summary>
        void OnHeroSkillLevelupFlyText()
        {
        }

        void RefreshContentMenu()
        {
            var content_menu = Bean<UIMan>.Instance.GetWindow<GUIMainContentsMenu>(WindowID.WinMainContentsMenu);
            if (content_menu != null)
            {
                content_menu.Refresh();
            }
        }


		/// <summary>
		/// Only the target index is stored on the shared action here. HeroIndex itself changes when
		/// OnRefresh applies the action, so repeated clicks before that compute from the same
		/// HeroIndex. RemoveAll cancels any switch that is still queued.
		/// </summary>
		void OnClickHeroSwitchNext()
		{
            if (HeroList_ == null || !(HeroList_.Count > 0))
                return;

			ActionOpen.HeroIndex = AdvanceHeroIndex(1, HeroList_);
			Singleton<GfxEffectMan>.Instance.HideGfx(GfxEffectType.SkillLevelUp);

			DelayExecuteTool.RemoveAll();
			DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroSwitch, SwicthHeroAction_[1], true);
		}

		/// <summary>
		/// Mirror of OnClickHeroSwitchNext with a step of -1 and delegate 0.
		/// </summary>
		void OnClickHeroSwitchPrevious()
		{
            if (HeroList_ == null || !(HeroList_.Count > 0))
                return;

			ActionOpen.HeroIndex = AdvanceHeroIndex(-1, HeroList_);
			Singleton<GfxEffectMan>.Instance.HideGfx(GfxEffectType.SkillLevelUp);

			DelayExecuteTool.RemoveAll();
			DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroSwitch, SwicthHeroAction_[0], true);
		}


        /// <summary>
        /// Reads the hero at the stored index, points the static menu hero at it, and fills the
        /// shared action with the current tab, skill slot 0, the sequence and the unload flag. It
        /// then shows or updates this window's command with that action, and OnRefresh applies it.
        /// </summary>
        void OnClickHeroSwitch(HeroSwitch direction)
        {
			ClearAllFlyLabelAnimations();

            if (HeroList_ == null)
                return;

            var hero = HeroList_[ActionOpen.HeroIndex];
            CmdContentsMenu.Hero = hero;
            ActionOpen.Tab = (HeroInfoTab)model.SelectedTabIndex;
            ActionOpen.Hero = hero.uuid;
            ActionOpen.SkillIndex = 0;
            ActionOpen.Sequence = Sequence;
            ActionOpen.ForceUnloadModelWhenHide = ForceUnloadSceneWhenHide;

            Bean<UIMan>.Instance.NavigateShowOrUpdate<Cmd>(
                new Cmd(),
                cmd => { cmd.action = ActionOpen_; },
                null, false
            );
        }

        /// <summary>
        /// Wraps around the list. Example: 5 heroes, HeroIndex 0, step -1 gives (0 - 1 + 5) % 5 =
        /// 4, and step 1 from 4 gives 0. Adding totalCount keeps the sum non-negative for steps
        /// down to -totalCount. A null or empty list returns HeroIndex unchanged.
        /// </summary>
        int AdvanceHeroIndex(int advanceStep, List<DataHero> herolist)
        {
            if (herolist == null)
            {
                LogMan.Warning("AdvanceHeroIndex(), hero list is null.");
                return HeroIndex;
            }

            var totalCount = herolist.Count;
            if (totalCount == 0)
                return HeroIndex;

            int heroIndex = (HeroIndex + advanceStep + totalCount) % totalCount;
            return heroIndex;
        }

        /// <summary>
        /// Maps a tab to its position in the list from CmdContentsMenu.Items. For a regular hero
        /// the yield order puts StarUp at 3 and Evolve at 4. For the main hero, LevelUp and StarUp
        /// are absent and both map to 0, as does Info.
        /// </summary>
        static int TabIndexToMenuIndex(int tabIndex, bool isMainHero)
        {
        	switch ((HeroInfoTab) tabIndex)
        	{
				case HeroInfoTab.Info: 						break;
				case HeroInfoTab.LevelUp: return isMainHero ? 0 : 1;
				case HeroInfoTab.Skill: return isMainHero ? 1 : 2;
				case HeroInfoTab.Evolve: return isMainHero ? 2 : 4;
				case HeroInfoTab.StarUp: return isMainHero ? 0 : 3;
        	}
        	return 0;
        }

	    /// <summary>
	    /// Resolves tutorial button aliases to objects and returns null when the pane involved is
	    /// not loaded or the alias is unknown.
	    /// </summary>
	    public override GameObject GetButton(string buttonAlias, int param)
	    {
		    if (buttonAlias == "ClickTabLevelUp" || buttonAlias == "ClickTabEvolve")
		    {
			    int tabIndex;
			    if (buttonAlias == "ClickTabLevelUp")
				    tabIndex = (int) HeroInfoTab.LevelUp;
			    else 
				    tabIndex = (int) HeroInfoTab.Evolve;

			    // Returns the tab's root object, which is null until the tab has been loaded.
			    if (tab_contents != null && tabIndex < tab_contents.Length)
			    {
				    return tab_contents[tabIndex] != null ? tab_contents[tabIndex].gameObject : null;
			    }
		    }
		    else if (buttonAlias == "ClickBtnLevelUp")
		    {
				if (level_up != null)
					return level_up.btnLevelUp;
		    }
		    else if(buttonAlias == "ClickBtnEvolve")
		    {
			    if (hero_evolve != null)
				    return hero_evolve.btnEvolve;
		    }
		    else if (buttonAlias == "ClickBtnSkillBreak")
		    {

		    }
		    else if (buttonAlias == "ClickBtnStarUp")
            {
                if (hero_star_up != null)
                    return hero_star_up.btnStarUp;
		    }
		    else if (buttonAlias == "WholeUI")
		    {
			    return gameObject;
		    }
		    else if (buttonAlias == "ClickFirstSkillLevelUpButton")
		    {
			    // Returns for the first row that is a GUIHeroSkillItem, even when that row's
			    // LevelUpButton is null, without checking later rows.
			    if (hero_skill != null && hero_skill.SkillList != null)
			    {
				    var lst = hero_skill.SkillList.GetData() as ListProvider;
				    if (lst != null)
				    {
					    for (int i = 0, count = lst.Count; i < count; ++i)
					    {
						    var item = hero_skill.SkillList.ItemAt(i) as GUIHeroSkillItem;
						    if (item != null)
						    {
							    return item.LevelUpButton != null ? item.LevelUpButton.gameObject : null;
						    }
					    }

				    }
			    }			    
		    }

		    return null;
        }

	    /// <summary>
	    /// Performs the tutorial action for the same aliases as GetButton; aliases whose pane is
	    /// not loaded do nothing.
	    /// </summary>
	    public override void DoTutorialStep(string buttonAlias, int param)
	    {
		    if (buttonAlias == "ClickTabLevelUp" || buttonAlias == "ClickTabEvolve")
		    {
			    int tabIndex;
			    if (buttonAlias == "ClickTabLevelUp")
				    tabIndex = (int)HeroInfoTab.LevelUp;
			    else
				    tabIndex = (int)HeroInfoTab.Evolve;

			    // Goes through OnClickTabBtn so the model records the tab and the tab loads if
			    // needed.
			    OnClickTabBtn(tabIndex);
		    }
		    else if (buttonAlias == "ClickBtnLevelUp")
		    {
			    if (level_up != null)
				    level_up.OnClickLevelUp();
		    }
		    else if (buttonAlias == "ClickBtnEvolve")
		    {
			    if (hero_evolve != null)
				    hero_evolve.OnClickHeroEvolve();
		    }
		    else if (buttonAlias == "ClickBtnStarUp")
		    {
                if (hero_star_up != null)
                    hero_star_up.OnStarUpClick();
		    }
		    else if (buttonAlias == "ClickBtnSkillBreak")
		    {
                return;
		    }
		    else if (buttonAlias == "ClickFirstSkillLevelUpButton")
		    {
			    if (hero_skill != null && hero_skill.SkillList != null)
			    {
				    var lst = hero_skill.SkillList.GetData() as ListProvider;
				    if (lst != null)
				    {
					    for (int i = 0, count = lst.Count; i < count; ++i)
					    {
						    // Clicks level up on the first row that is a GUIHeroSkillItem, then
						    // stops.
						    var item = hero_skill.SkillList.ItemAt(i) as GUIHeroSkillItem;
						    if (item != null)
						    {
							    item.OnClickLevelUp();
							    break;
						    }
					    }
				    }
			    }
		    }
	    }

        

        void RefreshContents()
        {
            // Returns without touching the labels when the UUID matches no hero.
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
            if (hero == null)
                return;

            heroName.SetTextEx(hero.NameColoredWithGrade);
            heroAliasName.SetTextEx(hero.Conf.AliasName);
            heroPosition.SetSpriteEx(hero.Conf.feature_icon_sprite);
			starIcons.SetStarsNew(hero.Star, false);
        }

        void RefreshHeroModel()
        {
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
            if (hero == null) return;

            // The selection sound flag is set before ShowHero, and the troop marker follows the
            // scene model's state afterwards.
            HeroSceneModel.SetPlayHeroSelectionSound(true);
            HeroSceneModel.ShowHero(hero, false, false);
            troopState.SetActiveEx(HeroSceneModel.isHeroInTroop);
        }

        /// <summary>
        /// 获取英雄属性上+N的坐标点
        /// </summary>
        /// <returns></returns>
        protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            // Gives the world position for a fly label of each kind, falling back to Vector3.zero
            // when the pane involved is not loaded. HeroAttributes uses whichever of the LevelUp
            // or Evolve tabs is active, checked in that order.
            switch (pos)
            {
                case LabelPosition.HeroAttributes:
                {
                    if (tab_contents[(int) HeroInfoTab.LevelUp] != null && tab_contents[(int) HeroInfoTab.LevelUp].activeSelf)
                    {
                        if (level_up == null)
                        {
                            break;
                        }
							
                        return level_up.attr_val[index].cachedTransform.position;
                    }
                    else if (tab_contents[(int) HeroInfoTab.Evolve] != null && tab_contents[(int) HeroInfoTab.Evolve].activeSelf)
                    {
						var evolve_attr = hero_evolve.evolve_attrs.ItemAt(index) as GUIHeroEvolveAttr;
						if (evolve_attr) {
							return evolve_attr.Arrow.cachedTransform.position;
						}
                    }
                }
                    break;

                case LabelPosition.HeroLevel:
                {
                    if (level_up == null)
                    {
                        break;
                    }

					return level_up.hero_lv.cachedTransform.position;
                }

				case LabelPosition.HeroGrade:
				{
					if (hero_evolve == null)
					{
						break;
					}

					return hero_evolve.cur_attr.Arrow.cachedTransform.position;
				}

                case LabelPosition.HeroStarUpStar:
                {
                    if (hero_star_up == null)
                        break;

                    return hero_star_up.heroStar.transform.position;
                }

                case LabelPosition.HeroStarUpAttrs:
                {
                    if (hero_star_up == null)
                        break;

                    return hero_star_up.heroStarUpAttrs[index].Arrow.cachedTransform.position;
                }

                case LabelPosition.HeroSkillSlot:
                {
                    var item = hero_skill.SkillList.ItemAt(index) as GUIHeroSkillItem;
					if(item == null || item.SkillIcon == null)
					{
						break;
					}
					
                    return item.SkillIcon.transform.position;
                }
            }

            return Vector3.zero;
        }

        /// <summary>
        /// The expression reduces to: can level up or evolve, or has an upgradable skill, or can
        /// star up. A null hero never shows an indicator.
        /// </summary>
        bool IsHeroHasIndicator(DataHero hero)
        {
            if (hero == null)
                return false;

            return !(!Bean<HeroMan>.Instance.GetCanHeroLevelUpOrEvolve(hero.uuid)
                     && HeroUtils.GetUpgradableSkillIndex(hero, true) < 0) || HeroTool.CanHeroStarUp(hero);
        }

        /// <summary>
        /// Same pattern as evolve: open the result panel, then defer the fly text to the next
        /// OnShow. ShowByEvolve is not set here.
        /// </summary>
        void OnHeroStarUp()
        {
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
            Bean<UIMan>.Instance.NavigateShow(
                new GUIStarUpPanel.CmdHeroRisingStar(hero), 
                null, false, default(Vector3), false
            );

            UnfinishedWork_ = OnHeroStarUpFlyText;
        }

        /// <summary>
        /// Compares the attribute growth configs of the previous and current star levels and shows
        /// a label only for a positive increase. The labels go to heroStarUpAttrs rows 1, 2 and 3.
        /// The format ".#" keeps one decimal, so 12.34 shows as 12.3, 0.5 as .5 and 5 as 5.
        /// </summary>
        void OnHeroStarUpFlyText()
        {
            ClearAllFlyLabelAnimations();
            AddFlyLabel(Locale.L("ui.fly.star.up.success"), LabelType.Title, LabelPosition.HeroStarUpStar);

            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(model.Hero);
            var starConf1 = hero.GetConfHeroStarFromUpStar(hero.upStar - 1);
            var starConf2 = hero.GetConfHeroStarFromUpStar(hero.upStar);
            var attrConf1 = Config.Get<ConfHeroAttributeUpgrade>(starConf1.attr_growth_id, true);
            var attrConf2 = Config.Get<ConfHeroAttributeUpgrade>(starConf2.attr_growth_id, true);

            double deltaPhysAtk  = attrConf2.physic_attack_abs  - attrConf1.physic_attack_abs;
            double deltaPhysDef  = attrConf2.physic_defence_abs - attrConf1.physic_defence_abs;
            double deltaHp       = attrConf2.hp - attrConf1.hp;

            if (deltaPhysAtk > 0)
                AddFlyLabel(Locale.L("ui.fly.star.up.attrs.inc", Locale.L("ui.hero.info.physic_attack"), deltaPhysAtk.ToString(".#")), LabelType.Content, LabelPosition.HeroStarUpAttrs, 1);
            if (deltaPhysDef > 0)
                AddFlyLabel(Locale.L("ui.fly.star.up.attrs.inc", Locale.L("ui.hero.info.physic_defence"), deltaPhysDef.ToString(".#")), LabelType.Content, LabelPosition.HeroStarUpAttrs, 2);
            if (deltaHp > 0)
                AddFlyLabel(Locale.L("ui.fly.star.up.attrs.inc", Locale.L("ui.hero.info.hp"), deltaHp.ToString(".#")), LabelType.Content, LabelPosition.HeroStarUpAttrs, 3);

            PlayFlyLabelAnimations(OnHeroStarUpFlyTextFinish, 0);


            GUIHeroFightPowerIndicator.Instance.Resume();
        }

        /// <summary>
        /// Runs when the star-up labels finish: the pane handles the success, then both values of
        /// every attribute row shake.
        /// </summary>
        void OnHeroStarUpFlyTextFinish()
        {
            hero_star_up.OnHeroStarUpSuccess();

            var count = hero_star_up.heroStarUpAttrs.Length;
            for (int i = 0; i < count; ++i)
            {
                ShakeLabel(hero_star_up.heroStarUpAttrs[i].Attr1);
                ShakeLabel(hero_star_up.heroStarUpAttrs[i].Attr2);
            }
        }
    };
}
