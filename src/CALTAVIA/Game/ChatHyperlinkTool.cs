/*
 * Connects chat hyperlink types to click handlers and registers or removes them through
 * VirtualUIMan. Each handler gets the link's payload string, usually splits it with
 * VirtualUIMan.SplitData, validates the fields and then opens a window, sends an enter request or
 * calls Lua. CanClickMessage is a separate gate that reports, with an on-screen message, whether
 * links may be followed in the current game state.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class ChatHyperlinkTool
    {
        // 添加超链接的点击事件
        public static void AddClickEvent(ELabelHyperlinkType type)
        {
            // Add and remove share TemplateClickEvent, so a type with no handler only logs a
            // warning and is never registered with a null callback.
            TemplateClickEvent(VirtualUIMan.AddLabelHyperlinkClickListener, type);
        }
        // 移除超链接的点击事件
        public static void RemoveClickEvent(ELabelHyperlinkType type)
        {
            TemplateClickEvent(VirtualUIMan.RemoveChatHyperlinkClickListener, type);
        }

        // 更新超链接的点击事件方法模板
        private static void TemplateClickEvent(Action<ELabelHyperlinkType, Action<string>> action, ELabelHyperlinkType type)
        {
            var click_event = GetClickEvent(type);
            if (click_event != null)
            {
                action(type, click_event);
            }
            else
            {
                LogMan.Warning("type = " + type.ToString() + "，找不到对应的点击事件");
            }
        }
        // 获取 Label 超链接点击回调
        private static Action<string> GetClickEvent(ELabelHyperlinkType type)
        {
            // None, FactionRecruitPublic, FactionInvitePrivate, Max and unlisted values fall
            // through to null.
            switch (type)
            {
                case ELabelHyperlinkType.None:
                    break;
                case ELabelHyperlinkType.ShowPlayerInfo:
                    return OnClickPlayerName;
                case ELabelHyperlinkType.FactionRecruitPublic:
                    break;
                case ELabelHyperlinkType.FactionInvitePrivate:
                    break;
                case ELabelHyperlinkType.ShowHeroInfo:
                    return OnClickHeroName;
                case ELabelHyperlinkType.ShowItemInfo:
                    return OnClickItemInfo;
                case ELabelHyperlinkType.RoomConvene:
                    return OnClickRoomConvene;
                case ELabelHyperlinkType.FactionGambling:
                    return OnClickFactionGambling;
                case ELabelHyperlinkType.FactionRestaurant:
                    return OnClickFactionRestaurant;
                case ELabelHyperlinkType.WeddingSummon:
                    return OnClickWeddingSummon;
                case ELabelHyperlinkType.Max:
                    break;
                default:
                    break;
            }
            return null;
        }

        // 检查在聊天频道可否点击超链接
        public static bool CanClickMessage()
        {
            // 只在主城才能点击超链接
            bool enable = Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.MainCity;
            // The state check comes first, so outside the main city the room message is never
            // shown. In the main city, a roomID above 0 still blocks the click with a different
            // message.
            if (!enable)
            {
                string tips = Locale.L("ui_chat_click_link_error_in_battle");
                UIUtils.ShowSystemErrorMessage(tips);
            }
            else if (Singleton<DataRun>.Instance.roomData.roomID > 0)
            {
                enable = false;
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.team.dungeon.room.leave.no.ok"));
            }
            return enable;
        }

        // 点击玩家名字
        private static void OnClickPlayerName(string value)
        {
            var args = VirtualUIMan.SplitData(value);
            if (args == null || args.Length == 0)
                return;

            long atRoleId = 0;
            // A payload "123" gives role 123 on server 0, and "123_5" gives role 123 on server 5.
            // Any further fields are ignored.
            if (!long.TryParse(args[0], out atRoleId))
            {
                LogMan.Error("OnClickPlayerName: value = {0}，解析不能，这里只需要 roleid 或 roleid_serverid 的字符串就行了，请查看是否乱入了其他东西，ps：请找生成该字符串的人，与聊天无关", value);
                return;
            }
            int atServerId = 0;
            if (args.Length >= 2)
            {
                if (!int.TryParse(args[1], out atServerId))
                {
                    LogMan.Error("OnClickPlayerName: value = {0}，解析不能，这里只需要 roleid 或 roleid_serverid 的字符串就行了，请查看是否乱入了其他东西，ps：请找生成该字符串的人，与聊天无关", value);
                    return;
                }
            }
            // A missing or explicit 0 server id falls back to the current server.
            if (atServerId == 0)
                atServerId = Bean<ServerMan>.Instance.GetCurrentServerId();

            PlayerId playerId = new PlayerId(atRoleId, atServerId);

            RemotePlayerTool.ShowInfo(playerId, CmdID.CmdSimplePlayerInfo);
        }
        // 点击了物品
        private static void OnClickItemInfo(string value)
        {
            int item_id = 0;
            // The raw payload is parsed without SplitData. Both a non-numeric id and an id with no
            // config entry end with the same warning.
            if (!int.TryParse(value, out item_id))
            {
                LogMan.Warning("点击了物品，想要打开物品界面，但是物品的id却不对" + value);
                return;
            }
            var conf_item = Config.Get<ConfItem>(item_id);
            if (conf_item == null)
            {
                LogMan.Warning("点击了物品，想要打开物品界面，但是物品的id却不对" + value);
                return;
            }

            ItemTool.OpenItemInfoOnly(conf_item);
        }

        // 点击了英雄
        private static void OnClickHeroName(string value)
        {
            int heroID = 0;
            if (!int.TryParse(value, out heroID))
            {
                LogMan.Warning("点击了英雄，想要打开英雄界面，但是英雄的id却不对" + value);
                return;
            }
            // Like items, the hero id must parse and also exist in config before the dialog opens.
            var cong_hero = Config.Get<ConfHero>(heroID);
            if (cong_hero == null)
            {
                LogMan.Warning("点击了英雄，想要打开英雄界面，但是英雄的id却不对" + value);
                return;
            }

            HeroTool.OpenHeroInfoDialog(cong_hero.id);
        }

        // 点击了一键召唤婚礼参与人
        private static void OnClickWeddingSummon(string url)
        {
            // Game state is checked before the payload, so in a wedding scene or outside the main
            // city the error shows even for an empty link.
            if (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.Wedding)
            {
                //婚礼正在进行 中 
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.wedding.scene.summon.error.1"));
                return;
            }
            else if (Singleton<Game>.Instance.GetFSMState() != GameFSMStateType.MainCity)
            {
                //非主城
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.wedding.scene.summon.error.2"));
                return;
            }

            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            var datas = VirtualUIMan.SplitData(url);
            // The payload must split into exactly one field, a positive ceremony id, before the
            // Lua call is made.
            if(datas.Length != 1)
            {
                return;
            }
            int ceremonyId = 0;
            if(!int.TryParse(datas[0],out ceremonyId))
            {
                return;
            }
            if (ceremonyId > 0)
            {
                Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.WeddingMan", "CommitWeddingCeremonyEnter", ceremonyId);
            }
            
        }

        // 点击了房间邀请
        private static void OnClickRoomConvene(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;
            var datas = VirtualUIMan.SplitData(url);

            // Ten fields: room id, room type, inviter career, face, hair, hair colour, main hero,
            // name, fight power, dungeon id. ActivityThree needs two more, activity id and
            // hardness.
            if (datas.Length != 10 && datas.Length != 12)
                return;

            DataRoomInvite r = new DataRoomInvite(); 
            if (!long.TryParse(datas[0],out r.roomId))
                return;

            // Enum.Parse accepts a name or a number and throws on an unknown value. The int fields
            // instead return quietly on bad input.
            r.roomType = (RoomType)System.Enum.Parse(typeof(RoomType), datas[1]);
            if (!int.TryParse(datas[2],out r.inviterCareerId))
                return;

            if (!int.TryParse(datas[3],out r.inviterFaceId))
                return;

            if (!int.TryParse(datas[4],out r.inviterHairId))
                return;

            if (!int.TryParse(datas[5],out r.inviterHairColor))
                return;

            if (!int.TryParse(datas[6],out r.inviterMainHeroId))
                return;

            r.inviterName = datas[7];
         
            if (!long.TryParse(datas[8],out r.inviterFightPower))
                return;

            int packDungeonId = 0;
            if (!int.TryParse(datas[9],out packDungeonId))
                return;
            // Field 9 is the pack dungeon id for the four dungeon room types and the activity
            // entry id for ActivityThree; other types ignore it.
            if(r.roomType == RoomType.Duplicate || r.roomType == RoomType.RandomDungeon|| r.roomType ==RoomType.ItemMultiBattle || r.roomType == RoomType.TaskMultiBattle)
            {
                r.packDungeonId = packDungeonId;
            }
            else if (r.roomType == RoomType.ActivityThree)
            {
                r.id = packDungeonId;
                if (datas.Length != 12)
                    return;
                if (!int.TryParse(datas[10], out r.activityId))
                    return;
                if (!int.TryParse(datas[11], out r.hardness))
                    return;
            }
            // A full bag stops the join before any enter request, and its message takes priority
            // over any room issue.
            if (ItemTool.CheckPackageIsFull(false))
            {
                //优先提示背包的问题
                UIUtils.ShowSystemNormalMessage(Locale.L("common_bag_full"));
                return;
            }

            // The four dungeon types store the awaited config id before trying to enter.
            // ActivityThree clears it to 0, and the remaining listed types do nothing.
            switch (r.roomType)
            {
                case RoomType.Duplicate:
                    Bean<RoomMan>.Instance.waitDuplicateConfigID = r.packDungeonId;
                    Bean<RoomMan>.Instance.TryRoomEnter_TeamDungeon(r.roomId, r.roomType, r.packDungeonId);
                    break;
                case RoomType.RandomDungeon:
                    Bean<RoomMan>.Instance.waitDuplicateConfigID = r.packDungeonId;
                    Bean<RoomMan>.Instance.TryRoomEnter_RandomDungeon(r.roomId, r.roomType, r.packDungeonId);
                    break;
                case RoomType.ItemMultiBattle:
                    Bean<RoomMan>.Instance.waitDuplicateConfigID = r.packDungeonId;
                    Bean<RoomMan>.Instance.TryRoomEnter_ItemMultiDungeon(r.roomId, r.roomType, r.packDungeonId);
                    break;
                case RoomType.TaskMultiBattle:
                    Bean<RoomMan>.Instance.waitDuplicateConfigID = r.packDungeonId;
                    Bean<RoomMan>.Instance.TryRoomEnter_TaskMultiDungeon(r.roomId, r.roomType, r.packDungeonId);
                    break;
                case RoomType.ActivityThree:
                    Bean<RoomMan>.Instance.waitDuplicateConfigID = 0;
                    Bean<RoomMan>.Instance.CommitDuplicateRoomEnter(r.roomId, RoomType.ActivityThree);
                    break;
                case RoomType.CrystalTransport:
                    Bean<RoomMan>.Instance.CommitCrystalTransportRoomEnter(r.roomId, r.packDungeonId);
                    break;
                case RoomType.FortuneDungeon:
                    break;
                case RoomType.BossFight:
                    break;
                case RoomType.ActivityTwo:
                    break;
                case RoomType.HardDungeonThree:
                    break;
                default:
                    break;
            }
        }
        // 点击了公会餐厅
        private static void OnClickFactionRestaurant(string url)
        {
            var datas = VirtualUIMan.SplitData(url);
            long key;
            // The first field is the restaurant key; the window opens only when
            // FactionRestaurantMan allows navigating to that key.
            if (!long.TryParse(datas[0], out key))
                return;
            bool show = Bean<FactionRestaurantMan>.Instance.CanNavigateToRestaurant(key);
            if (show)
            {
                UIMan.Instance.NavigateShow(new GUIFactionFacilityRestaurant.Cmd(), null, true);
            }
        }

        // 点击了公会红包
        private static void OnClickFactionGambling(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;

            var datas = VirtualUIMan.SplitData(url);
            long gamblingId;
            if (!long.TryParse(datas[0], out gamblingId))
                return;
            //1发送红包
            //2获得红包
            //3增幅红包
            var type = (FactionGamblingBroadcast)Enum.Parse(typeof(FactionGamblingBroadcast), datas[1]);
            switch (type)
            {
                case FactionGamblingBroadcast.SendPacket:
                    // 点击了抢 数据保留
                    UIMan.Instance.NavigateShow(new GUIFactionGambling.Cmd(gamblingId));
                    break;
                case FactionGamblingBroadcast.GetJackpot:
                case FactionGamblingBroadcast.GamblingIncrement:
                    UIMan.Instance.NavigateShow(new GUIFactionGambling.Cmd(0));
                    break;
                default:
                    break;
            }
        }
    }
}
