/*
 * Lets the player pick a friend or a faction member and see the cards that player has shelved for
 * exchange, then opens a card-select panel for one of those cards. OnInit wires button, slot and
 * list handlers once, while OnShow and OnHide add and remove the TradeCardMan callbacks. OnRefresh
 * sends control to the friend or faction module by Command.contentType, and that module commits
 * the player ids to TradeCardMan. The rows come back through OnChangeFriendData, which builds
 * FriendCardInfo entries, sorts them and selects the first. friendId and curFriendIndex hold the
 * selected player and the checked row across these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICardExchange : GUIWindow
    {
        public Collider btnAddPeople;

        public Collider btnFriend;

        public Collider btnFaction;

        /// <summary>
        /// Card slots for the selected player's shelved cards; slot i shows entry i of that
        /// player's card data and is the index passed to OnSelectExchangeCard.
        /// </summary>
        public GUICard[] cards;

        public UIList uiList;

        public GameObject objNoneFriend;

        public UILabel labelNoneFriend;

        public UILabel labelTitle;

        public UILabel labelHint;

        public UILabel labelFriend;

        public UILabel labelFriendTab;

        public UILabel labelFaction;

        public UILabel labelFactionTab;

        public UILabel labelAddPeople;

        public GUICardSelect cardSelect;

        /// <summary>
        /// Highlight markers parallel to cards; only the marker at the chosen slot index is active.
        /// </summary>
        public GameObject[] objSelects;

        /// <summary>
        /// Indexed by content type minus one, and the tab matching the current content is the one
        /// hidden.
        /// </summary>
        public GameObject[] objSelectTabs;

        private const string localeTitle = "ui.card.exchange.title";

        private const string localeHint = "ui.card.exchange.hint";

        private const string localeFriend = "ui.card.exchange.friend";

        private const string localeFaction = "ui.card.exchange.faction";

        private const string localeAddFriend = "ui.card.exchange.add.friend";

        private const string localeJoinFaction = "ui.card.exchange.join.faction";

        private const string lcoaleRecruitFactionMember = "ui.card.exchange.recruit.faction.member";

        private const string localeExhangeSuccess = "ui.card.exchange.friend.exchange.success";

        private const string localeAddFriendHint = "ui.card.exchange.add.friend.hint";

        private const string localeJoinFactionHint = "ui.card.exchange.join.faction.hint";

        private const string localeRecruitFactionMemberHint = "ui.card.exchange.recruit.faction.member.hint";

        /// <summary>
        /// Created once in RegisterUIEvents and added to or removed from uiList on each show and
        /// hide; the null checks cover a show or hide before init.
        /// </summary>
        private ListEventListener cardExchangeListEventListener;

        /// <summary>
        /// Index of the checked list row; starts at -1 and is reset to 0 whenever a module commits
        /// a non-empty player list, matching the row SetListData checks.
        /// </summary>
        private int curFriendIndex = -1;

        /// <summary>
        /// Player whose shelved cards fill the slots; cleared on each module switch and set again
        /// by SetListData or a row click.
        /// </summary>
        private PlayerId friendId;

        private Cmd Command => GetCmd<Cmd>();

        /// <summary>
        /// The card main window's command, fetched from UIMan by CmdCardMain; OnAddPeople writes
        /// the faction content type into it.
        /// </summary>
        private GUICardMain.Cmd ParentCommand => Bean<UIMan>.Instance.GetCmd<GUICardMain.Cmd>(CmdID.CmdCardMain);

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        /// <summary>
        /// Sets static labels, wires the UI handlers, then initialises the card-select panel, in
        /// that order.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            InitUI();
            RegisterUIEvents();
            cardSelect.Init();
        }

        /// <summary>
        /// Subscribes to data callbacks and closes the card-select panel and its slot highlights,
        /// so a reopened window starts with no slot chosen.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            RegisterEvents();
            cardSelect.Close();
            ClearCardSelectState();
        }

        /// <summary>
        /// Any content type other than FRIEND or FACTION leaves the view as it is.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();
            switch (Command.contentType)
            {
                case TradeCardMan.CardExchangeContentType.FRIEND:
                    OnFriendModule();
                    break;
                case TradeCardMan.CardExchangeContentType.FACTION:
                    OnFactionModule();
                    break;
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Drops the callbacks added in OnShow, so a hidden window no longer reacts to
            // TradeCardMan changes.
            UnRegisterEvents();
        }

        private void InitUI()
        {
            labelTitle.SetTextEx(Locale.L(localeTitle));
            labelHint.SetTextEx(Locale.L(localeHint));
            labelFriend.SetTextEx(Locale.L(localeFriend));
            labelFriendTab.SetTextEx(Locale.L(localeFriend));
            labelFaction.SetTextEx(Locale.L(localeFaction));
            labelFactionTab.SetTextEx(Locale.L(localeFaction));
        }

        private void RegisterUIEvents()
        {
            btnFriend.OnClick(OnFriendModule);
            btnFaction.OnClick(OnFactionModule);
            btnAddPeople.OnClick(OnAddPeople);
            cardExchangeListEventListener = new ListEventListener
                {onClickItem = OnClickFriend};
            for (var i = 0; i < cards.Length; i++)
            {
                // A for-loop variable is shared by all iterations, so each lambda needs its own
                // copy; without it, with three slots, every click would pass 3 and index past the
                // array.
                var i1 = i;
                cards[i].OnClick(() => { OnSelectExchangeCard(i1); });
            }
        }

        private void RegisterEvents()
        {
            if (cardExchangeListEventListener != null)
                uiList.AddEventListener(cardExchangeListEventListener);
            var bean = Bean<TradeCardMan>.Instance;
            // Delegate.Combine appends this handler to whatever is already subscribed; the same
            // pattern follows for the exchange-success and data-change callbacks.
            bean.OnFriendShelvedDataChanged = (FFAction<PlayerId>) Delegate.Combine(bean.OnFriendShelvedDataChanged,
                new FFAction<PlayerId>(OnChangeFriendShelvedData));
            bean = Bean<TradeCardMan>.Instance;
            bean.OnFriendExhcangeSuccess = (FFAction) Delegate.Combine(bean.OnFriendExhcangeSuccess,
                new FFAction(OnExchangeSuccess));
            bean = Bean<TradeCardMan>.Instance;
            bean.OnFriendDataChange = (FFAction<List<LANRAREL.Realm.GCardInfo>, TradeCardMan.CardExchangeContentType>)
                Delegate.Combine(bean.OnFriendDataChange,
                    new FFAction<List<LANRAREL.Realm.GCardInfo>, TradeCardMan.CardExchangeContentType>(
                        OnChangeFriendData));
        }

        private void UnRegisterEvents()
        {
            if (cardExchangeListEventListener != null)
                uiList.RemoveEventListener(cardExchangeListEventListener);
            var bean = Bean<TradeCardMan>.Instance;
            // Delegate.Remove matches by target and method, so a freshly built delegate removes
            // the one added in RegisterEvents.
            bean.OnFriendShelvedDataChanged = (FFAction<PlayerId>) Delegate.Remove(
                bean.OnFriendShelvedDataChanged, new FFAction<PlayerId>(OnChangeFriendShelvedData));
            bean = Bean<TradeCardMan>.Instance;
            bean.OnFriendExhcangeSuccess =
                (FFAction) Delegate.Remove(bean.OnFriendExhcangeSuccess, new FFAction(OnExchangeSuccess));
            bean = Bean<TradeCardMan>.Instance;
            bean.OnFriendDataChange =
                (FFAction<List<LANRAREL.Realm.GCardInfo>, TradeCardMan.CardExchangeContentType>) Delegate.Remove(
                    bean.OnFriendDataChange,
                    new FFAction<List<LANRAREL.Realm.GCardInfo>, TradeCardMan.CardExchangeContentType>(
                        OnChangeFriendData));
        }

        private void OnExchangeSuccess()
        {
            UIUtils.ShowSystemNormalMessage(Locale.L(localeExhangeSuccess));
        }

        /// <summary>
        /// Collects friend ids ordered by online state and commits them to TradeCardMan; the rows
        /// themselves arrive later through OnChangeFriendData. With no friends it shows the
        /// add-friend hint and button and hides every card slot.
        /// </summary>
        private void OnFriendModule()
        {
            Command.contentType = TradeCardMan.CardExchangeContentType.FRIEND;
            // Clears the previous selection so the slots are not tied to a player from the other
            // tab.
            friendId = default;
            var sortedFriendData = Bean<FriendMan>.Instance.GetSortedFriendData(EFriendSortType.OnlineState);
            if (sortedFriendData.Count > 0)
            {
                uiList.gameObject.SetActiveEx(true);
                objNoneFriend.SetActiveEx(false);
                btnAddPeople.gameObject.SetActiveEx(false);
                var list = new List<PlayerId>();
                for (var i = 0; i < sortedFriendData.Count; i++) list.Add(sortedFriendData[i].PlayerId);
                curFriendIndex = 0;
                Bean<TradeCardMan>.Instance.CommitFriendCardShowInfo(list, Command.contentType);
            }
            else
            {
                uiList.gameObject.SetActiveEx(false);
                objNoneFriend.SetActiveEx(true);
                labelNoneFriend.SetTextEx(Locale.L(localeAddFriendHint));
                btnAddPeople.gameObject.SetActiveEx(true);
                labelAddPeople.SetTextEx(Locale.L(localeAddFriend));
                ClearShelveCardUI();
            }

            RefreshTab();
        }

        /// <summary>
        /// Handles three cases: a faction with other members commits their ids, a faction of one
        /// shows a recruit prompt to its master only, and a player without a faction is prompted to
        /// join one.
        /// </summary>
        private void OnFactionModule()
        {
            Command.contentType = TradeCardMan.CardExchangeContentType.FACTION;
            friendId = default;
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                var members = Bean<LocalUserFactionMan>.Instance.MyFaction.Members;
                // More than one member is needed because the member list includes the local
                // player, who is skipped below.
                if (members.Count > 1)
                {
                    uiList.gameObject.SetActiveEx(true);
                    btnAddPeople.gameObject.SetActiveEx(false);
                    objNoneFriend.SetActiveEx(false);
                    var list = new List<PlayerId>();
                    var enumerator = members.GetEnumerator();
                    // The host's role id, used to leave the local player out of the trade list.
                    var rid = Client.PlayerInfoManager.Instance.GetHostPlayerInfo().RoleID;
                    curFriendIndex = 0;
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        if (current != null)
                            if (current.PlayerId != rid)
                                list.Add(new PlayerId(current.PlayerId));
                    }

                    Bean<TradeCardMan>.Instance.CommitFriendCardShowInfo(list, Command.contentType);
                }
                else
                {
                    // Only the master gets the recruit button and hint; other members see neither,
                    // just an empty view.
                    if (Bean<LocalUserFactionMan>.Instance.IsMaster)
                    {
                        btnAddPeople.gameObject.SetActiveEx(true);
                        labelAddPeople.SetTextEx(Locale.L(lcoaleRecruitFactionMember));

                        objNoneFriend.SetActiveEx(true);
                        labelNoneFriend.SetTextEx(Locale.L(localeRecruitFactionMemberHint));
                    }
                    else
                    {
                        btnAddPeople.gameObject.SetActiveEx(false);
                        objNoneFriend.SetActiveEx(false);
                    }

                    uiList.gameObject.SetActiveEx(false);

                    ClearShelveCardUI();
                }
            }
            else
            {
                uiList.gameObject.SetActiveEx(false);
                objNoneFriend.SetActiveEx(true);
                labelNoneFriend.SetTextEx(Locale.L(localeJoinFactionHint));
                btnAddPeople.gameObject.SetActiveEx(true);
                labelAddPeople.SetTextEx(Locale.L(localeJoinFaction));

                ClearShelveCardUI();
            }

            RefreshTab();
        }

        private void RefreshTab()
        {
            // Assumes content type values start at 1; for example a value of 2 gives index 1, so
            // tab 1 is hidden and every other tab is shown.
            var index = (int) Command.contentType - 1;
            for (var i = 0; i < objSelectTabs.Length; i++) objSelectTabs[i].SetActiveEx(i != index);
        }

        /// <summary>
        /// Asks TradeCardMan for exchange candidates for the slot's card id. A null or empty result
        /// shows an error and leaves highlights unchanged. Otherwise only this slot is highlighted
        /// and cardSelect opens with the content type, slot index, selected player, card config and
        /// candidates.
        /// </summary>
        private void OnSelectExchangeCard(int index)
        {
            using (var list = Bean<TradeCardMan>.Instance.GetCardFriendChangeCandidates(cards[index].CardItemConfig.id))
            {
                if (list == null || list.Count == 0)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.card.exchange.error.schedule.time.out"));
                    return;
                }

                for (var i = 0; i < objSelects.Length; i++) objSelects[i].SetActiveEx(i == index);

                cardSelect.OpenCardSelect(Command.contentType, index, friendId,
                    cards[index].CardItemConfig, list.ToList());
            }
        }

        private void ClearCardSelectState()
        {
            for (var i = 0; i < objSelects.Length; i++) objSelects[i].SetActiveEx(false);
        }

        /// <summary>
        /// Requests shelved info for the clicked player and selects it. On a different row it
        /// unchecks the row at curFriendIndex, checks the clicked row and redraws visible items;
        /// clicking the already checked row only re-requests the data.
        /// </summary>
        private void OnClickFriend(ListEvent evt)
        {
            var friendCardInfo = evt.ObjectParam as FriendCardInfo;
            if (friendCardInfo != null)
            {
                Bean<TradeCardMan>.Instance.CommitFriendCardShowInfo(friendCardInfo.playerId);
                friendId = friendCardInfo.playerId;
                if (evt.index != curFriendIndex)
                {
                    var listProvider = uiList.GetData() as ListProvider;
                    if (listProvider != null)
                    {
                        if (listProvider[curFriendIndex] is FriendCardInfo preCardInfo) preCardInfo.isChecked = false;
                        curFriendIndex = evt.index;
                        if (listProvider[curFriendIndex] is FriendCardInfo curCardInfo) curCardInfo.isChecked = true;
                        uiList.UpdateCurrentItems();
                    }
                }
            }
        }

        /// <summary>
        /// Redraws every visible row, since any player's shelved cards may have changed, but
        /// reloads the slots only when the changed player is the selected one.
        /// </summary>
        private void OnChangeFriendShelvedData(PlayerId playerId)
        {
            uiList.UpdateCurrentItems();
            if (playerId == friendId) SetFriendShelvedCardData(playerId);
        }

        /// <summary>
        /// list holds the shelved cards per player. One row is built for each friend, or for each
        /// faction member other than the local player, with its count from GetShelveCardCount. A
        /// faction of one or fewer members builds nothing.
        /// </summary>
        private void OnChangeFriendData(List<LANRAREL.Realm.GCardInfo> list,
            TradeCardMan.CardExchangeContentType type)
        {
            if (type == TradeCardMan.CardExchangeContentType.FRIEND)
            {
                var friendList = Bean<FriendMan>.Instance.GetSortedFriendData(EFriendSortType.OnlineState);
                var friendInfos = new List<FriendCardInfo>();
                for (var i = 0; i < friendList.Count; i++)
                {
                    var shelveCardCount = GetShelveCardCount(friendList[i].PlayerId, list);
                    var item = new FriendCardInfo
                    {
                        playerId = friendList[i].PlayerId,
                        name = RemotePlayerTool.GetRemoteNameAbbr(friendList[i]),
                        isChecked = false,
                        shelveCardCount = shelveCardCount
                    };
                    friendInfos.Add(item);
                }

                SetListData(friendInfos);
            }
            else if (type == TradeCardMan.CardExchangeContentType.FACTION)
            {
                var members = Bean<LocalUserFactionMan>.Instance.MyFaction.Members;
                if (members.Count > 1)
                {
                    var memberInfos = new List<FriendCardInfo>();
                    var enumerator = members.GetEnumerator();
                    var rid = Client.PlayerInfoManager.Instance.GetHostPlayerInfo().RoleID;
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        if (current != null)
                            if (current.PlayerId != rid)
                            {
                                var shelveCardCount2 = GetShelveCardCount(new PlayerId(current.PlayerId), list);
                                var memberInfo = new FriendCardInfo
                                {
                                    playerId = new PlayerId(current.PlayerId),
                                    name = current.Name,
                                    isChecked = false,
                                    shelveCardCount = shelveCardCount2
                                };
                                memberInfos.Add(memberInfo);
                            }
                    }

                    SetListData(memberInfos);
                }
            }
        }

        /// <summary>
        /// Sorts rows by shelved count, highest first (counts 1, 3, 0 become 3, 1, 0), then
        /// selects, loads and checks the top row. An empty list leaves the previous list data in
        /// place.
        /// </summary>
        private void SetListData(List<FriendCardInfo> friendInfos)
        {
            if (friendInfos.Count > 0)
            {
                friendInfos.Sort((a, b) => -a.shelveCardCount.CompareTo(b.shelveCardCount));
                friendId = friendInfos[0].playerId;
                // friendId now equals the argument, so this call loads the top player's cards into
                // the slots.
                OnChangeFriendShelvedData(friendId);
                friendInfos[0].isChecked = true;
                uiList.SetData(new ListProvider(friendInfos));
                uiList.ScrollTo(0);
            }
        }

        /// <summary>
        /// Finds the first entry whose role and server ids form this player's id and returns its
        /// card map size; 0 when the player has no entry.
        /// </summary>
        private int GetShelveCardCount(PlayerId playerId, List<LANRAREL.Realm.GCardInfo> list)
        {
            for (var i = 0; i < list.Count; i++)
                if (playerId == NetDataUtil.ToPlayerId(list[i].roleId, list[i].serverId))
                    return list[i].infoMap.Count;
            return 0;
        }

        private void SetFriendShelvedCardData(PlayerId playerId)
        {
            var friendCardData = Bean<TradeCardMan>.Instance.CardData.GetFriendCardData(playerId);
            // Slot i shows the card config id at position i, and 0 means an empty slot. This
            // assumes cards has at least as many slots as the friend's data. With no data, all
            // slots are hidden.
            ClearShelveCardUI();
            if (friendCardData != null)
                for (var i = 0; i < friendCardData.Count; i++)
                    if (friendCardData[i] != 0)
                    {
                        cards[i].gameObject.SetActiveEx(true);
                        var conf = Config.Get<ConfItem>(friendCardData[i]);
                        cards[i].SetCardInfo(conf);
                    }
                    else
                    {
                        cards[i].gameObject.SetActiveEx(false);
                    }
        }

        private void ClearShelveCardUI()
        {
            for (var i = 0; i < cards.Length; i++) cards[i].gameObject.SetActiveEx(false);
        }

        /// <summary>
        /// For friends it navigates to the friend recommendation page; for factions it opens the
        /// faction UI and records FACTION on the card main command.
        /// </summary>
        private void OnAddPeople()
        {
            switch (Command.contentType)
            {
                case TradeCardMan.CardExchangeContentType.FRIEND:
                    Bean<UIMan>.Instance.NavigateShow(new GUIFriendMain.CmdFriendMainRecommend());
                    break;
                case TradeCardMan.CardExchangeContentType.FACTION:
                    FactionUITool.OpenFaction();
                    ParentCommand.exchangeContentType = TradeCardMan.CardExchangeContentType.FACTION;
                    break;
            }
        }

        #region 内部Data

        /// <summary>
        /// Carries the tab to show; defaults to FRIEND, and the module methods overwrite it on each
        /// switch so it follows the current tab.
        /// </summary>
        public class Cmd : CmdBase
        {
            public TradeCardMan.CardExchangeContentType contentType;

            public Cmd(TradeCardMan.CardExchangeContentType type = TradeCardMan.CardExchangeContentType.FRIEND) :
                base(CmdID.CmdCardExchange)
            {
                contentType = type;
            }
        }

        /// <summary>
        /// Row data for the exchange list; isChecked drives the row highlight and shelveCardCount
        /// sets the sort order.
        /// </summary>
        public class FriendCardInfo
        {
            public PlayerId playerId;

            public string name;

            public bool isChecked;

            public int shelveCardCount;
        }

        #endregion
    }
}
