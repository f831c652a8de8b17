/*
 * The bag window has a button list of bag modules and, for each module, a list of pages. A page's
 * items are either listed from C# bag data or handed to Lua. The selected module and page live in
 * the window's Cmd, which the page and module button items change through UIMan.UpdateCmd.
 * OnRefresh then either runs a pending one-shot auto-select action, or re-applies the page and
 * rebuilds the module buttons. OnPageChange does the page work and shows the item count against a
 * warning limit. Item, equipment and change-card handlers are attached in OnShow and detached in
 * OnHide and before destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainPackage : GUIWindow
    {
        /// <summary>
        /// Maps each shown module to its button position and is rebuilt on each full refresh. Add
        /// throws if a second shown config has the same bag_module.
        /// </summary>
        private Dictionary<ModuleName, int> moduleBtnIndexMap = new Dictionary<ModuleName, int>(Singleton<ModuleNameEqualityComparer>.Instance);
        
        /// <summary>
        /// Tutorial lookup: only the alias IntroduceArea1 resolves, to tutorialArea1. param is
        /// ignored and any other alias yields null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "IntroduceArea1")
                return tutorialArea1;
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            return;
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdMainPackageCommonCurrency)
            {
                info = GUICommonCurrency.LayoutStaminaSpiritMoneyAndCash;
            }
        }

        public UILabel countLabel;
        public UIListView itemListButtons;
        public UIListView itemListPages;
        public UIListView itemLuaList;
        public UIListView itemListNew;
        public GameObject empty;
        public GameObject tutorialArea1;

        /// <summary>
        /// Holds the bag's navigation state across refreshes: the module and page shown, an
        /// optional one-shot auto-select action, and a flag. The flag asks the next refresh to pick
        /// the page by indicator instead of by pageIndex.
        /// </summary>
        public class Cmd : CmdBase
        {
            public ModuleName pageModuleName;
            public int pageIndex;
            public CmdAutoSelectPage autoSelectCmd;
            public bool autoSelectFromMainEntry;
            public Cmd() : base(CmdID.CmdMainPackageNavigator)
            {
            }

            /// <summary>
            /// Sets module and page together; omitting the index opens the module's first page.
            /// </summary>
            public void ChangeToPage(ModuleName name, int pangeIndex = 0)
            {
                this.pageModuleName = name;
                this.pageIndex = pangeIndex;
            }

            public void ChangePageIndex(int index)
            {
                this.pageIndex = index;
            }

            /// <summary>
            /// Queued by a module button. OnRefresh runs it once and then drops it, switching to
            /// moduleName's first page with a lit indicator.
            /// </summary>
            public class CmdAutoSelectPage : ICmdAction<GUIMainPackage>
            {
                ModuleName moduleName;
                public CmdAutoSelectPage(ModuleName moduleName)
                {
                    this.moduleName = moduleName;
                }
                public void OnRefresh(GUIMainPackage win)
                {
                    Cmd cmd = win.GetCmd<Cmd>();
                    // Stored before AutoSelectPage, which writes the module again through
                    // OnPageChange together with the chosen page.
                    cmd.pageModuleName = moduleName;
                    win.AutoSelectPage(moduleName);
                }
            }
        }
  
        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        protected override void OnShow()
        {
            base.OnShow();
            Cmd cmd = GetCmd<Cmd>();
            MessengerOperator(true);
        }

        protected override void OnHide()
        {
            base.OnHide();
            // OnMainPackageHide is a one-shot callback: it fires on this hide and is cleared so a
            // later hide does not fire it again.
            if (Bean<ItemMan>.Instance.OnMainPackageHide != null)
            {
                Bean<ItemMan>.Instance.OnMainPackageHide();
                Bean<ItemMan>.Instance.OnMainPackageHide = null;
            }
            MessengerOperator(false);
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            // Detaches again so that a window destroyed while shown leaves no handlers on the
            // managers.
            MessengerOperator(false);
        }

        /// <summary>
        /// No opening animation when there is no Cmd, or when the selected module's bag page is
        /// drawn by Lua.
        /// </summary>
        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            Cmd cmd = GetCmd<Cmd>();
            if(cmd == null) return null;
            ConfBagShow confBag = Bean<ItemMan>.Instance.GetBagShowConf(cmd.pageModuleName);
            if(confBag != null && confBag.is_lua) return null;
            return base.PlayAnimation(anim, startPos);
        }

        /// <summary>
        /// Opens the first page whose indicator is lit, else page 0. For example, indicators false,
        /// true, true open page 1.
        /// </summary>
        void AutoSelectPage(ModuleName name)
        {
            ConfBagShow confBagShow = Bean<ItemMan>.Instance.GetBagShowConf(name);
            for (int i = 0; i < confBagShow.page_infos.Length; ++i)
            {
                if (ItemTool.GetPageInfoBagShowIndicator(confBagShow.page_infos[i]))
                {
                    OnPageChange(name, i);
                    return;
                }
            }
            OnPageChange(name, 0);
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            Cmd cmd = GetCmd<Cmd>();
            // A queued auto-select runs alone: this refresh neither re-applies the page nor
            // rebuilds the module buttons.
            if (cmd.autoSelectCmd != null)
            {
                cmd.autoSelectCmd.OnRefresh(this);
                cmd.autoSelectCmd = null;
            }
            else
            {
                // Set on entry from the main screen and cleared after one use, so later refreshes
                // keep the page the player picked.
                if(cmd.autoSelectFromMainEntry)
                {
                    AutoSelectPage(cmd.pageModuleName);
                    cmd.autoSelectFromMainEntry = false;
                }
                else
                {
                    OnPageChange(cmd.pageModuleName, cmd.pageIndex);
                }

                // Rebuilds the module buttons from every ConfBagShow entry whose module is
                // unlocked. Homeland-only entries are kept inside the homeland and the others
                // outside it.
                ObjectDictionary<int, ConfBagShow> dict = Config.ReadFullDict<ConfBagShow>();

                List<ConfBagShow> listShow = new List<ConfBagShow>();
                moduleBtnIndexMap.Clear();
                int btnIndex = 0;
                foreach (var info in dict.Values)
                {
                    if (Bean<ModuleMan>.Instance.IsModuleUnlocked(info.bag_module))
                    {
                        if (Bean<HomeLandSceneMan>.Instance.IsInHomeLand())
                        {
                            if (info.showinhomelandonly)
                            {
                                listShow.Add(info);
                                // btnIndex advances only for kept entries, so the mapped value
                                // equals the entry's position in listShow. For example, unlocked
                                // A, locked B and unlocked C outside the homeland give A at 0 and
                                // C at 1.
                                moduleBtnIndexMap.Add(info.bag_module, btnIndex++);
                            }
                        }
                        else
                        {
                            if (!info.showinhomelandonly)
                            {
                                listShow.Add(info);
                                moduleBtnIndexMap.Add(info.bag_module, btnIndex++);
                            }
                        }
                    }
                }
                int index = 0;

                // A module not among the shown buttons is logged and the first button is selected,
                // while the page list, set earlier by OnPageChange, still shows that module.
                if (moduleBtnIndexMap.ContainsKey(cmd.pageModuleName))
                {
                    index = moduleBtnIndexMap[cmd.pageModuleName];
                }
                else
                {
                    LogMan.Warning("moduleBtnIndexMap don't contain key:{0}", cmd.pageModuleName);
                }

                itemListButtons.SetData(new UILayoutViewSingleSelectableDataProvider(listShow, index), true, true);

                // A forced tutorial trigger for this UI event takes precedence; only when none
                // fires is a waiting step keyed by PageMainPackageShow tried.
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_MAIN_PACKAGE))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageMainPackageShow");
            }
        }

        /// <summary>
        /// Attaches or detaches the same six handlers. Item use and both compose events rebuild the
        /// whole window through OnRefresh, and change-card events go to the transformation manager
        /// and ItemTool. Each += needs its matching -= here, or a handler outlives the window.
        /// </summary>
        private void MessengerOperator(bool add)
        {
            if (add)
            {
                Bean<ItemMan>.Instance.OnItemUsed += OnRefresh;
                Bean<EquipmentMan>.Instance.OnEquipmentComposed += OnRefresh;
                Bean<ItemMan>.Instance.OnSuperWeaponFragComposed += OnRefresh;
                Bean<ItemMan>.Instance.OnPutOnChangeCard += Bean<PlayerTransformationMan>.Instance.Transformation;
                Bean<ItemMan>.Instance.OnPutOnChangeCardSuccess += ItemTool.OnPutOnChangeCardSuccess;
                Bean<ItemMan>.Instance.OnPutOffChangeCardSuccess += ItemTool.OnPutOffChangeCardSuccess;
            }
            else
            {
                Bean<ItemMan>.Instance.OnItemUsed -= OnRefresh;
                Bean<EquipmentMan>.Instance.OnEquipmentComposed -= OnRefresh;
                Bean<ItemMan>.Instance.OnSuperWeaponFragComposed -= OnRefresh;
                Bean<ItemMan>.Instance.OnPutOnChangeCard -= Bean<PlayerTransformationMan>.Instance.Transformation;
                Bean<ItemMan>.Instance.OnPutOnChangeCardSuccess -= ItemTool.OnPutOnChangeCardSuccess;
                Bean<ItemMan>.Instance.OnPutOffChangeCardSuccess -= ItemTool.OnPutOffChangeCardSuccess;
            }
        }

        /// <summary>
        /// Stores the page in the Cmd first, so refreshes and auto-select resume from it. It then
        /// shows either the C# item list or the Lua list, never both.
        /// </summary>
        void OnPageChange(ModuleName pageModule, int pageIndex)
        {
            Cmd cmd = GetCmd<Cmd>();
            cmd.pageModuleName = pageModule;
            cmd.pageIndex = pageIndex;

            ConfBagShow confBagShow = Bean<ItemMan>.Instance.GetBagShowConf(pageModule);
            itemListNew.SetActiveEx(!confBagShow.is_lua);
            itemLuaList.SetActiveEx(confBagShow.is_lua);
            itemListPages.SetData(new UILayoutViewSingleSelectableDataProvider(confBagShow.page_infos, pageIndex), true, true);

            int count = 0;
            if (!confBagShow.is_lua)
            {
                // Several bag and page type pairs can resolve to the same BagItemInfo. The set
                // queries each only once, so its items are not listed twice.
                HashSet<BagItemInfo> itemSet = new HashSet<BagItemInfo>();
                for (int p = 0; p < confBagShow.page_infos[pageIndex].pairs.Length; ++p)
                {
                    for (int pt = 0; pt < confBagShow.page_infos[pageIndex].pairs[p].page_type.Length; ++pt)
                    {
                        BagItemInfo info = ItemTool.GetBagInfo(confBagShow.page_infos[pageIndex].pairs[p].bag_type, confBagShow.page_infos[pageIndex].pairs[p].page_type[pt]);
                        if (!itemSet.Contains(info))
                            itemSet.Add(info);
                    }
                }

                List<DataBagSlot> itemList = new List<DataBagSlot>();
                foreach (var item in itemSet)
                    itemList.AddRange(item.GetData(cmd.pageIndex));
                count = itemList.Count;
                itemListNew.SetData(new UILayoutViewDataProvider(itemList), true, true);
            }
            else
            {
                // For Lua pages, the Lua OnPageChange fills the list and returns the item count.
                count = (int)this.CallLuaReturnNumber("OnPageChange", pageModule, pageIndex);
            }
        
            empty.SetActiveEx(count == 0);

            ConfBagShow.PageInfo pageInfo = confBagShow.page_infos[pageIndex];
            // Pages flagged dont_show_count hide the label and stop here.
            if (pageInfo.dont_show_count)
            {
                countLabel.SetActiveEx(false);
                return;
            }
            else
            {
                countLabel.SetActiveEx(true);
            }

            int maxCount = Bean<ItemMan>.Instance.GetPackageWarningCount(pageInfo.pocketType);
            // Text and color change only with a positive warning count. For example, 50 of 50
            // shows 50/50 in red and 49 of 50 shows it in white. Otherwise the label keeps its
            // previous text and color.
            if (maxCount > 0)
            {
                countLabel.SetTextEx(string.Format("{0}/{1}", count, maxCount));
                if (count >= maxCount)
                {
                    countLabel.SetColorEx(Color.red);
                }
                else
                {
                    countLabel.SetColorEx(Color.white);
                }
            }
        }
    }
}
