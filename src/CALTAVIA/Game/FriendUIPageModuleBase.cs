/*
 * Runs the friend screen's pages, one module each for friends, recommends, applicants, gifts and
 * blacklist. Each module fills the shared list widget and labels from FriendMan and handles the
 * screen's button clicks. Init must run first; it caches widgets from GUIFriendMain and creates a
 * ListProvider. UpdateShow then sets the shared buttons' visibility and refills the list. Each
 * page copies FriendMan's disposable result into a list it owns before passing it to the reused
 * provider. It also sets the static GUIFriendListItem.CurShowState to its page before the list
 * gets data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 基于成长线好友组件的设计
    /// </summary>
    public abstract class FriendUIPageModuleBase
    {
        /// <summary>
        /// Page this module serves; UpdateCommonUIVisibleState decides the shared buttons and
        /// search bar from it.
        /// </summary>
        protected FriendUiPage state;
        protected UIList cachedUIList;
        protected UILabel pageBottomContex;
        protected UILabel buttonDoAllLabel;
        protected GameObject doOtherButton;
        protected GameObject searchObject;
        protected GameObject noDataObject;
        protected UILabel noDataLabel;
        protected Collider recentContentsButton;
        protected Collider noDataJumpLinkButton;
        protected Collider sortButton;
        protected UIPanel cachedUIPanel;
        /// <summary>
        /// Distance the list panel's top anchor moves while the search bar is shown.
        /// </summary>
        protected int searchObjectOffset;
        protected float uiPanelBaseY;
        protected float baseClipSizeY;
        protected float baseClipOffsetY;

        /// <summary>
        /// Read once in Init, so each refresh sets the anchor from this base and the shift never
        /// accumulates.
        /// </summary>
        protected int baseTopAnchor;
        protected GameObject buttonDoAll;
        /// <summary>
        /// Created in Init and reused on every refresh; it points at the list from its latest Set
        /// call.
        /// </summary>
        protected ListProvider cachedListProvider;

        /// <summary>
        /// 只调用一次
        /// </summary>
        public virtual void Init(GUIFriendMain ui, FriendUiPage type)
        {
            // state is set before the null check, so a null ui keeps only the page type and leaves
            // every widget field null.
            state = type;
            if (ui == null)
                return;
            //Logic
            cachedUIList = ui.uiList;
            pageBottomContex = ui.pageDescriptLabel;
            searchObject = ui.searchObject;
            noDataObject = ui.noDataShowObject;
            sortButton = ui.buttonSort;
            buttonDoAllLabel = ui.buttonDoAllLabel;

            //跳界面List
            cachedUIPanel = ui.uiListPanel;
            searchObjectOffset = ui.searchShowOffset;
            baseTopAnchor = ui.uiListPanel.topAnchor.absolute;

            noDataLabel = ui.noDataShowLabel;            
            noDataJumpLinkButton = ui.noDataJumpLinkButton;
        
        
            //UI
            doOtherButton = ui.buttonOther.gameObject;
            recentContentsButton = ui.buttonRecentContacts;
            buttonDoAll = ui.buttonDoAll.gameObject;
            cachedListProvider = new ListProvider();
        }

        /// <summary>
        /// Only the friends page reads needEnterReset; there, true restores the default sort order.
        /// </summary>
        public abstract void UpdateShow(bool needEnterReset);

        /// <summary>
        /// Bulk action button; the blacklist leaves it empty, and the button is hidden on that
        /// page.
        /// </summary>
        public abstract void DoAll();

        public virtual void DoOther()
        {
        }

        /// <summary>
        /// 上方按钮
        /// </summary>
        /// <param name="playerId"></param>
        public virtual void OnClickButton1(PlayerId playerId)
        {
        }

        /// <summary>
        /// Overridden on recommends, applicants, gifts and blacklist to add, reject, claim a gift
        /// or unblock the row's player.
        /// </summary>
        public virtual void OnClickButton2(PlayerId playerId)
        {
        }

        public virtual void OnClickSortButton()
        {
        }

        protected void UpdateNoDataObjShowState(int count)
        {
            // The empty-state object shows for a count of 0 or less.
            noDataObject.SetActiveEx(count <= 0);
        }

        protected void UpdateCommonUIVisibleState()
        {
            // The bulk button is hidden only on the blacklist. Sort, refresh, recent contacts and
            // the empty-state link show only on the friends page.
            buttonDoAll.SetActiveEx(state != FriendUiPage.Blacklist);
            var visibleState = state == FriendUiPage.Friends;
            sortButton.SetActiveEx(visibleState);
            doOtherButton.SetActiveEx(visibleState);
            recentContentsButton.SetActiveEx(visibleState);
            noDataJumpLinkButton.SetActiveEx(visibleState);
            
            // Only recommends shows the search bar and lowers the panel's top anchor by the
            // offset; base 100 with offset 40 gives 60. Other pages restore the base.
            if (state == FriendUiPage.Recommends)
            {
                searchObject.SetActiveEx(true);
                cachedUIPanel.topAnchor.absolute = baseTopAnchor - searchObjectOffset;
            }
            else
            {
                searchObject.SetActiveEx(false);
            
                cachedUIPanel.topAnchor.absolute = baseTopAnchor;
            }

            // Position and scrollbars are updated after the anchor change so the list fits the
            // resized panel.
            cachedUIList.UpdatePosition();
            cachedUIList.UpdateScrollbars();
        }
    }

    /// <summary>
    /// 好友
    /// </summary>
    public class FriendUIPageModuleMyFriend : FriendUIPageModuleBase
    {
        /// <summary>
        /// Starts on gift-state order; the sort button cycles it.
        /// </summary>
        private EFriendSortType sortType = EFriendSortType.SendGiftState;
        /// <summary>
        /// Realtime of the last accepted refresh; 0 lets the first click through once the game has
        /// run longer than the interval.
        /// </summary>
        private float lastClickRefreshenButtonTime = 0;

        private UILabel sortButtonContex;

        public override void Init(GUIFriendMain ui, FriendUiPage type)
        {
            base.Init(ui, type);
            if (ui == null)
                return;
            sortButtonContex = ui.buttonSortLabel;
        }

        public override void UpdateShow(bool needEnterReset)
        {
            UpdateCommonUIVisibleState();

            // Entering the page discards any sort picked earlier and returns to gift-state order.
            if (needEnterReset)
            {
                sortType = EFriendSortType.SendGiftState;
            }

            List<DataFriend> datas = Bean<FriendMan>.Instance.GetSortedFriendData(sortType);

            UpdateNoDataObjShowState(datas.Count);

            // Switched to the friends page before SetData fills the list.
            GUIFriendListItem.CurShowState = FriendUiPage.Friends;
            cachedListProvider.Set(datas, null);
            cachedUIList.SetData(cachedListProvider, false);

            // Footer shows the current friend count against the configured maximum.
            pageBottomContex.SetTextEx(Locale.L("ui_friend_cur_count_show", Bean<FriendMan>.Instance.FriendCount,
                Config.friendconst.friendMaxCount));
            sortButtonContex.SetTextEx(Locale.L(GetButtonLocale(sortType)));
            buttonDoAllLabel.SetTextEx(Locale.L("ui_friend_button_do_all_my_friend"));

            noDataLabel.SetTextEx(Locale.L("ui_friend_no_data_my_friend"));
        }

        public override void DoAll()
        {
            Bean<FriendMan>.Instance.SendGiftToAllFriends();
        }

        public override void DoOther()
        {
            // Refresh throttle: with a 5 s interval and the last refresh at 100 s, a click at 103
            // s shows an error; at 106 s it refreshes and records 106. Rejected clicks leave the
            // timestamp alone, so they don't lengthen the wait.
            if (Time.realtimeSinceStartup - lastClickRefreshenButtonTime >
                Config.friendconst.friendListGetButtonClickIntervalSeconds)
            {
                Bean<FriendMan>.Instance.RefreshFriends();
                lastClickRefreshenButtonTime = Time.realtimeSinceStartup;
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(
                    Locale.L("ui_friend_error_info_refreshen_friend_list_to_many"));
            }
        }

        public override void OnClickButton1(PlayerId playerId)
        {
            Bean<FriendMan>.Instance.SendGiftToFriend(playerId);
        }

        public override void OnClickButton2(PlayerId playerId)
        {
        }

        public override void OnClickSortButton()
        {
            sortType = GetNextFriendSortType(sortType);
            // Refreshes without an entry reset, so the newly chosen order is kept.
            UpdateShow(false);
        }

        /// <summary>
        /// Cycles gift state, online, fight power, then gift state again; any other value restarts
        /// at gift state.
        /// </summary>
        public static EFriendSortType GetNextFriendSortType(EFriendSortType type)
        {
            switch (type)
            {
                case EFriendSortType.SendGiftState:
                    return EFriendSortType.OnlineState;
                case EFriendSortType.OnlineState:
                    return EFriendSortType.FightPower;
                case EFriendSortType.FightPower:
                    return EFriendSortType.SendGiftState;
                default:
                    return EFriendSortType.SendGiftState;
            }
        }

        private string GetButtonLocale(EFriendSortType type)
        {
            if (type == EFriendSortType.SendGiftState)
                return "ui_friend_list_sort_type_send_gift_state";
            if (type == EFriendSortType.OnlineState)
                return "ui_friend_list_sort_type_online_state";
            // Every type other than the two above gets the fight-power label.
            return "ui_friend_list_sort_type_fightpower";
        }
    }

    /// <summary>
    /// 添加朋友
    /// </summary>
    public class FriendUIPageModuleRecommend : FriendUIPageModuleBase
    {
        private UILabel cachedInputLabel;
        protected UIInput cachedInput;

        /// <summary>
        /// When true, UpdateShow lists current recommends even past their expiration.
        /// </summary>
        public bool DispiteExpiration { get; set; }

        private List<DataRemotePlayer> playerList;
        private float lastClickRefreshenButtonTime = 0;

        public FriendUIPageModuleRecommend()
        {
            playerList = new List<DataRemotePlayer>();
        }

        public override void Init(GUIFriendMain ui, FriendUiPage type)
        {
            // Returns before base.Init when ui is null, so the page type is not set either.
            if (ui == null)
                return;
            base.Init(ui, type);
            cachedInputLabel = ui.inputLabel.label;
            cachedInput = ui.inputLabel;
        }

        public override void UpdateShow(bool needEnterReset)
        {
            var temp = DispiteExpiration
                ? Bean<FriendMan>.Instance.GetCurrentRecommendsDispiteExpiration()
                : Bean<FriendMan>.Instance.GetCurrentRecommends();

            UpdateCommonUIVisibleState();
            // temp is disposed when this block ends, after UpdateList has copied its items into
            // playerList.
            using (temp)
            {
                UpdateList(temp, false);
            }


            cachedInputLabel.SetTextEx(Locale.L("ui_friend_default_search_label_content"));
            // Each refresh empties the search input and restores its default label text.
            cachedInput.value = "";
            pageBottomContex.SetTextEx(Locale.L("ui_friend_cur_count_show", Bean<FriendMan>.Instance.FriendCount,
                Config.friendconst.friendMaxCount));

            buttonDoAllLabel.SetTextEx(Locale.L("ui_friend_bottom_button_recommend_refresh"));
        
            noDataLabel.SetTextEx(Locale.L("ui_friend_no_data_friend_recommend"));
        }

        public override void DoAll()
        {
            // Throttled like the friends refresh but with the recommend interval. On success the
            // next batch replaces the list, and true resets the list position.
            if (Time.realtimeSinceStartup - lastClickRefreshenButtonTime >
                Config.friendconst.friendRecommendRefreshClickIntervalSeconds)
            {
                lastClickRefreshenButtonTime = Time.realtimeSinceStartup;
                UpdateList(Bean<FriendMan>.Instance.GetNextRecommends(), true);
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui_friend_error_info_refreshen_to_many"));
            }
        }

        public override void OnClickButton2(PlayerId playerId)
        {
            Bean<FriendMan>.Instance.SendAddFriendRequest(playerId);
        }

        /// <summary>
        /// Copies into playerList, which this module owns and the provider keeps, so the shown data
        /// outlives the caller's disposed source.
        /// </summary>
        private void UpdateList(IList<DataRemotePlayer> list, bool resetListPosition)
        {
            GUIFriendListItem.CurShowState = FriendUiPage.Recommends;
            playerList.Clear();
            playerList.AddRange(list);
            UpdateNoDataObjShowState(playerList.Count);
            cachedListProvider.Set(playerList, null);
            cachedUIList.SetData(cachedListProvider, resetListPosition);
        }
    }

    /// <summary>
    /// 好友申请
    /// </summary>
    public class FriendUIPageModuleNewFriendAsk : FriendUIPageModuleBase
    {
        private List<DataFriendApp> dataList;

        public FriendUIPageModuleNewFriendAsk()
        {
            dataList = new List<DataFriendApp>();
        }

        public override void UpdateShow(bool needEnterReset)
        {
            UpdateCommonUIVisibleState();
            GUIFriendListItem.CurShowState = FriendUiPage.Applicants;

            // Applicants are copied into dataList before the using block disposes the source.
            using (var temp = Bean<FriendMan>.Instance.GetSortedApplicants())
            {
                dataList.Clear();
                dataList.AddRange(temp);
            }

            UpdateNoDataObjShowState(dataList.Count);
            cachedListProvider.Set(dataList, null);
            cachedUIList.SetData(cachedListProvider, false);
            // Footer shows the number of pending applications from the copied list.
            pageBottomContex.SetTextEx(Locale.L("ui_friend_cur_friend_ask_count_show", dataList.Count));
            buttonDoAllLabel.SetTextEx(Locale.L("ui_friend_button_do_all_friend_ask"));

            noDataLabel.SetTextEx(Locale.L("ui_friend_no_data_friend_apply"));
        }

        public override void DoAll()
        {
            Bean<FriendMan>.Instance.AgreeAllApplicants();
        }

        /// <summary>
        /// Button1 accepts one applicant and Button2 rejects one; DoAll accepts all.
        /// </summary>
        public override void OnClickButton1(PlayerId playerId)
        {
            Bean<FriendMan>.Instance.AgreeApplicant(playerId);
        }

        public override void OnClickButton2(PlayerId playerId)
        {
            Bean<FriendMan>.Instance.RejectApplicant(playerId);
        }
    }

    /// <summary>
    /// 好友赠送
    /// </summary>
    public class FriendUIPageModuleGetGift : FriendUIPageModuleBase
    {
        private List<DataFriend> dataList;

        public FriendUIPageModuleGetGift()
        {
            dataList = new List<DataFriend>();
        }

        public override void UpdateShow(bool needEnterReset)
        {
            UpdateCommonUIVisibleState();

            using (var temp = Bean<FriendMan>.Instance.GetGiftList())
            {
                dataList.Clear();
                dataList.AddRange(temp);
            }

            UpdateNoDataObjShowState(dataList.Count);

            GUIFriendListItem.CurShowState = FriendUiPage.Gifts;
            cachedListProvider.Set(dataList, null);
            cachedUIList.SetData(cachedListProvider, false);
            // Footer shows gainable gifts against the daily maximum from config.
            pageBottomContex.SetTextEx(Locale.L("ui_friend_has_get_gift_count",
                Bean<FriendMan>.Instance.GetGainableGiftCount(),
                Config.friendconst.getGiftMaxCountPreDay));
            buttonDoAllLabel.SetTextEx(Locale.L("ui_friend_button_do_all_get_gift"));
        
            noDataLabel.SetTextEx(Locale.L("ui_friend_no_data_gift"));
        }

        public override void DoAll()
        {
            Bean<FriendMan>.Instance.GainAllGiftFromFriend();
        }

        /// <summary>
        /// Claims one friend's gift; DoAll claims all.
        /// </summary>
        public override void OnClickButton2(PlayerId playerId)
        {
            Bean<FriendMan>.Instance.GainGiftFromFriend(playerId);
        }
    }

    /// <summary>
    /// 黑名单
    /// </summary>
    public class FriendUIPageModuleBlackList : FriendUIPageModuleBase
    {
        private List<DataRemotePlayer> uiBlacklist;

        public FriendUIPageModuleBlackList()
        {
            uiBlacklist = new List<DataRemotePlayer>();
        }

        public override void UpdateShow(bool needEnterReset)
        {
            // Unlike other pages, the data is fetched before the common visibility update, which
            // hides the bulk button here.
            using (var temp = Bean<FriendMan>.Instance.GetBlackList())
            {
                uiBlacklist.Clear();
                uiBlacklist.AddRange(temp);
            }

            UpdateCommonUIVisibleState();
            UpdateNoDataObjShowState(uiBlacklist.Count);

            GUIFriendListItem.CurShowState = FriendUiPage.Blacklist;
            cachedListProvider.Set(uiBlacklist, null);
            cachedUIList.SetData(cachedListProvider, false);
            pageBottomContex.SetTextEx(Locale.L("ui_friend_balck_list_count",
                uiBlacklist.Count,
                Config.friendconst.black_list_max_count));
            noDataLabel.SetTextEx(Locale.L("ui_friend_no_black_list"));
        }

        /// <summary>
        /// Left empty; UpdateCommonUIVisibleState hides the bulk button on this page.
        /// </summary>
        public override void DoAll()
        {
        }

        public override void OnClickButton2(PlayerId playerId)
        {
            // Row button takes the player off the blacklist.
            Bean<FriendMan>.Instance.RemoveFromBlackList(playerId);
        }
    }
}
