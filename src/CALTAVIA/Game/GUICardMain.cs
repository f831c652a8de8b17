/*
 * Hosts the card hub window with three tabs: bonus exchange, card exchange and card shelve. Each
 * tab is a separate window opened through UIMan navigation. The selected tab is stored in this
 * window's Cmd, so ShowCardContent reopens it on every show, and the Open methods hide the current
 * tab before switching. While shown, the window listens to TradeCardMan for card-data and
 * exchange-record changes, which drive two badges. It also exposes the tab toggles to the tutorial
 * system by alias.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;

    using Unity;


    /// <summary> CardMain主界面状态 </summary>
    public class GUICardMain : GUIWindow
    {
        /// <summary>
        /// Command this window is shown with. contentType picks the tab opened on show, and
        /// exchangeContentType is passed to the card-exchange window when that tab is restored.
        /// </summary>
        public class Cmd : CmdBase
        {
            public CardContentType contentType;
            public TradeCardMan.CardExchangeContentType exchangeContentType;

            /// <summary>
            /// By default the window opens on the bonus exchange tab in friend exchange mode.
            /// </summary>
            public Cmd()
                : base(CmdID.CmdCardMain)
            {
                contentType = CardContentType.BONUS_EXCHANGE;
                exchangeContentType = TradeCardMan.CardExchangeContentType.FRIEND;
            }
        }

        /// <summary>
        /// Currency-bar command with its own id that uses the stamina, spirit, money and cash
        /// layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdCardCurrency)
            {
                info = GUICommonCurrency.LayoutStaminaSpiritMoneyAndCash;
            }
        }

        /// <summary>
        /// ShowCardContent and HideCardContent both switch on these values, so a new value needs a
        /// case in each.
        /// </summary>
        public enum CardContentType
        {
            BONUS_EXCHANGE = 0,
            CARD_EXCHANGE = 1,
            CARD_SHELVE = 2
        }

        [SerializeField]
        public UIToggle toggleBonusExchange;

        [SerializeField]
        public UIToggle toggleCardExchange;

        [SerializeField]
        public UIToggle toggleCardShelve;

        [SerializeField]
        public UILabel labelBonusExchange;

        [SerializeField]
        public UILabel labelBonusExchangeTab;

        [SerializeField]
        public UILabel labelCardExchange;

        [SerializeField]
        public UILabel labelCardExchangeTab;

        [SerializeField]
        public UILabel labelCardShelve;

        [SerializeField]
        public UILabel labelCardShelveTab;

        [SerializeField]
        public UINewIndicator hint;

        [SerializeField]
        public Collider btnTradeRecord;

        [SerializeField]
        public UILabel labelTradeRecord;

        [SerializeField]
        public UINewIndicator hintTrade;

        const string localeBonusExchange = "ui.card.main.bonus.exchange";
        const string localeCardExchange = "ui.card.main.card.exchange";
        const string localeCardShelve = "ui.card.main.card.shelve";
        const string localeTradeRecord = "ui.card.shelve.trade.record";

        /// <summary>
        /// PlayerPrefs key holding, as a string, the TimeMan time of the last trade-record check.
        /// OnChangeTradeRecordHintState compares record times against it.
        /// </summary>
        const string key = "CardTradeRecord";

        /// <summary>
        /// Tab switches write contentType into this command, so the next ShowCardContent reopens
        /// the last tab chosen.
        /// </summary>
        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        #region GUIWindow override

        protected override void OnInit()
        {
            base.OnInit();
            InitUI();
            // Labels and click handlers are set once here. TradeCardMan subscriptions are made per
            // show in OnShow and dropped in OnHide, so a hidden window gets no callbacks.
            RegisterUIEvents();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The tab window is opened first. Handlers are then subscribed, and the bonus badge is
            // set once from current data rather than waiting for OnCardDataChanged.
            ShowCardContent();
            RegisterEvents();
            OnRefreshHint();
            // Handlers are registered before this call, so an OnCardExchangeRecordRecv raised in
            // response reaches OnChangeTradeRecordHintState.
            Bean<TradeCardMan>.Instance.CommitCardHistoryInfo();
            //这里整体加0.1f的延时是因为navigate会延时0.05一个pop事件，这个事件会导致消息框出现在主界面之上。100ms保证pop事件在这之前处理
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                // The forced card-exchange tutorial takes priority. A waiting step keyed by
                // "PageCardMainShow" is tried only when it does not trigger.
                if(!TutorialMan.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_CARDEXCHANGE))
                    TutorialMan.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageCardMainShow");
            }, true);
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Pairs with RegisterEvents in OnShow; without it, a second show would subscribe the
            // same handlers twice.
            UnRegisterEvents();
        }

        #endregion

        #region 初始化
        private void RegisterUIEvents()
        {
            // Tapping a tab toggle switches tabs. DoTutorialStep calls the same Open methods.
            UIEventUtils.OnClick(toggleBonusExchange, OpenGUICardBonusExchange);
            UIEventUtils.OnClick(toggleCardShelve, OpenGUICardShelve);
            UIEventUtils.OnClick(toggleCardExchange, OpenGUICardExchange);
        }

        private void RegisterEvents()
        {
            TradeCardMan.Instance.OnCardDataChanged += OnRefreshHint;
            TradeCardMan.Instance.OnCardExchangeRecordRecv += OnChangeTradeRecordHintState;
        }

        private void UnRegisterEvents()
        {
            TradeCardMan.Instance.OnCardDataChanged -= OnRefreshHint;
            TradeCardMan.Instance.OnCardExchangeRecordRecv -= OnChangeTradeRecordHintState;
        }

        #endregion

        #region ui

        void OnRefreshHint()
        {
            // Shows a count of 1 on the bonus badge when CheckBonusIsExchange returns true,
            // otherwise clears it.
            hint.SetNumEx(TradeCardMan.Instance.CheckBonusIsExchange() ? 1 : 0);
        }

        //初始化ui
        private void InitUI()
        {
            labelBonusExchange.SetTextEx(Locale.L(localeBonusExchange));
            labelBonusExchangeTab.SetTextEx(Locale.L(localeBonusExchange));
            labelCardExchange.SetTextEx(Locale.L(localeCardExchange));
            labelCardExchangeTab.SetTextEx(Locale.L(localeCardExchange));
            labelCardShelve.SetTextEx(Locale.L(localeCardShelve));
            labelCardShelveTab.SetTextEx(Locale.L(localeCardShelve));
            labelTradeRecord.SetTextEx(Locale.L(localeTradeRecord));
            // Opening the record window clears the trade badge locally; the time stored in
            // PlayerPrefs is not touched here.
            UIEventUtils.OnClick(btnTradeRecord, () =>
            {
                UIMan.Instance.NavigateShow(new GUICardTradeRecord.Cmd());
                hintTrade.SetNumEx(0);
            });
        }

        void OpenGUICardBonusExchange()
        {
            // This hides the tab named by the current contentType, so it must run before
            // contentType is overwritten. Reversing the steps would hide the newly chosen tab
            // instead of the old one.
            HideCardContent();
            UIMan.Instance.NavigateShow (new GUICardBonusExchange.Cmd(), null, false, default(Vector3), false);
            Command.contentType = CardContentType.BONUS_EXCHANGE;
            toggleBonusExchange.value = true;
        }

        void OpenGUICardShelve()
        {
            HideCardContent();
            UIMan.Instance.NavigateShow (new GUICardShelve.Cmd(),null,false, default(Vector3), false);
            Command.contentType = CardContentType.CARD_SHELVE;
            toggleCardShelve.value = true;
        }

        void OpenGUICardExchange()
        {
            HideCardContent();
            // Opens the exchange window in friend mode.
            UIMan.Instance.NavigateShow (new GUICardExchange.Cmd(TradeCardMan.CardExchangeContentType.FRIEND));
            Command.contentType = CardContentType.CARD_EXCHANGE;
            toggleCardExchange.value = true;
        }

        void ShowCardContent()
        {
            // Each case locks the UI under its own tag and unlocks with the same tag when the tab
            // window's onNodeShow fires, so input is blocked until the tab content has shown. A
            // contentType outside the three cases opens nothing and sets no lock.
            switch(Command.contentType)
            {
                case CardContentType.BONUS_EXCHANGE:
                    UIMan.Instance.SetUILocked(true, "GUICardMain.ShowCardContent:1", true);
                    UIMan.Instance.NavigateShow(new GUICardBonusExchange.Cmd(), new UINodeEventListener{onNodeShow = (evt)=>
                    {
                        UIMan.Instance.SetUILocked(false, "GUICardMain.ShowCardContent:1", true);
                    }});
                    toggleBonusExchange.value = true;
                    break;
                case CardContentType.CARD_SHELVE:
                    UIMan.Instance.SetUILocked(true, "GUICardMain.ShowCardContent:2", true);
                    UIMan.Instance.NavigateShow(new GUICardShelve.Cmd(), new UINodeEventListener{onNodeShow = (evt)=>
                    {
                        UIMan.Instance.SetUILocked(false, "GUICardMain.ShowCardContent:2", true);
                    }});
                    toggleCardShelve.value = true;
                    break;
                case CardContentType.CARD_EXCHANGE:
                    UIMan.Instance.SetUILocked(true, "GUICardMain.ShowCardContent:3", true);
                    // The restored card-exchange tab uses the stored exchangeContentType, which is
                    // FRIEND by default.
                    UIMan.Instance.NavigateShow(new GUICardExchange.Cmd(Command.exchangeContentType), new UINodeEventListener{onNodeShow = (evt)=>
                    {
                        UIMan.Instance.SetUILocked(false, "GUICardMain.ShowCardContent:3", true);
                    }});
                    toggleCardExchange.value = true;
                    break;
            }
        }

        void HideCardContent()
        {
            // Hides the window by the command id of the tab recorded in contentType, which must
            // still name the old tab when this is called.
            switch(Command.contentType)
            {
                case CardContentType.BONUS_EXCHANGE:
                    UIMan.Instance.NavigateHide(CmdID.CmdCardBonusExchange);
                    break;
                case CardContentType.CARD_SHELVE:
                    UIMan.Instance.NavigateHide(CmdID.CmdCardShelve);
                    break;
                case CardContentType.CARD_EXCHANGE:
                    UIMan.Instance.NavigateHide(CmdID.CmdCardExchange);
                    break;
            }
        }

        /// <summary>
        /// Lights the trade badge when there are records and either no time is stored yet or the
        /// stored time is earlier than the time of the first HistoryInfos entry. Example: stored
        /// 1000 with a first record at 1200 gives 1; a first record at 900 gives 0. A stored string
        /// that fails to parse leaves the badge off.
        /// </summary>
        void OnChangeTradeRecordHintState()
        {
            // This local name hides the hint field; that field is the bonus badge and is not
            // changed here.
            bool hint = false;
            if(Bean<TradeCardMan>.Instance.CardData.HistoryInfos.Count > 0)
            {
                if(PlayerPrefs.HasKey(key))
                {
                    long oldtime;
                    if(long.TryParse(PlayerPrefs.GetString(key), out oldtime))
                    {
                        hint = oldtime < Bean<TradeCardMan>.Instance.CardData.HistoryInfos[0].time;
                    }
                }
                else
                {
                    hint = true;
                }
            }
            // The current time is written on every call, even when there are no records, so the
            // same records do not light the badge again on the next receive.
            PlayerPrefs.SetString(key, TimeMan.Instance.Now.ToString());
            hintTrade.SetNumEx(hint ? 1 : 0);
        }

        #endregion

        /// <summary>
        /// Maps tutorial aliases to toggle objects. Returns null for an unknown alias or a missing
        /// toggle, since Unity objects test false when null or destroyed.
        /// </summary>
        override public GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickToggleBonusExchange")
            {
                if (toggleBonusExchange)
                    return toggleBonusExchange.gameObject;
            }
            else if (buttonAlias == "ClickToggleCardExchange")
            {
                if (toggleCardExchange)
                    return toggleCardExchange.gameObject;
            }
            else if (buttonAlias == "ClickToggleCardShelve")
            {
                if (toggleCardShelve)
                    return toggleCardShelve.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Performs the tutorial click for an alias by setting the toggle and running the same Open
        /// method a user tap would. Unknown aliases do nothing.
        /// </summary>
        override public void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickToggleBonusExchange")
            {
                if (toggleBonusExchange)
                {
                    toggleBonusExchange.value = true;
                    OpenGUICardBonusExchange();
                }
            }
            else if (buttonAlias == "ClickToggleCardExchange")
            {
                if (toggleCardExchange)
                {
                    toggleCardExchange.value = true;
                    OpenGUICardExchange();
                }
            }
            else if(buttonAlias == "ClickToggleCardShelve")
            {
                if(toggleCardShelve)
                {
                    toggleCardShelve.value = true;
                    OpenGUICardShelve();
                }
            }
        }
    }
}
