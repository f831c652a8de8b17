/*
 * Fills the basic page of a remote player's info window with name, level, title, faction, fight
 * power, pet and eidolon portraits, player icon, closeness and a row of troop thumbnails, and
 * wires the buttons for chat, friend, blacklist, faction invite, friend fight, flowers and gifts.
 * OnWindowInit binds the click handlers, and Setup reads the inherited Player to decide which
 * buttons show, based on server connectivity, module unlocks and friend state. While the window is
 * shown, the page listens to the friend manager's blacklist event so the blacklist button label
 * follows changes. Most handlers pass the work to manager singletons reached through
 * Bean<T>.Instance and then close the window.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using ConfPet = CALTAVIA.ConfPet;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Player, Window, ServersIdenticalOrConnected and CloseWindow come from the base page, and the
    /// handlers read Player when they run instead of keeping a copy.
    /// </summary>
    public class GUIRemotePlayerInfoPageBasic : GUIRemotePlayerInfoPage
    {
        [SerializeField]
        private UILabel labelName;
        [SerializeField]
        private UILabel labelLevel;
        [SerializeField]
        private UILabel labelFaction;
        [SerializeField]
        private UILabel labelFightPower;
        [SerializeField]
        private UILabel labelTitle;
        [SerializeField]
        private UILabel labelButtonFriend;
        [SerializeField]
        private UILabel labelButtonBlacklist;
        [SerializeField]
        private UISprite spritePet;
        [SerializeField]
        private UISprite spriteEidolon;
        [SerializeField]
        private UIButton buttonFriend;
        [SerializeField]
        private UIButton buttonChat;
        [SerializeField]
        private UIButton buttonBlacklist;
        [SerializeField]
        private UIButton buttonFaction;
        [SerializeField]
        private UIButton buttonFriendFight;
		[SerializeField]
		private UIButton buttonSendFlower;
		/// <summary>
		/// These are the containers for the pet and eidolon sprites; SetSpriteIfExist hides them
		/// when no portrait name is found.
		/// </summary>
		[SerializeField]
		private GameObject goPet;
		[SerializeField]
		private GameObject goEidolon;
       
		[SerializeField]
		UIUnifiedIcon playerIcon;

		[SerializeField]
		UIButton buttonSendGift;
		/// <summary>
		/// These are read-only accessors for the flower and gift buttons; Setup decides whether the
		/// buttons are visible.
		/// </summary>
		public UIButton ButtonSendFlower {
			get {
				return this.buttonSendFlower;
			}
		}
		public UIButton ButtonSendGift {
			get {
				return this.buttonSendGift;
			}
		}

		/// <summary>
		/// These are the thumbnail slots for the troop, filled in sorted order by SetupPlayerTroop;
		/// the array's length caps how many heroes appear.
		/// </summary>
		[SerializeField]
		GUIFriendTroopMemberThumbnail[] members;
        /// <summary>
        /// The closeness row is shown only when the friend manager has a friend record for Player.
        /// </summary>
        public GameObject closenessRoot;
        public UILabel closeness;

        private const ModuleName Module = ModuleName.MODULE_NAME_FRIEND;
		const ModuleName ModuleFlower = ModuleName.MODULE_NAME_SEND_FLOWER;
		const ModuleName ModuleGift = ModuleName.MODULE_NAME_FRIEND_GIFT;

        /// <summary>
        /// The blacklist and remove-friend dialogs share this one listener, and each handler
        /// reassigns onNodeFinish just before opening its dialog, so only the latest dialog's
        /// confirmation callback is wired.
        /// </summary>
        private UINodeEventListener dialogListener = new UINodeEventListener();

        #region Unity lifecycle
        public override void OnWindowInit()
        {
            base.OnWindowInit();

            UIEventUtils.OnClick(buttonChat, OnClickButtonChat);
            UIEventUtils.OnClick(buttonBlacklist, OnClickButtonBlacklist);
            UIEventUtils.OnClick(buttonFriend, OnClickButtonFriend);
            UIEventUtils.OnClick(buttonFaction, OnClickButtonFaction);
            UIEventUtils.OnClick(buttonFriendFight, OnClickButtonFriendFight);
			// Gift and flower clicks go through the access-limited binding with their module
			// names, unlike the plain OnClick bindings above.
			UIEventUtils.OnAccessLimitedClick(buttonSendGift, ModuleName.MODULE_NAME_FRIEND_GIFT, OnClickButtonSendGift);
            UIEventUtils.OnAccessLimitedClick(buttonSendFlower, ModuleName.MODULE_NAME_SEND_FLOWER, OnClickButtonSendFlower);

		}

        public override void OnWindowShow()
        {
            base.OnWindowShow();
            // The subscription is added on show and removed on hide, so the label tracks blacklist
            // changes only while the page is visible; if the two stop being paired, handlers
            // accumulate on the singleton.
            Bean<FriendMan>.Instance.OnBlackListChangedEvent += OnBlacklistChanged;
        }

        public override void OnWindowHide()
        {
            base.OnWindowHide();
            Bean<FriendMan>.Instance.OnBlackListChangedEvent -= OnBlacklistChanged;
        }

        /// <summary>
        /// Blanks the labels, hides the faction button and clears every troop slot by passing null
        /// to SetupPlayerTroop.
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            labelName.SetTextEx(string.Empty);
            labelLevel.SetTextEx(string.Empty);
            labelFightPower.SetTextEx(string.Empty);
            labelTitle.SetTextEx(string.Empty);
            labelFaction.SetTextEx(string.Empty);
            labelButtonFriend.SetTextEx(string.Empty);
            labelButtonBlacklist.SetTextEx(string.Empty);
            buttonFaction.SetActiveEx(false);
            SetupPlayerTroop(null, null);
        }
        /// <summary>
        /// This public entry point runs the same flow as a click on the flower button.
        /// </summary>
        public void DoClickButtonSendFlower()
        {
            OnClickButtonSendFlower();
        }
        #endregion


        protected override void Setup()
        {
            base.Setup();

			// isSameServer gates only the faction invite button; the friend, chat, blacklist,
			// flower and fight buttons use ServersIdenticalOrConnected instead.
			bool isSameServer = Bean<ServerMan>.Instance.IsSameServer(this.Player.PlayerId);
			bool sendFlowerUnlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_SEND_FLOWER);
            bool connected = ServersIdenticalOrConnected;

			buttonFriend.SetActiveEx(connected);
			// Private chat also requires the config switch disable_dlg_player_info_private_chat to
			// be off.
			buttonChat.SetActiveEx(connected && !AppConfig.functionswitchconst.disable_dlg_player_info_private_chat);
			buttonBlacklist.SetActiveEx(connected);
			buttonSendFlower.SetActiveEx(connected && sendFlowerUnlocked);
            buttonFriendFight.SetActiveEx(connected);

            buttonFaction.SetActiveEx(isSameServer && CanRecruitRemotePlayer());

            // viewData is built once and reused for the player icon and for the main hero's troop
            // slot.
            HeroIconViewData viewData = new HeroIconViewData(Player);
            if(null != playerIcon)
            {
				// playerIcon is optional; when it is assigned, it is drawn with a VIP frame at the
				// player's VIP level.
				playerIcon.Params.HasVipFrame = true;
				playerIcon.Params.VipLevel = viewData.vipLevel;
                playerIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_);
                playerIcon.Show(viewData);
            }
            

			// An empty portrait name, which comes from a missing id or a missing config row, hides
			// the whole container.
			SetSpriteIfExist(goPet, spritePet, GetPetPortrait());
			SetSpriteIfExist(goEidolon, spriteEidolon, GetEidolonPortrait());



            string titleName = TitleTool.GetTitleNameById(Player.TitleId);
			string levelText = StringConstants.LevelText(Player.Level);
			string name = RemotePlayerTool.GetRemoteNameAbbr( Player);

			labelName.SetTextEx(name);
            labelFightPower.SetTextEx(Player.FightPower);
            labelLevel.SetTextEx(levelText);
            labelTitle.SetTextEx(titleName);
            labelFaction.SetTextEx(GetFactionName());
            labelButtonFriend.SetTextEx(GetFriendOperationText());

            // Sets the blacklist label from the current blacklist state; OnBlacklistChanged reruns
            // the same step.
            UpdateBlacklist();

            SetupPlayerTroop(Player, viewData);
			// The gift button shows only when the gift module is unlocked and the player is
			// already a friend; in every other case it is hidden.
			if(Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FRIEND_GIFT)==true&&Player!=null) {
				ButtonSendGift.SetActiveEx(Bean<FriendMan>.Instance.IsFriend(Player.PlayerId));
			}else {
				buttonSendGift.SetActiveEx(false);
			}
            //亲密度处理
            var friendData = Bean<FriendMan>.Instance.GetFriendByPlayerId(Player.PlayerId);
            // Closeness comes from the local friend record, so the row is hidden for players who
            // are not friends.
            if (friendData != null) {
                closenessRoot.SetActiveEx(true);
                this.closeness.SetTextEx(friendData.Closeness);
            } else {
                closenessRoot.SetActiveEx(false);
            }
		}



        #region Events
        private void OnBlacklistChanged()
        {
            UpdateBlacklist();
        }

        /// <summary>
        /// When the host window has a command id, UIMan hides it by that id before private chat
        /// with Player opens.
        /// </summary>
        private void OnClickButtonChat()
        {
            CmdID cmdID = CmdID.CmdNone;
            if (null != Window)
            {
                cmdID = Window.GetCmdID();
            }

            if (cmdID != CmdID.CmdNone)
            {
                Bean<UIMan>.Instance.NavigateHide(cmdID, null, false);
            }

            UIChatTools.DoPrivateChatToSomeone(Player);
        }

        /// <summary>
        /// Players who are not friends, or who are already blacklisted, are toggled at once;
        /// blacklisting a current friend first needs a yes/no confirmation, which
        /// ConfirmBlacklistOperation handles.
        /// </summary>
        private void OnClickButtonBlacklist()
        {
            if(null == Player)
                return;
            PlayerId playerId = Player.PlayerId;
            var friend = Bean<FriendMan>.Instance.IsFriend(playerId);
            var inblacklist = Bean<FriendMan>.Instance.IsInBlackList(playerId);
            if(!friend|| inblacklist)
            {
                AddToOrRemoveFromBlacklist();
            }
            else
            {
                dialogListener.onNodeFinish = ConfirmBlacklistOperation;

                DialogCreator.ShowYesNoMessage(
                    Strings.DialogAddToBlacklistCaption,
                    Strings.DialogAddToBlacklistContent,
                    Strings.DialogButtonYes, 
                    Strings.DialogButtonNo, 
                    dialogListener);
            }
        }

        /// <summary>
        /// The friend module must be unlocked, otherwise only the locked prompt appears. A
        /// non-friend gets an add-friend request. For a friend, a delete confirmation opens and the
        /// window closes right after; ConfirmRemoveFriend does the deletion.
        /// </summary>
        private void OnClickButtonFriend()
        {
            if(!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FRIEND)){
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_FRIEND);
                return;
            }
            
            if(null == Player)
                return;
            PlayerId playerId = Player.PlayerId;

            bool isFriend = Bean<FriendMan>.Instance.IsFriend(playerId);
            if(!isFriend)
            {
                Bean<FriendMan>.Instance.SendAddFriendRequest(playerId);
            }
            else
            {
                dialogListener.onNodeFinish = ConfirmRemoveFriend;

                string playerName = Player.PlayerName;

                DialogCreator.ShowYesNoMessage(
                    Strings.DialogDeleteFriendCaption,
                    Strings.DialogDeleteFriendContentText(playerName),
                    Strings.DialogButtonYes,
                    Strings.DialogButtonNo,
                    dialogListener);

                CloseWindow();
            }
        }

        /// <summary>
        /// access is the module's unlock level, read with 1 passed to GetModuleUnlockedLevel. Both
        /// the local role and the remote player must be at or above it. For example, with access
        /// 20, own level 25 and remote level 18, the hint is shown and nothing is entered. When
        /// both qualify, the configured friend-fight dungeon is entered with the remote role id and
        /// server id.
        /// </summary>
        private void OnClickButtonFriendFight()
        {
            var access = Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(ModuleName.MODULE_NAME_FRIEND_FIGHT, 1);
            if (access <= Bean<RoleMan>.Instance.GetLevel())
            {
                if (Player.Level < access)
                {
               	 	UIUtils.ShowSystemNormalMessage(Locale.L("ui.friend.fight.hint"), null);
                    return;
                }
                Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.FriendFight, Config.friendconst.friend_fight_dungeon_id, Player.PlayerId.roleId, 0, Player.PlayerId.serverId);
            }
            else
            {	
                UIUtils.ShowSystemNormalMessage(Locale.L("ui.friend.fight.access",new object[]{access}), null);
                return; 
				
            }
        }

        /// <summary>
        /// A non-friend first gets a confirmation dialog, and only a true answer closes this window
        /// and opens the send-flower window; for a friend that happens directly.
        /// </summary>
        void OnClickButtonSendFlower()
        {
            if(Player != null)
            {
                if(!Bean<FriendMan>.Instance.IsFriend(Player.PlayerId))
                {
                    DialogCreator.ShowYesNoMessageOverLockUI(
                        Locale.L("ui.dialog.send.flower.not.friend.title"),Locale.L("ui.dialog.send.flower.not.friend.content"),Locale.L("ui.dialog.send.flower.not.friend.confirm"),Locale.L("ui.common.button.cancel"),
                        delegate(bool show) {
                            if (show)
                            {
                                CloseWindow();
                                HeroIconViewData playerIconData = new HeroIconViewData(Player);
                                FlowerTool.ShowSendFlowerWindow(Player.PlayerId, playerIconData,Player);
                            }
                        });
                }
                else
                {
                    CloseWindow();
                    HeroIconViewData playerIconData = new HeroIconViewData(Player);
                    FlowerTool.ShowSendFlowerWindow(Player.PlayerId, playerIconData,Player);
                }
            }
        }

        /// <summary>
        /// Closes this window, then opens the gift window for Player; Setup shows this button just
        /// for friends.
        /// </summary>
        void OnClickButtonSendGift()
        {
            if(Player != null)
            {
                CloseWindow();
                HeroIconViewData playerIconData = new HeroIconViewData(Player);
                FlowerTool.ShowSendGiftWindow(Player.PlayerId, playerIconData,Player);
            }
        }

        /// <summary>
        /// The checks run in order: the local user is a proper faction member, is allowed to
        /// recruit, the target exists, and the target has no faction name. Any failed check shows
        /// an error or returns, and a full pass sends the invite by role id and closes the window.
        /// </summary>
        private void OnClickButtonFaction()
        {
            if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.NotAMember);
                return;
            }

            if (!Bean<LocalUserFactionMan>.Instance.CanRecruitNewMember)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Recruit.NoAuthToRecruit);
                return;
            }

            if(null == Player)
                return;
            string factionName = Player.FactionName;
            if(!string.IsNullOrEmpty(factionName))
            {
				UIUtils.ShowSystemErrorMessage(Strings.PlayerHasFaction);

            }
            else
            {
                Bean<LocalUserFactionMan>.Instance.Invite(Player.PlayerId.roleId);
                CloseWindow();
            }
        }
        #endregion


        #region message handling
        /// <summary>
        /// Toggles the blacklist only when the dialog event exists and its bool parameter is true.
        /// </summary>
        private void ConfirmBlacklistOperation(UINodeEvent e)
        {
            if (null == e)
            {
                return;
            }

            var result = e.BoolenParam;
            if (!result)
            {
                return;
            }

            AddToOrRemoveFromBlacklist();
        }

        /// <summary>
        /// Both go and sprite must be assigned; the sprite name is set even when it is empty, while
        /// go is hidden in that case.
        /// </summary>
        private void SetSpriteIfExist(GameObject go, UISprite sprite, string spriteName)
        {
            go.SetActiveEx(!string.IsNullOrEmpty(spriteName));
            sprite.SetSpriteEx(spriteName);
        }

        /// <summary>
        /// A null player or null hero list clears every slot. Otherwise only the first min(slots,
        /// heroes) entries are copied and then sorted. For example, 5 slots and 3 heroes fill slots
        /// 0-2 and give slots 3-4 a null hero, while 3 slots and 5 heroes keep only the first 3
        /// heroes before sorting.
        /// </summary>
        private void SetupPlayerTroop(DataRemotePlayerTroop player, HeroIconViewData iconViewData)
        {
            if (null == members)
            {
                return;
            }

            int slot = 0;
            if (null == player || player.Heroes == null)
            {
                for (slot = 0; slot < members.Length; ++slot)
                {
                    members[slot].Clear();
                }
                return;
            }

            var heroes = player.Heroes;
            int copyNum = heroes.Length;
            int totalSlot = members.Length;
            int writableNum = Math.Min(totalSlot, copyNum);
            DataSimpleHeroInfo[] copiedHeroes = new DataSimpleHeroInfo[writableNum];
            Array.Copy(heroes, copiedHeroes, writableNum);
            // Sorting the copy leaves player.Heroes in its original order.
            GenericUtils.NullSedimentingSort(copiedHeroes, Singleton<TroopHeroComparer>.Instance);

            for (slot = 0; slot < writableNum; ++slot)
            {
                GUIFriendTroopMemberThumbnail memberGUI = members[slot];
                if (null == memberGUI)
                {
                    continue;
                }

                DataSimpleHeroInfo hero = copiedHeroes[slot];
                if (null == hero)
                {
                    memberGUI.Clear();
                    continue;
                }

                // Other heroes use their own hero info, while the main hero is drawn from the
                // player's icon data with its level and uuid.
                if (!hero.isMainHero)
                {
                    memberGUI.Setup(player.PlayerId, copiedHeroes[slot], slot);
                    continue;
                }

                memberGUI.Setup(player.PlayerId, iconViewData, hero.heroLevel, slot, hero.uuid);
            }

            // slot continues from writableNum, so leftover slots are set up with a null hero
            // instead of being cleared.
            for (; slot < totalSlot; ++slot)
            {
                members[slot].Setup(player.PlayerId, null, slot);
            }
        }

        /// <summary>
        /// The label is not changed here; OnBlacklistChanged updates it when the friend manager
        /// raises its event.
        /// </summary>
        private void AddToOrRemoveFromBlacklist()
        {
            if(null == Player)
                return;
            PlayerId playerId = Player.PlayerId;
            bool inBlackList = Bean<FriendMan>.Instance.IsInBlackList(playerId);
            if(inBlackList)
            {
                Bean<FriendMan>.Instance.RemoveFromBlackList(playerId);
            }
            else
            {
                Bean<FriendMan>.Instance.AddToBlackList(playerId);
            }
        }

        /// <summary>
        /// Deletes the friend only when the event is non-null, its bool parameter is true, and
        /// Player is still set.
        /// </summary>
        private void ConfirmRemoveFriend(UINodeEvent e)
        {
            if (null == e)
            {
                return;
            }

            var result = e.BoolenParam;
            if (!result)
            {
                return;
            }
            if(null == Player)
                return;
			Bean<FriendMan>.Instance.DoDeleteFriend(Player.PlayerId);
        }
        #endregion

        #region private methods
        private void UpdateBlacklist()
        {
            string operatorName = Bean<FriendMan>.Instance.IsInBlackList(Player.PlayerId) ? Strings.RemoveFromBlackList : Strings.AddToBlackList;
            labelButtonBlacklist.SetTextEx(operatorName);
        }

        /// <summary>
        /// This is the recruit button's condition: the local user may recruit and the target has no
        /// faction name. It does not check membership, which OnClickButtonFaction does on click.
        /// </summary>
        private bool CanRecruitRemotePlayer()
        {
            if (!Bean<LocalUserFactionMan>.Instance.CanRecruitNewMember)
            {
                return false;
            }

            if(null == Player)
                return false;
            return string.IsNullOrEmpty(Player.FactionName);
        }

        /// <summary>
        /// Returns an empty string for a missing player, a non-positive pet id or a missing config
        /// row, and otherwise the config's icon name.
        /// </summary>
        private string GetPetPortrait()
        {
            if (null == this.Player || Player.PetId <= 0)
            {
                return string.Empty;
            }

            var config = Config.Get<ConfPet>(Player.PetId);
            if (null == config)
            {
                return string.Empty;
            }

            return config.icon;
        }

        /// <summary>
        /// Follows the same empty-string rules as GetPetPortrait, using the eidolon id and
        /// icon_path.
        /// </summary>
        private string GetEidolonPortrait()
        {
            if (null == Player || Player.EidolonId <= 0)
            {
                return string.Empty;
            }

            var config = Config.Get<ConfEidolon>(Player.EidolonId);
            if (null == config)
            {
                return string.Empty;
            }

            return config.icon_path;
        }

        /// <summary>
        /// Returns the friend button label for the current friend state, or empty text when there
        /// is no player.
        /// </summary>
        private string GetFriendOperationText()
        {
            if (null == Player)
            {
                return string.Empty;
            }

            bool isFriend = Bean<FriendMan>.Instance.IsFriend(Player.PlayerId);
            if(isFriend)
            {
                return Strings.DeleteFriend;
            }
            else
            {
                return Strings.AddFriend;
            }
        }

        /// <summary>
        /// An empty faction name shows the localized no-faction text.
        /// </summary>
        private string GetFactionName()
        {
            if (null == Player)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(Player.FactionName))
            {
                return Strings.NoFaction;
            }

            return Player.FactionName;
        }

        private class TroopHeroComparer : Singleton<TroopHeroComparer>, IComparer<DataSimpleHeroInfo>
        {
            /// <summary>
            /// The main hero maps to -1 and others to fightIndex, so the order is ascending
            /// fightIndex with the main hero first. For example, main hero against fightIndex 0
            /// gives -1 - 0 = -1, and fightIndex 3 against 1 gives 2.
            /// </summary>
            public int Compare(DataSimpleHeroInfo x, DataSimpleHeroInfo y)
            {
                int xfi = x.isMainHero ? -1 : x.fightIndex;
                int yfi = y.isMainHero ? -1 : y.fightIndex;
                return xfi - yfi;
            }
        }
        #endregion

        /// <summary>
        /// Each property looks up its localized text through Locale.L every time it is read.
        /// </summary>
        private static class Strings
        {
            public static string AddFriend
            {
                get { return Locale.L("ui_simple_player_info_button_label_add"); }
            }

            public static string AddToBlackList
            {
                get { return Locale.L("ui_simple_player_info_button_label_black"); }
            }

            public static string DeleteFriend
            {
                get { return Locale.L("ui_simple_player_info_button_label_delete"); }
            }

            public static string DialogAddToBlacklistCaption
            {
                get { return Locale.L("ui_friend_add_friend_to_black_list_ensure_title"); }
            }

            public static string DialogAddToBlacklistContent
            {
                get { return Locale.L("ui_friend_add_friend_to_black_list_ensure_contex"); }
            }

            public static string DialogButtonYes
            {
                get { return Locale.L("ui.common.button.sure"); }
            }

            public static string DialogButtonNo
            {
                get { return Locale.L("ui.common.button.cancel"); }
            }

            public static string DialogDeleteFriendCaption
            {
                get { return Locale.L("ui_friend_delete_friend_title"); }
            }

            public static string DialogDeleteFriendContent
            {
                get { return Locale.L("ui_friend_delete_friend_contex"); }
            }

            /// <summary>
            /// Inserts the player's name into the delete-friend text through
            /// StringConstants.Format.
            /// </summary>
            public static string DialogDeleteFriendContentText(string playerName)
            {
                return StringConstants.Format(DialogDeleteFriendContent, playerName);
            }

            public static string NoFaction
            {
                get { return Locale.L("ui_simple_player_info_no_faction"); }
            }

            public static string PlayerHasFaction
            {
                get { return Locale.L("ui.faction.hypertext.error.invitee_already_member_of_faction"); }
            }

            public static string RemoveFromBlackList
            {
                get { return Locale.L("ui_simple_player_info_button_label_deblack"); }
            }




        }
    }
}
