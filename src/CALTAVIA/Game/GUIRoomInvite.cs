/*
 * Lists up to five invite candidates in a sliding panel that switches between a friends tab and a
 * faction tab. OnInit keeps references to the two candidate lists held by RoomMan, so the panel
 * reads whatever those lists contain when a tab is clicked or the list is refreshed. Each
 * OnRefresh applies the optional open action, which sets the title, and then always selects the
 * friends tab. Selecting a tab rebuilds randTargets through RandList and hands it to the UIList,
 * whose rows are GUIRoomInviteItem. The refresh button rebuilds the current tab's page, and Close
 * finishes the window.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;
using Client;

namespace CALTAVIA.Game
{
    public class GUIRoomInvite : GUIWindow
    {
        #region UI
        #region Public
        public UILabel titleLabel;

        public GUIRoomInviteItem item;

        public Collider closeBtn;

        public Collider refreshBtn;

        public UILabel refreshBtnLabel;

        public UIList itemList;

        public UILabel noneTargetLabel;

        public UISprite noneTargetSprite;

        public GUIRoomInviteTab friendTab;

        public GUIRoomInviteTab factionTab;
        #endregion

        #region Private
        /// <summary>
        /// Start index into the current candidate list for the next page. It keeps advancing across
        /// refreshes, and both tabs share it.
        /// </summary>
        private int randSeed = 0;

        /// <summary>
        /// Same List object as RoomMan.inviteTargets, read by the friends tab.
        /// </summary>
        private List<DataRoomItem> targets = null;

        /// <summary>
        /// Same List object as RoomMan.inviteTargetsAnother, read by the faction tab.
        /// </summary>
        private List<DataRoomItem> targetsAnother = null;

        /// <summary>
        /// The page actually shown. RandList clears and refills it on every call, then passes it to
        /// the list provider.
        /// </summary>
        private List<DataRoomItem> randTargets = null;

        /// <summary>
        /// Selects which list RandList reads: true for friends, false for faction.
        /// </summary>
        private bool isFriend = true;

        private const int MaxCount = 5;

        private string titleLocal;
        #endregion
        #endregion

        #region Implementation unity call
        protected override void OnInit()
        {
            base.OnInit();
            targets = Bean<RoomMan>.Instance.inviteTargets;
            targetsAnother = Bean<RoomMan>.Instance.inviteTargetsAnother;
            randTargets = new List<DataRoomItem>();
            InitUI();
            InitEvent();
        }
        protected override void OnShow()
        {
            base.OnShow();
            // Slides the panel in to the origin over 0.2 s; OnHide slides it back out to x = 618.
            TweenPosition.Begin(gameObject, 0.2f, new Vector3(0, 0, 0));
        }
        protected override void OnHide()
        {
            base.OnHide();
            TweenPosition.Begin(gameObject, 0.2f, new Vector3(618f, 0, 0));
        }
        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.action != null)
                cmd.action.OnRefresh(this);
            // Every refresh resets to the friends tab, so the faction tab is never the starting
            // view.
            OnClickFriendTab();
        }
        #endregion

        #region Private
        /// <summary>
        /// 界面UI初始化
        /// </summary>
        private void InitUI()
        {
            // Runs in OnInit, before the command's CmdActionOpen sets titleLocal; OnRefresh then
            // shows the requested title.
            titleLabel.SetTextEx(Locale.L(titleLocal));
            
            refreshBtnLabel.SetTextEx(Locale.L("common_refresh_list"));
        }
        /// <summary>
        /// 界面事件初始化
        /// </summary>
        private void InitEvent()
        {
            UIEventUtils.OnClick(closeBtn, OnClickCloseButton);
            // Refresh shows the next page of the current tab.
            UIEventUtils.OnClick(refreshBtn, RandList);
            UIEventUtils.OnClick(friendTab, OnClickFriendTab);
            UIEventUtils.OnClick(factionTab, OnClickFactionTab);
        }
        /// <summary>
        /// 随机一组列表
        /// </summary>
        private void RandList()
        {
            // The page is not random: it is a rotating window of up to five entries that starts at
            // randSeed.
            randTargets.Clear();
            if (isFriend)
            {
                int _c = targets.Count;
                // Five or fewer candidates are shown in full, and randSeed is left unchanged.
                if (_c <= MaxCount)
                {
                    for (int i = 0; i < _c; i++)
                    {
                        randTargets.Add(targets[i]);
                    }
                }
                else
                {
                    // Takes five consecutive entries and wraps past the end. Example with 7
                    // candidates and randSeed 0: the first page is entries 0–4 and randSeed ends
                    // at 5. The next page wraps to 5, 6, 0, 1, 2 and leaves randSeed at 3.
                    for (int i = 0; i < 5; i++)
                    {
                        // Brings randSeed back into range, including when the other tab advanced
                        // it against a longer list.
                        while (randSeed >= _c)
                        {
                            randSeed -= _c;
                        }
                        if (randSeed > -1 && randSeed < _c)
                            randTargets.Add(targets[randSeed]);
                        randSeed++;
                    }
                }
                itemList.SetData(new ListProvider(randTargets));
                // An empty friend list shows the placeholder sprite and message instead of rows.
                if (randTargets.Count == 0)
                {
                    noneTargetSprite.SetActiveEx(true);
                    noneTargetLabel.SetActiveEx(true);
                    noneTargetLabel.SetTextEx(Locale.L("ui_room_invite_none_target"));
                }
                else
                {
                    noneTargetSprite.SetActiveEx(false);
                    noneTargetLabel.SetActiveEx(false);
                }
            }
            else
            {
                // Without a faction, the list is cleared and a no-faction message is shown, and
                // the faction candidate list is not read.
                if (Bean<LocalUserFactionMan>.Instance.MyFaction != null)
                {
                    int _c = targetsAnother.Count;
                    if (_c <= MaxCount)
                    {
                        for (int i = 0; i < _c; i++)
                        {
                            randTargets.Add(targetsAnother[i]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            while (randSeed >= _c)
                            {
                                randSeed -= _c;
                            }
                            if (randSeed > -1 && randSeed < _c)
                                randTargets.Add(targetsAnother[randSeed]);
                            randSeed++;
                        }
                    }
                    itemList.SetData(new ListProvider(randTargets));
                    if (randTargets.Count == 0)
                    {
                        noneTargetSprite.SetActiveEx(true);
                        noneTargetLabel.SetActiveEx(true);
                        noneTargetLabel.SetTextEx(Locale.L("ui_room_invite_none_faction_target"));
                    }
                    else
                    {
                        noneTargetSprite.SetActiveEx(false);
                        noneTargetLabel.SetActiveEx(false);
                    }
                }
                else
                {
                    itemList.SetData(null);
                    noneTargetSprite.SetActiveEx(true);
                    noneTargetLabel.SetActiveEx(true);
                    noneTargetLabel.SetTextEx(Locale.L("ui_room_invite_none_faction"));
                }
            }
            
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        void OnClickCloseButton()
        {
            Finish(null,false);
        }
        /// <summary>
        /// 好友勾
        /// </summary>
        void OnClickFriendTab()
        {
            // Each tab widget is null-checked, so the tab state and page still switch when a
            // widget is absent.
            if (friendTab != null) friendTab.SetSelected(true);
            if (factionTab != null) factionTab.SetSelected(false);
            isFriend = true;
            RandList();
        }
        /// <summary>
        /// 可工会勾
        /// </summary>
        void OnClickFactionTab()
        {
            if (friendTab != null) friendTab.SetSelected(false);
            if (factionTab != null) factionTab.SetSelected(true);
            isFriend = false;
            RandList();
        }
        #endregion

        #region GUIWindow
        public override GameObject GetButton(string buttonAlias, int param)
        {
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {

        }
        #endregion

        public class Cmd : CmdBase
        {
            public ICmdAction<GUIRoomInvite> action;

            public Cmd(CmdID id)
                : base(id)
            {
            }
        }
        public class CmdActionOpen : ICmdAction<GUIRoomInvite>
        {
            public string titleLocal;
            public void OnRefresh(GUIRoomInvite win)
            {
                win.titleLocal = titleLocal;
                win.titleLabel.SetTextEx(Locale.L(titleLocal));
            }
        }
    }
}
