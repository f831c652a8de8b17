/*
 * Builds the entries of a module menu from arrays of configured modules, filters them, and passes
 * them to a flow view; it also tracks which submenu is open. InitDataProvider empties the caller's
 * list and fills it through InitMenuItems. InitMenuItems recurses into sub_modules and takes Lua
 * entries out of a list that every level of the recursion shares. InitDataProvider then removes
 * audited or masked entries before handing the list to the provider and view. RefreshNumOfNew
 * walks the same entry tree to update counts. Cmd holds the open submenu either as an entry or as
 * a pending name, which GetShowedSubMenu resolves later against the menu data.
 */
using System.Collections.Generic;

using CALTAVIA.Unity;

using UnityEngine;






using GAME = CALTAVIA.Game;



namespace CALTAVIA.Game
{
    public abstract class GUIModuleMenu : GUIWindow
    {
        // weird. just because of backward compatibility:
        public const int TOP = 0;
        public const int RIGHT = 1;
        public const int BOTTOM = 2;
        public const int TOP_LEFT = 3;

        /// <summary>
        /// Subclasses return the button shown for a module, or null; GetFlyEndUIPos treats null as
        /// having no target.
        /// </summary>
        protected abstract GameObject GetButton(ModuleName module);

        /// <summary>
        /// Resolves a module to its related main-town module's button. Vector3.zero is returned
        /// when there is no config, the related module is NONE, or the subclass has no button for
        /// it.
        /// </summary>
        public Vector3 GetFlyEndUIPos(ModuleName module)
        {
            ConfAccess conf = Config.Get_E<ModuleName, ConfAccess>(module, warn: false);
            if (conf != null && conf.related_main_town_module != ModuleName.MODULE_NAME_NONE)
            {
                GameObject btn = GetButton(conf.related_main_town_module);
                if (btn != null)
                    return btn.transform.position;
            }
            return Vector3.zero;
        }



        /// <summary>
        /// Stops at the first entry whose module is in the list, so an empty data list gives false;
        /// each check is a linear Contains over modules.
        /// </summary>
        protected bool MenuDataContainsModules(List<ModuleEntrance> data, List<ModuleName> modules)
        {
            for (int i = 0; i < data.Count; ++i)
            {
                if (modules.Contains(data[i].module))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Updates depth-first: each entry gets its count, then its subModules are refreshed
        /// recursively. A null list ends that branch.
        /// </summary>
        protected void RefreshNumOfNew(IList<ModuleEntrance> menuItems)
        {
            if (menuItems == null)
                return;
            for (int i = 0; i < menuItems.Count; ++i)
            {
                menuItems[i].numOfNew = UINewIndicator.NumOfNew(menuItems[i]);
                if (menuItems[i].subModules != null)
                {
                    RefreshNumOfNew(menuItems[i].subModules);
                }
            }
        }

        /// <summary>
        /// Appends entries in the order of modules, each tagged with pos. The branch order matters:
        /// a Lua module never reaches the sub_modules check, and a module with sub_modules never
        /// reaches the special names or the visibility check.
        /// </summary>
        protected void InitMenuItems(IList<ModuleEntrance> data, ConfSystemConst.Module[] modules, int pos, IList<ModuleEntrance> luaModules = null)
        {
            if (modules == null)
                return;
            for (int n = 0; n < modules.Length; n++)
            {
                // this module to add to menu items
                ModuleEntrance part = null;

                // Lua
                if (luaModules != null && Bean<ModuleMan>.Instance.IsLuaModule(modules[n].name))
                {
                    // Lua模组数据为luaMgr中端推送
                    for (int i = 0; i < luaModules.Count; i++)
                    {
                        if (luaModules[i] == null || luaModules[i].module != modules[n].name)
                            continue;
                        //添加子模组
                        luaModules[i].pos = pos;
                        data.Add(luaModules[i]);
                        luaModules[i] = null;
                    }
                }
                // submodule_list
                else if (modules[n].sub_modules != null && modules[n].sub_modules.Length > 0)
                {
                    // The temporary list is released when this block ends, so whatever the parent
                    // keeps must be taken out before then, as the single-child and group branches
                    // do.
                    using (var subMenuItems = TempList<ModuleEntrance>.Alloc())
                    {
                        InitMenuItems(subMenuItems, modules[n].sub_modules, pos, luaModules);
                        // A parent whose children all produced nothing yields no entry of its own.
                        if (subMenuItems.Count == 0)
                            continue;
                        // A single child replaces its parent in the menu. For example, if
                        // sub_modules is [A, B] and only A is visible, A itself is added with its
                        // own module name. With two or more children, a group entry is built.
                        if (subMenuItems.Count == 1
                            // HACK: if this parent module is ModuleName.MODULE_NAME_OTHERS:
                            && modules[n].name != ModuleName.MODULE_NAME_OTHERS
                        )
                        {
                            part = subMenuItems[0];
                        }
                        else
                        {
                            // The group entry gets no conf; its children already carry pos from
                            // the recursive call.
                            part = new ModuleEntrance();
                            part.module = modules[n].name;
                            part.subModules = subMenuItems.ToArray();
                        }
                    }
                }
                // special
                else if (modules[n].name == ModuleName.MODULE_NAME_ACTIVITY_APPEAL)
                {
                    // The icon and text come from the current appeal, not from config. The entry
                    // is omitted when there is no appeal or when the Eidolon advent icon is shown
                    // in the main town.
                    ActivityAppeal activityAppeal = Bean<ActivityAppealMan>.Instance.CurrentAppeal;
                    if(activityAppeal != null && !EidolonUITool.ShouldShowEidolonAventIconInMainTown())
                    {
                        part = new ModuleEntrance();
                        part.module = modules[n].name;
                        part.icon = activityAppeal.SpritePath;
                        part.name = activityAppeal.AppealText;
                    }
                }
                else if(modules[n].name == ModuleName.MODULE_NAME_SYS_COMMINGSOON)
                {
                    // Shows the next module to unlock; once nothing remains, no entry is added.
                    var preview = Bean<ModuleUnlockRewardMan>.Instance.NextModuleToUnlock;
                    if(preview != null)
                    {
                        part = new ModuleEntrance();
                        part.module = modules[n].name;
                        part.icon = preview.Sprite;
                        part.name = preview.ConditionText;
                    }
                }   
                else if(modules[n].name == ModuleName.MODULE_NAME_TRADE_CARD)
                {
                    CALTAVIA.ConfCardSchedule tradeCard = Bean<TradeCardMan>.Instance.GetMostSignificanceActivedSchedule(false);
                    if (tradeCard != null)
                    {
                        part = new ModuleEntrance
                        { 
                            icon = tradeCard.maintownicon,
                            module = ModuleName.MODULE_NAME_TRADE_CARD,
                            name = Locale.L(tradeCard.name),
                        };
                    }
                }
                else if(modules[n].name == ModuleName.MODULE_NAME_GOOGLE_ACHIVEMENT)
                {
                    // Added without the visibility check used for ordinary modules.
                    part = new ModuleEntrance();
                    part.module = modules[n].name;
                    part.conf = modules[n];
                }   
                // module
                else if (Bean<ModuleMan>.Instance.IsModuleVisible(modules[n].name))
                {
                    part = new ModuleEntrance();
                    part.module = modules[n].name;
                    part.conf = modules[n];
                }

                // part found
                if (part != null)
                {
                    part.pos = pos;
                    data.Add(part);
                }
            }
        }

        /// <summary>
        /// Reuses the caller's list in place. The removals run after building and only look at
        /// top-level entries, so children inside a group entry are not filtered here. Both loops
        /// run backwards so RemoveAt never shifts an index still to be visited.
        /// </summary>
        protected void InitDataProvider(int pos, UIFlowView view, List<ModuleEntrance> menuData, UILayoutViewDataProvider provider, ConfSystemConst.Module[] modules, IList<ModuleEntrance> luaModules)
        {
            menuData.Clear();
            InitMenuItems(menuData , modules , pos , luaModules);
            

            if (Bean<ServerMan>.Instance.GetSelectedServerMode() == ServerMode.AppStoreAudit)
            {
                for (int i = menuData.Count - 1; i >= 0; --i)
                {
                    var moduleType = Bean<ModuleMan>.Instance.GetModuleIdByName(menuData[i].module);
                    if (Bean<ServerMan>.Instance.CheckModuleIsAudit(moduleType, ConfAppStoreAudit.ModuleType.System))
                    {
                        menuData.RemoveAt(i);
                    }
                }
            }

            //特殊外观mask模块
            for (int i = menuData.Count - 1; i >= 0; --i)
            {
                if (Bean<ModuleMan>.Instance.CheckModuleIsMask(menuData[i].module))
                {
                    menuData.RemoveAt(i);
                }
            }
            provider.Set(menuData);

            view.SetData(provider, true, true);
        }


        /// <summary>
        /// At most one of showedSubMenu and showedSubMenuName is set at a time; every setter clears
        /// the other.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd(CmdID cmdId)
                : base(cmdId)
            {
            }

            /// <summary>
            /// Compares by reference. While only a pending name is stored, showedSubMenu is null,
            /// so a toggle opens the given entry rather than closing.
            /// </summary>
            public void ToggleSubMenu(ModuleEntrance menuItemData)
            {
                if (menuItemData == showedSubMenu)
                    HideSubMenu();
                else
                    ShowSubMenu(menuItemData);
            }

            public void ShowSubMenu(ModuleEntrance menuItemData)
            {
                showedSubMenu = menuItemData;
                showedSubMenuName = ModuleName.MODULE_NAME_NONE;
            }

            /// <summary>
            /// Stores only the name, deferring the lookup until GetShowedSubMenu is given menu
            /// data; useful before entries exist.
            /// </summary>
            public void ShowSubMenu(ModuleName moduleName)
            {
                showedSubMenu = null;
                showedSubMenuName = moduleName;
            }

            public void HideSubMenu()
            {
                showedSubMenu = null;
                showedSubMenuName = ModuleName.MODULE_NAME_NONE;
            }

            public ModuleName GetShowedSubMenuName()
            {
                return showedSubMenu != null ? showedSubMenu.module : showedSubMenuName;
            }

            /// <summary>
            /// Scans the lists in order, and the first entry with the pending name wins. That entry
            /// is cached and the name is cleared, so later calls return it directly. If nothing
            /// matches, null is returned and the name stays pending for a later call.
            /// </summary>
            public ModuleEntrance GetShowedSubMenu(params List<ModuleEntrance>[] menuData)
            {
                if (showedSubMenu != null)
                    return showedSubMenu;
                if (showedSubMenuName != ModuleName.MODULE_NAME_NONE && menuData != null)
                {
                    int i, j;
                    for (i = 0; i < menuData.Length; ++i)
                    {
                        for (j = 0; j < menuData[i].Count; ++j)
                        {
                            if (menuData[i][j].module == showedSubMenuName)
                            {
                                showedSubMenu = menuData[i][j];
                                showedSubMenuName = ModuleName.MODULE_NAME_NONE;
                                return showedSubMenu;
                            }
                        }
                    }
                }
                return null;
            }



            public List<ModuleName> transparentModules = null;



            private ModuleEntrance showedSubMenu;
            private ModuleName showedSubMenuName;
        }
    }
}
