/*
 * Shows the captain page: four element tabs, the selected element's name and prestige, a list of
 * that element's captains, and buttons for rankings and the element prestige upgrade. The selected
 * element is kept in the command's nowElement, so it survives hide and show. OnShow restores the
 * tab from it, OnClickTabItem writes it back, and OnRefresh rebuilds the labels and list from the
 * tab's SelectionIndex. While shown, the page listens to CaptainMan for captain and prestige-level
 * changes, and a prestige gain since the previous show is announced with a fly label before the
 * label updates. GetButton and DoTutorialStep expose targets and actions to tutorials by alias.
 */
using System.Linq;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptain : GUIFlyAttrWnd
    {

        /// <summary>
        /// Command for the page; nowElement carries the selected element between shows and starts
        /// as HERO_ELEMENT_NONE, which OnShow replaces with the first tab's element.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdCaptainMain) {

            }

            public HeroElement nowElement = HeroElement.HERO_ELEMENT_NONE;
        }

        public UIToggleTab uiToggleTab;
        public UIList list;
        public UnityEngine.GameObject btnHeroElement;
        public UILabel elementLabel;
        public UILabel elementPrestigeLabel;
        public UnityEngine.GameObject elementIndicator;
        public UnityEngine.GameObject btnRank;
        public UnityEngine.GameObject tutorialArea1;

        /// <summary>
        /// Prestige of nowElement recorded at the end of the last OnShow; -1 means the page has not
        /// been shown yet, so the first show never plays the fly label.
        /// </summary>
        private int oldElementPrestige = -1;

        private CaptainMan captainMan;

        /// <summary>
        /// The tab listener is created here but attached in OnShow and detached in OnHide, while
        /// the list listener is attached once for the page's lifetime.
        /// </summary>
        protected override void OnInit()
        {
            captainMan = Bean<CaptainMan>.Instance;

            tabEventListener = new TabEventListener()
            {
                onClickItem = OnClickTabItem,
            };
            btnRank.OnClick(OnClickRankButton);
            btnHeroElement.OnClick(OnShowHeroElementInfo);

            ListEventListener listEventListener = new ListEventListener()
            {
                onClickItem = OnClickListItem,
            };
            list.AddEventListener(listEventListener);
        }

        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        private TabEventListener tabEventListener;

        protected override void OnShow()
        {
            base.OnShow();

            // Tab i stands for the element whose 1-based index is i + 1; OnShow, OnRefresh,
            // OnClickTabItem and GetButton all convert with this offset.
            if (uiToggleTab != null)
            {
                uiToggleTab.SetButtonLabel(0, CaptainTool.HeroElementName(HeroElement.HERO_ELEMENT_ICE));
                uiToggleTab.SetButtonLabel(1, CaptainTool.HeroElementName(HeroElement.HERO_ELEMENT_FIRE));
                uiToggleTab.SetButtonLabel(2, CaptainTool.HeroElementName(HeroElement.HERO_ELEMENT_DEMON));
                uiToggleTab.SetButtonLabel(3, CaptainTool.HeroElementName(HeroElement.HERO_ELEMENT_NATURE));
                uiToggleTab.AddEventListener(tabEventListener);

                // On the first show, select tab 0 and store element 1 so that later code never
                // reads HERO_ELEMENT_NONE; otherwise restore the tab, so element index 3 selects
                // tab 2.
                if (Command.nowElement == HeroElement.HERO_ELEMENT_NONE)
                {
                    uiToggleTab.SelectionIndex = 0;
                    Command.nowElement = 1.ToElement();
                }
                else
                {
                    uiToggleTab.SelectionIndex = (Command.nowElement.ToIndex() - 1);
                }
            }
            
            // Handlers are added on every show and removed in OnHide; without the removal, a
            // second show would run each callback twice.
            Bean<CaptainMan>.Instance.OnCaptainChange += OnCaptainChange;
            Bean<CaptainMan>.Instance.OnElementPrestigeLevelChanged += OnElementPrestigeLevelChanged;
            
            // This must run before oldElementPrestige is overwritten below, because it compares
            // the stored value with the current prestige.
            CheckPrestigeFly();
            oldElementPrestige = Bean<RoleMan>.Instance.GetPrestige(Command.nowElement);
        }

        protected override void OnHide()
        {
            base.OnHide();

            if (uiToggleTab != null)
            {
                uiToggleTab.RemoveEventListener(tabEventListener);
            }
            
            Bean<CaptainMan>.Instance.OnCaptainChange -= OnCaptainChange;
            Bean<CaptainMan>.Instance.OnElementPrestigeLevelChanged -= OnElementPrestigeLevelChanged;
        }

        /// <summary>
        /// If prestige rose since the last show, e.g. from 120 to 150, a label showing the gain of
        /// 30 flies to the prestige label first, and only when that ends are 150 written, the
        /// indicator updated and the label shaken; otherwise the value is written at once.
        /// </summary>
        private void CheckPrestigeFly()
        {
            int nowElementPrestige = Bean<RoleMan>.Instance.GetPrestige(Command.nowElement);
            if (oldElementPrestige > 0 && oldElementPrestige < nowElementPrestige)
            {
                ClearAllFlyLabelAnimations();
                AddFlyLabel(Locale.L("ui.fly.captain.prestige", nowElementPrestige - oldElementPrestige, CaptainTool.HeroElementName(Command.nowElement)),
                    LabelType.Content, LabelPosition.CaptainPrestige);
                
                PlayFlyLabelAnimations(() =>
                {
                    elementPrestigeLabel.SetTextEx(nowElementPrestige);
                    CheckElementIndicator();
                    ShakeLabel(elementPrestigeLabel, 0);
                });
            }
            else
            {
                elementPrestigeLabel.SetTextEx(nowElementPrestige);
                CheckElementIndicator();
            }
        }

        /// <summary>
        /// Rebuilds from the selected tab: element name, its prestige, the level-up indicator, the
        /// captain list for that element and then the tab badges. It also ends every tab click and
        /// captain change. Last, it offers the captain tutorial, and if none is forced, a waiting
        /// step keyed on "PageCaptainShow" may proceed.
        /// </summary>
        protected override void OnRefresh()
        {
            if (uiToggleTab != null)
            {
                elementLabel.SetTextEx(CaptainTool.HeroElementName((uiToggleTab.SelectionIndex + 1).ToElementInt()));
                elementPrestigeLabel.SetTextEx(Bean<RoleMan>.Instance.GetPrestige((uiToggleTab.SelectionIndex + 1).ToElement()));
                CheckElementIndicator();

                if (list != null)
                {
                    // The TempList is disposed when the using block ends, so its contents are
                    // copied with ToList before the provider keeps them.
                    using (TempList<DataCaptain> captains = captainMan.GetHeroElementRelatedCaptains((uiToggleTab.SelectionIndex + 1).ToElementInt()))
                        list.SetData(new ListProvider(captains.ToList<DataCaptain>()), true);
                }
            }
            
            OnIndicatorsChanged();

            if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
                TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_CAPTAIN))
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageCaptainShow");
        }

        private void OnClickListItem(ListEvent e)
        {
            DataCaptain captain = e.ObjectParam as DataCaptain;

            CaptainUITool.OpenCaptainInfo(captain);
        }
        
        /// <summary>
        /// Opens the shared ranking page filtered to the captain ranking type, with
        /// captain-specific command IDs for the board and for the player info popup.
        /// </summary>
        private void OnClickRankButton()
        {
            Bean<UIMan>.Instance.NavigateShow(
                new GUIInnerTopRankingList.Cmd(CmdID.CmdCaptainLeaderboard, CmdID.CmdCaptainLeaderboardSimplePlayerInfo,
                    new int[] {(int)RankingType.RankingCaptain}));
        }

        /// <summary>
        /// Sets each tab's badge to CaptainMan's count of new markers for that element, in the same
        /// tab order as the labels set in OnShow.
        /// </summary>
        public void OnIndicatorsChanged()
        {
            if (uiToggleTab != null)
            {
                uiToggleTab.SetIndicatorNum(0, captainMan.NumOfHeroElementNewIndicator(HeroElement.HERO_ELEMENT_ICE));
                uiToggleTab.SetIndicatorNum(1, captainMan.NumOfHeroElementNewIndicator(HeroElement.HERO_ELEMENT_FIRE));
                uiToggleTab.SetIndicatorNum(2, captainMan.NumOfHeroElementNewIndicator(HeroElement.HERO_ELEMENT_DEMON));
                uiToggleTab.SetIndicatorNum(3, captainMan.NumOfHeroElementNewIndicator(HeroElement.HERO_ELEMENT_NATURE));
            }
        }

        /// <summary>
        /// A prestige level change can alter both the badges and whether the element can level up,
        /// so both are recomputed without rebuilding the list.
        /// </summary>
        private void OnElementPrestigeLevelChanged()
        {
            OnIndicatorsChanged();
            CheckElementIndicator();
        }

        /// <summary>
        /// SelectionIndex has already moved when this runs. The element is stored so it outlives
        /// the page, only the selected toggle shows its active sprite, and then the page is
        /// redrawn.
        /// </summary>
        private void OnClickTabItem(TabEvent evt)
        {
            if (uiToggleTab != null)
            {
                Command.nowElement = (uiToggleTab.SelectionIndex + 1).ToElement();
                
                var toggles = uiToggleTab.GetToggles();
                for (int i = 0; i < toggles.Length; ++i)
                {
                    toggles[i].activeSprite.SetActiveEx(i == uiToggleTab.SelectionIndex);
                }
            }

            OnRefresh();
        }

        private void OnShowPrestigeInfo()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIPrestigeProperty.Cmd());
        }
        
        /// <summary>
        /// Opens the prestige upgrade window for the stored element, passing whether any owned hero
        /// has that element; it does nothing while no element is chosen.
        /// </summary>
        private void OnShowHeroElementInfo()
        {
            if (Command.nowElement == HeroElement.HERO_ELEMENT_NONE)
            {
                return;
            }
            
            Bean<UIMan>.Instance.NavigateShow(new GUICaptainElementPrestigeUpgrade.Cmd
            {
                element = Command.nowElement,
                TroopHasElement = Bean<HeroMan>.Instance.HasHeroWithElement((int)Command.nowElement)
            });
        }

        private void OnCaptainChange()
        {
            OnRefresh();
        }

        private void CheckElementIndicator()
        {
            if (Command != null)
                elementIndicator.SetActiveEx(captainMan.CanElementLevelUp(Command.nowElement));
        }

        /// <summary>
        /// Currency bar command for this page, which differs from its base only by its command ID.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdCaptainCommonCurrency)
            {
            }
        }

        /// <summary>
        /// Returns the object a tutorial should point at for an alias, or null when the alias is
        /// unknown or its target cannot be found.
        /// </summary>
        public override UnityEngine.GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstTabWhichHasCaptain")
            {
                // A value of 0 or less means no element has an active captain, so no tab is
                // returned.
                int firstActiveCaptainElement = captainMan.GetFirstActiveCaptainElement();
                if (firstActiveCaptainElement > 0 && uiToggleTab != null)
                {
                    int tabIndex = ((HeroElement) firstActiveCaptainElement).ToIndex();        // tabindex is 1 based
                    UIToggle[] toggles = uiToggleTab.GetToggles();
                    // With element index 2, toggles[1] is returned; an index of 0 or one beyond
                    // the toggle count returns nothing.
                    if (toggles != null && tabIndex > 0 && tabIndex <= toggles.Length && toggles[tabIndex - 1] != null)
                    {
                        return toggles[tabIndex - 1].gameObject;
                    }
                }
            }
            else if (buttonAlias == "ClickFirstCaptain")
            {
                ListProvider listProvider = list.GetData() as ListProvider;
                if (listProvider != null)
                {
                    // Looks for the first row whose captain is obtained; a row whose widget is not
                    // a GUICaptainListItem is passed over and the search goes on.
                    for (int i = 0, icount = listProvider.Count; i < icount; ++i)
                    {
                        DataCaptain captain = listProvider[i] as DataCaptain;
                        if (captain != null && captain.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED)
                        {
                            GUICaptainListItem captainListItem = list.ItemAt(i) as GUICaptainListItem;
                            if (captainListItem != null)
                            {
                                return captainListItem.gameObject;
                            }
                        }
                    }
                }
            }
            else if (buttonAlias == "IntroduceArea1")
                return tutorialArea1;
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            return null;
        }

        /// <summary>
        /// Performs the action behind the same aliases as GetButton: selecting the first tab with
        /// an active captain, or opening the first obtained captain in the list. Any other alias
        /// does nothing.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstTabWhichHasCaptain")
            {
                int firstActiveCaptainElement = captainMan.GetFirstActiveCaptainElement();
                if (firstActiveCaptainElement > 0 && uiToggleTab != null)
                {
                    int tabIndex = ((HeroElement) firstActiveCaptainElement).ToIndex();        // tabindex is 1 based
                    uiToggleTab.SelectionIndex = tabIndex - 1;
                }
            }
            else if (buttonAlias == "ClickFirstCaptain")
            {
                ListProvider listProvider = list.GetData() as ListProvider;
                if (listProvider != null)
                {
                    for (int i = 0, icount = listProvider.Count; i < icount; ++i)
                    {
                        DataCaptain captain = listProvider[i] as DataCaptain;
                        if (captain != null && captain.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED)
                        {
                            CaptainUITool.OpenCaptainInfo(captain);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives fly labels their world position; only CaptainPrestige, used by CheckPrestigeFly,
        /// has a target, and every other position falls back to the origin.
        /// </summary>
        protected override UnityEngine.Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            switch (pos)
            {
                case LabelPosition.CaptainPrestige:
                    return elementPrestigeLabel.cachedTransform.position;
            }

            return UnityEngine.Vector3.zero;
        }
    }

}
