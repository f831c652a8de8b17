/*
 * Drives the homeland bottom menu row and its pop-up sub-menus. While shown, it subscribes to many
 * manager events, and each handler only records the current frame and raises a refresh flag.
 * Update then does one deferred rebuild on a later frame, so a burst of events costs a single
 * rebuild. The row is built from either the owner's or the visitor's button list, depending on
 * whether the homeland belongs to the player. RefreshSubMenuBtns asks the command which module's
 * sub-menu should be open and swaps sub-menus through show/hide animations. SetSubMenuData fills
 * the opened sub-menu and places it under its parent button, and GetButton maps a module to a
 * GameObject for tutorials.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    using Client;
    using Client.Character;

    public class GUIHomeLandMenu : GUIModuleMenu
    {
        public class Cmd : GUIModuleMenu.Cmd
        {
            public Cmd() : base(CmdID.CmdHomeLandMain) { }
        }

        protected Cmd Command { get { return GetCmd<Cmd>(); } }

        public UIFlowView bottomMenu;
        public UIFlowView bottomSubMenu;

        /// <summary>
        /// Provider for the main row, handed to InitDataProvider on every rebuild; it carries the
        /// ReverseHorizontal flag that the sub-menu provider lacks.
        /// </summary>
        private readonly UILayoutViewDataProvider bottomMenuProvider = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem | UILayoutViewOption.ReverseHorizontal);
        private readonly UILayoutViewDataProvider bottomSubMenuProvider = new UILayoutViewDataProvider(UILayoutViewOption.InactivityItem);

        /// <summary>
        /// Filled by InitDataProvider and read by indicator refresh, GetShowedSubMenu and
        /// GetButton; GetButton assumes an index here equals the item index in bottomMenu.
        /// </summary>
        private readonly List<ModuleEntrance> bottomMenuData = new List<ModuleEntrance>();
        /// <summary>
        /// Assigned only in SetSubMenuData, so it holds the sub-modules of the last sub-menu filled
        /// and stays null until one has been.
        /// </summary>
        private ModuleEntrance[] bottomSubMenuData;
        /// <summary>
        /// Module whose sub-menu is open now; the MODULE_NAME_OTHERS entry is never stored here
        /// because it opens a separate window instead.
        /// </summary>
        private ModuleEntrance currentSubMenuModule;

        /// <summary>
        /// Last show or hide animation started; it is finished before the next one starts so two
        /// sub-menu animations never run at once.
        /// </summary>
        private WindowAnimation currentSubMenuAnimation;

        protected override void OnShow()
        {
            // Cleared first so RefreshSubMenuBtns does not compare against a module left over from
            // an earlier showing.
            currentSubMenuModule = null;

            Command.HideSubMenu();

            // Every event below feeds either RefreshMenuItems (rebuild plus indicators) or
            // RefreshNewIndicators (indicators only); OnHide removes this same set of handlers.
            UICamera.onClick += OnClickScreen;
            HostPlayerController.OnControl += OnPlayerControl;
            Bean<TaskMan>.Instance.OnTaskAccepted += RefreshMenuItems;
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
            // Wrapped in an adapter only because this event passes a dungeon int that the refresh
            // does not need.
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged += RefreshSystemPreviewByDungeonStatus;

            Bean<RoleMan>.Instance.OnRoleLevelUp += OnRoleLevelUp;
            Bean<TaskMan>.Instance.OnTaskIndicatorChanged += RefreshNewIndicators;
            Bean<ChargeMan>.Instance.OnGiftStateChange += RefreshMenuItems;
            Bean<HomeLandSceneMan>.Instance.OnOwnerChanged += RefreshMenuItems;

            // The sub-menu starts hidden; it gets data only when a show animation starts.
            bottomSubMenu.SetActiveEx(false);

            // Only queues the first build; Update performs it on a later frame.
            RefreshMenuItems();

            Bean<ModuleMan>.Instance.horizontalFold = false;

            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainTownPublicChatSimple, true, false);
        }

        protected override void OnHide()
        {
            // Running the normal hide path closes any open sub-menu through its hide animation
            // before the handlers are removed.
            Command.HideSubMenu();
            RefreshSubMenuBtns();

            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdPublicChatMainTown, null);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainTownPublicChatSimple, null);

            UICamera.onClick -= OnClickScreen;
            HostPlayerController.OnControl -= OnPlayerControl;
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
            Bean<EidolonMan>.Instance.EidolonAdvent -= RefreshMenuItems;
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged -= RefreshSystemPreviewByDungeonStatus;

            Bean<RoleMan>.Instance.OnRoleLevelUp -= OnRoleLevelUp;
            Bean<TaskMan>.Instance.OnTaskIndicatorChanged -= RefreshNewIndicators;
            Bean<ChargeMan>.Instance.OnGiftStateChange -= RefreshMenuItems;
            Bean<HomeLandSceneMan>.Instance.OnOwnerChanged -= RefreshMenuItems;

            // Clears the row; the next OnShow queues a fresh build.
            bottomMenu.SetData(null);
        }

        protected override void OnRefresh()
        {
            RefreshSubMenuBtns();
        }

        /// <summary>
        /// The strict comparison makes work wait until a frame after the latest request, and each
        /// new request pushes it back again: requests at frame 100 run at frame 101, but a request
        /// every frame keeps postponing the work.
        /// </summary>
        void Update()
        {
            if (Time.frameCount <= calledRefreshAtFrame) return;

            if (shouldRefreshMenuItems)
            {
                // Menu items are rebuilt before indicators because RefreshMenuItems also raises
                // the indicator flag, so counts are taken from the rebuilt data.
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
        /// Frame of the latest refresh request; shared by both request methods.
        /// </summary>
        private int calledRefreshAtFrame;

        private bool shouldRefreshMenuItems;

        /// <summary>
        /// Raises both flags because a rebuilt row needs its new-item counts recomputed as well.
        /// </summary>
        private void RefreshMenuItems()
        {
            calledRefreshAtFrame = Time.frameCount;
            shouldRefreshMenuItems = true;
            shouldRefreshNewIndicators = true;
        }

        void RefreshSystemPreviewByDungeonStatus(int dungeon)
        {
            RefreshMenuItems();
        }

        /// <summary>
        /// Level-up info is ignored; any level-up just queues a full rebuild.
        /// </summary>
        void OnRoleLevelUp(RoleLevelUpInfo info)
        {
            RefreshMenuItems();
        }

        private void ActuallyRefreshMenuItems()
        {
            // Skipped while the CmdHomeLandMain command is inactive; Update has already lowered
            // the flag, so such a request is dropped rather than retried.
            if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdHomeLandMain)) InitDataProvider(
                        2,
                        bottomMenu,
                        bottomMenuData,
                        bottomMenuProvider,
                    Bean<HomeLandSceneMan>.Instance.OwnerIsSelf() ? Config.systemconst.homelandHorizontalBtns : Config.systemconst.homelandOtherHorizontalBtns,
                        Bean<LuaMan>.Instance.GetVisibleModules()
                    );
        }


        private bool shouldRefreshNewIndicators;

        /// <summary>
        /// Raises only the indicator flag but still updates the frame, which also delays a pending
        /// full rebuild by one more frame.
        /// </summary>
        private void RefreshNewIndicators()
        {
            calledRefreshAtFrame = Time.frameCount;
            shouldRefreshNewIndicators = true;
        }

        private void ActuallyRefreshNewIndicators()
        {
            // Recounts only the main row's data; the sub-menu's counts are recomputed when it is
            // filled, and here it is only redrawn.
            RefreshNumOfNew(bottomMenuData);

            bottomMenu.RefreshAll();
            bottomSubMenu.RefreshAll();
        }

        private void RefreshSubMenuBtns()
        {
            // The command decides which entry of bottomMenuData has its sub-menu open; null means
            // none.
            var currentModule = Command.GetShowedSubMenu(bottomMenuData);

            // The tutorial is told on every call, even when the open module has not changed.
            Bean<TutorialMan>.Instance.SetNowShowGroupModule(currentModule);

            //没变化
            if (currentModule == currentSubMenuModule) return;

            // The old sub-menu is hidden before any new one is shown.
            if (currentSubMenuModule != null)
            {
                SetSubMenuVisible(currentSubMenuModule, false);
                currentSubMenuModule = null;
            }

            if (currentModule != null)
            {

                // This entry opens a separate window with its sub-modules and is not stored, so a
                // later call that returns it again opens that window again.
                if (currentModule.module == ModuleName.MODULE_NAME_OTHERS)
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIMainTownMenuMore.Cmd(currentModule.subModules));
                }
                else
                {
                    SetSubMenuVisible(currentModule, true);
                    currentSubMenuModule = currentModule;
                }
            }
        }

        /// <summary>
        /// Taking control of the player counts as a click on empty screen and closes the sub-menu.
        /// </summary>
        void OnPlayerControl()
        {
            OnClickScreen(null);
        }

        void OnClickScreen(GameObject go)
        {
            // While a tutorial forbids it, clicks anywhere leave the sub-menu as it is.
            if (Bean<TutorialMan>.Instance.ForbidMenuGroupAnyWhereClick) return;
            if (go != null)
            {
                var mainTownMenuItem = go.GetComponent<GUIMainTownMenuItem>();
                if (mainTownMenuItem != null && mainTownMenuItem.Data is ModuleEntrance)
                {
                    ModuleEntrance me = mainTownMenuItem.Data as ModuleEntrance;
                    // A click on a menu item that has sub-modules returns here, so that item's own
                    // handling can open its sub-menu; clicks on leaf items or anything else close
                    // the sub-menu.
                    if (me.subModules != null && me.subModules.Length > 0)
                        return;
                }
            }

            Command.HideSubMenu();
            RefreshSubMenuBtns();
        }

        /// <summary>
        /// Any running animation is finished first. pos 2 uses the plain clip names and every other
        /// pos adds "_top", e.g. pos 1 gives "show_submenu_top". If no animation is returned,
        /// nothing is filled and nothing is disabled.
        /// </summary>
        private void SetSubMenuVisible(ModuleEntrance module, bool visible)
        {
            if (module == null) return;

            if (currentSubMenuAnimation != null) currentSubMenuAnimation.Finish();

            string cs = module.pos == 2 ? "" : "_top";

            if (visible)
            {
                currentSubMenuAnimation = PlayUIAnimation(AnimationPlayCondition.Custom, "show_submenu" + cs);
                if (currentSubMenuAnimation != null)
                {
                    // Data is set when the show animation starts, so the sub-menu is filled just
                    // as it appears.
                    currentSubMenuAnimation.AddAnimationListener(new AnimationEventListener
                    {
                        onStart = evt =>
                        {
                            SetSubMenuData(module);
                        }
                    });
                    currentSubMenuAnimation.SetDisableAfterAnim(false);
                }
            }
            else
            {
                currentSubMenuAnimation = PlayUIAnimation(AnimationPlayCondition.Custom, "hide_submenu" + cs);
                if (currentSubMenuAnimation != null)
                {
                    // Hiding disables the sub-menu object once the clip ends, while showing keeps
                    // it enabled.
                    currentSubMenuAnimation.SetDisableAfterAnim(true);
                }
            }
        }

        /// <summary>
        /// Returns early when the module has no sub-modules or when its entry is not found in
        /// bottomMenu's data, leaving the previous sub-menu contents in place.
        /// </summary>
        void SetSubMenuData(ModuleEntrance module)
        {
            var moduleMenu = this.bottomMenu;
            var target = this.bottomSubMenu;
            var subMenuProvider = this.bottomSubMenuProvider;

            if (module.subModules == null || module.subModules.Length < 1) return;

            var dataIndex = -1;
            var data = moduleMenu.GetData();
            for (var i = 0; i < data.Count; i++)
            {
                ModuleEntrance item = data[i] as ModuleEntrance;
                if (item != null && item.module == module.module)
                {
                    dataIndex = i;
                    break;
                }
            }
            if (dataIndex < 0) return;

            // Kept so GetButton can find items inside the open sub-menu.
            bottomSubMenuData = module.subModules;
            subMenuProvider.Set(module.subModules);
            RefreshNumOfNew(module.subModules);
            target.SetData(subMenuProvider, true);

            // If the item is not LayoutData or has no widget, the sub-menu is filled but not
            // moved.
            var layoutData = moduleMenu.GetItemByItemIndex(dataIndex) as UILayoutView.LayoutData;
            if (layoutData != null && layoutData.item != null)
            {
                var targetPosition = target.transform.position;
                var refPos = layoutData.item.transform.position;
                target.transform.position = new Vector3(
                    refPos.x,
                    targetPosition.y,
                    targetPosition.z
                    );

                // When the sub-menu's right half-width passes corner 3's x by more than 0.01 it is
                // shifted left by the overflow: parent at x 5 with half-width 2 gives 7; against a
                // corner at 6 it moves left by 1 to x 4.
                float minX = moduleMenu.worldCorners[3].x;
                float maxX = refPos.x + target.cachedTransform.TransformVector(target.LayoutSize / 2).x;
                if (maxX - minX > 0.01f)
                {
                    refPos.x -= maxX - minX;
                    target.transform.position = new Vector3(
                           refPos.x,
                        targetPosition.y,
                        targetPosition.z
                        );
                }
            }
        }

        /// <summary>
        /// Searches the main row first, then the last filled sub-menu; returns the item's
        /// tutorialArea when it is a GUIMainTownMenuItem that has one, else the widget's
        /// GameObject, else null.
        /// </summary>
        protected override GameObject GetButton(ModuleName module)
        {
            var matchResult = bottomMenuData.FindIndex(data => data.module == module);
            UILayoutView.LayoutItem layoutItem = null;

            if (matchResult >= 0)
            {
                layoutItem = bottomMenu.GetItemByItemIndex(matchResult);
            }
            else
            {
                // Reached only when the module is not in the main row.
                var indexInSubMenu = bottomSubMenuData.IndexOfEx(data => data.module == module);
                if (indexInSubMenu >= 0)
                {
                    layoutItem = bottomSubMenu.GetItemByItemIndex(indexInSubMenu);
                }
                else
                {
                    return null;
                }
            }

            if (layoutItem != null)
            {
                var bindLayoutView = layoutItem.layoutViewItem;
                var widget = layoutItem.item;

                if (bindLayoutView != null)
                {
                    var mainTownMenuItem = bindLayoutView as GUIMainTownMenuItem;
                    if (mainTownMenuItem != null && mainTownMenuItem.tutorialArea != null)
                    {
                        return mainTownMenuItem.tutorialArea;
                    }
                }

                if (widget != null)
                {
                    return widget.cachedGameObject;
                }

            }
            return null;
        }
    }
}
