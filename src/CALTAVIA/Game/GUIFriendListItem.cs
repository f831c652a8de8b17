/*
 * Shows one remote player as a row in a friends list and routes that row's button presses to
 * handlers shared by all rows. OnItemDataUpdated receives the row's data and keeps its PlayerId.
 * It then fills the fields common to every page and applies the button layout for the page held in
 * the static curShowState. Click handlers pass the stored PlayerId to static callbacks.
 * CurShowState and the callbacks are static, so they must be assigned before rows are bound or
 * clicked.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;

    public class GUIFriendListItem : UIListItem
    {

        public UIUnifiedIcon heroIcon;
        public UILabel playerName;
        public UILabel playerLevel;
        public UILabel lastLogoutTime;
        public UILabel guildName;
        public UILabel fightPower;
        public UILabel closeness;
        public GameObject goCloseness;
        public GameObject goSent;

        public UIButton button1;
        public UILabel button1Label;
        public UISprite button1Bg;

        public UIButton button2;
        public UILabel button2Label;
        public UISprite button2Bg;

        public UIButton showInfo;

        /// <summary>
        /// Shared by every row. It holds the enum's zero value until CurShowState is assigned.
        /// </summary>
        static FriendUiPage curShowState;

        /// <summary>
        /// Write-only. Setting it does not refresh rows that are already bound; only the next
        /// OnItemDataUpdated call uses the new page.
        /// </summary>
        public static FriendUiPage CurShowState
        {
            set { curShowState = value; }
        }

        /// <summary>
        /// These callbacks are static, so one handler serves all rows and tells them apart only by
        /// the PlayerId it receives.
        /// </summary>
        public static FFAction<PlayerId> onClickFriendListItemButton1 = null;
        public static FFAction<PlayerId> onClickFriendListItemButton2 = null;
        public static FFAction<PlayerId> onClickShowInfoButton = null;



        /// <summary>
        /// The id of the last successfully bound player. It keeps its old value when
        /// OnItemDataUpdated gets null or a type other than DataRemotePlayer.
        /// </summary>
        PlayerId playerId;

        protected override void OnStart()
        {
            base.OnStart();

            // The listeners are attached once per row instance. Rebinding the row to new data
            // changes only playerId, not the listeners.
            button1.OnClick(OnClickButton1);
            button2.OnClick(OnClickButton2);
            showInfo.OnClick(OnClickShowInfoButton);
        }

        /// <summary>
        /// A missing callback is reported through LogMan.Crash instead of being skipped silently;
        /// the other two click handlers follow the same pattern.
        /// </summary>
        void OnClickShowInfoButton()
        {
            if (onClickShowInfoButton != null)
            {
                onClickShowInfoButton(playerId);
            }
            else
            {
                LogMan.Crash("GUIFriendListItem.OnClickShowInfoButton called but OnClickShowInfoButton == null!");
            }
        }

        void OnClickButton1()
        {
            if (onClickFriendListItemButton1 != null)
            {
                onClickFriendListItemButton1(playerId);
            }
            else
            {
                LogMan.Crash("GUIFriendListItem.OnClickButton1 called but onClickFriendListItemButton1 == null!");
            }
        }

        void OnClickButton2()
        {
            if (onClickFriendListItemButton2 != null)
            {
                onClickFriendListItemButton2(playerId);
            }
            else
            {
                LogMan.Crash("GUIFriendListItem.OnClickButton2 called but onClickFriendListItemButton2 == null!");
            }
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            // The 'as' cast makes any other data type end the update after the base call, leaving
            // the row's previous labels and buttons on screen.
            DataRemotePlayer CurrentFriendData = d as DataRemotePlayer;

            if (CurrentFriendData == null)
                return;


            playerId = CurrentFriendData.PlayerId;


            // Common info must be written before the page-specific step. Several page methods
            // clear lastLogoutTime, which UpdateBaseInfo has just filled. Swapping the order would
            // leave logout text on those pages.
            UpdateBaseInfo(CurrentFriendData);

            switch (curShowState)
            {
                case FriendUiPage.Friends:
                    UpdateMyFriendPageSpecial(CurrentFriendData);
                    break;
                case FriendUiPage.Applicants:
                    UpdateFriendAskPageSpecial(CurrentFriendData);
                    break;
                case FriendUiPage.Gifts:
                    UpdateFriendGetGiftPageSpecial(CurrentFriendData);
                    break;
                case FriendUiPage.Recommends:
                    UpdateFriendRecommendPageSpecial(CurrentFriendData);
                    break;
                case FriendUiPage.Blacklist:
                    UpdateBlackListPageSpecial(CurrentFriendData);
                    break;
                // An unlisted page changes no buttons, so the visibility left by the row's
                // previous binding remains.
                default:
                    break;
            }
        }

        void UpdateMyFriendPageSpecial(DataRemotePlayer data)
        {

            // Only DataFriend carries closeness and sent state. Plain DataRemotePlayer data
            // returns here with the button state from the earlier binding.
            DataFriend df = data as DataFriend;

            if (df == null)
                return;

            closeness.SetTextEx(df.Closeness);
            goCloseness.SetActiveEx(true);
            // The sent marker and the send button are complementary: once a gift has been sent,
            // the marker shows and button1 hides.
            goSent.SetActiveEx(df.HasBeenSentTo);

            button1.SetActiveEx(!df.HasBeenSentTo);
            button2.SetActiveEx(false);

            button1Label.SetTextEx(Locale.L("ui_friend_list_button_send_gift_enable"));
            button1Bg.SetSpriteEx(Config.friendconst.friendButtonSpriteNameBlueEnable);
            // button2 is hidden on this page, but its label and sprite are still set.
            button2Label.SetTextEx(Locale.L("ui_friend_list_button_change_line"));
            button2Bg.SetSpriteEx(Config.friendconst.friendButtonSpriteNameYellowEnable);
        }

        void UpdateFriendAskPageSpecial(DataRemotePlayer data)
        {

            goCloseness.SetActiveEx(false);
            goSent.SetActiveEx(false);

            button1.SetActiveEx(true);
            button2.SetActiveEx(true);

            button1Label.SetTextEx(Locale.L("ui_friend_new_friend_ask_list_button_agree"));
            button1Bg.SetSpriteEx(Config.friendconst.friendButtonSpriteNameBlueEnable);
            button2Label.SetTextEx(Locale.L("ui_friend_new_friend_ask_list_button_refuse"));
            button2Bg.SetSpriteEx(Config.friendconst.friendButtonSpriteNameYellowEnable);
            // Clears the online or logout text that UpdateBaseInfo wrote, because request rows
            // show no logout time.
            lastLogoutTime.SetTextEx("");
        }


        /// <summary>
        /// Unlike the request, recommend and blacklist pages, this page keeps the logout text from
        /// UpdateBaseInfo. Only button2 is shown, and button1's label is not rewritten.
        /// </summary>
        void UpdateFriendGetGiftPageSpecial(DataRemotePlayer data)
        {

            goCloseness.SetActiveEx(false);
            goSent.SetActiveEx(false);

            button1.SetActiveEx(false);
            button2.SetActiveEx(true);

            button2Label.SetTextEx(Locale.L("ui_friend_new_friend_ask_list_button_get_gift"));
            button2Bg.SetSpriteEx(Config.friendconst.friendButtonSpriteNameBlueEnable);
        }

        void UpdateFriendRecommendPageSpecial(DataRemotePlayer data)
        {

            goCloseness.SetActiveEx(false);
            goSent.SetActiveEx(false);

            button1.SetActiveEx(false);
            button2.SetActiveEx(true);

            button2Label.SetTextEx(Locale.L("ui_friend_list_recommend_button_add_friend"));
            button2Bg.SetSpriteEx(Config.friendconst.friendButtonSpriteNameBlueEnable);
            lastLogoutTime.SetTextEx("");
        }

        void UpdateBlackListPageSpecial(DataRemotePlayer data)
        {

            goCloseness.SetActiveEx(false);
            goSent.SetActiveEx(false);

            button1.SetActiveEx(false);
            button2.SetActiveEx(true);

            button2Label.SetTextEx(Locale.L("ui_friend_black_list_button_remove"));
            button2Bg.SetSpriteEx(Config.friendconst.friendButtonSpriteNameBlueEnable);
            lastLogoutTime.SetTextEx("");

        }

        void UpdateBaseInfo(DataRemotePlayer data)
        {
            if (data == null)
                return;

            var hivd = new HeroIconViewData(data);

            heroIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(hivd);
            playerName.SetTextEx(Locale.L("ui_friend_list_name", RemotePlayerTool.GetRemoteNameAbbr(data)));
            playerLevel.SetTextEx(Locale.L("ui_friend_list_level", data.Level));


            // A null or empty faction name falls back to the no-faction text instead of formatting
            // an empty name.
            if (!string.IsNullOrEmpty(data.FactionName))
            {
                guildName.SetTextEx(Locale.L("ui_friend_list_guild_name", data.FactionName));
            }
            else
            {
                guildName.SetTextEx(Locale.L("ui_simple_player_info_no_faction"));
            }

            fightPower.SetTextEx(Locale.L("ui_friend_list_fight_power_value", data.FightPower));

            // Online players get a fixed online label. Offline players get LastLogoutTime
            // formatted by RemotePlayerTool.GetShowTimeStr.
            if (data.IsOnline)
            {
                lastLogoutTime.SetTextEx(Locale.L("ui_friend_list_logout_state_online"));
            }
            else
            {
                lastLogoutTime.SetTextEx(RemotePlayerTool.GetShowTimeStr(data.LastLogoutTime));
            }
        }
    }
}
