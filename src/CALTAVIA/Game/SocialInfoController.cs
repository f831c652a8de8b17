/*
 * Keeps the badge state (active flag and count) of each social menu button and pushes it to every
 * registered SocialInfoMenu. Button data is built lazily from config, one entry per
 * SocialButtonName that has a config entry, and SortedInfoButtons holds the same objects ordered
 * by priority. Show subscribes to chat, invite and hero-trial events, registers the menu and
 * refreshes all state; Hide unsubscribes and removes the menu. Each Update method writes to the
 * button data and then calls RefreshMenu, which refreshes all registered menus unless refreshing
 * is disabled. UpdateAll disables refreshing during its batch of updates so that the menus are
 * refreshed once at the end. ShowWindow opens the window that belongs to a button.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 社交菜单的信息控制器
    /// </summary>
	public class SocialInfoController : Singleton<SocialInfoController> 
    {
        /// <summary>
        /// 是否允许刷新信息菜单
        /// </summary>
        private bool EnableRefreshMenu_ = false;
        /// <summary>
        /// 菜单按键数据
        /// </summary>
        private Dictionary<SocialButtonName, DataSocialInfoButton> DataInfoButtons_ = null;
        /// <summary>
        /// Built on first access and then cached, so config read later is not seen.
        /// </summary>
        private Dictionary<SocialButtonName, DataSocialInfoButton> DataInfoButtons
        {
            get
            {
                if (DataInfoButtons_ == null)
                {
                    DataInfoButtons_ = new Dictionary<SocialButtonName, DataSocialInfoButton>();
                    SocialButtonName[] vals = (SocialButtonName[])Enum.GetValues(typeof(SocialButtonName));
                    int valsCount = (vals == null) ? 0 : vals.Length;
                    for (int i = 0; i < valsCount; ++i)
                    {
                        SocialButtonName val = vals[i];
                        ConfSocialInfoButton conf = Config.Get_E<SocialButtonName, ConfSocialInfoButton>(val, false);
                        // Buttons without a config entry get no key in the dictionary; callers
                        // that use the indexer for such a name get a KeyNotFoundException, while
                        // TryGetValue callers skip them.
                        if (conf == null)
                        {
                            continue;
                        }
                        var data = new DataSocialInfoButton {
                            Name = val,
                            Actived = false,
                            InfoCount = 0,
                        };
                        DataInfoButtons_.Add(val, data);
                    }
                }
                return DataInfoButtons_;
            }
        }
        /// <summary>
        /// 排好序的按键数据列表
        /// </summary>
        private List<DataSocialInfoButton> SortedInfoButtons_ = null;
        /// <summary>
        /// Built once from DataInfoButtons and cached. Because it holds the same objects, later
        /// changes to Actived or InfoCount show up here without rebuilding.
        /// </summary>
        public List<DataSocialInfoButton> SortedInfoButtons
        {
            get
            {
                if (SortedInfoButtons_ == null)
                {
                    SortedInfoButtons_ = new List<DataSocialInfoButton>();
                    foreach (KeyValuePair<SocialButtonName, DataSocialInfoButton> pair in DataInfoButtons)
                    {
                        SortedInfoButtons_.Add(pair.Value);
                    }
                    SortedInfoButtons_.Sort((x,y) =>
                    {
                        // Sorts by descending Priority: priorities 3 and 7 give the 7 button
                        // first. List.Sort is not stable, so buttons with equal priority have no
                        // fixed order.
                        return y.Priority - x.Priority;
                    });
                }
                return SortedInfoButtons_;
            }
        }
        /// <summary>
        /// 相应的菜单缓存
        /// </summary>
        private List<SocialInfoMenu> InfoMenus_ = null;
        private List<SocialInfoMenu> InfoMenus
        {
            get
            {
                if (InfoMenus_ == null)
                {
                    InfoMenus_ = new List<SocialInfoMenu>();
                }
                return InfoMenus_;
            }
        }
        /// <summary>
        /// 构造社交菜单的数据
        /// </summary>
        public SocialInfoController()
        {
            
        }
        /// <summary>
        /// 显示信息控制器
        /// </summary>
        /// <param name="info_menu"></param>
        public void Show(SocialInfoMenu info_menu)
        {
            //状态监听
            ChatMan chatMan = Bean<ChatMan>.Instance;
            // These three subscriptions are undone in Hide, so Show and Hide are expected to come
            // in pairs.
            chatMan.OnPrivateNewMessagePromptStateChanged += UpdatePrivateMessageState;
            InviteMan inviteMan = Bean<InviteMan>.Instance;
            inviteMan.OnInvite += UpdateInviteState;
            HeroTrialMan man = Bean<HeroTrialMan>.Instance;
            man.ActChatAssistStateChanged += UpdateHeroTrialAssistState;
            //菜单缓存
            if (info_menu != null)
            {
                info_menu.Show();
                InfoMenus.Add(info_menu);
                // Null entries are dropped so that RefreshMenu can call Refresh on every entry.
                InfoMenus.RemoveAll((x) => { return x == null; });
            }
            //主动刷新
            UpdateAll();
        }
        /// <summary>
        /// 隐藏信息控制器
        /// </summary>
        /// <param name="info_menu"></param>
        public void Hide(SocialInfoMenu info_menu)
        {
            //状态监听
            ChatMan chatMan = Bean<ChatMan>.Instance;
            chatMan.OnPrivateNewMessagePromptStateChanged -= UpdatePrivateMessageState;
            InviteMan inviteMan = Bean<InviteMan>.Instance;
            inviteMan.OnInvite -= UpdateInviteState;
            HeroTrialMan man = Bean<HeroTrialMan>.Instance;
            man.ActChatAssistStateChanged -= UpdateHeroTrialAssistState;
            //菜单缓存
            if (info_menu != null)
            {
                info_menu.Hide();
                // Only the first matching entry is removed from the cache.
                InfoMenus.Remove(info_menu);
                InfoMenus.RemoveAll((x) => { return x == null; });
            }
        }
        /// <summary>
        /// 刷新全部状态
        /// </summary>
        public void UpdateAll()
        {
            // Refreshing is off while the individual updates run; each of them calls RefreshMenu,
            // and those calls return at once. The menus are then refreshed once at the end.
            EnableRefreshMenu_ = false;
            UpdatePrivateMessageState();
            // Invite counts are not read here; UpdateInviteState runs only from the OnInvite
            // subscription.
            Bean<InviteMan>.Instance.RefreshInvite();
            UpdateHeroTrialAssistState();
            UpdateFlowerRecvNotify();
            UpdateFriendGiftRecvNotify();
            UpdateWeddingCeremonyListRecvNotify();
            EnableRefreshMenu_ = true;
            RefreshMenu();
        }
        /// <summary>
        /// 刷新操作
        /// </summary>
        private void RefreshMenu()
        {
            // Also returns early while UpdateAll is batching its updates.
            if (!EnableRefreshMenu_)
            {
                return;
            }
            // Each registered menu is refreshed from the shared button data.
            int cnt = InfoMenus.Count;
            for (int i = 0; i < cnt; ++i)
            {
                SocialInfoMenu menu = InfoMenus[i];
                menu.Refresh();
            }
        }
        /// <summary>
        /// 显示相应的窗口
        /// </summary>
        /// <param name="name"></param>
        public void ShowWindow(SocialButtonName name)
        {
            switch (name)
            {
            case SocialButtonName.SendFlower:
                ShowFlowerHistory();
                break;
            case SocialButtonName.FactionInvite:
                ShowInviteWindow(SocialButtonName.FactionInvite);
                break;
            // GroupPhoto has a case but opens nothing.
            case SocialButtonName.GroupPhoto:
                break;
            case SocialButtonName.HeroTrialAssist:
                ShowHeroTrialAssistWindow();
                break;
            case SocialButtonName.PrivateMessage:
                ShowPrivateMessageWindow();
                break;
            case SocialButtonName.RoomInviteFestival:
                ShowInviteWindow(SocialButtonName.RoomInviteFestival);
                break;
            case SocialButtonName.RoomInviteRandom:
                ShowInviteWindow(SocialButtonName.RoomInviteRandom);
                break;
            case SocialButtonName.RoomInviteTeam:
                ShowInviteWindow(SocialButtonName.RoomInviteTeam);
                break;
            case SocialButtonName.SendFriendGift:
                ShowFriendGiftHistory();
                break;
            case SocialButtonName.WeddingCeremony:
                ShowWeddingCeremonyList();
                break;
            case SocialButtonName.RoomInviteItemMultiBattle:
                ShowInviteWindow(SocialButtonName.RoomInviteItemMultiBattle);
                break;
            case SocialButtonName.RoomInviteTaskMultiBattle:
                ShowInviteWindow(SocialButtonName.RoomInviteTaskMultiBattle);
                break;
            default:
                // Any name without a case is only logged as an error.
                LogMan.Error("＠程序，没有实现相应逻辑啊(☄⊙ω⊙)☄, name = {0}", name);
                break;
            }
        }
        /// <summary>
        /// 更新私聊状态
        /// </summary>
        private void UpdatePrivateMessageState()
        {
            // Requires a config entry for PrivateMessage, because the indexer throws for a missing
            // key.
            DataSocialInfoButton info = DataInfoButtons[SocialButtonName.PrivateMessage];
            int cnt = Bean<ChatMan>.Instance.NewPrivateMessageCount;
            // The badge is on exactly when there is at least one new private message.
            info.Actived = cnt > 0;
            info.InfoCount = cnt;
            RefreshMenu();
        }
        /// <summary>
        /// 显示私聊窗口
        /// </summary>
        private void ShowPrivateMessageWindow()
        {
            // IsInMainCity shows an error message itself when it returns false.
            if (!UIChatTools.IsInMainCity) { return; }
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIChatPrivateMain.CmdData());
        }
        /// <summary>
        /// 更新勇者试炼相关状态
        /// </summary>
        private void UpdateHeroTrialAssistState()
        {
            DataSocialInfoButton info = DataInfoButtons[SocialButtonName.HeroTrialAssist];
            if (info == null)
            {
                return;
            }
            // Only an on/off state is kept for hero-trial assist; InfoCount is not touched.
            bool actived = Bean<HeroTrialMan>.Instance.HasApplicants();
            info.Actived = actived;
            RefreshMenu();
        }
        /// <summary>
        /// 显示勇者试炼相关窗口
        /// </summary>
        private void ShowHeroTrialAssistWindow()
        {
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIHeroTrialAssistantAccept.Cmd());
            // The hint is cleared after the window has been asked to open.
            Bean<HeroTrialMan>.Instance.NewHint = false;
        }
        /// <summary>
        /// 更新组队邀请状态
        /// </summary>
        private void UpdateInviteState()
        {
            // cnt is reused: each block below overwrites it before use.
            int cnt = 0;
            //队伍
            DataSocialInfoButton button_team = DataInfoButtons[SocialButtonName.RoomInviteTeam];
            if (button_team != null)
            {
                // Each invite button follows the same rule: it is active when its count is above
                // zero, and the count becomes the badge number.
                cnt = Bean<InviteMan>.Instance.InviteTeamCount;
                button_team.Actived = (cnt > 0);
                button_team.InfoCount = cnt;
            }
            //军团
            DataSocialInfoButton button_faction = DataInfoButtons[SocialButtonName.FactionInvite];
            if (button_faction != null)
            {
                cnt = Bean<InviteMan>.Instance.InviteFactionCount;
                button_faction.Actived = (cnt > 0);
                button_faction.InfoCount = cnt;
            }
            //节日活动
            DataSocialInfoButton button_festival = DataInfoButtons[SocialButtonName.RoomInviteFestival];
            if (button_festival != null)
            {
                cnt = Bean<InviteMan>.Instance.InviteActivityCount;
                button_festival.Actived = (cnt > 0);
                button_festival.InfoCount = cnt;
            }
            //随机匹配
            DataSocialInfoButton button_random = DataInfoButtons[SocialButtonName.RoomInviteRandom];
            if (button_random != null)
            {
                cnt = Bean<InviteMan>.Instance.InviteRandomCount;
                button_random.Actived = (cnt > 0);
                button_random.InfoCount = cnt;
            }
            // 道具多人本
            DataSocialInfoButton button_item_multibattle = DataInfoButtons[SocialButtonName.RoomInviteItemMultiBattle];
            if (button_item_multibattle != null)
            {
                cnt = Bean<InviteMan>.Instance.InviteItemMultiBattleCount;
                button_item_multibattle.Actived = (cnt > 0);
                button_item_multibattle.InfoCount = cnt;
            }
            // 任务多人本
            DataSocialInfoButton button_task_multibattle = DataInfoButtons[SocialButtonName.RoomInviteTaskMultiBattle];
            if (button_task_multibattle != null)
            {
                cnt = Bean<InviteMan>.Instance.InviteTaskMultiBattleCount;
                button_task_multibattle.Actived = (cnt > 0);
                button_task_multibattle.InfoCount = cnt;
            }
            //刷新
            RefreshMenu();
        }
        /// <summary>
        /// 显示队伍邀请窗口
        /// </summary>
        /// <param name="socialButtonName"></param>
        private void ShowInviteWindow(SocialButtonName socialButtonName)
        {
            if (!UIChatTools.IsInMainCity){return;}
            // The invite returned for this button decides which dialog opens. Room and Transport
            // invites both go to the room-invite handler as DataRoomInvite; any other type opens
            // nothing.
            DataInvite invite = Bean<InviteMan>.Instance.ShowInvite(socialButtonName);
            switch (invite.iType)
            {
            case InviteType.Room:
            case InviteType.Transport:
                RoomInviteTool.OnRoomInvite(invite as DataRoomInvite);
                break;
            case InviteType.Faction:
                RoomInviteTool.OnFactionInvite(invite as DataFactionInvite);
                break;
            default:
                break;
            }
        }
        /// <summary>
        /// 更新带花状态
        /// </summary>
        public void UpdateFlowerRecvNotify()
        {
            DataSocialInfoButton info = null;
            DataInfoButtons.TryGetValue(SocialButtonName.SendFlower, out info);
            if (info != null)
            {
                bool actived = false;
                // Outside the main city the badge is forced off and Lua is not asked.
                if (Singleton<Game>.Instance.IsInMainCity())
                {
                    actived = Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean(
                        "CALTAVIA.FlowerMan", 
                        "FlowerRecvNotifyIndicator");
                }
                info.Actived = actived;
            }
            // The menus are refreshed even when the button has no config entry.
            RefreshMenu();
        }
        /// <summary>
        /// 显示带花记录窗口
        /// </summary>
        private void ShowFlowerHistory()
        {
            FlowerTool.ShowMyReceivedFlowerHistories();
            // After the history is shown, the badge is computed again from Lua.
            UpdateFlowerRecvNotify();
        }
        /// <summary>
        /// 更新送好友赠礼状态
        /// </summary>
        public void UpdateFriendGiftRecvNotify()
        {
            DataSocialInfoButton info = null;
            DataInfoButtons.TryGetValue(SocialButtonName.SendFriendGift, out info);
            if (info != null)
            {
                bool actived = false;
                // Follows the same main-city rule as the flower badge.
                if (Singleton<Game>.Instance.IsInMainCity())
                {
                    actived = Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean(
                        "CALTAVIA.FriendGiftMan", 
                        "GiftRecvNotifyIndicator");
                }
                info.Actived = actived;
            }
            RefreshMenu();
        }
        /// <summary>
        /// 显示好友赠礼历史
        /// </summary>
        private void ShowFriendGiftHistory()
        {
			FlowerTool.ShowMyReceivedGiftHistories();
			// The badge is computed again right after the history opens.
			UpdateFriendGiftRecvNotify();
        }
        /// <summary>
        /// 更新认婚戒指主界面
        /// </summary>
        public void UpdateWeddingCeremonyListRecvNotify()
        {
            DataSocialInfoButton info = null;
            DataInfoButtons.TryGetValue(SocialButtonName.WeddingCeremony, out info);
            if (info != null)
            {
                bool actived = false;
                // Follows the same main-city rule as the flower badge.
                if (Singleton<Game>.Instance.IsInMainCity())
                {
                    actived = Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean(
                        "CALTAVIA.WeddingMan", 
                        "CeremonyListInidicator");
                }
                info.Actived = actived;
            }
            RefreshMenu();
        }
        /// <summary>
        /// 显示认婚戒指主界面
        /// </summary>
        private void ShowWeddingCeremonyList()
        {
            WeddingTool.ShowWeddingCeremonyList();
            // The badge is computed again right after the list opens.
            UpdateWeddingCeremonyListRecvNotify();
        }
    }
}
