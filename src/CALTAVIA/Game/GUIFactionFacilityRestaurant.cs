/*
 * The guild restaurant window. OnShow subscribes to FactionRestaurantMan and LocalUserFactionMan
 * events, notifies the manager, loads the restaurant scene and checks the feast state. OnHide
 * reverses these steps. Refresh redraws the message feed, the seats (the scene models and the 2D
 * seat list), the summon button and the feast status, and tries a tutorial trigger after 0.1
 * seconds. All state is read from Singleton<DataRun>.factionRestaurant. Summoning goes through a
 * cost confirmation dialog, and tutorials find controls by alias through GetButton and
 * DoTutorialStep.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIFactionFacilityRestaurant : GUIWindow
    {
        #region Cmd
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFactionFacilityRestaurant)
            {

            }
        }

        /// <summary>
        /// A simple chat command preset to the guild channel, the bottom-left location and the
        /// guild style. Closing the full chat navigates back to a new instance of this simple chat.
        /// </summary>
        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            public override CmdID FullChatCmdID { get { return CmdID.CmdFactionRestaurantChat; } }

            public override CmdID SimpleChatCmdID { get { return CmdID.CmdFactionRestaurantChatSimple; } }

            public override System.Action FullChatCloseAction { get { return _FullChatCloseAction; } }
            private System.Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple(), null);

            public CmdPublicChatSimple()
                : base(CmdID.CmdFactionRestaurantChatSimple)
            {
                SelectedChannel = ChatChannel.GUILD;
                WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
                WindowStyle = GUIPublicChatSimple.Style.Guild;
            }
        }
        #endregion

        #region UI
        [SerializeField]
        private GUIMessageList messageList;
        [SerializeField]
        private GUIFactionRestaurantSeatList seatList;
        [SerializeField]
        private Collider summonButton;
        [SerializeField]
        private UILabel eatStatusTip;
        [SerializeField]
        private GameObject tutorialArea1;
        #endregion

        #region Logic
        /// <summary>
        /// Called from OnShow and undone by ClearEvents in OnHide. Each show adds one set of
        /// handlers, which must be removed before the next show.
        /// </summary>
        private void InitEvents()
        {
            UIEventListener.Get(summonButton.gameObject).onClick += OnSummonClick;

            FactionRestaurantMan man = Bean<FactionRestaurantMan>.Instance;
            man.OnMessageBoxChanged += RefreshMessage;
            man.OnSeatChanged += RefreshSeat;
            man.OnSitStatusChanged += RefreshSitDownStatus;
            man.OnFeastStateChanged += RefreshFeastStatus;
            man.OnHasEatenFeastTodayChanged += RefreshEatStatusTip;

            LocalUserFactionMan localMan = Bean<LocalUserFactionMan>.Instance;
            // Losing guild membership leaves the restaurant and shows the main town without
            // animation.
            localMan.LostMembership += OnLostFaction;
        }

        private void OnLostFaction()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), skipAnimation: true);
        }

        protected void ClearEvents()
        {
            UIEventListener.Get(summonButton.gameObject).onClick -= OnSummonClick;

            FactionRestaurantMan man = Bean<FactionRestaurantMan>.Instance;
            man.OnMessageBoxChanged -= RefreshMessage;
            man.OnSeatChanged -= RefreshSeat;
            man.OnSitStatusChanged -= RefreshSitDownStatus;
            man.OnFeastStateChanged -= RefreshFeastStatus;
            man.OnHasEatenFeastTodayChanged -= RefreshEatStatusTip;

            LocalUserFactionMan localMan = Bean<LocalUserFactionMan>.Instance;
            localMan.LostMembership -= OnLostFaction;
        }

        /// <summary>
        /// The restaurant scene assets are queued for loading before the window is shown.
        /// </summary>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            RestaurantSceneModel.PreloadBeforeShow(operations);
        }

        //是否显示中
        private bool isShowing = false;
        protected override void OnShow()
        {
            isShowing = true;
            InitEvents();
            Bean<FactionRestaurantMan>.Instance.OnShow();
            RestaurantSceneModel.LoadScene(this);
            // This runs after isShowing is set. Otherwise the guard would skip it.
            RefreshFeastStatus();
        }

        protected override void OnHide()
        {
            isShowing = false;
            ClearEvents();
            RestaurantSceneModel.UnloadScene();
        }

        protected override void OnRefresh()
        {
            RefreshMessage();
            RefreshSeat();
            RefreshSitDownStatus();
            RefreshFeastStatus();
            // After 0.1 seconds, a forced restaurant tutorial is tried first. If none fires, any
            // step waiting for the page-show event is tried.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FACTION_RESTAURANT))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFactionRestaurantShow");
            }, true);
        }

        /// <summary>
        /// The newest message time already pushed to the feed. Zero means nothing has been shown
        /// yet.
        /// </summary>
        long lastMessageTime = 0;
        private void RefreshMessage()
        {
            DataFactionRestaurantRun runData = Singleton<DataRun>.Instance.factionRestaurant;
            List<LANRAREL.Realm.GFactionRestaurantMessage> messages = runData.messageList;
            long newLastMessageTime = 0;
            // The old value is kept so that every message newer than the last refresh is pushed,
            // even when the list is out of order. With a last time of 100 and messages at 90, 120
            // and 110, the messages at 120 and 110 are pushed and the last time becomes 120. On
            // the first fill, the second argument is true.
            long oldLastMessageTime = lastMessageTime;
            for (int i = 0, count = messages.Count; i < count; ++i)
            {
                LANRAREL.Realm.GFactionRestaurantMessage message = messages[i];
                if (message.time > oldLastMessageTime)
                {
                    messageList.PushMessage(NetMessageToString(messages[i]), oldLastMessageTime == 0);
                    if (message.time > lastMessageTime)
                    {
                        lastMessageTime = message.time;
                    }
                }
                if (message.time > newLastMessageTime)
                {
                    newLastMessageTime = message.time;
                }
            }
            // After the loop, lastMessageTime is at least the largest time in the list.
            if (newLastMessageTime > lastMessageTime)
            {
                lastMessageTime = newLastMessageTime;
            }
        }

        private void RefreshSeat()
        {
            DataFactionRestaurantRun runData = Singleton<DataRun>.Instance.factionRestaurant;
            // Each seat slot sets or clears the scene model at the same index. An empty slot or a
            // slot without info clears it.
            for (int i = 0; i < runData.SeatList.Length; ++i)
            {
                DataFactionSeat seat = runData.SeatList[i];
                if (seat == null || seat.info == null)
                {
                    RestaurantSceneModel.Instance.SetRoleData(null, i);
                    continue;
                }
                RestaurantSceneModel.Instance.SetRoleData(new Client.PlayerInfo(runData.SeatList[i].info), i);
            }
            seatList.SetSeats(runData.SeatList);
        }

        private void RefreshSitDownStatus()
        {
            // The summon button is hidden while the player is waiting.
            summonButton.gameObject.SetActive(!Singleton<DataRun>.Instance.factionRestaurant.isWaiting);
        }

        protected void RefreshFeastStatus()
        {
            if (!isShowing) return;
            DataFactionRestaurantRun runData = Singleton<DataRun>.Instance.factionRestaurant;
            // A pending feast opens the reward popup on top of this window.
            if (runData.HasFeast)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilityRestaurantReward.Cmd(), skipAnimation: true);
            }
            RefreshEatStatusTip();
        }

        private void RefreshEatStatusTip()
        {
            if (!isShowing) return;
            DataFactionRestaurantRun runData = Singleton<DataRun>.Instance.factionRestaurant;
            if (runData.HasEatenFeastToday)
            {
                eatStatusTip.SetTextEx(Locale.L("ui.restaurant.tip.eaten"));
            }
            else
            {
                eatStatusTip.SetTextEx(Locale.L("ui.restaurant.tip.not_eaten"));
            }
        }

        public void OnUseRewardClick()
        {
            Bean<FactionRestaurantMan>.Instance.Eat();
        }
        private void OnSummonClick(GameObject go)
        {
            // The summon cost comes from the restaurant constants config. Summon is sent only
            // after the dialog is confirmed.
            DialogConsumeCost.QuickShow(Locale.L("ui.faction.restaurant.tip.summon"), Config.Get<ConfFactionRestaurantConst>().summon_cost,
                OnConfirmSummon);
        }

        private void OnConfirmSummon(object sender, System.EventArgs e)
        {
            Bean<FactionRestaurantMan>.Instance.Summon();
        }

        private string NetMessageToString(LANRAREL.Realm.GFactionRestaurantMessage gMessage)
        {
            // The message template is chosen by the bonus goods type, and the GOODS_TYPE_RANDOM
            // entry is the fallback. If neither exists, an error is logged and the message becomes
            // an empty string.
            ConfRestaurantMessage confMessage = Config.factionrestaurantmessages[(EGoodsType)gMessage.bonus.bonus_type];
            if (confMessage == null)
            {
                confMessage = Config.factionrestaurantmessages[EGoodsType.GOODS_TYPE_RANDOM];
            }
            if (confMessage == null)
            {
                LogMan.Error("公会餐厅ERROR：「factionrestaurantmessages」默认的奖励文字没有填写，找不到「EGoodsType.GOODS_TYPE_RANDOM」");
                return "";
            }
            // messageid indexes the template's locale keys. The arguments are the role name, the
            // goods name and the bonus count.
            string temp = Locale.L(confMessage.locale_messages[gMessage.messageid]
                , gMessage.role_name
                , Bean<ItemMan>.Instance.GoodsName((EGoodsType)gMessage.bonus.bonus_type, gMessage.bonus.bonus_id)
                , gMessage.bonus.bonus_count);
            return temp;
        }
        /// <summary>
        /// This maps tutorial aliases to objects. Seat lookups are passed to the seat list, and
        /// unknown aliases return null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "WholeUI") return gameObject;
            else if (buttonAlias == "IntroduceArea1") return tutorialArea1;
            else if (buttonAlias == "ClickFirstEmptySeat")
            {
                if (seatList != null)
                {
                    return seatList.GetButton(buttonAlias, param);
                }
                return null;
            }
            else if (buttonAlias == "IntroduceBtnSummon")
            {
                return summonButton != null ? summonButton.gameObject : null;
            }
            else
            {
                return null;
            }
        }
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstEmptySeat")
            {
                if (seatList != null)
                {
                    seatList.DoTutorialStep(buttonAlias, param);
                }
            }
        }
        #endregion

        #region Other
        /// <summary>
        /// The currency bar command used by this window.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdFactionRestaurantCurrency)
            {

            }
        }
        #endregion

    }
}
