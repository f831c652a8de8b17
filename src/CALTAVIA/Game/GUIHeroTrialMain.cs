/*
 * Drives the hero trial main window: each refresh builds one list row per chapter of the current
 * round, scrolls near the player's current chapter, resets the assist-partner widgets and shows
 * the wipe button only when HasWipeDungeon is true. While shown, the window subscribes to
 * HeroTrialMan events so countdown, row hints, chest sprites and partner info update in place.
 * OnHide removes those same handlers and destroys the demo heroes that were created through
 * AddDemoHero. Tutorial code reaches the first realized row through GetButton and DoTutorialStep.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 英雄试炼主界面。
	/// </summary>
	public class GUIHeroTrialMain : GUIWindow
	{
        public UIList itemList;
        public UILabel cleanoutCountLab;
        public GameObject shopBtn;
        public GameObject rankBtn;
        public GameObject historyBtn;
        public GameObject regulationBtn;
        public GUICountdownLabel countDownLab;
        public GameObject btnAssistantInfo;
        public GameObject btnAssistantCancel;
        public UIUnifiedIcon icon;
        public UILabel labPartnerName;
        public UILabel labPartnerProgress;
        public UILabel labReduceHardness;
        public GameObject btnCleaount;

        /// <summary>
        /// Command that opens the shared currency bar for this window with the money-and-cash
        /// layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdHeroTrialCommonCurrency) 
            {
                info = GUICommonCurrency.LayoutMoneyAndCash;
            }
        }

        /// <summary>
        /// Navigation command that identifies this window by CmdID.CmdHeroTrial; it carries no
        /// data.
        /// </summary>
        public class CmdHeroTrail : CmdBase
        {
            public CmdHeroTrail()
                : base(CmdID.CmdHeroTrial)
            {
            }
        }

        /// <summary>
        /// Row payload for itemList: one chapter config plus a back reference to this window, so a
        /// row can reach it, for example to call AddDemoHero.
        /// </summary>
        public class ListData
        {
            public ConfHeroTrialChapter confChap;

            public GUIHeroTrialMain parent;

            public ListData(ConfHeroTrialChapter chap,GUIHeroTrialMain parent)
            {
                confChap = chap;

                this.parent = parent;
            }
        }

        /// <summary>
        /// Click handlers are wired here once, not on every show, so repeated show and hide does
        /// not stack them.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(shopBtn,delegate{
                ShopTool.OpenShop(ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL); 
            });

            UIEventUtils.OnClick(rankBtn,delegate { 
                TopRankingListTool.GoRankingListHeroTrial();
            });

            UIEventUtils.OnClick(btnAssistantInfo, () =>
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIHeroTrialAssistantInfoes.Cmd());
            });
            UIEventUtils.OnClick(btnAssistantCancel, () =>
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIHeroTrialAssistantCancel.Cmd());
            });

            UIEventUtils.OnClick(btnCleaount, () =>
            {
                // A new controller is made for each click and captured by both callbacks, so the
                // result window receives the same instance that FetchData filled. When that
                // window's node finishes, OnRefresh rebuilds the list to reflect the wipe.
                HeroTrialCleanoutController cleanoutCollection = new HeroTrialCleanoutController();
                cleanoutCollection.FetchData(0, () =>
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdHeroTrialCleanout, cleanoutCollection), new UINodeEventListener()
                    {
                        onNodeFinish = (_) => OnRefresh(),
                    });
                });
            });
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Each handler added here is removed in OnHide with the same delegate. Without the
            // matching removal, the manager would keep calling into a hidden window, and showing
            // it again would run every handler twice.
            Bean<HeroTrialMan>.Instance.ActRefreshCleanoutCount += OnRefershCleanoutCount;
            Bean<HeroTrialMan>.Instance.ActRefreshFirstPassChapterAward += OnRefreshFirstPassChapterAward;
            // The cross-day handler is a static method of the message box class, not a member of
            // this window.
            Bean<HeroTrialMan>.Instance.ActRefreshCrossDay += UIHeroTrailMessageBox.BackToDailyPlayPanelWhenCrossDayRefresh;

            // All four partner events go to one handler, which rebuilds the partner widgets from
            // scratch each time.
            Bean<HeroTrialMan>.Instance.ActPartnerRevSucceed += OnRefreshAssistPartner;
            Bean<HeroTrialMan>.Instance.ActPartnerCancelSucceed += OnRefreshAssistPartner;
            Bean<HeroTrialMan>.Instance.ActAssistAcceptNotifySucceed += OnRefreshAssistPartner;
            Bean<HeroTrialMan>.Instance.ActCancelPartnerNotifySucceed += OnRefreshAssistPartner;

            // Called once on show so the countdown starts without waiting for an event. It also
            // works when the list has no data yet, because it checks the provider for null.
            OnRefershCleanoutCount();

            // Records in local settings that this window has been opened and saves them; the step
            // is skipped when no local save data is loaded.
            if(Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                Bean<SettingsMan>.Instance.dataSaveLocal.openedHeroTrialWindow = true;
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }

        protected override void OnHide()
        {
            base.OnHide();

            Bean<HeroTrialMan>.Instance.ActRefreshCleanoutCount -= OnRefershCleanoutCount;
            Bean<HeroTrialMan>.Instance.ActRefreshFirstPassChapterAward -= OnRefreshFirstPassChapterAward;
            Bean<HeroTrialMan>.Instance.ActRefreshCrossDay -= UIHeroTrailMessageBox.BackToDailyPlayPanelWhenCrossDayRefresh;

            Bean<HeroTrialMan>.Instance.ActPartnerRevSucceed -= OnRefreshAssistPartner;
            Bean<HeroTrialMan>.Instance.ActPartnerCancelSucceed -= OnRefreshAssistPartner;
            Bean<HeroTrialMan>.Instance.ActAssistAcceptNotifySucceed -= OnRefreshAssistPartner;
            Bean<HeroTrialMan>.Instance.ActCancelPartnerNotifySucceed -= OnRefreshAssistPartner;

            // Demo heroes made through AddDemoHero belong to this window. Each one not already
            // destroyed is destroyed, and the list is cleared so the next show starts empty.
            for (int i = 0; i < lstDemoHeroes.Count; i++)
            {
                if (!lstDemoHeroes[i].IsDestoryed)
                {
                    lstDemoHeroes[i].Destroy();
                }
            }
            lstDemoHeroes.Clear();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            List<ConfHeroTrialChapter> confChaps = Bean<HeroTrialMan>.Instance.GetCurrRoundConfChaptersByCount();
            //计算玩家所处的第几章第几个子关卡
            Bean<HeroTrialMan>.Instance.CalculateCurrentChapAndLevel();

            // Needs the chapter and level calculation above, since the scroll below reads
            // CurrentChapterId from it.
            itemList.SetData(new ListProvider(CreateDatas(confChaps)));
            // Scrolls two rows before the current chapter id; for example, chapter 5 scrolls to
            // index 3.
            itemList.ScrollToIndex(Bean<HeroTrialMan>.Instance.CurrentChapterId - 2);
            // The tutorial check runs 0.1 seconds later. If the forced UI-event tutorial does not
            // trigger, waiting steps keyed "PageHeroTrialMainShow" get a chance instead.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_HEROTRIAL))
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroTrialMainShow");
            }, true);

            // Partner widgets start hidden. Only a partner event, handled by the subscription made
            // in OnShow, calls OnRefreshAssistPartner to show them; CommitAssistPartner is only
            // called for a decent faction member.
            btnAssistantCancel.SetActiveEx(false);
            btnAssistantInfo.SetActiveEx(false);
            labReduceHardness.SetActiveEx(false);
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                Bean<HeroTrialMan>.Instance.CommitAssistPartner();

            btnCleaount.SetActiveEx(Bean<HeroTrialMan>.Instance.HasWipeDungeon());
        }

        /// <summary>
        /// Restarts the countdown with the time left until the next refresh, then asks each row to
        /// update its red hint and button text. ItemAt may yield something that is not a
        /// GUIHeroTrialItem, and those indices are skipped.
        /// </summary>
        public void OnRefershCleanoutCount()
        {
            countDownLab.Begin(Bean<HeroTrialMan>.Instance.GetRemainingTimeToNextRefresh());
           
            ListProvider listProvider = itemList.GetData() as ListProvider;
            if (listProvider != null)
            {
                for (int i = 0, count = listProvider.Count; i < count; i++)
                {
                    GUIHeroTrialItem auctionItem = itemList.ItemAt(i) as GUIHeroTrialItem;
                    if (auctionItem != null)
                    {
                        auctionItem.RefreshRedHindAndBtnStr();
                    }
                }
            }
        }

        /// <summary>
        /// Shows either the cancel button with the partner's progress, when a partner exists, or
        /// the info button otherwise. The reduce-difficulty label is shown only when the current
        /// dungeon can be reduced.
        /// </summary>
        private void OnRefreshAssistPartner()
        {
            labReduceHardness.SetActiveEx(false);
            if (Bean<HeroTrialMan>.Instance.HasPartner())
            {
                btnAssistantCancel.SetActiveEx(true);
                btnAssistantInfo.SetActiveEx(false);
                HeroTrialTool.SetPartnerProgress(icon, labPartnerName, labPartnerProgress);

                if (Bean<HeroTrialMan>.Instance.CanReduceDifficulty(Bean<HeroTrialMan>.Instance.GetCurrentDungeonId()))
                {
                    labReduceHardness.SetActiveEx(true);
                    // A partner levelId of 0 picks the single-level message built from the
                    // player's own chapter and level. Any other id picks the multi-level message
                    // built from the partner's decoded chapter and level indices.
                    bool assistLastLevel = Bean<HeroTrialMan>.Instance.PartnerAssistData.levelId == 0;
                    int partnerChapterIndex = 0;
                    int partnerLevelIndex = 0;
                    // The levelId is decoded even when it is 0; in that case the decoded text goes
                    // unused.
                    HeroTrialMan.GetChapterIndexAndLevelIndexByLevelId(
                        Bean<HeroTrialMan>.Instance.PartnerAssistData.levelId,
                        out partnerChapterIndex,
                        out partnerLevelIndex);
                    string partnerProgDes = HeroTrialMan.GetProgressDescriptionByIndex(partnerChapterIndex, partnerLevelIndex);
                    string myProg = HeroTrialMan.GetProgressDescriptionByIndex(Bean<HeroTrialMan>.Instance.CurrentChapterId,
                        Bean<HeroTrialMan>.Instance.CurrentShowLevelIndex);
                    if (assistLastLevel)
                    {
                        labReduceHardness.SetTextEx(Locale.L("ui.herotrial.reduce.hardness", myProg));
                    }                        
                    else
                    {
                        labReduceHardness.SetTextEx(Locale.L("ui.herotrial.reduce.hardness.multilevel", partnerProgDes));
                    }                        
                }
            }
            else
            {
                btnAssistantCancel.SetActiveEx(false);
                btnAssistantInfo.SetActiveEx(true);
            }
        }

        /// <summary>
        /// Refreshes the chest sprite of each realized row after a first-pass chapter award
        /// changes; other items are skipped.
        /// </summary>
        private void OnRefreshFirstPassChapterAward()
        {
            ListProvider listProvider = itemList.GetData() as ListProvider;
            if (listProvider != null)
            {
                for (int i = 0, count = listProvider.Count; i < count; i++)
                {
                    GUIHeroTrialItem auctionItem = itemList.ItemAt(i) as GUIHeroTrialItem;
                    if (auctionItem != null)
                    {
                        auctionItem.RefreshTreasureSprite();
                    }
                }
            }
        }

        /// <summary>
        /// Makes one row per chapter in the same order; an empty chapter list gives an empty row
        /// list.
        /// </summary>
        private List<ListData> CreateDatas(List<ConfHeroTrialChapter> chaps)
        {
            List<ListData> datas = new List<ListData>();
            for (int i = 0; i < chaps.Count; i++)
            {
                datas.Add(new ListData(chaps[i],this));
            }
            return datas;
        }
        private List<Client.Character.DemoHero> lstDemoHeroes = new List<Client.Character.DemoHero>();
        /// <summary>
        /// Returns null when heroId has no ConfHero, so callers must check for null. Heroes are
        /// built on the UI model layer and tracked so that OnHide destroys them.
        /// </summary>
        public Client.Character.DemoHero AddDemoHero(int heroId)
        {
            ConfHero confHero = Config.Get<ConfHero>(heroId);
            if (confHero != null)
            {
                Client.Character.DemoHero demoHero = new Client.Character.DemoHero(confHero, Client.LayerConstants.UIModelLayer);
                lstDemoHeroes.Add(demoHero);
                return demoHero;
            }
            return null;
        }

        /// <summary>
        /// Both chapter aliases use the first index whose ItemAt is a GUIHeroTrialItem, returning
        /// either that row's object or its startBtn. "WholeUI" returns the window itself. Unknown
        /// aliases, or no such row, give null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstChapter")
            {
                ListProvider listProvider = itemList.GetData() as ListProvider;
                if (listProvider != null)
                {
                    for (int i = 0, count = listProvider.Count; i < count; i++)
                    {
                        GUIHeroTrialItem item = itemList.ItemAt(i) as GUIHeroTrialItem;
                        if (item != null)
                        {
                            return item.gameObject;
                        }
                    }
                }
            }
            else if (buttonAlias == "ClickFirstChapterBtnFight")
            {
                ListProvider listProvider = itemList.GetData() as ListProvider;
                if (listProvider != null)
                {
                    for (int i = 0, count = listProvider.Count; i < count; i++)
                    {
                        GUIHeroTrialItem item = itemList.ItemAt(i) as GUIHeroTrialItem;
                        if (item != null)
                        {
                            return item.startBtn;
                        }
                    }
                }
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            return null;
        }

        /// <summary>
        /// "ClickFirstChapter" does nothing here. The fight alias calls OnBtnStart on the same
        /// first row that GetButton picks, so the highlighted button and the action match.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstChapter")
            {
                
            }
            else if (buttonAlias == "ClickFirstChapterBtnFight")
            {
                ListProvider listProvider = itemList.GetData() as ListProvider;
                if (listProvider != null)
                {
                    for (int i = 0, count = listProvider.Count; i < count; i++)
                    {
                        GUIHeroTrialItem item = itemList.ItemAt(i) as GUIHeroTrialItem;
                        if (item != null)
                        {
                            item.OnBtnStart();
                            break;
                        }
                    }
                }
            }
        }
    }
}
