/*
 * Sits between the UI, the network tasks and the stored chat data. Sends go out as tasks on the
 * TaskLayer. Cooldowns, costs, stored conversations and history change only when such a task
 * finishes accepted. Server pushes arrive through the background task events subscribed in OnInit.
 * Incoming messages pass a blacklist filter, go into DataChatRun, and every change is announced
 * through the FFAction fields. Channel rules come from each channel's ConfChatMain row, the
 * cooldown clocks live only in this instance, and each private conversation is saved to disk after
 * a message is added to it.
 */
using System.Collections.Generic;
using System.IO;
using CALTAVIA.Net;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// Chat: public channels and private conversations kept in DataRun.chatDatas, sending through
    /// TaskPublicChat/TaskPrivateChat, the chat pushed by the server (BGTaskPublicChat,
    /// BGTaskPrivateChat, offline messages), per-channel send rules (ConfChatMain: level, cooldown,
    /// energy cost), fast chat sentences, the own chat history and the recent contacts.
    /// Private conversations and voice files are kept on disk under the chat_record save folder.
    /// </summary>
    public class ChatMan : Bean<ChatMan>
    {
        /// <summary>
        /// Team messages starting with this mark carry an emoticon (UIChatTools.FormatTeamChatMessage).
        /// </summary>
        private const string TeamEmotionMark = "@@";

        public FFAction<BaseChatItemData> OnReceiveVoiceChatData;
        /// <summary>
        /// Raised in place of adding a team message whose localized text starts with
        /// TeamEmotionMark. Such messages never reach the channel list or a bubble.
        /// </summary>
        public FFAction<BaseChatItemData> OnRecvTeamChatEmotionMessage;
        /// <summary>
        /// Raised by ShowBubble with the sender, the localized text and the channel's bubble frame
        /// sprite name. This happens only for normal messages in channels whose config enables
        /// bubbles.
        /// </summary>
        public FFAction<PlayerId, string, string> OnShowChatBubble;
        /// <summary>
        /// A public message (or notice) was added to its channel.
        /// </summary>
        public FFAction<BaseChatItemData> OnPublicChatDataChanged;
        /// <summary>
        /// Raised when a new private sender becomes a contact, when ChatToSomeone reports a change,
        /// and after a non-null server contact sync.
        /// </summary>
        public FFAction OnRecentContactsChanged;
        /// <summary>
        /// (contact the conversation belongs to, sender of the new message)
        /// </summary>
        public FFAction<PlayerId, PlayerId> OnPrivateChatDataChanged;
        /// <summary>
        /// Raised when the unread private count grows or is reset from non-zero to zero.
        /// </summary>
        public FFAction OnPrivateNewMessagePromptStateChanged;
        public FFAction OnFastChatDataChanged;
        public FFAction OnMyChatHistoryDataChanged;

        /// <summary>
        /// Time of the last accepted word message per channel, read from TimeMan.Now and compared
        /// against configured cooldown seconds. Private sends are stored under ChatChannel.PRIVATE.
        /// The clock is kept in memory only.
        /// </summary>
        private readonly Dictionary<ChatChannel, long> lastSendTime = new Dictionary<ChatChannel, long>();
        /// <summary>
        /// Same clock for voice messages. It is checked against voice_chat_cd_seconds by
        /// CheckVoiceChatLegal.
        /// </summary>
        private readonly Dictionary<ChatChannel, long> lastVoiceSendTime = new Dictionary<ChatChannel, long>();
        /// <summary>
        /// Unread private messages. ReceivePrivateChat adds one per stored message, and
        /// ClearNewPrivateMessage resets it.
        /// </summary>
        private int newPrivateMessageCount;

        /// <summary>
        /// Initialises the shared chat data the first time it is read, taking a null preview list
        /// to mean InitData has not run. The instance members go through here. The static file
        /// helpers and SaveConversation read DataRun.chatDatas directly.
        /// </summary>
        private DataChatRun ChatData
        {
            get
            {
                DataChatRun data = Singleton<DataRun>.Instance.chatDatas;
                if (data.chatDataPreviewData == null) data.InitData();
                return data;
            }
        }

        /// <summary>
        /// Without these subscriptions, pushed public and private chat never reaches the data or
        /// the UI.
        /// </summary>
        public override void OnInit()
        {
            BackgroundSingletonTask<BGTaskPublicChat>.Instance.OnReceivedPublicChatEvent += OnReceivedPublicChat;
            BackgroundSingletonTask<BGTaskPrivateChat>.Instance.OnReceivedPrivateChatEvent += OnReceivedPrivateChat;
        }

        #region files

        /// <summary>
        /// The folder of the public chat files, or of the private chat with playerId, under the
        /// chat_record save folder; created when asked.
        /// </summary>
        public static string GetChatFileFolder(bool isPublic, bool createIfMissing, PlayerId playerId)
        {
            // Public files share one folder. Each private contact gets a subfolder named by
            // ToSimpleString, the same name ClearDiscardRecord matches against. playerId is
            // ignored when isPublic is true.
            string root = GameSaveLoader.GetRootPathAtLocal(GameSaveType.ChatRecord);
            string folder = isPublic ? Path.Combine(root, "public") : Path.Combine(Path.Combine(root, "private"), playerId.ToSimpleString());
            if (createIfMissing && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Removes what is kept on disk for the item (its voice file).
        /// </summary>
        public static void DeleteChatItem(BaseChatItemData item)
        {
            // Null items are ignored. IsFileExisted is cleared even when the item had no saved
            // path.
            if (item == null) return;
            string path = item.SavedFilePath;
            if (!string.IsNullOrEmpty(path))
                FileUtils.RemoveFileIfExists(path);
            item.IsFileExisted = false;
        }

        /// <summary>
        /// Removes the whole record (conversation and voice files) of the private chat with playerId.
        /// </summary>
        public static void ClearPrivateChatRecord(PlayerId playerId)
        {
            // createIfMissing is false, so clearing a contact that has no record creates no
            // folder. The delete is recursive.
            string folder = GetChatFileFolder(false, false, playerId);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// Removes the private chat records of players no longer among the recent contacts.
        /// </summary>
        public static void ClearDiscardRecord()
        {
            // Reads DataRun.chatDatas directly, so InitData is not triggered.
            string root = Path.Combine(GameSaveLoader.GetRootPathAtLocal(GameSaveType.ChatRecord), "private");
            if (!Directory.Exists(root)) return;

            // Collects the folder names the recent contacts would use; every private subfolder
            // outside this set is deleted. With a null or empty contacts list, all private records
            // go.
            HashSet<string> kept = new HashSet<string>();
            List<DataRemotePlayer> contacts = Singleton<DataRun>.Instance.chatDatas.recentContactsList;
            for (int i = 0; contacts != null && i < contacts.Count; ++i)
                kept.Add(contacts[i].PlayerId.ToSimpleString());

            foreach (string folder in Directory.GetDirectories(root))
            {
                if (!kept.Contains(Path.GetFileName(folder)))
                    Directory.Delete(folder, true);
            }
        }

        #endregion

        #region channel rules

        public ConfChatMain GetChatChannelConf(ChatChannel channel)
        {
            // Yields null for a channel without a config row. Each caller below handles null in
            // its own way.
            return Config.Get_E<ChatChannel, ConfChatMain>(channel, false);
        }

        public bool IsChannelSendable(ChatChannel channel)
        {
            ConfChatMain conf = GetChatChannelConf(channel);
            return conf != null && conf.is_sendable;
        }

        /// <summary>
        /// Seconds until the channel may be used again; long.MaxValue when the channel has no rules.
        /// </summary>
        public long GetChannelRemainCdTime(ChatChannel channel)
        {
            ConfChatMain conf = GetChatChannelConf(channel);
            if (conf == null) return long.MaxValue;
            return RemainCd(lastSendTime, channel, conf.chat_cd_seconds);
        }

        /// <summary>
        /// Remaining time is last send + cooldown - now, floored at zero, and a channel never sent
        /// on has none. Sent at 1000 with a 30 s cooldown, this gives 18 at 1012 and 0 from 1030
        /// on.
        /// </summary>
        private long RemainCd(Dictionary<ChatChannel, long> sent, ChatChannel channel, int cdSeconds)
        {
            long last;
            if (!sent.TryGetValue(channel, out last)) return 0;
            long remain = last + cdSeconds - Bean<TimeMan>.Instance.Now;
            return remain > 0 ? remain : 0;
        }

        public bool IsContentReachMaxChar(string content)
        {
            // Uses >=, so content exactly at the limit counts as full, while CheckChatLegal
            // rejects only content longer than the limit. Null counts as not full.
            return content != null && content.Length >= Config.chatconst.chat_contex_character_limit;
        }

        /// <summary>
        /// True when the role has the energy a word (or voice) message costs in the channel.
        /// </summary>
        public bool CheckChatEnergy(ChatChannel channel, bool is_word)
        {
            // A missing config, or a cost of zero or less, always passes. Otherwise a missing role
            // fails.
            ConfChatMain conf = GetChatChannelConf(channel);
            if (conf == null) return true;
            int cost = is_word ? conf.cost_chat_energy_value : conf.cost_chat_energy_value_voice;
            if (cost <= 0) return true;
            DataRoleRun role = Bean<RoleMan>.Instance.GetRole();
            return role != null && role.chatEnergy >= cost;
        }

        /// <summary>
        /// The order of checks decides the single reason returned: empty, then too long, then the
        /// channel checks.
        /// </summary>
        public EChatCheckRes CheckChatLegal(string content, ChatChannel channel, bool is_word = true)
        {
            if (string.IsNullOrEmpty(content))
                return EChatCheckRes.ContexIsEmpety;
            if (content.Length > Config.chatconst.chat_contex_character_limit)
                return EChatCheckRes.ContexTooManyFailed;
            return CheckChannelLegal(channel, is_word);
        }

        public EChatCheckRes CheckVoiceChatLegal(ChatChannel channel)
        {
            // Voice has its own clock and cooldown length. The shared channel checks then run with
            // is_word false, which skips the word cooldown and uses the voice energy cost.
            ConfChatMain conf = GetChatChannelConf(channel);
            if (conf == null || !conf.can_use_voice_chat)
                return EChatCheckRes.CannotDoVocieChatInThisChannel;
            if (RemainCd(lastVoiceSendTime, channel, conf.voice_chat_cd_seconds) > 0)
                return EChatCheckRes.CdFailed;
            return CheckChannelLegal(channel, false);
        }

        private EChatCheckRes CheckChannelLegal(ChatChannel channel, bool is_word)
        {
            // Checks, in order: guild membership (guild channel only), level (skipped when there
            // is no role), the word cooldown (words only), then energy.
            ConfChatMain conf = GetChatChannelConf(channel);
            if (conf == null)
                return EChatCheckRes.CdFailed;
            if (channel == ChatChannel.GUILD && !Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                return EChatCheckRes.NotInGuild;
            DataRoleRun role = Bean<RoleMan>.Instance.GetRole();
            if (role != null && role.level < conf.can_send_level)
                return EChatCheckRes.SendLevelNotEnoughFailed;
            if (is_word && GetChannelRemainCdTime(channel) > 0)
                return EChatCheckRes.CdFailed;
            if (!CheckChatEnergy(channel, is_word))
                return EChatCheckRes.CostNotEnoughFailed;
            return EChatCheckRes.CanChat;
        }

        /// <summary>
        /// Whether the chat settings let the channel's messages show (TOTAL and PRIVATE always do).
        /// </summary>
        public bool CheckIfCityPreviewReceiveThisMsg(ChatChannel channel)
        {
            // A null chat setting lets every channel through.
            if (channel == ChatChannel.TOTAL || channel == ChatChannel.PRIVATE) return true;
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            return setting == null || setting.CheckCanReceive(channel);
        }

        #endregion

        #region public chat

        public void SendPublicChat(BaseChatItemData item)
        {
            if (item == null) return;
            // A message with a url counts as voice. This picks the cooldown clock and energy cost
            // and keeps the message out of history. The flag is captured here because the callback
            // only receives the task.
            bool is_word = string.IsNullOrEmpty(item.url);
            TaskPublicChat task = new TaskPublicChat(item);
            task.OnFinish(t => OnPublicChatSent(t as TaskPublicChat, is_word));
            Bean<TaskLayer>.Instance.AddTask(task);
        }

        private void OnPublicChatSent(TaskPublicChat task, bool is_word)
        {
            // Nothing is recorded unless the task was accepted and the server result reports
            // success. The message itself is not added to any channel here.
            if (task == null || !task.IsAccpeted) return;
            TaskPublicChat.Result res = task.GetResult() as TaskPublicChat.Result;
            if (res == null || !res.success) return;

            BaseChatItemData item = task.Datas;
            (is_word ? lastSendTime : lastVoiceSendTime)[item.chatChannel] = Bean<TimeMan>.Instance.Now;
            // A cost change from the result, such as spent chat energy, is handed to ItemMan.
            if (res.chatCostChange != null)
                Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(res.chatCostChange);
            // Team emoticon messages are not typed text, so they stay out of the history.
            if (is_word && item.contentType == BaseChatItemData.ChatContentType.Common0
                && (item.msg == null || !item.msg.StartsWith(TeamEmotionMark)))
                AddMyChatHistory(item.msg);
        }

        public void AddPublicChatData(BaseChatItemData data)
        {
            // The bubble and the event follow only when DataChatRun accepts the item; a rejected
            // add leaves no trace.
            if (!ChatData.AddPublicChatData(data)) return;
            ShowBubble(data);
            if (OnPublicChatDataChanged != null) OnPublicChatDataChanged(data);
        }

        /// <summary>
        /// A notice or system line (no sender) in the channel.
        /// </summary>
        public void AddPublicChatData(ChatChannel channel, EChatDataType type, string content)
        {
            // Received and sent times are both set to now, and no sender is set. ShowBubble still
            // shows nothing unless type is Normal.
            BaseChatItemData data = new BaseChatItemData()
            {
                chatChannel = channel,
                msg = content,
                receivedTime = Bean<TimeMan>.Instance.Now,
                ChatDataSentTime = Bean<TimeMan>.Instance.Now,
            };
            data.SetDataType(type);
            AddPublicChatData(data);
        }

        public List<BaseChatItemData> GetPublicChatData(ChatChannel channel)
        {
            return ChatData.GetPublicChatItemList(channel);
        }

        /// <summary>
        /// The latest messages of all channels but team (the compact chat's feed).
        /// </summary>
        public List<BaseChatItemData> GetPreviewChatData()
        {
            // Reads the preview container that InitData creates, which the ChatData getter
            // guarantees.
            return ChatData.chatDataPreviewData.CachedList;
        }

        private void OnReceivedPublicChat(PublicChat p)
        {
            // A null conversion drops the message. The emoticon check comes before the blacklist
            // check, so emoticons from blacklisted players still reach
            // OnRecvTeamChatEmotionMessage.
            BaseChatItemData data = NetDataUtil.ToBaseChatItemData(p);
            if (data == null) return;
            if (data.chatChannel == ChatChannel.TEAM && data.LocaledText != null && data.LocaledText.StartsWith(TeamEmotionMark))
            {
                if (OnRecvTeamChatEmotionMessage != null)
                    OnRecvTeamChatEmotionMessage(data);
                return;
            }
            if (Bean<FriendMan>.Instance.IsInBlackList(data.playerId)) return;
            AddPublicChatData(data);
        }

        private void ShowBubble(BaseChatItemData data)
        {
            // Only normal messages bubble, and only when someone listens and the channel config
            // enables it.
            if (OnShowChatBubble == null || data.DataType != EChatDataType.Normal) return;
            ConfChatMain conf = GetChatChannelConf(data.chatChannel);
            if (conf == null || !conf.has_bubble) return;
            OnShowChatBubble(data.playerId, data.LocaledText, conf.bubble_frame_sprite_name);
        }

        #endregion

        #region private chat

        public void SendPrivateChat(PrivateChatItemData data)
        {
            if (data == null) return;
            // As with public sends, a url marks voice, which picks the clock and keeps the message
            // out of history.
            bool is_word = string.IsNullOrEmpty(data.url);
            TaskPrivateChat task = new TaskPrivateChat(data);
            task.OnFinish(t => OnPrivateChatSent(t as TaskPrivateChat, is_word));
            Bean<TaskLayer>.Instance.AddTask(task);
        }

        private void OnPrivateChatSent(TaskPrivateChat task, bool is_word)
        {
            // Only acceptance is checked here; no result is read.
            if (task == null || !task.IsAccpeted) return;
            PrivateChatItemData data = task.chatData;
            (is_word ? lastSendTime : lastVoiceSendTime)[ChatChannel.PRIVATE] = Bean<TimeMan>.Instance.Now;

            // Own messages are added with the true flag and saved under the recipient's
            // conversation. The event names the recipient as contact and PlayerId.Self as sender.
            if (ChatData.AddPrivateChatData(data, true))
            {
                SaveConversation(data.dstPlayerId);
                if (OnPrivateChatDataChanged != null)
                    OnPrivateChatDataChanged(data.dstPlayerId, PlayerId.Self);
            }
            // The word is added to history even when DataChatRun did not add the message.
            if (is_word)
                AddMyChatHistory(data.msg);
        }

        private void OnReceivedPrivateChat(PrivateChat p)
        {
            ReceivePrivateChat(NetDataUtil.ToPrivateChatItemData(p));
        }

        private void ReceivePrivateChat(PrivateChatItemData data)
        {
            if (data == null) return;
            // Own messages are added when the send is accepted (OnPrivateChatSent).
            if (data.playerId == PlayerId.Self) return;
            if (Bean<FriendMan>.Instance.IsInBlackList(data.playerId)) return;

            DataChatRun chat = ChatData;
            // The first message from an unknown sender makes that sender a contact. Friend data is
            // preferred; otherwise a minimal record is built from the message's name and VIP
            // level.
            if (!chat.privateChatDataCahce.ContainsKey(data.playerId))
            {
                // a friend's contact is its friend data (level, main hero, look), as the info page's chat button hands it
                DataRemotePlayer sender = (DataRemotePlayer)Bean<FriendMan>.Instance.GetFriendByPlayerId(data.playerId)
                    ?? new DataRemotePlayer(data.playerId) { PlayerName = data.rolename, VipLevel = data.vipLevel };
                chat.ChatToSomeone(sender);
                if (OnRecentContactsChanged != null) OnRecentContactsChanged();
            }
            // When DataChatRun does not add the message, nothing is saved, counted or announced.
            if (!chat.AddPrivateChatData(data, false)) return;

            SaveConversation(data.playerId);
            ++newPrivateMessageCount;
            if (OnPrivateChatDataChanged != null)
                OnPrivateChatDataChanged(data.playerId, data.playerId);
            if (OnPrivateNewMessagePromptStateChanged != null)
                OnPrivateNewMessagePromptStateChanged();
        }

        /// <summary>
        /// Reads DataRun.chatDatas directly. A contact without a container is not saved.
        /// </summary>
        private void SaveConversation(PlayerId contact)
        {
            PrivateChatDataContainer container;
            if (Singleton<DataRun>.Instance.chatDatas.privateChatDataCahce.TryGetValue(contact, out container))
                container.TrySave();
        }

        /// <summary>
        /// Messages sent while the role was offline: private ones go to their conversations,
        /// public ones to their channels.
        /// </summary>
        public void AddOfflineMessage(List<LANRAREL.IO.Protocol> messages)
        {
            // Each protocol is tried as private first, then as public; anything else is skipped.
            // They take the same paths as live pushes, so the blacklist, contact creation, the
            // emoticon route and the unread count all apply.
            if (messages == null) return;
            for (int i = 0; i < messages.Count; ++i)
            {
                PrivateChat privateChat = messages[i] as PrivateChat;
                if (privateChat != null)
                {
                    ReceivePrivateChat(NetDataUtil.ToPrivateChatItemData(privateChat));
                    continue;
                }
                PublicChat publicChat = messages[i] as PublicChat;
                if (publicChat != null)
                    OnReceivedPublicChat(publicChat);
            }
        }

        public List<PrivateChatItemData> GetPrivateChatData(PlayerId playerId)
        {
            return ChatData.GetPrivateChatItemList(playerId);
        }

        public void ClearContactsChatData(PlayerId playerId)
        {
            PrivateChatDataContainer container;
            if (!ChatData.privateChatDataCahce.TryGetValue(playerId, out container)) return;
            // The event fires only when ClearRecord reports a change, with default(PlayerId) as
            // sender since no message was added.
            if (container.ClearRecord() && OnPrivateChatDataChanged != null)
                OnPrivateChatDataChanged(playerId, default(PlayerId));
        }

        public int NewPrivateMessageCount
        {
            get { return newPrivateMessageCount; }
        }

        public void ClearNewPrivateMessage()
        {
            // Returning early keeps the event from firing when there was nothing to clear.
            if (newPrivateMessageCount == 0) return;
            newPrivateMessageCount = 0;
            if (OnPrivateNewMessagePromptStateChanged != null)
                OnPrivateNewMessagePromptStateChanged();
        }

        public bool HasNewMessageFromRecentContacts(PlayerId playerId)
        {
            PrivateChatDataContainer container;
            // False for a player with no conversation container.
            return ChatData.privateChatDataCahce.TryGetValue(playerId, out container) && container.HasNewMessage;
        }

        public void SendChatReport(ChatReportData report)
        {
            if (report == null) return;
            // Copies the report field by field into the ChatReport protocol and hands it to
            // NetworkMan.SendIfOnline. No reply is awaited.
            ChatReport p = new ChatReport()
            {
                reporterId = report.reporterId,
                reporterName = report.reporterName,
                criminalsId = report.criminalsId,
                criminalsName = report.criminalsName,
                criminalsServerId = report.criminalsSrvId,
                reportContent = report.reportContent,
                criminalContent = report.criminalContent,
            };
            Bean<NetworkMan>.Instance.SendIfOnline(p);
        }

        #endregion

        #region contacts, fast chat and history

        public List<DataRemotePlayer> GetRecentContactsList()
        {
            return ChatData.recentContactsList;
        }

        public void ChatToSomeone(DataRemotePlayer data)
        {
            // The event fires only when DataChatRun reports that the contact list changed.
            if (ChatData.ChatToSomeone(data) && OnRecentContactsChanged != null)
                OnRecentContactsChanged();
        }

        /// <summary>
        /// The fast chat sentences and the recent contacts kept by the server.
        /// </summary>
        public void UpdateServerChatData(Dictionary<int, string> commonSentenceMap, List<DataRemotePlayer> recentContacts)
        {
            // The fast chat sentences are always replaced and announced. Contacts are synced and
            // announced only when a list is given.
            DataChatRun chat = ChatData;
            chat.UpdateFastChatContent(commonSentenceMap);
            if (OnFastChatDataChanged != null) OnFastChatDataChanged();
            if (recentContacts != null)
            {
                chat.SynRecentContacts(recentContacts);
                if (OnRecentContactsChanged != null) OnRecentContactsChanged();
            }
        }

        public List<string> GetFastChatData()
        {
            return ChatData.fastChatContent;
        }

        public string GetFastChatContent(int index)
        {
            return ChatData.GetFastChatContent(index);
        }

        public void ModifyFastChatContent(int index, string content)
        {
            // The local sentence changes only after the server accepts, so a rejected edit keeps
            // the old text.
            TaskChatCommonSentenceUpdate task = new TaskChatCommonSentenceUpdate(index, content);
            task.OnFinish(t =>
            {
                if (!t.IsAccpeted) return;
                ChatData.UpdateFastChatContent(index, content);
                if (OnFastChatDataChanged != null) OnFastChatDataChanged();
            });
            Bean<TaskLayer>.Instance.AddTask(task);
        }

        public List<string> GetMyChatHistory()
        {
            return ChatData.savedChatHistory;
        }

        public string GetMyChatHistory(int index)
        {
            List<string> history = ChatData.savedChatHistory;
            // An out-of-range index gives an empty string instead of throwing.
            return index >= 0 && index < history.Count ? history[index] : string.Empty;
        }

        private void AddMyChatHistory(string content)
        {
            // Empty or null content is never stored.
            if (string.IsNullOrEmpty(content)) return;
            ChatData.AddMyChatHistory(content);
            if (OnMyChatHistoryDataChanged != null) OnMyChatHistoryDataChanged();
        }

        #endregion
    }
}
