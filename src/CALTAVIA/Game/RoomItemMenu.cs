/*
 * Builds the popup menu for a room member slot and runs the actions chosen from it: expelling a
 * member, sending a friend request, or opening an invite list filled from friends or faction
 * members. ResetMenu must run first. It stores the clicked slot in _itemData, which the actions
 * read later, and clears the shared menu command before the room-type builder adds entries. The
 * class also opens the convene window for world or faction recruitment. On send, it packs room and
 * role data into a chat hyperlink and submits a formatted recruitment message through InviteMan.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{

    public class RoomItemMenu:Singleton<RoomItemMenu>
    {

        /// <summary>
        /// Created lazily by the MenuCmd getter and then reused; ResetMenu empties it rather than
        /// replacing it.
        /// </summary>
        private GUIPopupMenu.Cmd menuCmd = null;
        public GUIPopupMenu.Cmd MenuCmd
        {
            get { return menuCmd ?? (menuCmd = new GUIPopupMenu.Cmd()); }
            // Only null has an effect: it drops the command so the next get builds a fresh one.
            // Any non-null value is ignored.
            set { if(value==null)menuCmd=null; }
        }

        private DataRoomItem _itemData;
        /// <summary>
        /// Returns true only when at least one entry was added. Room types other than Duplicate and
        /// CrystalTransport return false, and by then the menu has already been emptied and the
        /// slot stored.
        /// </summary>
        public bool ResetMenu(RoomType roomType, DataRoomItem itemData)
        {
            _itemData = itemData;
            MenuCmd.RemoveItems();
            switch (roomType)
            {
                case RoomType.Duplicate:
                    return ResetDuplicateMenu();
                case RoomType.CrystalTransport:
                    return ResetCrystalTransportMenu();
                default:
                    return false;
            }
        }

        /// <summary>
        /// A null item is an empty slot, where only the master gets an invite-friends entry. On
        /// another player's slot, the master may expel and anyone may add a non-friend. The
        /// player's own slot yields nothing. Example: a non-master clicking a stranger gets only
        /// add-friend, and the method returns true.
        /// </summary>
        private bool ResetDuplicateMenu()
        {
            bool hasItem = false;
            if (_itemData != null)
            {
                if (!IsSelfItem(_itemData))
                {
                    if (Bean<RoomMan>.Instance.IsMaster())
                    {
                        MenuCmd.AddItem(Locale.L("ui_room_expel_member"), ExpelMember);
                        hasItem = true;
                    }
                    if (!IsFriend())
                    {
                        MenuCmd.AddItem(Locale.L("ui_room_add_friend"), AddFriend);
                        hasItem = true;
                    }
                }
            }
            else
            {
                if (Bean<RoomMan>.Instance.IsMaster())
                {
                    MenuCmd.AddItem(Locale.L("ui_room_friend_invite"), FriendInvite);
                    hasItem = true;
                }
            }

            return hasItem;
        }

        /// <summary>
        /// Same rules as the Duplicate menu, except that an empty slot offers a faction invite
        /// instead of a friend invite.
        /// </summary>
        private bool ResetCrystalTransportMenu()
        {
            bool hasItem = false;
            if (_itemData != null)
            {
                if (!IsSelfItem(_itemData))
                {
                    if (Bean<RoomMan>.Instance.IsMaster())
                    {
                        MenuCmd.AddItem(Locale.L("ui_room_expel_member"), ExpelMember);
                        hasItem = true;
                    }

                    if (!IsFriend())
                    {
                        MenuCmd.AddItem(Locale.L("ui_room_add_friend"), AddFriend);
                        hasItem = true;
                    }
                }
            }
            else
            {
                if (Bean<RoomMan>.Instance.IsMaster())
                {
                    MenuCmd.AddItem(Locale.L("ui_room_faction_invite"), FactionInvite);
                    hasItem = true;
                }
            }
            return hasItem;
        }

        /// <summary>
        /// Builds the same entries as the crystal transport menu, including the faction invite on
        /// an empty slot.
        /// </summary>
        private bool ResetBossMenu()
        {
            bool hasItem = false;
            if (_itemData != null)
            {
                if (!IsSelfItem(_itemData))
                {
                    if (Bean<RoomMan>.Instance.IsMaster())
                    {
                        MenuCmd.AddItem(Locale.L("ui_room_expel_member"), ExpelMember);
                        hasItem = true;
                    }

                    if (!IsFriend())
                    {
                        MenuCmd.AddItem(Locale.L("ui_room_add_friend"), AddFriend);
                        hasItem = true;
                    }
                }
            }
            else
            {
                if (Bean<RoomMan>.Instance.IsMaster())
                {
                    MenuCmd.AddItem(Locale.L("ui_room_faction_invite"), FactionInvite);
                    hasItem = true;
                }
            }
            return hasItem;
        }

        /// <summary>
        /// A slot is the player's own when its playerId reports IsHostPlayer; a null item counts as
        /// not self.
        /// </summary>
        private bool IsSelfItem(DataRoomItem itemData)
        {
            if (itemData!=null && itemData.playerId.IsHostPlayer)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks friendship for the slot stored by ResetMenu; returns false when no slot is
        /// stored.
        /// </summary>
        private bool IsFriend()
        {
            if (_itemData != null)
            {
                return Bean<FriendMan>.Instance.IsFriend(_itemData.playerId);
            }
            return false;
        }

        /// <summary>
        /// Does nothing when no slot is stored; otherwise sends a friend request to the stored
        /// player.
        /// </summary>
        private void AddFriend()
        {
            if (_itemData != null)
            {
                Bean<FriendMan>.Instance.SendAddFriendRequest(_itemData.playerId);
            }
        }

        /// <summary>
        /// Opens the convene window with Convene as its send callback. ActivityThree rooms use a
        /// different default message key from every other room type.
        /// </summary>
        public void WorldConvene()
        {
            var cmd = new GUIRoomConvene.Cmd(CmdID.CmdRoomConvene);
            DataRoomItemRun data = Singleton<DataRun>.Instance.roomData;
            string defaultLocal = "ui_room_convene_words";
            if (data.roomType == RoomType.ActivityThree)
                defaultLocal = "ui_three_room_convene_words";
            cmd.action = new GUIRoomConvene.CmdActionOpen() { titleLocal = "ui_room_world_convene", OnSend = Convene, defaultLocal = defaultLocal };
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }
        /// <summary>
        /// Rebuilds RoomMan.inviteTargets from every friend, in the order GetSortedFriendData
        /// returns for online-state sorting. The list is cleared first so targets from an earlier
        /// friend or faction invite do not remain.
        /// </summary>
        private void FriendInvite()
        {
            List<DataFriend> friendData = Bean<FriendMan>.Instance.GetSortedFriendData(EFriendSortType.OnlineState);
            RoomMan roomMan = Bean<RoomMan>.Instance;
            roomMan.inviteTargets.Clear();
            for (int i = 0, count = friendData.Count; i < count; ++i)
            {
                roomMan.inviteTargets.Add(AddedSimpleRemotePlayerInfoToDataRoomItem(friendData[i]));
            }
            // Assigned before the window opens, so the invite buttons submit through
            // InviteMan.CommiteRoomInvite.
            GUIRoomInviteItem.OnClickInviteButton = Bean<InviteMan>.Instance.CommiteRoomInvite;
            Bean<UIMan>.Instance.NavigateShow(new CmdFriendInvite());
        }
        /// <summary>
        /// Copies the friend's display fields into a room item; isMaster is set false for every
        /// candidate.
        /// </summary>
        private DataRoomItem AddedSimpleRemotePlayerInfoToDataRoomItem(DataFriend info)
        {
            return new DataRoomItem()
            {
                isMaster = false,
                playerId = info.PlayerId,
                level = info.Level,
                FaceStyle = info.FaceId,
                HairStyle = info.HairId,
                viplevel = info.VipLevel,
                CareerId = info.CareerId,
                HairColorID = info.HairColor,
                name = info.PlayerName,
                HeroId = info.MainHeroId,
                fightPower = info.FightPower,
                upStar = info.UpStar
            };
        }

        /// <summary>
        /// Same as WorldConvene, but with the faction title and the general default message for
        /// every room type.
        /// </summary>
        public void FactionConvene()
        {
            var cmd = new GUIRoomConvene.Cmd(CmdID.CmdRoomConvene);
            cmd.action = new GUIRoomConvene.CmdActionOpen() { titleLocal = "ui_room_faction_convene", OnSend = Convene, defaultLocal = "ui_room_convene_words" };
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }

        /// <summary>
        /// Returns without sending when the player is not in a room. Otherwise it builds a
        /// hyperlink string from room and role fields, then a localized message that embeds it,
        /// chosen by room type. That message is committed on the CONSCRIPT channel along with its
        /// raw parts as a string list. A failed config lookup in the checked cases logs an error
        /// and sends nothing.
        /// </summary>
        private void Convene(string text)
        {
            string language = string.Empty;
            DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
            if (roomData.roomType == RoomType.None)
            {
                return;
            }
            DataRoleRun roleData = Singleton<DataRun>.Instance.role;
            // The field order defines the hyperlink payload: room id, type, career, face, hair,
            // hair colour, main hero config id, name and fight power, then type-specific fields.
            // Example: an ActivityThree room ends with configID, activityID and hardness, while a
            // CrystalTransport room ends with a single 0.
            using (var list= TempList<object>.Alloc())
            {
                list.Add(roomData.roomID);
                list.Add(roomData.roomType);
                list.Add(roleData.careerId);
                list.Add(roleData.face_id);
                list.Add(roleData.hair_id);
                list.Add(roleData.hair_color_id);
                list.Add(Bean<HeroMan>.Instance.GetMain().cfgId);
                list.Add(roleData.name);
                list.Add(Bean<FightPowerMan>.Instance.FightPower);
                switch (roomData.roomType)
                {
                    case RoomType.Duplicate:
                    case RoomType.RandomDungeon:
                    case RoomType.ItemMultiBattle:
                    case RoomType.TaskMultiBattle:
                        list.Add(roomData.configID);
                        break;
                    case RoomType.ActivityThree:
                        list.Add(roomData.configID);
                        list.Add(roomData.activityID);
                        list.Add(roomData.hardness);
                        break;
                    default:
                        list.Add(0);
                        break;
                }
                // The pooled list is released when the using block ends; only the formatted string
                // leaves the block.
                language = VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.RoomConvene,list);
            }

            // Length is reset to zero because a pooled builder may still hold earlier text. The
            // builder goes back to the pool after the switch.
            StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
            string sendString = string.Empty;
            builder.Length = 0;

            switch (roomData.roomType)
            {
                case RoomType.Duplicate:
                    {
                        // Both the team dungeon and its module's unlock entry must exist; the
                        // unlock role level appears in the message.
                        ConfTeamDungeon cfgTeamDungeon = Config.Get<ConfTeamDungeon>(roomData.configID, true);
                        if (cfgTeamDungeon == null)
                        {
                            LogMan.Error("组队副本id不存在" + roomData.configID);
                        }
                        else
                        {
                            ConfAccess cfgUnlock = Config.Get_E<ModuleName, ConfAccess>(cfgTeamDungeon.module, true);
                            if (cfgUnlock == null)
                            {
                                LogMan.Error(("ModuleName不存在" + cfgTeamDungeon.module));
                            }
                            else
                            {
                                builder.AppendFormat(Locale.L("ui_room_world_convene_duplicate"), language, Locale.L(cfgTeamDungeon.name), text, cfgUnlock.unlock_condition.role_level);
                                sendString = builder.ToString();
                                // The parameter list carries the unlocalized dungeon name key,
                                // while the formatted message uses the localized name.
                                Bean<InviteMan>.Instance.CommitConvene(ChatChannel.CONSCRIPT, sendString, new List<string>() 
                            { 
                                language,cfgTeamDungeon.name ,text, cfgUnlock.unlock_condition.role_level.ToString()
                            });
                            }
                        }
                        break;
                    }
                case RoomType.RandomDungeon:
                    {
                        ConfTeamRandomDungeon confTeamDungeon = Config.Get<ConfTeamRandomDungeon>(roomData.configID, true);
                        if (confTeamDungeon == null)
                        {
                            LogMan.Error("捉妖本副本id不存在" + roomData.configID);
                        }
                        else
                        {
                            // Random dungeon messages show the dungeon name and the element name;
                            // the parameter list sends the element as its integer value.
                            ConfDungeon confDungeon = Config.Get<ConfDungeon>(confTeamDungeon.dungeon_id, false);
                            if (confDungeon == null)
                            {
                                LogMan.Error("ConfDungeon id不存在" + confTeamDungeon.dungeon_id);
                            }
                            else
                            {
                                builder.AppendFormat(Locale.L("ui_room_world_convene_random_dungeon"), language, confDungeon.Name, text, CaptainTool.HeroElementName(confTeamDungeon.element_type));
                                sendString = builder.ToString();
                                Bean<InviteMan>.Instance.CommitConvene(ChatChannel.CONSCRIPT, sendString, new List<string>()
                            {
                                language, confDungeon.name, text, ((int)confTeamDungeon.element_type).ToString()
                            });
                            }
                        }
                        break;
                    }
                case RoomType.ActivityThree:
                    {
                        ConfActivity confActivity = Config.Get<ConfActivity>(roomData.activityID, false);
                        if (confActivity == null)
                        {
                            LogMan.Error("ConfActivity id不存在" + roomData.activityID);
                        }
                        else
                        {
                            ConfFortuneTripleDungeon confDungeon = Config.Get<ConfFortuneTripleDungeon>(roomData.configID, false);
                            if (confDungeon == null)
                            {
                                LogMan.Error("ConfFortuneTripleDungeon id不存在" + roomData.configID);
                            }
                            else
                            {
                                // Starts from the localized name of the triple-dungeon entry. It
                                // is replaced by the name of each sub-dungeon whose difficulty
                                // equals the room hardness, so the last match wins; with no match,
                                // the starting name stays.
                                string dungeonName = Locale.L(confDungeon.name);
                                for (int i = 0, imax = confDungeon.tripledungeons.Length; i < imax; ++i)
                                {
                                    if (confDungeon.tripledungeons[i] != null)
                                    {
                                        if (roomData.hardness == (int)confDungeon.tripledungeons[i].difficulty)
                                        {
                                            var subDungeon = Config.Get<ConfDungeon>(confDungeon.tripledungeons[i].dungeon_id, false);
                                            if (subDungeon != null)
                                            {
                                                dungeonName = subDungeon.name;
                                            }
                                        }
                                    }
                                }
                                // A comma is appended to non-empty text; empty text adds nothing.
                                // The parameter list applies the same rule.
                                builder.AppendFormat(Locale.L("ui_room_world_convene_activity_three"), language, Locale.L(confActivity.name), Locale.L(dungeonName), text + (string.IsNullOrEmpty(text)?"":","));
                                sendString = builder.ToString();
                                Bean<InviteMan>.Instance.CommitConvene(ChatChannel.CONSCRIPT, sendString, new List<string>() 
                            { 
                                language,confActivity.name ,dungeonName, text + (string.IsNullOrEmpty(text)?"":",")
                            });                               
                            }
                        }
                        break;
                    }
                case RoomType.HardDungeonThree:
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(roomData.configID, true);
                        // Uses the same trailing-comma rule as ActivityThree; configID is read
                        // directly as a dungeon id here.
                        builder.AppendFormat(Locale.L("ui_room_world_convene_hard_dungeon_three"), language, confDungeon.Name, text + (string.IsNullOrEmpty(text) ? "" : ","));
                        sendString = builder.ToString();
                        Bean<InviteMan>.Instance.CommitConvene(ChatChannel.CONSCRIPT, sendString, new List<string>() 
                        { 
                            language, confDungeon.name, text + (string.IsNullOrEmpty(text) ? "" : ",")
                        });   
                        break;
                    }
                case RoomType.ItemMultiBattle:
                    {
                        // Item rooms resolve configID to an item dungeon, then that dungeon's
                        // dungeon_id to the dungeon whose name is shown.
                        ConfItemDungeon cfgItem = Config.Get<ConfItemDungeon>(roomData.configID, true);
                        if (cfgItem == null)
                        {
                            LogMan.Error("道具副本的道具id不存在" + roomData.configID);
                        }
                        else
                        {
                            ConfDungeon confDungeon = Config.Get<ConfDungeon>(cfgItem.dungeon_id, false);
                            if (confDungeon == null)
                            {
                                LogMan.Error("ConfDungeon id不存在" + cfgItem.dungeon_id);
                            }
                            else
                            {
                                builder.AppendFormat(Locale.L("ui_room_world_convene_item_dungeon"), language, confDungeon.Name, text);
                                sendString = builder.ToString();
                                Bean<InviteMan>.Instance.CommitConvene(ChatChannel.CONSCRIPT, sendString, new List<string>() 
                            { 
                                language, confDungeon.name, text
                            });                                
                            }
                        }
                        break;
                    }
                case RoomType.TaskMultiBattle:
                    {
                        // Task rooms treat configID as a task id and show the task name.
                        ConfTask task = Config.Get<ConfTask>(roomData.configID, true);
                        if (task == null)
                        {
                            LogMan.Error("任务副本对应的任务id不存在" + roomData.configID);
                        }
                        else
                        {
                            builder.AppendFormat(Locale.L("ui_room_world_convene_task_room_dungeon"), language, task.Name, text);
                            sendString = builder.ToString();
                            Bean<InviteMan>.Instance.CommitConvene(ChatChannel.CONSCRIPT, sendString, new List<string>()
                            { 
                                language, task.name, text
                            });  
                        }
                        break;
                    }
                default:
                    break;
            }
            ObjectPool<StringBuilder>.Dealloc(builder);
        }

        /// <summary>
        /// Without a faction, navigates to the main town instead of opening an invite list.
        /// Otherwise it rebuilds inviteTargets from members who are not the player, are online and
        /// hold a crystal transport position. When needPositionDifferent is set, a member's
        /// position must also differ from the player's. Example: with the flag on and the player at
        /// position A, an online member at A is skipped and one at B is added.
        /// </summary>
        private void FactionInvite()
        {
            if (Bean<LocalUserFactionMan>.Instance.MyFaction==null)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
                return;
            }
            IEnumerator<DataFactionMember> list = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.GetEnumerator();
            RoomMan roomMan = Bean<RoomMan>.Instance;
            roomMan.inviteTargets.Clear();
            CrystalTransportPosition myPosition = Singleton<DataRun>.Instance.crystalTransportData.crystalTransportPosition;
            bool diff = Config.crystaltransportconst.needPositionDifferent;
            while (list.MoveNext())
            {
                DataCrystalTransportRoomItem target = DataFactionMemberToDataCrystalTransportRoomItem(list.Current);
                if (roomMan.IsNotSelf(target) && target.isLogin && target.positionID != CrystalTransportPosition.None &&
                    (!diff || (diff && target.positionID != myPosition)))
                {
                    roomMan.inviteTargets.Add(target);
                }
            }
            GUIRoomInviteItem.OnClickInviteButton = Bean<InviteMan>.Instance.CommiteRoomInvite;
            Bean<UIMan>.Instance.NavigateShow(new CmdFactionInvite());
        }

        /// <summary>
        /// Maps a faction member, including its position, to a crystal transport room item. upStar
        /// is copied only when a leader hero exists; otherwise it keeps its default.
        /// </summary>
        private DataCrystalTransportRoomItem DataFactionMemberToDataCrystalTransportRoomItem(DataFactionMember member)
        {
            var item = new DataCrystalTransportRoomItem()
            {
                uuid = member.PlayerId,
                playerId = new PlayerId(member.PlayerId),
                level = member.Level,
                fightPower = member.FightPower,
                name = member.Name,
                isMaster = false,
                isLogin = member.IsOnline,
                CareerId = member.CareerId,
                FaceStyle = member.FaceId,
                HairStyle = member.HairId,
                HairColorID = member.HairColor,
                HeroId = member.HeroId,
                positionID = member.position,
                viplevel = member.VipLevel
            };
            if (member.LeaderHero != null)
                item.upStar = member.LeaderHero.upStar;
            return item;
        }

        /// <summary>
        /// Expels the stored slot's player. Duplicate rooms send the full playerId, crystal
        /// transport rooms send only its roleId, and other room types do nothing.
        /// </summary>
        private void ExpelMember()
        {
            if (_itemData != null)
            {
                DataRoomItemRun data = Singleton<DataRun>.Instance.roomData;
                switch (data.roomType)
                {
                    case RoomType.Duplicate:
                        Bean<RoomMan>.Instance.CommitDuplicateRoomExpel(_itemData.playerId);
                        break;
                    case RoomType.CrystalTransport:
                        Bean<RoomMan>.Instance.CommitCrystalTransportRoomExpel(_itemData.playerId.roleId);
                        break;
                }
            }
        }

        /// <summary>
        /// Invite window command preset with the friend invite title. Both nested commands open
        /// CmdRoomInvite and differ only in title.
        /// </summary>
        public class CmdFriendInvite : GUIRoomInvite.Cmd
        {
            public CmdFriendInvite()
                : base(CmdID.CmdRoomInvite)
            {
                action = new GUIRoomInvite.CmdActionOpen() { titleLocal = "ui_room_invite_friend_title" };
            }
        }
        public class CmdFactionInvite : GUIRoomInvite.Cmd
        {
            public CmdFactionInvite()
                : base(CmdID.CmdRoomInvite)
            {
                action = new GUIRoomInvite.CmdActionOpen() { titleLocal = "ui_room_faction_invite" };
            }
        }
    }
}
