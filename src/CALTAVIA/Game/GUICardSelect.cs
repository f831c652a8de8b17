/*
 * Popup for picking one of the player's own cards to trade for a card offered by a friend or
 * faction member. OpenCardSelect stores the partner, slot position and wanted card, keeps only
 * candidate card ids the player holds, and fills a single-select list. While open, the remaining
 * daily exchange count follows TradeCardMan. Confirming checks the selection, cost, daily count,
 * item and membership, commits the exchange through TradeCardMan and closes; Close drops the event
 * subscription.
 */
namespace CALTAVIA.Game
{
    using System.Collections.Generic;
    using Unity;
    using UnityEngine;
    using System.Linq;

    public class GUICardSelect : GUIView
    {
        [SerializeField]
        public Collider btnConfirm;

        [SerializeField]
        public Collider btnClose;

        [SerializeField]
        public UILabel labelConfirm;

        [SerializeField]
        public UILabel labelExchangeCount;

        [SerializeField]
        public UILabel labelTitle;

        [SerializeField]
        public UIListView list;

        #region hint
        const string localeTitle = "ui.card.select.title";
        const string localeNoCardTitle = "ui.card.select.no.card.title";
        const string localeRemainExchangeCount = "ui.card.select.remain.exchange.count";
        const string localeNoCheckCardHint = "ui.card.select.no.check.card.hint";
        const string localeNoExchangeCount = "ui.card.select.no.exchange.count";
        const string lcoaleNoEnoughCard = "ui.card.exchange.friend.no.enough.card";
        #endregion

        /// <summary>
        /// Index into the list data of the chosen card, or -1 for none; reset on every open.
        /// </summary>
        private int curSelectIndex = 0;
        private PlayerId friendId;
        private int position;
        private int friendCardId;
        private TradeCardMan.CardExchangeContentType contentType;

        /// <summary>
        /// Wires the buttons and list clicks; must run before OpenCardSelect so the list reports
        /// selections.
        /// </summary>
        public void Init()
        {
            UIEventUtils.OnClick(btnClose, Close);
            UIEventUtils.OnClick(btnConfirm, OnExchangeFriendCard);
            labelConfirm.SetTextEx(StringConstants.ButtonTextConfirm);
            list.AddEventListener(new ListEventListener{onClickItem = OnSelectCard});
        }
        public void Close()
        {
            UnRegisterEvents();
            gameObject.SetActiveEx(false);
        }

        public void OpenCardSelect(TradeCardMan.CardExchangeContentType type, int position, PlayerId playerId, ConfItem card, List<int> candidates)
        {
            RegisterEvents();
            // The label is filled now and then on each OnCardExchangeCountChanged until Close.
            OnChangeCardExchangeCount();
            curSelectIndex = -1;
            contentType = type;
            this.position = position;
            friendId = playerId;
            friendCardId = card.id;
            gameObject.SetActiveEx(true);
            bool card_enough = false;
            // Only candidates with a held count above zero are listed. When none remain, the list
            // is set empty and the title switches to the no-card text.
            using(var set = TempList<int>.Alloc())
            {
                for(int i =0;i < candidates.Count;++i)
                {
                    if(Bean<ItemMan>.Instance.GetItemCountByID(candidates[i]) > 0)
                    {
                        set.Add(candidates[i]);
                    }
                }
                if(set != null && set.Count > 0)
                {
                    card_enough = true;
                    // An initial selection of -1 matches curSelectIndex being reset to none.
                    list.SetData(new UILayoutViewSingleSelectableDataProvider(set.ToList(), -1), true, true);
                }
                else
                {
                    list.SetData(new UILayoutViewSingleSelectableDataProvider(new List<int>(), -1), true, true);
                }
            }
            labelTitle.SetTextEx(card_enough ? Locale.L(localeTitle) : Locale.L(localeNoCardTitle));
        }

        void RegisterEvents()
        {
            TradeCardMan.Instance.OnCardExchangeCountChanged += OnChangeCardExchangeCount;
        }

        void UnRegisterEvents()
        {
            TradeCardMan.Instance.OnCardExchangeCountChanged -= OnChangeCardExchangeCount;
        }

        void OnChangeCardExchangeCount()
        {
            // Remaining count is the daily limit minus exchanges used; a limit of 5 with 3 used
            // shows 2.
            labelExchangeCount.SetTextEx(string.Format(Locale.L(localeRemainExchangeCount), Config.cardconst.trade_count_daily - RoleMan.Instance.CardExchangeCount));
        }

        /// <summary>
        /// Keeps only the latest clicked index; clicking the same item again changes nothing.
        /// </summary>
        void OnSelectCard(ListEvent evt)
        {
            int newIndex = evt.index;
            if (newIndex == curSelectIndex)
                return;
            curSelectIndex = newIndex;
        }

        /// <summary>
        /// Early returns (no selection, failed cost check, no daily exchanges left, missing item)
        /// leave the popup open. Every other path ends in Close.
        /// </summary>
        void OnExchangeFriendCard()
        {
            if (curSelectIndex == -1)
            {
                UIUtils.ShowSystemNormalMessage(Locale.L(localeNoCheckCardHint));
                return;
            }
            // The list data holds boxed card ids, so the selected index maps straight to an item
            // id.
            int cardid = (int)list.GetData()[curSelectIndex];

            // A cost of one copy of the selected card is checked before the count and membership
            // checks.
            ConfCost cost = new ConfCost();
            cost.cost_type = EGoodsType.GOODS_ITEM;
            cost.cost_count = 1;
            cost.cost_id = cardid;

            if (!CostOrConditionCheckTool.CheckCostAndCondition(cost))
            {
                return;
            }

            // Zero or fewer remaining exchanges blocks the trade.
            if (Config.cardconst.trade_count_daily - RoleMan.Instance.CardExchangeCount <= 0)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L(localeNoExchangeCount));
                return;
            }
            var item = Bean<ItemMan>.Instance.GetItemById(cardid);

            if(item == null || item.count <= 0)
            {
                LogMan.Error(string.Format("the item is not validate in pack{0}", cardid));
                return;
            }
            if(CheckMemberIsValid())
            {
                // Both cards need an active schedule; if either lacks one, the schedule time-out
                // error is shown and nothing is committed.
                var actived_schedule_from = Bean<TradeCardMan>.Instance.GetActivedCardScheduleByItemId(cardid);
                var actived_schedule_to = Bean<TradeCardMan>.Instance.GetActivedCardScheduleByItemId(friendCardId);
                if(actived_schedule_from == null || actived_schedule_to == null)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.card.exchange.error.schedule.time.out"));
                }
                else
                {
                    // The bonus group comes from the pair of card ids, and both schedule ids go
                    // with the request.
                    int bonusId = Bean<TradeCardMan>.Instance.GetExchangeGroupId(cardid, friendCardId);
                    Bean<TradeCardMan>.Instance.CommitCardFriendExchange(actived_schedule_from.id, item.uuid, friendId, position, friendCardId, bonusId, actived_schedule_to.id);
                }
               
            }
            else
            {
                // When the partner is no longer a valid friend or faction member, the exchange
                // window's command is updated with an empty callback instead of committing.
                UIMan.Instance.UpdateCmd<GUICardExchange.Cmd>(CmdID.CmdCardExchange, (cmd) => {});
            }
            Close();
        }

        /// <summary>
        /// Returns true only for FRIEND when the id is a friend, or for FACTION when
        /// IsDecentMemberOfFaction holds and the member list contains the partner's roleId. Any
        /// other content type gives false.
        /// </summary>
        bool CheckMemberIsValid()
        {
            if(contentType == TradeCardMan.CardExchangeContentType.FRIEND)
            {
                if(Bean<FriendMan>.Instance.IsFriend(friendId))
                {
                    return true;
                }
            }
            else if(contentType == TradeCardMan.CardExchangeContentType.FACTION)
            {
                if(Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                {
                    var members = Bean<LocalUserFactionMan>.Instance.MyFaction.Members;
                    if(members != null && members.Find(friendId.roleId) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
