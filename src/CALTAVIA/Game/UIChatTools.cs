/*
 * Static helpers for the chat UI. It picks the voice-message marker string and its button size
 * from the channel, the voice length and whether the view is the main town. It shows localized
 * error messages for failed chat checks and checks for the main city with an error message when
 * not in it. It builds display strings for player names (with hyperlink, gender template and a
 * server tag), for channel names and colors, and for public and private messages. It also adds and
 * removes the "@@" prefix used on team chat messages.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// UI聊天一些通用工具方法
    /// </summary>
    public static class UIChatTools
    {
        /// <summary>
        /// 语音播发服务器对应的定位符
        /// </summary>
        public const string PrivateChatVoiceSymbol1Key = "#U1";
        /// <summary>
        /// Private voice markers go in three steps by voice length; see GetChatVoiceKey.
        /// </summary>
        public const string PrivateChatVoiceSymbol2Key = "#U2";
        public const string PrivateChatVoiceSymbol3Key = "#U3";
        /// <summary>
        /// 按键宽度 vs #U
        /// </summary>
        public const int PrivateChatVoiceSymbol1KeyWidth = 120;
        /// <summary>
        /// Each private width belongs to the marker with the same number: #U1 is 120, #U2 is 140
        /// and #U3 is 160.
        /// </summary>
        public const int PrivateChatVoiceSymbol2KeyWidth = 140;
        public const int PrivateChatVoiceSymbol3KeyWidth = 160;
        public const int PrivateChatVoiceSymbolKeyHeight = 26;
        /// <summary>
        /// Public heights: 36 outside the main town and 24 inside it; see GetChatVoiceHeight.
        /// </summary>
        public const int PublicChatVoiceSymbolKeyHeight1 = 36;
        public const int PublicChatVoiceSymbolKeyHeight2 = 24;
        /// <summary>
        /// 按键宽度 vs #R
        /// </summary>
        public const int PublicChatVoiceSymbol1KeyWidth = 160;
        /// <summary>
        /// #R1 is 160 wide (used outside the main town) and #R2 is 120 wide (used inside it).
        /// </summary>
        public const int PublicChatVoiceSymbol2KeyWidth = 120;
        public const string PublicChatVoiceSymbol1Key = "#R1";
        public const string PublicChatVoiceSymbol2Key = "#R2";
        /// <summary>
        /// 显示玩家信息
        /// </summary>
        public const string ShowPlayerInfoHyperlink = "PU";
        /// <summary>
        /// 当前是否在主城
        /// </summary>
        public static bool IsInMainCity
        {
            // Reading this property has a side effect: when not in the main city it shows a system
            // error message each time.
            get
            {
                bool ret = Singleton<Game>.Instance.IsInMainCity();
                if(!ret)
                {
                    string i_can_not_do_it_info = Locale.L("ui_chat_click_link_error_in_battle");
                    UIUtils.ShowSystemErrorMessage(i_can_not_do_it_info);
                }
                return ret;
            }
        }
        /// <summary>
        /// 获取聊天键值
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isInMainTown"></param>
        /// <returns></returns>
        public static string GetChatVoiceKey(BaseChatItemData data,bool isInMainTown = false)
        {
            // Private voice messages under 10 s get #U1, 10 s to under 20 s get #U2, and 20 s or
            // more get #U3; a 15 s message gets #U2. Public messages get #R2 in the main town and
            // #R1 elsewhere.
            if(data.chatChannel == ChatChannel.PRIVATE)
            {
                if(data.chatLengthSeconds < 10)
                {
                    return PrivateChatVoiceSymbol1Key;
                }
                else if(data.chatLengthSeconds < 20)
                {
                    return PrivateChatVoiceSymbol2Key;
                }
                else
                {
                    return PrivateChatVoiceSymbol3Key;
                }
            }
            else
            {
                if(isInMainTown)
                {
                    return PublicChatVoiceSymbol2Key;
                }
                else
                {
                    return PublicChatVoiceSymbol1Key;
                }
            }
        }
        /// <summary>
        /// 获取聊天宽度
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isInMainTown"></param>
        /// <returns></returns>
        public static int GetChatVoiceWidth(BaseChatItemData data,bool isInMainTown = false)
        {
            // Uses the same branches as GetChatVoiceKey, so the width matches the marker chosen
            // there; both methods must be changed together.
            if(data.chatChannel == ChatChannel.PRIVATE)
            {
                if(data.chatLengthSeconds < 10)
                {
                    return PrivateChatVoiceSymbol1KeyWidth;
                }
                else if(data.chatLengthSeconds < 20)
                {
                    return PrivateChatVoiceSymbol2KeyWidth;
                }
                else
                {
                    return PrivateChatVoiceSymbol3KeyWidth;
                }
            }
            else
            {
                if(isInMainTown)
                {
                    return PublicChatVoiceSymbol2KeyWidth;
                }
                else
                {
                    return PublicChatVoiceSymbol1KeyWidth;
                }
            }
        }
        /// <summary>
        /// 获取聊天高度
        /// </summary>
        /// <param name="data"></param>
        /// <param name="inMainTown"></param>
        /// <returns></returns>
        public static int GetChatVoiceHeight(BaseChatItemData data,bool inMainTown = false)
        {
            // Private markers always have height 26, whatever the voice length.
            if(data.chatChannel == ChatChannel.PRIVATE)
            {
                return PrivateChatVoiceSymbolKeyHeight;
            }
            else
            {
                if(inMainTown)
                {
                    return PublicChatVoiceSymbolKeyHeight2;
                }
                else 
                {
                    return PublicChatVoiceSymbolKeyHeight1;
                }
            }
        }
        /// <summary>
        /// 显示聊天错误提示
        /// </summary>
        /// <param name="res"></param>
        /// <param name="channel"></param>
        public static void ShowChatFailedError(EChatCheckRes res, ChatChannel channel)
        {
            switch (res)
            {
            case EChatCheckRes.CdFailed:
                // A remaining cooldown of long.MaxValue chooses the no-cooldown message; any other
                // value is put into the message.
                long remianCdTime = Bean<ChatMan>.Instance.GetChannelRemainCdTime(channel);
                if(remianCdTime == long.MaxValue)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_failed_no_cool_down_time", GetChannelName(channel)));
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_failed_in_cool_down_time", GetChannelName(channel),remianCdTime));
                }
                break;
            case EChatCheckRes.ContexIsEmpety:
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_contex_null"));
                break;
            case EChatCheckRes.ContexTooManyFailed:
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_contex_too_long"));
                break;
            case EChatCheckRes.CostNotEnoughFailed:
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_energy_not_enough"));
                break;
            case EChatCheckRes.SendLevelNotEnoughFailed:
                var chatConf = Bean<ChatMan>.Instance.GetChatChannelConf(channel);
                // Without a channel config there is no level to show, so only a warning is logged
                // and no message appears.
                if(chatConf == null)
                {
                    LogMan.Warning("ShowChatFailedError called but channel {0} is invalid EChatCheckRes res is {1}",channel,res);
                    return;
                }
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_failed_send_level_too_low",GetChannelName(channel),chatConf.can_send_level));
                break;
            case EChatCheckRes.CannotDoVocieChatInThisChannel:
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_voice_failed_cannot_do_voice_chat_in_this_channel",GetChannelName(channel)));
                break;
            case EChatCheckRes.NotInGuild:
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_failed_not_in_guild"));
                break;
            case EChatCheckRes.NotInTeam:
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_failed_not_in_team"));
                break;
            // CanChat is a success result, so no message is shown.
            case EChatCheckRes.CanChat:
                break;
            default:
                // Any result value without a case goes to LogMan.Crash.
                LogMan.Crash("unexpect EChatCheckRes type {0}",res);
                break;
            }
        }
        /// <summary>
        /// 获取vip显示符
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetVipEmotion(BaseChatItemData data)
        {
            // The hyperlink data is disposed when the using block ends, after the string is built.
            // The player-name template is reused with an empty name and the VIP symbols in the
            // third slot.
            using(var hyperlinkData = data.GetHyperlinkData())
            {
                return Locale.L("ui_chat_public_chat_player_name",
                    VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.ShowPlayerInfo,hyperlinkData)
                    ,string.Empty
                    ,Bean<VIPMan>.Instance.GetChatNameVipSymbolSequence(data.vipLevel));
            }
        }
        /// <summary>
        /// 获取格式化的玩家名字
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetFormattedPlayerName(BaseChatItemData data)
        {
            string nameFormat = string.Empty;
            // The gender picks the name template; genders without a case use the neutral one.
            switch (data.ChatGender)
            {
            case Gender.GENDERTYPE_NONE:
                nameFormat = "ui_chat_public_chat_player_name";
                break;
            case Gender.GENDERTYPE_MALE:
                nameFormat = "ui_chat_public_chat_player_name_male";
                break;
            case Gender.GENDERTYPE_FEMALE:
                nameFormat = "ui_chat_public_chat_player_name_female";
                break;
            default:
                nameFormat = "ui_chat_public_chat_player_name";
                break;
            }
            using(var hyperlinkData = data.GetHyperlinkData())
            {
                // The server tag is empty only for a same-server player outside the CROSS and
                // CONSCRIPT channels. In those two channels, or for another server, the short
                // cross-server name is added in parentheses.
                string serverName = (data.playerId.IsSameServer && data.chatChannel != ChatChannel.CROSS &&
                                     data.chatChannel != ChatChannel.CONSCRIPT)
                    ? string.Empty
                    : $"({Bean<EnterMan>.Instance.GetSimpleCrossServerName(data.playerId.serverId)})";
                string result= Locale.L(nameFormat,
                    VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.ShowPlayerInfo,hyperlinkData)
                    ,data.rolename
                    ,serverName);
                return result;
            }
        }
        /// <summary>
        /// 获取格式化的频道名字
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static string GetFormattedChannelName(ChatChannel channel)
        {
            // Produces "[color][name][-]" from the localized channel color and name.
            return string.Format("[{0}][{1}][-]",GetChannelNameColor(channel),GetChannelName(channel));
        }
        /// <summary>
        /// 创建公开的显示语句
        /// </summary>
        /// <param name="data"></param>
        /// <param name="inMainTown"></param>
        /// <returns></returns>
        public static string CreatePublicShowText(BaseChatItemData data,bool inMainTown = false)
        {
            if(data == null){return string.Empty;}
            string chatContex = data.LocaledText;
            string playerNameExpression = GetFormattedPlayerName(data);
            switch (data.DataType)
            {
            case EChatDataType.Normal:
                // Only Normal messages with a voice url get a voice marker before their text.
                if(!string.IsNullOrEmpty(data.url))
                {
                    chatContex = string.Format("{0}{1}",GetChatVoiceKey(data,inMainTown),data.LocaledText);
                }
                break;
            default:
                break;
            }
            bool isNomarmal = data.DataType == EChatDataType.Normal;
            // Outside the main town a Normal message is returned without a channel or player
            // prefix. Non-Normal messages are always wrapped, but with an empty player name.
            if(inMainTown || !isNomarmal)
            {
                chatContex = Locale.L("ui_chat_public_chat_item_format",
                    GetFormattedChannelName(data.chatChannel),isNomarmal?playerNameExpression:string.Empty,chatContex);
            }
            return chatContex;
            
        }
        /// <summary>
        /// 创建公开显示，不包含聊天内容
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string CreatePublicShowTextWithoutContext(BaseChatItemData data)
        {
            if(data == null){return string.Empty;}
            string playerNameExpression = GetFormattedPlayerName(data);
            // Uses the channel tag, the player name and a colon, with nothing after it.
            return string.Format("{0}{1}:{2}",GetFormattedChannelName(data.chatChannel),playerNameExpression,string.Empty);
        }
        /// <summary>
        /// 创建私人显示
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string CreatePrivateShowText(BaseChatItemData data)
        {
            if(data == null){return string.Empty;}
            string chatContex = data.LocaledText;
            if(!string.IsNullOrEmpty(data.url))
            {
                // No main-town flag is passed, so a non-private message here gets #R1.
                chatContex = string.Format("{0}{1}",GetChatVoiceKey(data),data.LocaledText);
            }
            return chatContex;
        }
        /// <summary>
        /// 和某人私聊
        /// </summary>
        /// <param name="data"></param>
        public static void DoPrivateChatToSomeone(DataRemotePlayer data)
        {
            Bean<ChatMan>.Instance.ChatToSomeone(data);
            // Sets the chat target first, then opens the private chat main window.
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CALTAVIA.Unity.CmdEmpty(CmdID.CmdChatPrivateMain));
        }
        /// <summary>
        /// 获取频道名字颜色
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetChannelNameColor (ChatChannel type)
        {
            // Channels without a case, such as PRIVATE, TOTAL and CONSCRIPT, use the
            // current-channel color.
            string name = null;
            switch (type)
            {
            case ChatChannel.CURRENT:
                name = "ui_chat_channel_current_color";
                break;
            case ChatChannel.WORLD:
                name = "ui_chat_channel_world_color";
                break;
            case ChatChannel.SYSTEM:
                name = "ui_chat_channel_system_color";
                break;
            case ChatChannel.GUILD:
                name = "ui_chat_channel_guild_color";
                break;
            case ChatChannel.TEAM:
                name = "ui_chat_channel_team_color";
                break;
            case ChatChannel.CROSS:
                name = "ui_chat_channel_cross_color";
                break;
            case ChatChannel.WEDDING:
                name = "ui_chat_channel_wedding_color";
                break;
            default:
                name = "ui_chat_channel_current_color";
                break;
            } 
            return Locale.L(name);
        }
        /// <summary>
        /// 获取名字
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetChannelName(ChatChannel type)
        {
            // Channels without a case use the total-channel name.
            string name = null;
            switch (type)
            {
            case ChatChannel.CURRENT:
                name = "ui_chat_channel_current";
                break;
            case ChatChannel.WORLD:
                name = "ui_chat_channel_world";
                break;
            case ChatChannel.SYSTEM:
                name = "ui_chat_channel_system";
                break;
            case ChatChannel.GUILD:
                name = "ui_chat_channel_guild";
                break;
            case ChatChannel.TEAM:
                name = "ui_chat_channel_team";
                break;
            case ChatChannel.PRIVATE:
                name = "ui_chat_channel_private";
                break;
            case ChatChannel.TOTAL:
                name = "ui_chat_channel_total";
                break;
            case ChatChannel.CONSCRIPT:
                name = "ui_chat_channel_conscript";
                break;
            case ChatChannel.CROSS:
                name = "ui_chat_channel_cross";
                break;
            case ChatChannel.WEDDING:
                name = "ui_chat_channel_wedding";
                break;
            default:
                name = "ui_chat_channel_total";
                break;
            } 
            return Locale.L(name);
        }
        /// <summary>
        /// 世界频道发言检测
        /// </summary>
        /// <returns></returns>
        public static bool ShowShopIfNoChatEnergy(ChatChannel channel,bool is_word)
        {
            // Returns true when there is not enough chat energy, and in that case also calls
            // ShopTool.AddChatEnergy.
            bool ret = !Bean<ChatMan>.Instance.CheckChatEnergy(channel, is_word);
            if (ret)
            {
                ShopTool.AddChatEnergy(true);
            }
            return ret;
        }
        /// <summary>
        /// 格式化组队聊天内容
        /// </summary>
        /// <param name="clientMsg">要发送的消息</param>
        /// <param name="srcFlag">来源标记</param>
        /// <returns></returns>
        public static string FormatTeamChatMessage(string clientMsg, string srcFlag)
        {
            //@@A:表示表情消息
            //限制字数应该是针对原始发送的信息
            return string.Format("@@{0}{1}", srcFlag, clientMsg);
        }
        /// <summary>
        /// 过滤消息，提取附带的表情信息
        /// </summary>
        /// <param name="serverMsg"></param>
        /// <returns></returns>
        public static string LogAndExtractTeamChatMessage(string serverMsg)
        {
            // Every team message is logged, including null or empty ones.
            LogMan.Log("Show Team Chat Emotion -- serverMsg:" + serverMsg);
            string showMsg = serverMsg;
            if (!string.IsNullOrEmpty(serverMsg))
            {
                int messageLength = serverMsg.Length;
                if (messageLength > 2)
                {
                    //判断该消息是否为新的@@表情信息部分
                    string emotionStr = serverMsg.Substring(0, 2);
                    if (emotionStr == "@@")
                    {
                        // Removes "@@" and one flag character: "@@Ahello" becomes "hello". A
                        // message of exactly "@@A" is returned unchanged. This reverses
                        // FormatTeamChatMessage only when the flag is a single character.
                        if (messageLength > 3)
                        {
                            showMsg = serverMsg.Substring(3, serverMsg.Length - 3);
                        }
                    }
                }
            }
            return showMsg;
        }
    }
}
