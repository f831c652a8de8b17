/*
 * Runs the main town menu's six flow views (top row, top sub-menu, bottom row, bottom sub-menu,
 * right column, top-left corner) by filling them from configured button lists filtered by the
 * visible modules, keeping their "new" counts current and animating the bottom row's fold and the
 * sub-menus. OnShow subscribes to many manager events and OnHide removes the same set. Most
 * handlers only raise flags, and Update does the real rebuild on a later frame, so a burst of
 * events costs one rebuild. The open sub-menu lives in the command (HideSubMenu, GetShowedSubMenu)
 * and is mirrored in currentSubMenuModule, which RefreshSubMenuBtns brings back in line. The
 * tutorial hooks map alias strings to buttons or actions.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIMainTownMenu : GUIModuleMenu
    {
        /// <summary>
        /// Set true when a fold or unfold animation starts, and cleared by ResetBottomMenu, which
        /// runs when that animation finishes and on every rebuild.
        /// </summary>
        public static bool IsBottomMenuAnimating { get; private set; }

        /// <summary>
        ///  顶排菜单
        /// </summary>
        public UIFlowView topMenu;
        /// <summary>
        ///     顶排二级菜单
        /// </summary>
        public UIFlowView topSubMenu;
        /// <summary>
        ///  底排菜单
        /// </summary>
        public UIFlowView bottomMenu;
        /// <summary>
        ///     底排二级菜单
        /// </summary>
        public UIFlowView bottomSubMenu;
        /// <summary>
        ///  右排菜单
        /// </summary>
        public UIFlowView rightMenu;
        /// <summary>
        /// 左上角菜单
        /// </summary>
        public UIFlowView topLeftMenu;
        /// <summary>
        ///     底排收起展开按钮
        /// </summary>
        public GameObject bottomBtnToggle;
        /// <summary>
        ///     底排展开按钮标记提示
        /// </summary>
        public UINewIndicator bottomToggleIndicator;
        /// <summary>
        ///     底排展开按钮标记
        /// </summary>
        public GameObject bottomFlagRoot;
        /// <summary>
        ///     底排背景
        /// </summary>
        public GameObject bottomMenuBg;

        /// <summary>
        /// Assigned only by SetSubMenuData, so each stays null until its side has opened a
        /// sub-menu. GetButton searches it to reach items in the sub view.
        /// </summary>
        ModuleEntrance[] topSubMenuData;
        ModuleEntrance[] bottomSubMenuData;

        /// <summary>
        /// Each listener is built on the first toggle that needs it and then reused for every later
        /// fold or unfold.
        /// </summary>
        private AnimationEventListener bottomToggleShowListener;
        private AnimationEventListener bottomToggleHideListener;

        /// <summary>
        /// The top and bottom rows add ReverseHorizontal; the other providers use InactivityItem
        /// alone.
        /// </summary>
        private readonly UILayoutViewDataProvider topMenuProvider
                = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem | UILayoutViewOption.ReverseHorizontal);
        private readonly UILayoutViewDataProvider topSubMenuProvider
                = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem);
        private readonly UILayoutViewDataProvider bottomMenuProvider
                = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem | UILayoutViewOption.ReverseHorizontal);
        private readonly UILayoutViewDataProvider bottomSubMenuProvider
                = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem);
        private readonly UILayoutViewDataProvider rightMenuProvider
                = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem);
        private readonly UILayoutViewDataProvider topLeftMenuProvider
                = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem);

        /// <summary>
        /// Rebuilt on each menu refresh. GetButton and GetTimeLimitedChargeBtn use an index into
        /// these lists as the item index of the matching flow view, so their order must follow the
        /// view's items.
        /// </summary>
        private readonly List<ModuleEntrance> topMenuData = new List<ModuleEntrance>();
        private readonly List<ModuleEntrance> bottomMenuData = new List<ModuleEntrance>();
        private readonly List<ModuleEntrance> rightMenuData = new List<ModuleEntrance>();
        private readonly List<ModuleEntrance> topLeftMenuData = new List<ModuleEntrance>();

        /// <summary>
        /// Applied to the top row in OnShow through SetLinePivot.
        /// </summary>
        private readonly List<UIWidget.Pivot> linePivot = new List<UIWidget.Pivot>() { UIWidget.Pivot.Center, UIWidget.Pivot.Top };

        public class Cmd : GUIModuleMenu.Cmd
        {
            public Cmd() : base(CmdID.CmdMainTownMenu)
            {
            }
        }

        protected Cmd Command { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// Wired once, so the bottom toggle's click handler survives repeated show and hide.
        /// </summary>
        protected override void OnInit()
        {

            UIEventUtils.OnClick(bottomBtnToggle, OnClickBottomToggleBtn);

        }

        /// <summary>
        /// Sub-menu entry this view is currently showing. RefreshSubMenuBtns compares it with the
        /// entry the command reports to decide whether to animate.
        /// </summary>
        private ModuleEntrance currentSubMenuModule;
        private WindowAnimation currentSubMenuAnimation;
        private WindowAnimation currentBottomMenuAnimation;

        protected override void OnShow()
        {
            currentSubMenuModule = null;
            // Clears both the local mirror and the command's state, so no sub-menu from an earlier
            // showing reopens.
            Command.HideSubMenu();

            UICamera.onClick += OnClickScreen;
            Client.Character.HostPlayerController.OnControl += OnPlayerControl;

            LogMan.Log("GUIMainTownMenu::OnShow");
            Bean<TaskMan>.Instance.OnTaskAccepted += RefreshMenuItems; // 主城按钮状态不对 所以监听任务事件
            Bean<TaskMan>.Instance.OnTaskFinished += RefreshMenuItems;
            Bean<ActivityMan>.Instance.OnActivityChanged += RefreshMenuItems;
            Bean<TrialMan>.Instance.OnTrialPromptChangedEvent += RefreshNewIndicators;
            Bean<FriendMan>.Instance.OnFriendPromptStateChanged += RefreshNewIndicators;
            Bean<FriendMan>.Instance.OnApplicantsChangedEvent += RefreshNewIndicators;
            Bean<FriendMan>.Instance.OnFriendDataFullGet += RefreshNewIndicators;
            Bean<FactionRestaurantMan>.Instance.OnRestaurantStateChanged += RefreshNewIndicators;
            Bean<RoleMan>.Instance.OnRoleStatusChange += RefreshMenuItems;
            Bean<ModuleUnlockRewardMan>.Instance.AvailableCountChanged += RefreshNewIndicators;
            Bean<ActivityAppealMan>.Instance.UpdateAppeal += RefreshMenuItems;
            Bean<EidolonMan>.Instance.EidolonAdvent += RefreshMenuItems;
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged += RefreshSystemPreviewByDungeonStatus;
            Bean<MailMan>.Instance.OnMailsChanged += OnMailChanged;
            Bean<AlertMsgMan>.Instance.OnAlertMsgChanged += OnAlertMsgChanged;
            Bean<RoleMan>.Instance.OnRoleLevelUp += OnRoleLevelUp;
            Bean<TaskMan>.Instance.OnTaskIndicatorChanged += RefreshNewIndicators;
            Bean<ChargeMan>.Instance.OnGiftStateChange += RefreshMenuItems;

            // Run once up front; afterwards the per-second tick below keeps the appeal updated
            // while the menu is shown.
            Bean<ActivityAppealMan>.Instance.Appeal();
            Bean<TimeMan>.Instance.SecondTickEvent += Bean<ActivityAppealMan>.Instance.OnSecondTickEvent;

            // Hidden so neither sub view shows stale items before a sub-menu is opened again.
            topSubMenu.SetActiveEx(false);
            bottomSubMenu.SetActiveEx(false);

            // Only schedules the rebuild for the next Update frame. ResetBottomMenu then applies
            // the stored fold state at once.
            RefreshMenuItems();
            ResetBottomMenu();

            topMenu.SetLinePivot(linePivot);

            // The simple chat appears only while the bottom row is folded, the same rule the
            // toggle animation listeners follow when they show or hide it.
            if (Bean<ModuleMan>.Instance.horizontalFold) Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.CmdPublicChatSimple(), null, true, default(Vector3), true);
            else Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainTownPublicChatSimple, true, false);
        }

        protected override void OnHide()
        {
            // Closing through the command and then reconciling makes any open sub-menu play its
            // hide animation and clears currentSubMenuModule.
            Command.HideSubMenu();
            RefreshSubMenuBtns();

            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdPublicChatMainTown);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainTownPublicChatSimple);
            UICamera.onClick -= OnClickScreen;
            Client.Character.HostPlayerController.OnControl -= OnPlayerControl;

            LogMan.Log("GUIMainTownMenu::OnHide");
            Bean<TaskMan>.Instance.OnTaskAccepted -= RefreshMenuItems;
            Bean<TaskMan>.Instance.OnTaskFinished -= RefreshMenuItems;
            Bean<ActivityMan>.Instance.OnActivityChanged -= RefreshMenuItems;
            Bean<TrialMan>.Instance.OnTrialPromptChangedEvent -= RefreshNewIndicators;
            Bean<FriendMan>.Instance.OnFriendPromptStateChanged -= RefreshNewIndicators;
            Bean<FriendMan>.Instance.OnApplicantsChangedEvent -= RefreshNewIndicators;
            Bean<FriendMan>.Instance.OnFriendDataFullGet -= RefreshNewIndicators;
            Bean<FactionRestaurantMan>.Instance.OnRestaurantStateChanged -= RefreshNewIndicators;
            Bean<RoleMan>.Instance.OnRoleStatusChange -= RefreshMenuItems;
            Bean<ModuleUnlockRewardMan>.Instance.AvailableCountChanged -= RefreshNewIndicators;
            Bean<ActivityAppealMan>.Instance.UpdateAppeal -= RefreshMenuItems;
            Bean<TimeMan>.Instance.SecondTickEvent -= Bean<ActivityAppealMan>.Instance.OnSecondTickEvent;
            Bean<EidolonMan>.Instance.EidolonAdvent -= RefreshMenuItems;
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged -= RefreshSystemPreviewByDungeonStatus;
            Bean<MailMan>.Instance.OnMailsChanged -= OnMailChanged;
            Bean<AlertMsgMan>.Instance.OnAlertMsgChanged -= OnAlertMsgChanged;
            Bean<RoleMan>.Instance.OnRoleLevelUp -= OnRoleLevelUp;
            Bean<TaskMan>.Instance.OnTaskIndicatorChanged -= RefreshNewIndicators;
            Bean<ChargeMan>.Instance.OnGiftStateChange -= RefreshMenuItems;

            // Drops the item data of the top, bottom and right rows while hidden; OnShow schedules
            // a full rebuild.
            topMenu.SetData(null);
            bottomMenu.SetData(null);
            rightMenu.SetData(null);
        }

        protected override void OnRefresh()
        {
            RefreshSubMenuBtns();
            // When the command lists modules, any of them sits in the bottom row, and that row is
            // folded, the fold is cleared and applied instantly without animation.
            if (Command.transparentModules != null && Command.transparentModules.Count > 0)
            {
                if (MenuDataContainsModules(bottomMenuData, Command.transparentModules) && Bean<ModuleMan>.Instance.horizontalFold)
                {
                    Bean<ModuleMan>.Instance.horizontalFold = false;
                    ResetBottomMenu();
                }
            }
        }

        /// <summary>
        /// Frame of the latest refresh request. Update waits for a later frame, so several events
        /// in frame 100 lead to one rebuild in frame 101.
        /// </summary>
        int calledRefreshAtFrame;
        bool shouldRefreshMenuItems;
        bool shouldRefreshNewIndicators;
        void Update()
        {
            // Returns while still inside the frame of the last request, so calls arriving later in
            // that frame are batched.
            if (Time.frameCount <= calledRefreshAtFrame) return;

            if (shouldRefreshMenuItems)
            {
                // A flag is cleared after its work runs, even if ActuallyRefreshMenuItems returned
                // early, so a request made while the command is inactive is dropped.
                ActuallyRefreshMenuItems();
                shouldRefreshMenuItems = false;
            }
            if (shouldRefreshNewIndicators)
            {
                ActuallyRefreshNewIndicators();
                shouldRefreshNewIndicators = false;
            }
        }

        /// <summary>
        /// Raises both flags, because rebuilt items need their "new" counts worked out again.
        /// </summary>
        void RefreshMenuItems()
        {
            calledRefreshAtFrame = Time.frameCount;
            shouldRefreshMenuItems = true;
            shouldRefreshNewIndicators = true;
        }

        /// <summary>
        /// The dungeon id is ignored; any dungeon status change triggers a full menu rebuild.
        /// </summary>
        void RefreshSystemPreviewByDungeonStatus(int dungeon)
        {
            RefreshMenuItems();
        }

        void OnRoleLevelUp(RoleLevelUpInfo info) { RefreshMenuItems(); }

        /// <summary>
        /// Unlike the flag-based handlers, mail changes refresh the top-left counts at once and
        /// touch no other view.
        /// </summary>
        void OnMailChanged(MailMan.MailMsgFilter msgFilter)
        {
            RefreshNumOfNew(topLeftMenuData);
            topLeftMenu.RefreshAll();
        }

        void OnAlertMsgChanged()
        {
            RefreshNumOfNew(topLeftMenuData);
            topLeftMenu.RefreshAll();
        }

        void ActuallyRefreshMenuItems()
        {
            // Skips the rebuild whenever the main town menu command is not active.
            if (!Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTownMenu))
                return;

            var visibles = Bean<LuaMan>.Instance.GetVisibleModules();
            // The first argument is 2 for the bottom row, which is the same value SetSubMenuData
            // tests on module.pos to pick the bottom views.
            InitDataProvider(0, topMenu, topMenuData, topMenuProvider, Config.systemconst.topBtns, visibles);
            InitDataProvider(2, bottomMenu, bottomMenuData, bottomMenuProvider, Config.systemconst.horizontalBtns, visibles);
            InitDataProvider(1, rightMenu, rightMenuData, rightMenuProvider, Config.systemconst.verticalBtns, visibles);
            InitDataProvider(3, topLeftMenu, topLeftMenuData, topLeftMenuProvider, Config.systemconst.topLeftBtns, visibles);
            // Re-applies the fold state after the bottom row's data is replaced.
            ResetBottomMenu();
        }
        
        /// <summary>
        /// Raises only the count flag and leaves the item lists alone.
        /// </summary>
        void RefreshNewIndicators()
        {
            calledRefreshAtFrame = Time.frameCount;
            shouldRefreshNewIndicators = true;
        }

        /// <summary>
        /// Sum of the bottom row's "new" counts. The toggle shows it only while the row is folded:
        /// counts 2, 0 and 3 show 5 when folded and 0 when expanded.
        /// </summary>
        int foldedBottomNew;
        void ActuallyRefreshNewIndicators()
        {
            RefreshNumOfNew(topMenuData);
            topMenu.RefreshAll();
            RefreshNumOfNew(bottomMenuData);
            bottomMenu.RefreshAll();
            foldedBottomNew = 0;
            for (int i = 0; i < bottomMenuData.Count; ++i)
                foldedBottomNew += bottomMenuData[i].numOfNew;
            // While expanded the row's own items carry their counts, so the toggle badge is set to
            // zero.
            bottomToggleIndicator.SetNum(Bean<ModuleMan>.Instance.horizontalFold ? foldedBottomNew : 0);
            RefreshNumOfNew(rightMenuData);
            rightMenu.RefreshAll();
            RefreshNumOfNew(topLeftMenuData);
            topLeftMenu.RefreshAll();

            // Re-renders the sub views so they pick up their entries' current state.
            bottomSubMenu.RefreshAll();
            topSubMenu.RefreshAll();
        }

        /// <summary>
        /// Puts the bottom row in the end state for the stored fold flag: the flag is rotated 0
        /// degrees when folded and 180 when expanded. The row and its background are active only
        /// when expanded, and the row goes back to its local origin whatever position an animation
        /// left.
        /// </summary>
        void ResetBottomMenu()
        {
            var fold = Bean<ModuleMan>.Instance.horizontalFold;
            bottomFlagRoot.transform.eulerAngles = new Vector3(0, 0, fold ? 0 : 180);
            bottomMenu.SetActiveEx(!fold);
            bottomMenu.transform.localPosition = Vector3.zero;
            bottomToggleIndicator.SetNum(fold ? foldedBottomNew : 0);

            bottomMenuBg.SetActiveEx(!fold);
            IsBottomMenuAnimating = false;
        }

        /// <summary>
        /// Shows the simple chat unless the full public chat window exists and is visible.
        /// </summary>
        private void TryShowSimpleChat()
        {
            var chatWin = Bean<UIMan>.Instance.GetWindow<GUIChatPublicMain>(WindowID.WinChatPublicMain);
            bool isStdChatExist = chatWin != null && chatWin.IsVisible;
            var shouldShowSimple = !isStdChatExist;

             if (shouldShowSimple)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.CmdPublicChatSimple());
            }
        }

        public void OnClickBottomToggleBtn()
        {
            // A click during an unfinished fold or unfold animation is ignored, so animations
            // cannot overlap.
            if (currentBottomMenuAnimation != null && currentBottomMenuAnimation.State != UIAnimationState.Finished)
                return;

            // The stored flag is flipped first, so fold holds the state being moved to: true means
            // the row is collapsing.
            var fold = Bean<ModuleMan>.Instance.horizontalFold = !Bean<ModuleMan>.Instance.horizontalFold;
            if (fold && bottomToggleHideListener == null)
            {
                // On finishing the collapse, the reset deactivates the row and shows the simple
                // chat in its place.
                bottomToggleHideListener = new AnimationEventListener()
                {
                    onFinish = (evt) =>
                    {
                        ResetBottomMenu();
                        TryShowSimpleChat();
                    }
                };
            }
            if (!fold && bottomToggleShowListener == null)
            {
                // Unfolding hides the simple chat and activates the row when the animation starts,
                // so the row is visible while it slides in.
                bottomToggleShowListener = new AnimationEventListener()
                {
                    onStart = evt =>
                    {
                        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainTownPublicChatSimple, true, false);

                        bottomMenu.SetActiveEx(true);
                    },
                    onFinish = evt => ResetBottomMenu()
                };
            }
            currentBottomMenuAnimation = PlayUIAnimation(AnimationPlayCondition.Custom, fold ? "hide_bottom" : "show_bottom", fold ? bottomToggleHideListener : bottomToggleShowListener);
            IsBottomMenuAnimating = true;

            // Folding also closes any open sub-menu, since it may belong to the row being hidden.
            if (fold)
            {
                Command.HideSubMenu();
                RefreshSubMenuBtns();
            }
        }

        void RefreshSubMenuBtns()
        {
            // The command picks the sub-menu entry to show from the top and bottom row data; null
            // means none.
            var shownSubMenu = Command.GetShowedSubMenu(topMenuData, bottomMenuData);

            // 教学相关 set 当前显示的空中楼阁UI的分组
            Bean<TutorialMan>.Instance.SetNowShowGroupModule(shownSubMenu);

            if (shownSubMenu == currentSubMenuModule)
                return;
            // Plays the hide animation for the old entry before showing a new one.
            if (currentSubMenuModule != null)
            {
                SetSubMenuVisible(currentSubMenuModule, false);
                currentSubMenuModule = null;
            }
            if (shownSubMenu != null)
            {
                // The "others" entry opens a separate more-menu window with its sub modules and is
                // not kept as currentSubMenuModule.
                if (shownSubMenu.module == ModuleName.MODULE_NAME_OTHERS)
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIMainTownMenuMore.Cmd(shownSubMenu.subModules), null, false);
                    return;
                }
                SetSubMenuVisible(shownSubMenu, true);
                currentSubMenuModule = shownSubMenu;
            }
        }

        /// <summary>
        /// Player control counts as a click on empty space, so moving closes an open sub-menu.
        /// </summary>
        void OnPlayerControl()
        {
            OnClickScreen(null);
        }

        void OnClickScreen(GameObject go)
        {
            // While the tutorial sets this flag, stray clicks leave sub-menus open.
            if (Bean<TutorialMan>.Instance.ForbidMenuGroupAnyWhereClick) return;

            if (go != null)
            {
                var menuItem = go.GetComponent<GUIMainTownMenuItem>();
                ModuleEntrance data;
                if (menuItem != null && (data = menuItem.Data as ModuleEntrance) != null)
                {
                    // A click on a menu item that has sub modules returns without closing, so it
                    // does not shut sub-menus here. A null object or any other click closes the
                    // sub-menu.
                    if (data.subModules != null && data.subModules.Length > 0)
                        return;
                }
            }
            Command.HideSubMenu();
            RefreshSubMenuBtns();
        }

        void SetSubMenuVisible(ModuleEntrance module, bool visible)
        {
            if (module == null) return;

            // Forces the previous sub-menu animation to its end so two of them never run at once.
            if (currentSubMenuAnimation != null) currentSubMenuAnimation.Finish();

            // Bottom entries (pos 2) use the plain clip names; other entries get the suffix, for
            // example show_submenu_top.
            var extraParam = module.pos == 2 ? "" : "_top";

            if (visible && module != null)
            {
                currentSubMenuAnimation = PlayUIAnimation(
                        AnimationPlayCondition.Custom, "show_submenu" + extraParam
                        );
                if (currentSubMenuAnimation != null)
                {
                    // The sub view is filled when the show animation starts, so its items appear
                    // together with it.
                    currentSubMenuAnimation.AddAnimationListener(new AnimationEventListener()
                    {
                        onStart = (evt) => SetSubMenuData(module)
                    });

                    // Showing leaves the sub view enabled after the animation; hiding, below,
                    // turns on disabling after the animation.
                    currentSubMenuAnimation.SetDisableAfterAnim(false);
                }
            }
            else if (!visible && module != null)
            {
                currentSubMenuAnimation = PlayUIAnimation(AnimationPlayCondition.Custom, "hide_submenu" + extraParam);
                if (currentSubMenuAnimation != null)
                {
                    currentSubMenuAnimation.SetDisableAfterAnim(true);
                }
            }
        }

        void SetSubMenuData(ModuleEntrance module)
        {
            // pos 2 picks the bottom row and bottom sub view; any other value picks the top pair.
            var isBottom = module.pos == 2;
            var flowView = isBottom ? bottomMenu : topMenu;
            var subView = isBottom ? bottomSubMenu : topSubMenu;
            var subProvider = isBottom ? bottomSubMenuProvider : topSubMenuProvider;

            if (module.subModules == null || module.subModules.Length == 0)
                return;

            int index = -1;
            // Finds the parent entry's item index in its row by module name. If it is not there,
            // nothing is filled or moved.
            var provider = flowView.GetData();
            for (int i = 0, imax = provider.Count; i < imax; ++i)
            {
                var it = provider[i] as ModuleEntrance;
                if (it != null && it.module == module.module)
                {
                    index = i;
                    break;
                }
            }
            if (index < 0)
                return;

            // Stored so GetButton can find items inside this sub view.
            if (isBottom) bottomSubMenuData = module.subModules;
            else topSubMenuData = module.subModules;
            subProvider.Set(module.subModules);

            RefreshNumOfNew(module.subModules);
            subView.SetData(subProvider, true);

            var flowItem = flowView.GetItemByItemIndex(index) as UILayoutView.LayoutData;
            if (flowItem != null && flowItem.item != null)
            {
                // Centres the sub view horizontally on the parent item in world space.
                var pos = subView.transform.position;
                var anchorX = flowItem.item.transform.position.x;
                subView.transform.position = new Vector3(anchorX, pos.y, pos.z);

                // Uses the row's fourth world corner as its right edge. If the sub view's right
                // edge passes it by more than 0.01, the sub view slides left by the overflow:
                // anchor 4.0 with half width 1.5 gives right edge 5.5, and a row edge of 5.0 moves
                // the anchor to 3.5.
                float viewRight = flowView.worldCorners[3].x;
                float subViewRight = anchorX + subView.cachedTransform.TransformVector(subView.LayoutSize / 2f).x;
                if (subViewRight - viewRight > 0.01f)
                {
                    anchorX = anchorX - (subViewRight - viewRight);
                    subView.transform.position = new Vector3(anchorX, pos.y, pos.z);
                }
            }
        }

        #region 教学

        /// <summary>
        /// The two named aliases are checked first; the module branch below runs independently of
        /// them.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickPageMainTownNavigatorBtnToggle")
            {
                OnClickBottomToggleBtn();
            }
            else if (buttonAlias == "ClickEdilonPrompt")
            {
                var appeal = Bean<ActivityAppealMan>.Instance.CurrentAppeal;
                if (appeal != null && appeal is EidolonAppeal)
                {
                    appeal.Direct();
                }
            }

            // An alias with this prefix that is not a ModuleName member makes Enum.Parse throw.
            if (buttonAlias.StartsWith("MODULE_NAME", StringComparison.Ordinal) || buttonAlias == "MODULE_HOMELAND_SYSTEM")
            {
                var module = (ModuleName)Enum.Parse(typeof(ModuleName), buttonAlias);
                if (module == ModuleName.MODULE_NAME_DUNGEON)
                {
                    // The dungeon module jumps straight to the newest dungeon that can be fought,
                    // not to the module screen.
                    var dungeonId = Bean<DungeonMan>.Instance.GetNewestCanFightDungeon();
                    JumpTool.JumpToDungeonWithId(dungeonId);
                }
                else if (module == ModuleName.MODULE_NAME_TOP_RANKING_LIST)
                {
                    TopRankingListTool.GoRankingNormal();
                }
                else if (module != ModuleName.MODULE_NAME_NONE)
                {
                    JumpTool.OpenModule(module);

                    if (module == ModuleName.MODULE_NAME_HERO_MENU || module == ModuleName.MODULE_NAME_CALL_UP_MENU||module == ModuleName.MODULE_NAME_LIMITED_ACTIVITY_MENU || module == ModuleName.MODULE_NAME_MAINHERO_MENU || module == ModuleName.MODULE_NAME_MAINPACKAGE_MENU || module == ModuleName.MODULE_NAME_FURNACE || module == ModuleName.MODULE_NAME_AUGITE_MENU)
                    {
                        // After opening any of these modules, OnClickScreen stops closing
                        // sub-menus until the tutorial clears the flag.
                        Bean<TutorialMan>.Instance.ForbidMenuGroupAnyWhereClick = true;
                    }
                }
            }
        }

        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickPageMainTownNavigatorBtnToggle")
            {
                return bottomBtnToggle;
            }
            else if (buttonAlias == "ClickEdilonPrompt")
            {
                // Returns the appeal button only when the current appeal is an EidolonAppeal.
                // Otherwise this alias falls through and the method returns null.
                var appeal = Bean<ActivityAppealMan>.Instance.CurrentAppeal;
                if (appeal != null && appeal is EidolonAppeal)
                    return GetButton(ModuleName.MODULE_NAME_ACTIVITY_APPEAL);
            }

            if (buttonAlias.StartsWith("MODULE_NAME", StringComparison.Ordinal) || buttonAlias == "MODULE_HOMELAND_SYSTEM")
            {
                var module = (ModuleName)Enum.Parse(typeof(ModuleName), buttonAlias);
                if (module == ModuleName.MODULE_NAME_NONE) return null;
                return GetButton(module);
            }
            return null;
        }

        public GameObject GetTimeLimitedChargeBtn(int activityId)
        {
            // Matches on both module and activity id, since several time-limited charge entries
            // can share the top-left corner.
            var index = topLeftMenuData.FindIndex((data) => data.module == ModuleName.MODULE_TIME_LIMITED_CHARGE && data.id == activityId);
            if (index >= 0)
            {
                var flowItem = topLeftMenu.GetItemByItemIndex(index);
                var item = flowItem != null ? flowItem.item : null;
                return item != null ? item.cachedGameObject : null;
            }
            return null;
        }

        /// <summary>
        /// Searches the top row, then the bottom row, the right column, the bottom sub-menu and the
        /// top sub-menu; the first list holding the module wins.
        /// </summary>
        protected override GameObject GetButton(ModuleName module)
        {
            UILayoutViewItem layoutViewItem = null;
            UIWidget layoutViewItemBackground = null;
            UILayoutView.LayoutItem targetItem = null;

            var index = topMenuData.FindIndex(data => data.module == module);
            if (index >= 0) { targetItem = topMenu.GetItemByItemIndex(index); }
            else
            {
                index = bottomMenuData.FindIndex(data => data.module == module);
                if (index >= 0) { targetItem = bottomMenu.GetItemByItemIndex(index); }
                else
                {
                    index = rightMenuData.FindIndex(data => data.module == module);
                    if (index >= 0) { targetItem = rightMenu.GetItemByItemIndex(index); }
                    else
                    {
                        index = bottomSubMenuData.IndexOfEx(data => data.module == module);
                        if (index >= 0) { targetItem = bottomSubMenu.GetItemByItemIndex(index); }
                        else
                        {
                            index = topSubMenuData.IndexOfEx(data => data.module == module);
                            if (index >= 0) { targetItem = topSubMenu.GetItemByItemIndex(index); }
                            else return null;
                        }
                    }
                }
            }
            if (targetItem != null)
            {
                layoutViewItem = targetItem.layoutViewItem;
                layoutViewItemBackground = targetItem.item;
                if (layoutViewItem != null)
                {
                    // A menu item's tutorialArea is returned when it has one; otherwise the item's
                    // background widget's object is used.
                    var fa = layoutViewItem as GUIMainTownMenuItem;
                    if (fa != null && fa.tutorialArea != null)
                    {
                        return fa.tutorialArea;
                    }
                }
            }

            return layoutViewItemBackground != null ? layoutViewItemBackground.cachedGameObject : null;
        }

        #endregion

        #region 日程帮助界面按钮点击

        /// <summary>
        /// 教学描述接口，输入日程类型（领地红包/幻灵神殿）来开启对应日程帮助界面
        /// </summary>
        /// <param name="playType"></param>
        public void TutorialUIDailyPlayGo(DailyPlayType playType)
        {
            // Turns the play type into an id through DailyPlayMan and opens the daily play window
            // for it.
            Bean<UIMan>.Instance.NavigateShow(new GUIDailyPlayMain.Cmd(Bean<DailyPlayMan>.Instance.GetDailyPlayId(playType)));
        }

        #endregion
    }
}
