/*
 * Drives a tabbed friend window with five pages: friends, applicants, recommendations, gifts and
 * blacklist. InitData creates one page module per page and keeps them in a dictionary keyed by
 * page. The current page is held in curState, and every forwarded click looks up the active module
 * with it. Tab clicks go through OnClickButton to ChangeState, which redraws the active module and
 * updates the tab highlights. Sort, do-all, refresh and list-row buttons go to the same active
 * module. OnShow picks the starting page from the opening command and subscribes to FriendMan
 * change events, and OnHide unsubscribes, so modules are refreshed by events only while the window
 * is shown.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class GUIFriendMain : GUIWindow
    {
        // Buttons -------------------------------------------------------------------------------------------------
        public Collider buttonMyFriend;
        public Collider buttonFriendAsk;
        public Collider buttonFriendRecommend;
        public Collider buttonGetGift;
        public Collider buttonBlackList;
        public UISprite buttonMyFriendSelectSprite;
        public UISprite buttonFriendAskSelectSprite;
        public UISprite buttonFriendRecommendSelectSprite;
        public UISprite buttonGetGiftSelectSprite;
        public UISprite buttonBlackListSelectSprite;
        public Collider buttonSort;
        public UILabel buttonSortLabel;
        public Collider buttonDoAll;
        public UILabel buttonDoAllLabel;
        public Collider buttonOther;
        public UILabel buttonOtherLabel;

        // UI List and its data
        public UIPanel uiListPanel;
        public UIList uiList;

        // [assetv2] Sub UI for search
        public int searchShowOffset;
        public GameObject searchObject;
        public Collider searchButton;
        public UIInput inputLabel;

        public UILabel pageDescriptLabel;

        // No data
        public GameObject noDataShowObject;
        public UILabel noDataShowLabel;
        public UILabel noDataJumpLinkLabel;
        public Collider noDataJumpLinkButton;

        //Emoji测试代码
        public UIEmoticonSprite testSprite;
        public UIEmoticonLabel testLabel;

        //近期联系人
        public Collider buttonRecentContacts;

        public GameObject friendAskPrompt;
        public GameObject getGiftPrompt;

        /// <summary>
        /// Identifies which control raised a click. OnClickButton handles the tab, toolbar, search,
        /// no-data and recent-contacts values, and OnClickListItemButton handles the three list-row
        /// values.
        /// </summary>
        enum UIEventType {
            ButtonMyFriend,
            ButtonNewFriendAsk,
            ButtonFriendRecommend,
            ButtonGetGift,

            ButtonDoAll,
            ButtonChangeSortState,
            ButtonListItemShowInfo,
            ButtonListItemButton1,
            ButtonListItemButton2,
            ButtonSearch,
            ButtonNoDataJump,
            ButtonRefreshenFriendList,
            ButtonRecentContacts,
            ButtonBlackList
        }

        /// <summary>
        /// Command under CmdFriendCurrency that sets the common currency bar's info to the
        /// LayoutStaminaSpirit layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdFriendCurrency)
            {
                this.info = GUICommonCurrency.LayoutStaminaSpirit;
            }
        }

        /// <summary>
        /// Opening command that starts the window on the friends page.
        /// </summary>
        public class CmdFriendMainDefault : CmdFriendMain
        {
            #region implemented abstract members of CmdFriendMain

            public override FriendUiPage OpenPage
            {
                get { return FriendUiPage.Friends; }
            }

            #endregion
        }

        /// <summary>
        /// Base of the opening commands; OnShow reads OpenPage from whichever subclass opened the
        /// window to choose the first page.
        /// </summary>
        public abstract class CmdFriendMain : CmdBase
        {
            public CmdFriendMain() : base(CmdID.CmdFriendMain)
            {

            }

            public abstract FriendUiPage OpenPage { get; }
        }

        /// <summary>
        /// Opening command that starts the window on the recommendations page.
        /// </summary>
        public class CmdFriendMainRecommend : CmdFriendMain
        {
            #region implemented abstract members of CmdFriendMain

            public override FriendUiPage OpenPage
            {
                get { return FriendUiPage.Recommends; }
            }

            #endregion
        }

        /// <summary>
        /// Page currently shown. It is the key used to find the active module in cachedPageModule
        /// for redraws and every forwarded click.
        /// </summary>
        FriendUiPage curState = FriendUiPage.Friends;
        /// <summary>
        /// Filled once by InitData with one module per FriendUiPage value used here, and cleared in
        /// OnBeforeDestroy.
        /// </summary>
        Dictionary<FriendUiPage, FriendUIPageModuleBase> cachedPageModule;
        /// <summary>
        /// realtimeSinceStartup of the last search that was sent, used to throttle searches.
        /// Because it starts at 0, the first search goes through only once more than the interval
        /// has passed since startup.
        /// </summary>
        float lastClickSearchButtonTime = 0;

        // Init
        protected override void OnInit()
        {
            // InitData must run before anything that indexes cachedPageModule; the button handlers
            // and the later OnShow both depend on the modules existing.
            base.OnInit();
            InitUI();
            InitData();
            InitUIEvent();
            InitSpecialEventHandler();
        }

        /// <summary>
        /// Subscribes to static events shared by every list row. A click in any row is routed here
        /// with that row's PlayerId and then on to the active page module.
        /// </summary>
        void InitSpecialEventHandler() {
            GUIFriendListItem.onClickFriendListItemButton1 += delegate(PlayerId playerId) {
                OnClickListItemButton(UIEventType.ButtonListItemButton1, playerId);
            };
            GUIFriendListItem.onClickFriendListItemButton2 += delegate(PlayerId playerId) {
                OnClickListItemButton(UIEventType.ButtonListItemButton2, playerId);
            };
            GUIFriendListItem.onClickShowInfoButton += delegate(PlayerId playerId) {
                OnClickListItemButton(UIEventType.ButtonListItemShowInfo, playerId);
            };
        }

        /// <summary>
        /// Assigns null instead of removing only this window's delegates, so every subscriber to
        /// these static events is dropped, not just this window's.
        /// </summary>
        void RemoveSpecialEventHandler() {
            GUIFriendListItem.onClickFriendListItemButton1 = null;
            GUIFriendListItem.onClickFriendListItemButton2 = null;
            GUIFriendListItem.onClickShowInfoButton = null;
        }

        protected override void OnBeforeDestroy()
        {
            // Detaches the static row handlers before destruction so row clicks no longer call
            // into this window or its cleared module dictionary.
            RemoveSpecialEventHandler();
            cachedPageModule.Clear();
            base.OnBeforeDestroy ();
        }

        protected override void OnShow()
        {
            CmdFriendMain cmd = this.GetCmd<CmdFriendMain> ();
            // With no opening command, the window opens on friends and asks FriendMan for
            // recommendation data. Otherwise the command's OpenPage decides, and no request is
            // made here.
            if (cmd == null)
            {
                curState = FriendUiPage.Friends;
                Bean<FriendMan>.Instance.TryRequestFriendRecommendData ();
            }
            else
                curState = cmd.OpenPage;
            
            // The page is drawn and prompts set before subscribing, so the first draw comes from
            // the current FriendMan state rather than from an event.
            UpdateShow ();
            UpdatePromptShow ();
            MessengerOperator (true);
            // Lets any tutorial step waiting on the "PageFriendMainShow" UI event continue now
            // that the window is visible.
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep ("PageFriendMainShow");
        }


        protected override void OnHide()
        {
            MessengerOperator (false);
        }

        /// <summary>
        /// Adds (true, from OnShow) or removes (false, from OnHide) the same six handlers. Show and
        /// hide must stay paired, or a handler would be attached twice and run twice per event.
        /// Search results and recommendation changes share one handler.
        /// </summary>
        void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                Bean<FriendMan>.Instance.OnReceiveSearchEvent += OnCurShowRecommendChanged;
                Bean<FriendMan>.Instance.OnCurShowRecommendChangedEvent += OnCurShowRecommendChanged;
                Bean<FriendMan>.Instance.OnApplicantsChangedEvent += OnFriendAskListChanged;
                Bean<FriendMan>.Instance.OnFriendsChangedEvent += OnAddedFriendDataChanged;
                Bean<FriendMan>.Instance.OnBlackListChangedEvent += OnBlackListDataChanged;
                Bean<FriendMan>.Instance.OnFriendPromptStateChanged += UpdatePromptShow;
            }
            else
            {
                Bean<FriendMan>.Instance.OnReceiveSearchEvent -= OnCurShowRecommendChanged;
                Bean<FriendMan>.Instance.OnCurShowRecommendChangedEvent -= OnCurShowRecommendChanged;
                Bean<FriendMan>.Instance.OnApplicantsChangedEvent -= OnFriendAskListChanged;
                Bean<FriendMan>.Instance.OnFriendsChangedEvent -= OnAddedFriendDataChanged;
                Bean<FriendMan>.Instance.OnBlackListChangedEvent -= OnBlackListDataChanged;
                Bean<FriendMan>.Instance.OnFriendPromptStateChanged -= UpdatePromptShow;
            }
        }

        /// <summary>
        /// The applicant prompt shows when ApplicantCount &gt; 0 and the gift prompt when
        /// UnseenGiftCount &gt; 0. FriendMan's prompt-state event also calls this directly.
        /// </summary>
        void UpdatePromptShow()
        {
            friendAskPrompt.SetActiveEx(Bean<FriendMan>.Instance.ApplicantCount > 0);
            getGiftPrompt.SetActiveEx(Bean<FriendMan>.Instance.UnseenGiftCount > 0);
        }

        void InitUI()
        {
            uiList.ResetPosition();
            noDataJumpLinkLabel.SetTextEx(Locale.L("ui_friend_link_my_friend"));
            buttonOtherLabel.SetTextEx(Locale.L("ui_friend_button_freshen_friend_list"));
        }

        /// <summary>
        /// Each module gets this window and its own page through Init, so all modules draw into the
        /// shared list, labels and buttons. A page without an entry here makes UpdateShow log a
        /// crash when selected.
        /// </summary>
        void InitData()
        {
            cachedPageModule = new Dictionary<FriendUiPage, FriendUIPageModuleBase>();

            FriendUIPageModuleBase temp = new FriendUIPageModuleMyFriend();
            temp.Init(this, FriendUiPage.Friends);
            cachedPageModule.Add(FriendUiPage.Friends, temp);

            temp = new FriendUIPageModuleNewFriendAsk();
            temp.Init(this, FriendUiPage.Applicants);
            cachedPageModule.Add(FriendUiPage.Applicants, temp);

            temp = new FriendUIPageModuleRecommend();
            temp.Init(this, FriendUiPage.Recommends);
            cachedPageModule.Add(FriendUiPage.Recommends, temp);

            temp = new FriendUIPageModuleGetGift();
            temp.Init(this, FriendUiPage.Gifts);
            cachedPageModule.Add(FriendUiPage.Gifts, temp);

            temp = new FriendUIPageModuleBlackList();
            temp.Init(this, FriendUiPage.Blacklist);
            cachedPageModule.Add(FriendUiPage.Blacklist, temp);
        }

        /// <summary>
        /// Wires each button to OnClickButton with its own enum value; list-row buttons are wired
        /// separately in InitSpecialEventHandler.
        /// </summary>
        void InitUIEvent()
        {
            buttonMyFriend.OnClick(() => OnClickButton(UIEventType.ButtonMyFriend));
            buttonFriendAsk.OnClick(() => OnClickButton(UIEventType.ButtonNewFriendAsk));
            buttonFriendRecommend.OnClick(() => OnClickButton(UIEventType.ButtonFriendRecommend));
            buttonGetGift.OnClick(() => OnClickButton(UIEventType.ButtonGetGift));
            buttonBlackList.OnClick(() => OnClickButton(UIEventType.ButtonBlackList));

            buttonSort.OnClick(() => OnClickButton(UIEventType.ButtonChangeSortState));
            buttonDoAll.OnClick(() => OnClickButton(UIEventType.ButtonDoAll));

            searchButton.OnClick(() => OnClickButton(UIEventType.ButtonSearch));
            noDataJumpLinkButton.OnClick(() => OnClickButton(UIEventType.ButtonNoDataJump));

            buttonOther.OnClick(() => OnClickButton(UIEventType.ButtonRefreshenFriendList));

            buttonRecentContacts.OnClick(() => OnClickButton(UIEventType.ButtonRecentContacts));
        }

        /// <summary>
        /// Redraws the active module, then sets each tab so the selected one shows its highlight
        /// sprite and has its collider disabled. For example, with curState Gifts, only
        /// buttonGetGiftSelectSprite is on and only buttonGetGift is disabled.
        /// </summary>
        void UpdateShow()
        {
            if (cachedPageModule.ContainsKey(curState))
            {
                cachedPageModule[curState].UpdateShow(true);

                buttonMyFriendSelectSprite.SetActiveEx(curState == FriendUiPage.Friends);
                buttonFriendAskSelectSprite.SetActiveEx(curState == FriendUiPage.Applicants);
                buttonFriendRecommendSelectSprite.SetActiveEx(curState == FriendUiPage.Recommends);
                buttonGetGiftSelectSprite.SetActiveEx(curState == FriendUiPage.Gifts);
                buttonBlackListSelectSprite.SetActiveEx(curState == FriendUiPage.Blacklist);

                buttonMyFriend.SetEnabledEx(curState != FriendUiPage.Friends);
                buttonFriendAsk.SetEnabledEx(curState != FriendUiPage.Applicants);
                buttonFriendRecommend.SetEnabledEx(curState != FriendUiPage.Recommends);
                buttonGetGift.SetEnabledEx(curState != FriendUiPage.Gifts);
                buttonBlackList.SetEnabledEx(curState != FriendUiPage.Blacklist);
            }
            else
            {
                LogMan.Crash("GUIFriendMain.UpdateShow called but curState is invalid! {0} ", curState);
            }
        }

        /// <summary>
        /// Selecting the page already shown returns at once with no redraw.
        /// </summary>
        void ChangeState(FriendUiPage type)
        {
            if (curState == type)
                return;

            curState = type;

            // Entering the gift page calls ExposeAllGifts before the redraw.
            if (curState == FriendUiPage.Gifts)
            {
                Bean<FriendMan>.Instance.ExposeAllGifts();
            }

            UpdateShow();
        }

        /// <summary>
        /// Row buttons 1 and 2 go to the active module, which decides what they mean on its page.
        /// The info button opens player info under CmdFriendSimplePlayerInfo on any page.
        /// </summary>
        void OnClickListItemButton(UIEventType type, PlayerId playerId)
        {
            switch (type)
            {
                case UIEventType.ButtonListItemButton1:
                {
                    if (cachedPageModule.ContainsKey(curState))
                    {
                        cachedPageModule[curState].OnClickButton1(playerId);
                    }
                    else
                    {
                        LogMan.Crash("OnClickListItemButton called but curState {0} is invalid", type);
                    }
                    break;
                }

                case UIEventType.ButtonListItemButton2:
                {
                    if (cachedPageModule.ContainsKey(curState))
                    {
                        cachedPageModule[curState].OnClickButton2(playerId);
                    }
                    else
                    {
                        LogMan.Crash("OnClickListItemButton called but curState {0} is invalid", type);
                    }
                    break;
                }

                case UIEventType.ButtonListItemShowInfo:
                {
                    RemotePlayerTool.ShowInfo(playerId, CmdID.CmdFriendSimplePlayerInfo);
                    break;
                }
            }
        }

        void OnClickButton(UIEventType type)
        {
            switch (type)
            {
                case UIEventType.ButtonMyFriend:
                    {
                        ChangeState(FriendUiPage.Friends);
                        break;
                    }
                case UIEventType.ButtonNewFriendAsk:
                    {
                        ChangeState(FriendUiPage.Applicants);
                        break;
                    }
                case UIEventType.ButtonFriendRecommend:
                    {
                        ChangeState(FriendUiPage.Recommends);
                        break;
                    }
                case UIEventType.ButtonGetGift:
                    {
                        ChangeState(FriendUiPage.Gifts);
                        break;
                    }
                case UIEventType.ButtonBlackList:
                    {
                        ChangeState(FriendUiPage.Blacklist);
                        break;
                    }
                case UIEventType.ButtonChangeSortState:
                    {
                        // Sorting applies only on the friends page; on any other page the click is
                        // ignored.
                        if (curState != FriendUiPage.Friends)
                            break;

                        if (cachedPageModule.ContainsKey(curState))
                        {
                            cachedPageModule[curState].OnClickSortButton();
                        }
                        break;
                    }
                case UIEventType.ButtonDoAll:
                    {
                        if (cachedPageModule.ContainsKey(curState))
                        {
                            cachedPageModule[curState].DoAll();
                        }
                        break;
                    }
                case UIEventType.ButtonSearch:
                    {
                        // A missing input widget or empty text stops here without a request or an
                        // error message.
                        if (inputLabel == null || string.IsNullOrEmpty(inputLabel.value))
                            break;

                        // Sends only if more than friendSearchButtonClickIntervalSeconds of real
                        // time has passed since the last sent search. With an interval of 3,
                        // clicks at 10.0 and 12.0 send once, and the second shows the too-many
                        // error. Rejected clicks do not move the timer.
                        if (UnityEngine.Time.realtimeSinceStartup - lastClickSearchButtonTime > Config.friendconst.friendSearchButtonClickIntervalSeconds)
                        {
                            lastClickSearchButtonTime = UnityEngine.Time.realtimeSinceStartup;
                            Bean<FriendMan>.Instance.Search(inputLabel.value);
                        }
                        else
                        {
                            VirtualUIMan.Instance.ShowErrorMessage(Locale.L("ui_friend_error_info_search_to_many"));
                        }
                        break;
                    }
                case UIEventType.ButtonNoDataJump:
                    {
                        // The no-data link acts only on the friends page. It switches to
                        // recommendations through the tab click path, so ChangeState runs as for a
                        // user click.
                        if (curState == FriendUiPage.Friends)
                            OnClickButton(UIEventType.ButtonFriendRecommend);
                        break;
                    }

                case UIEventType.ButtonRefreshenFriendList:
                    {
                        if (cachedPageModule.ContainsKey(curState))
                        {
                            // What the refresh button does is decided by the active module's
                            // DoOther.
                            cachedPageModule[curState].DoOther();
                        }
                        break;
                    }

                case UIEventType.ButtonRecentContacts:
                    {
                        // Opens the private chat window through the UI navigation with an empty
                        // command.
                        UIMan.Instance.NavigateShow(new CmdEmpty(CmdID.CmdChatPrivateMain));
                        break;
                    }

            }
        }

        /// <summary>
        /// Also handles search results. On the recommendations page, DispiteExpiration is true only
        /// for this one UpdateShow call and reset afterwards, so later redraws run with it false.
        /// </summary>
        void OnCurShowRecommendChanged()
        {
            if (curState == FriendUiPage.Recommends)
            {
                FriendUIPageModuleBase temp = cachedPageModule[curState];
                FriendUIPageModuleRecommend recommendModule = temp as FriendUIPageModuleRecommend;

                recommendModule.DispiteExpiration = true;
                recommendModule.UpdateShow(true);
                recommendModule.DispiteExpiration = false;
            }
        }

        /// <summary>
        /// Redraws only when the applicants page is visible. Prompts are updated on every change
        /// because the applicant count may have changed.
        /// </summary>
        void OnFriendAskListChanged()
        {
            if (curState == FriendUiPage.Applicants)
                cachedPageModule[curState].UpdateShow(true);

            UpdatePromptShow();
        }

        /// <summary>
        /// Redraws the friends or gifts page when the friend list changes. UpdateShow gets false
        /// for Remove and SendGift events and true for every other event type.
        /// </summary>
        void OnAddedFriendDataChanged(FriendMan.EventType e)
        {
            if (curState == FriendUiPage.Friends || curState == FriendUiPage.Gifts)
                cachedPageModule[curState].UpdateShow(e == FriendMan.EventType.Remove || e == FriendMan.EventType.SendGift ? false : true);
        }

        void OnBlackListDataChanged()
        {
            // Redraws only while the blacklist page is visible; otherwise the change is picked up
            // by the next UpdateShow.
            if (curState == FriendUiPage.Blacklist)
                cachedPageModule[curState].UpdateShow(true);
        }

        /// <summary>
        // 以下新手引导INTERFACE。
        /// </summary>
        /// <returns>The button.</returns>
        /// <param name="buttonAlias">Button alias.</param>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            // Maps tutorial aliases to target objects and returns null for an unknown alias or a
            // missing target. ClickAddFriendTabFirstItem needs the list data to be a ListProvider
            // and the first row to be active in the hierarchy.
            if (buttonAlias == "ClickAddFriendTab")
            {
                if (buttonFriendRecommend != null)
                    return buttonFriendRecommend.gameObject;
            }
            else if (buttonAlias == "ClickGetGiftTab")
            {
                if (buttonGetGift != null)
                    return buttonGetGift.gameObject;
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            else if (buttonAlias == "ClickAddFriendTabFirstItem")
            {
                ListProvider data = uiList.GetData() as ListProvider;
                if (data != null)
                {
                    GUIFriendListItem item = uiList.ItemAt(0) as GUIFriendListItem;
                    if (item != null && item.gameObject.activeInHierarchy)
                    {
                        return item.gameObject;
                    }
                }
            }
            else if (buttonAlias == "ClickAddFriendTabInputArea")
            {
                if (inputLabel != null)
                    return inputLabel.gameObject;
            }
            return null;
        }

        /// <summary>
        /// [NEW TUTORIAL] 引导回调
        /// </summary>
        /// <param name="buttonAlias"></param>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            // Runs the tutorial action through the same click path as a user tap on the tab. Any
            // other alias does nothing.
            if (buttonAlias == "ClickAddFriendTab")
            {
                this.OnClickButton(UIEventType.ButtonFriendRecommend);
            }
            else if (buttonAlias == "ClickGetGiftTab")
            {
                this.OnClickButton(UIEventType.ButtonGetGift);
            }
        }



    }
}
