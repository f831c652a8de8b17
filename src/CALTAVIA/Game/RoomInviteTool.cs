/*
 * Builds and shows the faction and room invitation popups and handles accepting a room invite.
 * OnRoomInvite fills a reply-popup action with a dungeon title, reward state and drop preview, two
 * extra text lines and the accept handler, then navigates to the reply UI. Each helper branches on
 * roomType and follows a type-specific config table down to ConfDungeon. Several of them ask Lua
 * functions for remaining reward counts. Room types a helper does not handle get an empty string,
 * no rewards, or the generic CommitDuplicateRoomEnter on accept.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class RoomInviteTool
    {
        /// <summary>
        /// 展示友方组队邀请弹窗
        /// </summary>
        public static void OnFactionInvite(DataFactionInvite inviteInfo)
        {
            // A null invite shows nothing.
            if(inviteInfo != null)
            {
                var cmdData = new GUIFactionInvitation.Cmd();
                cmdData.Data = inviteInfo;
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(cmdData);
            }
        }

        /// <summary>
        /// 展示组队邀请弹窗
        /// </summary>
        public static void OnRoomInvite(DataRoomInvite inviteInfo)
        {
            // A null invite shows nothing. Otherwise every field of the action is filled before
            // the command is sent.
            if(inviteInfo != null)
            {
                var action = new GUIRoomInviteReply.CmdActionOpen();
                action.inviteInfo = inviteInfo;
                action.dungeonNameStr = InviteReplyUI_DungeonName(inviteInfo);
                // The out parameter writes the drop preview straight into action.bonuses, so
                // bonuses stays null when there are no rewards.
                action.hasRewards = InviteReplyUI_HasRewards(inviteInfo, out action.bonuses);
                // The accept method is stored as OnSend and is not called here.
                action.OnSend = InviteReplyUI_Accept;
                action.extraOneStr = InviteReplyUI_FormatExtraOne(inviteInfo);
                action.extraTwoStr = InviteReplyUI_FormatExtraTwo(inviteInfo);
                var cmdData = new GUIRoomInviteReply.Cmd(CmdID.CmdRoomInviteReply);
                cmdData.action = action;
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(cmdData);
            }
        }

        /// <summary>
        /// 组队邀请弹窗-副本名
        /// </summary>
        public static string InviteReplyUI_DungeonName(DataRoomInvite inviteInfo)
        {
            // Stays empty for a null invite, for a room type not listed below, and whenever a
            // config row along the chain is missing.
            string dungeonNameStr = "";
            if (inviteInfo != null)
            {
                // Follows packDungeonId to ConfTeamDungeon and then to ConfDungeon. If an access
                // rule exists for the team dungeon's module, its unlock level is put in front. For
                // example, level 30 and a dungeon named X give "Lv.30 X".
                if (inviteInfo.roomType == RoomType.Duplicate)
                {
                    ConfTeamDungeon confTeamDungeon = Config.Get<ConfTeamDungeon>(inviteInfo.packDungeonId);
                    if (confTeamDungeon != null)
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(confTeamDungeon.dungeon_id);
                        if (confDungeon != null)
                        {
                            ConfAccess confAccess = Config.Get_E<ModuleName, ConfAccess>(confTeamDungeon.module);
                            if(confAccess != null)
                                dungeonNameStr = string.Format("Lv.{0} {1}", confAccess.unlock_condition.role_level.ToString(), confDungeon.Name);
                            else
                                dungeonNameStr = confDungeon.Name;
                        }
                    }
                }
                else if (inviteInfo.roomType == RoomType.ActivityThree)
                {
                    // This branch is keyed by inviteInfo.id, not packDungeonId. The title starts
                    // as the localized activity name and is replaced by the name of the dungeon
                    // whose difficulty equals hardness. If several entries match, the last one
                    // wins.
                    ConfFortuneTripleDungeon config = Config.Get<ConfFortuneTripleDungeon>(inviteInfo.id);
                    if(config != null && config.tripledungeons != null)
                    {
                        dungeonNameStr = Locale.L(config.name);
                        for(int i = 0, ln = config.tripledungeons.Length; i < ln; i++)
                        {
                            if (config.tripledungeons[i] != null && inviteInfo.hardness == (int)config.tripledungeons[i].difficulty)
                            {
                                ConfDungeon tempConfDungeon = Config.Get<ConfDungeon>(config.tripledungeons[i].dungeon_id);
                                if (tempConfDungeon != null)
                                {
                                    dungeonNameStr = tempConfDungeon.Name;
                                }
                            }
                        }
                    }
                }
                else if (inviteInfo.roomType == RoomType.RandomDungeon)
                {
                    // Follows packDungeonId through the team random-dungeon table to the dungeon
                    // name.
                    ConfTeamRandomDungeon confRandomDungeon = Config.Get<ConfTeamRandomDungeon>(inviteInfo.packDungeonId);
                    if(confRandomDungeon != null)
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(confRandomDungeon.dungeon_id);
                        if(confDungeon != null)
                        {
                            dungeonNameStr = confDungeon.Name;
                        }
                    }
                }
                else if (inviteInfo.roomType == RoomType.ItemMultiBattle)
                {
                    // Follows packDungeonId through the item-dungeon table to the dungeon name.
                    ConfItemDungeon confRandomDungeon = Config.Get<ConfItemDungeon>(inviteInfo.packDungeonId);
                    if(confRandomDungeon != null)
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(confRandomDungeon.dungeon_id);
                        if(confDungeon != null)
                        {
                            dungeonNameStr = confDungeon.Name;
                        }
                    }
                }
                else if (inviteInfo.roomType == RoomType.TaskMultiBattle)
                {
                    // Here packDungeonId is a task id. The name comes from a finish condition of
                    // the local room-dungeon type, whose key is used as a dungeon id. If several
                    // conditions match, the last one wins.
                    ConfTask config = Config.Get<ConfTask>(inviteInfo.packDungeonId);
                    if(config != null)
                    {
                        if(config != null && config.finish_conditions != null)
                        {
                            for(int i = 0, ln = config.finish_conditions.Length; i < ln; i++)
                            {
                                if (config.finish_conditions[i] != null && config.finish_conditions[i].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_ROOM_DUNGEON)
                                {
                                    ConfDungeon confDungeon = Config.Get<ConfDungeon>(config.finish_conditions[i].key);
                                    if (confDungeon != null)
                                    {
                                        dungeonNameStr = confDungeon.Name;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return dungeonNameStr;
        }

        /// <summary>
        /// 组队邀请弹窗-是否有掉落
        /// </summary>
        public static bool InviteReplyUI_HasRewards(DataRoomInvite inviteInfo, out ConfBonus[] dropBonuses)
        {
            // inviteInfo is used without a null check. dropBonuses stays null unless a reward is
            // available and every config along the chain is found.
            bool hasRewards = false;
            dropBonuses = null;
            if (inviteInfo.roomType == RoomType.Duplicate)
            {
                // Rewards are available only while the remaining team-dungeon reward count is
                // above zero.
                hasRewards = Bean<TeamDungeonMan>.Instance.GetRemainTeamDungeonRewardTimes() > 0;
                if (hasRewards)
                {
                    ConfTeamDungeon confTeamDungeon = Config.Get<ConfTeamDungeon>(inviteInfo.packDungeonId);
                    if (confTeamDungeon != null)
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(confTeamDungeon.dungeon_id);
                        if (confDungeon != null)
                        {
                            dropBonuses = confDungeon.display_drop_items;
                        }
                    }
                }
            }
            else if (inviteInfo.roomType == RoomType.ActivityThree)
            {
                // The Lua call gets the activity id and the config id. The first result is unboxed
                // as a double and then truncated to int. A null or empty result counts as zero
                // rewards.
                var luaCallResults = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan", "GetFortuneTripleDungeonRemainCount", inviteInfo.activityId, inviteInfo.id);
                int rewardTime = 0;
                if (luaCallResults != null && luaCallResults.Length > 0)
                {
                    rewardTime = (int)(double)luaCallResults[0];
                }
                hasRewards = rewardTime > 0;
                if(hasRewards)
                {
                    ConfFortuneTripleDungeon config = Config.Get<ConfFortuneTripleDungeon>(inviteInfo.id);
                    if(config != null && config.tripledungeons != null)
                    {
                        for(int i = 0, ln = config.tripledungeons.Length; i < ln; i++)
                        {
                            if (config.tripledungeons[i] != null && inviteInfo.hardness == (int)config.tripledungeons[i].difficulty)
                            {
                                ConfDungeon tempConfDungeon = Config.Get<ConfDungeon>(config.tripledungeons[i].dungeon_id);
                                if (tempConfDungeon != null)
                                {
                                    dropBonuses = tempConfDungeon.display_drop_items;
                                }
                            }
                        }
                    }
                }
            }
            else if (inviteInfo.roomType == RoomType.RandomDungeon)
            {
                // Asks Lua for the remaining reward count with no arguments and reads the result
                // the same way as the activity branch.
                var luaCallResults = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TeamRandomDungeonMan", "GetRemainAwardCount");
                int rewardTime = 0;
                if (luaCallResults != null && luaCallResults.Length > 0)
                {
                    rewardTime = (int)(double)luaCallResults[0];
                }
                hasRewards = rewardTime > 0;
                if(hasRewards)
                {
                    ConfTeamRandomDungeon confRandomDungeon = Config.Get<ConfTeamRandomDungeon>(inviteInfo.packDungeonId);
                    if(confRandomDungeon != null)
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(confRandomDungeon.dungeon_id);
                        if(confDungeon != null)
                        {
                            dropBonuses = confDungeon.display_drop_items;
                        }
                    }
                }
            }
            else if (inviteInfo.roomType == RoomType.ItemMultiBattle)
            {
                // The remaining count is asked per group_id from the item-dungeon config. A
                // missing config leaves hasRewards false without calling Lua.
                ConfItemDungeon confRandomDungeon = Config.Get<ConfItemDungeon>(inviteInfo.packDungeonId);
                if (confRandomDungeon != null)
                {
                    var luaCallResults = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ItemDungeonMan", "GetRemainAwardCount", confRandomDungeon.group_id);
                    int rewardTime = 0;
                    if (luaCallResults != null && luaCallResults.Length > 0)
                    {
                        rewardTime = (int)(double)luaCallResults[0];
                    }
                    hasRewards = rewardTime > 0;
                    if (hasRewards)
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(confRandomDungeon.dungeon_id);
                        if (confDungeon != null)
                        {
                            dropBonuses = confDungeon.display_drop_items;
                        }
                    }
                }
            }
            else if (inviteInfo.roomType == RoomType.TaskMultiBattle)
            {
                // Task battles always report rewards and show no drop preview.
                hasRewards = true;
                dropBonuses = null;
            }
            return hasRewards;
        }

        /// <summary>
        /// 组队邀请弹窗-接受邀请
        /// </summary>
        public static void InviteReplyUI_Accept(DataRoomInvite inviteInfo)
        {
            // A null invite is ignored. Each listed type uses its own RoomMan entry call with the
            // pack id. Any other type, ActivityThree included, goes to CommitDuplicateRoomEnter
            // with only the room id and type.
            if(inviteInfo != null)
            {
                if(inviteInfo.roomType == RoomType.Duplicate)
                {
                    Bean<RoomMan>.Instance.TryRoomEnter_TeamDungeon(inviteInfo.roomId, inviteInfo.roomType, inviteInfo.packDungeonId);
                }
                else if(inviteInfo.roomType == RoomType.RandomDungeon)
                {
                    Bean<RoomMan>.Instance.TryRoomEnter_RandomDungeon(inviteInfo.roomId, inviteInfo.roomType, inviteInfo.packDungeonId);
                }
                else if (inviteInfo.roomType == RoomType.ItemMultiBattle)
                {
                    Bean<RoomMan>.Instance.TryRoomEnter_ItemMultiDungeon(inviteInfo.roomId, inviteInfo.roomType, inviteInfo.packDungeonId);
                }
                else if (inviteInfo.roomType == RoomType.TaskMultiBattle)
                {
                    Bean<RoomMan>.Instance.TryRoomEnter_TaskMultiDungeon(inviteInfo.roomId, inviteInfo.roomType, inviteInfo.packDungeonId);
                }
                else
                {
                    Bean<RoomMan>.Instance.CommitDuplicateRoomEnter(inviteInfo.roomId, inviteInfo.roomType);
                }
            }
        }

        /// <summary>
        /// Only random dungeons get this line. The locale key ends with the element type as an
        /// integer, for example element 3 gives "ui.loop.monster.room.invite.extra.one.3". Every
        /// other room type, or a missing config, gives an empty string.
        /// </summary>
        public static string InviteReplyUI_FormatExtraOne(DataRoomInvite inviteInfo)
        {
            string extraOne = "";
            if (inviteInfo.roomType == RoomType.RandomDungeon)
            {
                ConfTeamRandomDungeon confRandomDungeon = Config.Get<ConfTeamRandomDungeon>(inviteInfo.packDungeonId);
                if (confRandomDungeon != null)
                {
                    extraOne = Locale.L("ui.loop.monster.room.invite.extra.one." + (int)confRandomDungeon.element_type);
                }
            }
            return extraOne;
        }

        public static string InviteReplyUI_FormatExtraTwo(DataRoomInvite inviteInfo)
        {
            string extraTwo = "";
            if (inviteInfo.roomType == RoomType.RandomDungeon)
            {
                // Only random dungeons get this line. The first Lua result goes through
                // Convert.ToString into the today-task text. No result leaves it empty.
                var luaCallResults = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TeamRandomDungeonMan", "GetMissionLocale");
                if (luaCallResults != null && luaCallResults.Length > 0)
                {
                    extraTwo = Locale.L("ui_room_invite_reply_today_task", Convert.ToString(luaCallResults[0]));
                }
            }
            return extraTwo;
        }
    }
}
