/*
 * A window listing friends whose farms can be helped; the two Cmd types open it with different
 * CmdIDs. While it is shown it is subscribed to FarmMan.OnFarmFriendChanges, and each change calls
 * Refresh. OnRefresh shows how many helps are left and then chooses a view. With no friends it
 * shows a placeholder. If FarmMan's friend list has timed out, it requests a new one. Otherwise it
 * lists the sorted friends.
 */
using System.Collections.Generic;
using LANRAREL;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFarmFriendListPane : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFarmFriendList)
            {
            }
        }

        public class CmdFriend : CmdBase
        {
            public CmdFriend() : base(CmdID.CmdFarmFriendFriendList)
            {
            }
        }

        public UIList friendsList;
        public UILabel helpTimesLeft;
        public GameObject btnClose;

        public GameObject noFriendsRoot;
        public GameObject btnGoAddFriend;

        private readonly ListProvider provider = new ListProvider();
        protected override void OnInit()
        {
            base.OnInit();
            btnClose.OnClick(OnCloseClicked);
            btnGoAddFriend.OnClick(OnGotoFriendClicked);
        }

        private void OnGotoFriendClicked()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFriendMain.CmdFriendMainRecommend());
        }

        private void OnCloseClicked()
        {
            Finish();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // This subscription is paired with the unsubscription in OnHide. Without that, change
            // events would keep refreshing the window after it is hidden.
            Bean<FarmMan>.Instance.OnFarmFriendChanges += OnFarmFriendChanges;
        }

        private void OnFarmFriendChanges()
        {
            Refresh();
        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<FarmMan>.Instance.OnFarmFriendChanges -= OnFarmFriendChanges;
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            helpTimesLeft.SetTextEx(Locale.L("ui.farm.help.friend.times.left", Bean<FarmMan>.Instance.GetHelpFriendCountLeft()));
            // With zero friends, the farm friend list is neither requested nor filled.
            if (Bean<FriendMan>.Instance.FriendCount == 0)
            {
                noFriendsRoot.SetActiveEx(true);
                friendsList.SetActiveEx(false);
            }
            else
            {
                friendsList.SetActiveEx(true);
                noFriendsRoot.SetActiveEx(false);
                // On timeout only a request is sent and no list data is set in this pass. The list
                // is filled on a later refresh once the data is no longer timed out.
                if (Bean<FarmMan>.Instance.IsFriendListTimeOut())
                {
                    Bean<FarmMan>.Instance.CommitGetFarmFriendList();
                }
                else
                {
                    List<DataFriend> friends = Bean<FriendMan>.Instance.GetSortedFriendWormsList();
                    provider.Set(friends);
                    friendsList.SetData(provider);
                }
            }
        }
    }
}
