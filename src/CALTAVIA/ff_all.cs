/*
 * Holds the client-side chat state: DataChatRun owns the quick phrases, the user's own sent-text
 * history, the recent-contacts list and the per-channel caches. It routes each incoming public
 * message into bounded PublicChatDataContainer lists and each private message into the
 * PrivateChatDataContainer keyed by the other player. Private containers read their history from a
 * local file when constructed and write it back through GameSaveLoader, either throttled by
 * TrySave or at once by ClearRecord. DataChatSetting holds per-channel receive and voice auto-play
 * switches, ChatReportData builds a report from the last line the reported player sent, and
 * DataAlertItem wraps a scrolling alert and resolves its config and localized text lazily.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;
using UnityEngine;
using LANRAREL.Realm;


namespace CALTAVIA
{
    /// <summary>
    /// Base for the chat stores: it tracks a dirty flag that SetDataChanged sets and OnSaved
    /// clears, and OnSaved also stamps the save time that subclasses compare against when
    /// throttling writes.
    /// </summary>
    public abstract class ChatDataContainerBase
    {
        protected bool needToSave = false;                              //是否需要保存
        protected long lastDataChangedTime = 0L;                  //最后一次保存时间
        protected ChatChannel channelType;                              //频道类型
        public bool NeedToSave { get { return needToSave; } }
        public abstract void Clear();
        public ChatDataContainerBase(ChatChannel channel)
        {
            channelType = channel;
        }
        public void OnSaved()
        {
            needToSave = false;
            // The current TimeMan time is recorded here, so lastDataChangedTime holds the moment
            // of the last save rather than of the last change.
            lastDataChangedTime = Bean<TimeMan>.Instance.Now;
        }
        public void SetDataChanged()
        {
            needToSave = true;
        }
        protected string GetFileFolder()
        {
            // The folder name is the channel's numeric enum value written as text.
            return ((int)channelType).ToString();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        protected virtual void Release()
        {
        }
    }

  //聊天数据的处理
  public static class ChatDataIoTools
  {
     //写入聊天数据
     public static void WriteChatData(PrivateChatDataContainer chatContainer)
     {
     }

     //加载聊天数据
     public static void LoadChatData(PrivateChatDataContainer chatContainer)
     {
     }
  }

    // 聊天 举报数据
    public class ChatReportData
    {
        public long reporterId = 0;         // 举报人ID
        public string reporterName = "";    // 举报人名称

        public long criminalsId = 0;        // 被举报人ID
        public int criminalsSrvId = 0;      // 被举报人的服务器ID
        public string criminalsName = "";   // 被举报人名称

        public string reportContent = "";   // 举报的内容

        public string criminalContent = ""; // 被举报人 最新发版的内容

        /// <summary>
        /// Instances come only from Create, so a report always has its fields filled from both
        /// players.
        /// </summary>
        private ChatReportData() { }

        /// <summary>
        /// Returns null when either player is missing. Otherwise the reported player's last own
        /// line is looked up in the private chat with them; if there is no chat list or no line
        /// sent by them, criminalContent stays empty.
        /// </summary>
        public static ChatReportData Create(DataRoleRun reporter, DataRemotePlayer criminals, string content)
        {
            if ( reporter == null || criminals == null )
                return null;

            var criminalsPid = criminals.PlayerId;

            var list = Bean<ChatMan>.Instance.GetPrivateChatData(criminalsPid);   // 找到和ta的聊天记录
            // FindLast picks the newest entry whose sender is the reported player, skipping null
            // entries and the reporter's own messages in the same conversation.
            var objContent = list?.FindLast(x => x != null && x.playerId == criminalsPid);             // 找到存有ta最后发版的聊天记录
            var criminalContent = objContent != null ? objContent.LocaledText : string.Empty;

            return new ChatReportData()
            {
                reporterId = reporter.id,
                reporterName = reporter.name,
                criminalsId = criminalsPid.roleId,
                criminalsSrvId = criminalsPid.serverId,
                criminalsName = criminals.PlayerName,
                reportContent = content,
                criminalContent = criminalContent
            };
        }
    }

    /// <summary>
    /// Runtime chat state for the logged-in role. InitData must run before AddPublicChatData, which
    /// indexes the TOTAL container and chatDataPreviewData directly. SynRecentContacts or
    /// ChatToSomeone must register a contact before private messages with that contact can be
    /// stored.
    /// </summary>
    public class DataChatRun
    {
        // 常用语
        public List<string> fastChatContent = new List<string>();   

        // 聊天tools 中的历史发言
        public List<string> savedChatHistory = new List<string>();

        // 最近联系人列表
        public List<DataRemotePlayer> recentContactsList = new List<DataRemotePlayer>();

        /// <summary>
        /// 私聊界面缓存数据
        /// </summary>
        public Dictionary<PlayerId, PrivateChatDataContainer> privateChatDataCahce = new Dictionary<PlayerId, PrivateChatDataContainer>();

        /// <summary>
        /// 各个频道聊天内容缓存
        /// </summary>
        public Dictionary<ChatChannel, PublicChatDataContainer> publicChatDataCache = new Dictionary<ChatChannel, PublicChatDataContainer>();

        /// <summary>
        /// 所有频道聊天数据 (预览界面用) 
        /// </summary>
        public PublicChatDataContainer chatDataPreviewData;

        /// <summary>
        /// Public containers are emptied but stay in publicChatDataCache, so channel lookups keep
        /// working; private containers are dropped from the dictionary without their own Clear
        /// being called.
        /// </summary>
        public void Clear()
        {
            fastChatContent.Clear();
            foreach(var i in publicChatDataCache)
            {
                i.Value.Clear();
            }
            savedChatHistory.Clear();
            privateChatDataCahce.Clear();
            recentContactsList.Clear();
            chatDataPreviewData?.Clear();
        }

        /// <summary>
        /// 初始化基础数据
        /// </summary>
        public void InitData()
        {
            // The preview container is bounded by max_simple_chat_data_count, while each of the
            // nine channel containers created below uses max_full_chat_data_count. TOTAL is among
            // them and AddPublicChatData also feeds it; PRIVATE gets no container here.
            chatDataPreviewData = new PublicChatDataContainer(ChatChannel.TOTAL, Config.chatconst.max_simple_chat_data_count);
            //初始化聊天内容
            TryGetOrCreateChatDataCache(ChatChannel.TEAM);
            TryGetOrCreateChatDataCache(ChatChannel.GUILD);
            TryGetOrCreateChatDataCache(ChatChannel.TOTAL);
            TryGetOrCreateChatDataCache(ChatChannel.WORLD);
            TryGetOrCreateChatDataCache(ChatChannel.CROSS);
            TryGetOrCreateChatDataCache(ChatChannel.SYSTEM);
            TryGetOrCreateChatDataCache(ChatChannel.CURRENT);
            TryGetOrCreateChatDataCache(ChatChannel.CONSCRIPT);
            TryGetOrCreateChatDataCache(ChatChannel.WEDDING);

            //检查常用符号长度是否相等
            if (Config.chatconst.fast_chat_default_content.Length != Config.chatconst.fast_chat_count)
            {
                // A count mismatch is only logged; every configured default phrase is still added
                // below, so the length of fastChatContent follows the content array, not
                // fast_chat_count.
                LogMan.Error("Config.chatconst.fast_chat_default_content.Length {0} != Config.chatconst.fast_chat_count {1} ~!",
                    Config.chatconst.fast_chat_default_content.Length, Config.chatconst.fast_chat_count);
            }

            //显示屏常用语  
            foreach (string c in Config.chatconst.fast_chat_default_content)
                {
                    // Default phrases are passed through Locale.L at init time, while later edits
                    // through UpdateFastChatContent store the given text unchanged.
                    fastChatContent.Add(Locale.L(c));
                }
        }

        /// <summary>
        /// 获取缓存中对应（频道）的(数据集)
        /// </summary>
        /// <param name="channel">聊天类型</param>
        /// <returns></returns>
        private PublicChatDataContainer TryGetOrCreateChatDataCache(ChatChannel channel)
        {
            PublicChatDataContainer container = null;
            // Creates and registers a container on first request, so repeated calls for one
            // channel return the same instance.
            if (!publicChatDataCache.TryGetValue(channel, out container))
            {
                container = new PublicChatDataContainer(channel, Config.chatconst.max_full_chat_data_count);
                publicChatDataCache.Add(channel, container);
            }

            return container;
        }

        /// <summary>
        /// 添加公共频道内容
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool AddPublicChatData(BaseChatItemData data)
        {
            // A message is refused (false) only when it is null or its channel has no container;
            // past this check the method returns true even if the preview filter below keeps it
            // out of every list.
            bool result = data != null && publicChatDataCache.ContainsKey(data.chatChannel);
            if (!result)
                return result;
            //检查是否需要添加到   预览界面
            bool checkPreview = data.chatChannel != ChatChannel.TEAM;

            //检查  是否预览界面可显示
            bool checkPreviewShow = Bean<ChatMan>.Instance.CheckIfCityPreviewReceiveThisMsg(data.chatChannel);

            //预览界面添加聊天数据
            if ( checkPreview && checkPreviewShow )
            {
                // Worked cases: a WORLD message that the preview accepts is stored three times, in
                // TOTAL, in the preview container and in WORLD. A TEAM message skips TOTAL and the
                // preview and lands only in TEAM. A message the preview rejects is stored nowhere.
                publicChatDataCache[ChatChannel.TOTAL].AddChatData(data);
                chatDataPreviewData.AddChatData(data);
            }
            //聊天界面添加
            if (checkPreviewShow)
            {
                publicChatDataCache[data.chatChannel].AddChatData(data);
            }


            // The voice callback fires for every message that passed the first check, including
            // ones the preview filter kept out of the caches.
            if (Bean<ChatMan>.Instance.OnReceiveVoiceChatData != null)
                Bean<ChatMan>.Instance.OnReceiveVoiceChatData(data);

            return result;
        }

        /// <summary>
        /// 添加私聊内容
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isMyChatData">true:我核心数据  false: 对方发的信息</param>
        /// <returns></returns>
        public bool AddPrivateChatData(PrivateChatItemData data, bool isMyChatData)
        {
            if (data == null)
            {
                return false;
            }
            
            if(data.chatChannel != ChatChannel.PRIVATE)
            {
                return false;
            }

            //这里判断的场景都是针对发起的数据   如果确实是对方发的 那么  dstPlayerId 即为自身
            PlayerId key = isMyChatData ? data.dstPlayerId : data.playerId;

            // The key is always the other party: for an outgoing message it is the target, for an
            // incoming one the sender. Messages with players not in the private cache are dropped
            // here, before the voice callback, so it does not fire for them.
            if (!privateChatDataCahce.ContainsKey(key))
            {   
                return false;
            }

            if (Bean<ChatMan>.Instance.OnReceiveVoiceChatData != null)
                Bean<ChatMan>.Instance.OnReceiveVoiceChatData(data);

            // The result comes from the contact's container, which returns true after appending.
            return privateChatDataCahce[key].AddChatItemData(data);
        }

        /// <summary>
        /// 更新常用词及
        /// </summary>
        /// <param name="dic"></param>
        public void UpdateFastChatContent(Dictionary<int, string> dic)
        {
            // A null map is ignored; each pair goes through the index overload, so invalid indices
            // are logged and skipped one by one.
            if (dic == null)
                return;

            foreach(var i in dic)
            {
                UpdateFastChatContent(i.Key, i.Value);
            }
        }

        /// <summary>
        /// 更新常用语
        /// </summary>
        /// <param name="index"></param>
        /// <param name="content"></param>
        public void UpdateFastChatContent(int index, string content)
        {
            //检查下标是否合法
            if (index < 0 || index >= fastChatContent.Count)
            {
                // Out-of-range indices leave the list unchanged; this method never grows the
                // phrase list.
                LogMan.Info("UpdateFastChatContent called but index = {0} is invalid! ", index);
                return;
            }

            fastChatContent[index] = content;
        }

        /// <summary>
        /// 添加聊天信息到历史记录
        /// </summary>
        /// <param name="content"></param>
        public void AddMyChatHistory(string content)
        {
            //检查历史词汇保存数量
            if (Config.chatconst.chat_tools_my_chat_history_max_count == 0)
            {
                // Without this guard the trimming loop below, whose condition would always hold,
                // would run the list empty and then fail on RemoveAt(0).
                LogMan.Error("AddMyChatHistory called but Config.chatconst.chat_tools_my_chat_history_max_count is 0");
                return;
            }

            //删除掉最老的
            while(savedChatHistory.Count >= Config.chatconst.chat_tools_my_chat_history_max_count)
            {
                // Oldest entries sit at index 0. Example with a limit of 3 and entries A, B, C: A
                // is removed, then the new text is appended, leaving B, C and the new entry.
                savedChatHistory.RemoveAt(0);
            }
            savedChatHistory.Add(content);
        }

        /// <summary>
        /// 同步最近联系人
        /// </summary>
        /// <param name="list"></param>
        public void SynRecentContacts(List<DataRemotePlayer> list)
        {
            if(list == null)
            {
                LogMan.Info("<color=#ff00ff>SynRecentContacts called but list is null!</color>");
                return;
            }

            // The caller's list object itself becomes recentContactsList, so later reordering by
            // ChatToSomeone also changes that list.
            recentContactsList = list;

            //清除掉禁言的列表
            ChatMan.ClearDiscardRecord();

            // The private cache is rebuilt from scratch, and each new PrivateChatDataContainer
            // reads its history from the local file in its constructor.
            privateChatDataCahce.Clear();
            int count = list.Count;
            for(int i = 0; i < count; i++)
            {
                DataRemotePlayer data = list[i];
                if (!privateChatDataCahce.ContainsKey(data.PlayerId))
                {
                    privateChatDataCahce.Add(data.PlayerId, new PrivateChatDataContainer(data));
                }
                else
                {
                    // A duplicated contact keeps its first container but stays twice in
                    // recentContactsList, since only the dictionary is deduplicated.
                    LogMan.Info("recent contacts duplicated! PlayerId = {0}", data.PlayerId.ToSimpleString());
                    continue;
                }
            }
        }

        //找到这个人的聊天记录
        public bool ChatToSomeone(DataRemotePlayer data)
        {
            // For any non-null player the method returns true, either adding them as the new first
            // contact or moving the existing entry to the front.
            if (data == null) {
                LogMan.Info("ChatToSomeone called but data is null");
                return false;
            }

            //找到这个人的索引
            int index = GetIndexInRecentContactsListByUUID(data.PlayerId);
            if (index < 0)
            {
                //不存在，创建
                AddOneRecentContacts(data);
            }
            else
            {
                //存在 移动到首位
                MoveOneRecentContactsToTop(data, index);
            }

            return true;
        }

        /// <summary>
        /// 获取常用词内容
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetFastChatContent(int index)
        {
            //检查非法参数
            if (index < 0 || index >= fastChatContent.Count)
            {
                LogMan.Info("GetFastChatContent called but index = {0} is invalid !", index);
                return string.Empty;
            }

            return fastChatContent[index];
        }

        /// <summary>
        /// 获取对应频道的聊天数据列表
        /// </summary>
        /// <param name="type">频道</param>
        /// <returns></returns>
        public List<BaseChatItemData> GetPublicChatItemList(ChatChannel type)
        {
            // Because the container is created on demand, an unknown channel yields a new empty
            // list instead of null.
            var container = TryGetOrCreateChatDataCache(type);
            return container != null ? container.CachedList : null;
        }

        /// <summary>
        /// 获取私聊聊天数据列表
        /// </summary>
        /// <param name="playerId">玩家ID</param>
        /// <returns></returns>
        public List<PrivateChatItemData> GetPrivateChatItemList(PlayerId playerId)
        {
            if (privateChatDataCahce.ContainsKey(playerId))
            {
                // Reading this property also clears the contact's new-message flag and may
                // recompute the time gaps, so calling it counts as viewing the conversation.
                return privateChatDataCahce[playerId].GetCachedItemList;
            }

            // null means the player has no container in the private cache.
            return null;
        }

        /// <summary>
        /// 获取玩家数据在 联系人列表中的索引
        /// </summary>
        /// <param name="playerId"></param>
        /// <returns></returns>
        private int GetIndexInRecentContactsListByUUID(PlayerId playerId)
        {
            // Linear search comparing PlayerId with ==; -1 means not found, which is also the
            // result when the list is null.
            int result = -1;

            var list = recentContactsList;
            int count = list?.Count ?? 0;
            for(int i = 0; i < count ; i++)
            {
                if(list[i].PlayerId == playerId)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 添加对方到联系人首位
        /// </summary>
        /// <param name="data"></param>
        private void AddOneRecentContacts(DataRemotePlayer data)
        {
            //删除后面的
            List<DataRemotePlayer> list = recentContactsList;
            int count = list.Count;
            // Contacts are trimmed from the end until there is room for one more. Example with a
            // limit of 20 and 20 contacts: the last one is removed along with its cached chat,
            // leaving 19, then the new contact is inserted at index 0 to make 20 again.
            while (count >= Config.chatconst.max_chat_recent_contacts_count)
            {
                //删除最后一个，包含数据
                DataRemotePlayer lastData = list[count - 1];
                list.RemoveAt(count - 1);
                RemoveRecentContactsRecord(lastData);
                count--;
            }

            //添加新的
            list.Insert(0, data);
            // Dictionary.Add throws if the player already has a container, so the contacts list
            // and the private cache must hold the same players.
            privateChatDataCahce.Add( data.PlayerId, new PrivateChatDataContainer(data));
        }

        /// <summary>
        /// 将联系人数据添加到首位
        /// </summary>
        /// <param name="data"></param>
        /// <param name="findIndex"></param>
        private void MoveOneRecentContactsToTop(DataRemotePlayer data, int findIndex)
        {
            // At index 0 the list order is kept; elsewhere the entry is moved to the front and the
            // passed data object replaces the stored one.
            if (findIndex != 0)
            {
                List<DataRemotePlayer> list = recentContactsList;
                list.RemoveAt(findIndex);
                list.Insert(0, data);
            }

            if (privateChatDataCahce.ContainsKey(data.PlayerId))
            {
                // The container's copy of the player is refreshed too, so the list and the cache
                // both point at the latest player data.
                privateChatDataCahce[data.PlayerId].UpdatePlayerData(data);
            }
        }

        /// <summary>
        /// 删除聊天记录
        /// </summary>
        private void RemoveRecentContactsRecord(DataRemotePlayer removeData)
        {
            if (removeData == null)
                return;

            if (!privateChatDataCahce.ContainsKey(removeData.PlayerId))
            {
                return;
            }

            // The container is taken before removal so its Clear can still run after it leaves the
            // cache.
            var chat = privateChatDataCahce[removeData.PlayerId];

            //清除缓存
            privateChatDataCahce.Remove(removeData.PlayerId);

            // Clear on a private container forwards the contact's PlayerId to
            // ChatMan.ClearPrivateChatRecord.
            chat.Clear();
        }
    }

    /// <summary>
    /// ★★★★★★★ 编辑该类的时候请注意反序列化的时候数据不会被初始化。详情搜 OnDeserialized
    /// </summary>
    [System.Serializable]
    public class DataChatSetting
    {
        /// <summary>
        /// 聊天气泡样式ID
        /// </summary>
        private int bubbleStyleId = 1;//聊天气泡 使用初始化气泡数据
        /// <summary>
        /// The setter accepts only ids that have a ConfChatBubbleStyle entry; an unknown id is
        /// ignored silently and the previous style stays.
        /// </summary>
        public int BubbleStyleId
        {
            get
            {
                return bubbleStyleId;
            }

            set
            {
                ConfChatBubbleStyle conf = Config.Get<ConfChatBubbleStyle>(value, false);
                if (conf != null)
                    bubbleStyleId = value;
            }
        }

        #region 接收消息相关

        /// <summary>
        /// 是否接收队伍消息
        /// </summary>
        public bool receiveTeamMsg = true;

        /// <summary>
        /// 是否接收工会消息
        /// </summary>
        public bool receiveGuildMsg = true;

        /// <summary>
        /// 是否接收世界消息
        /// </summary>
        public bool receiveWorldMsg = true;

        /// <summary>
        /// 是否接收跨服消息
        /// </summary>
        public bool receiveCrossMsg = true;

        /// <summary>
        /// 是否接收系统消息
        /// </summary>
        public bool receiveSystemMsg = true;
        /// <summary>
        /// 是否接收附近消息
        /// </summary>
        public bool receiveCurrentMsg = true;

        /// <summary>
        /// 是否接收征召消息
        /// </summary>
        public bool receiveConscriptMsg = true;
        /// <summary>
        /// 是否接收婚礼消息
        /// </summary>
        public bool receiveWeddingMsg = true;

        /// <summary>
        /// After deserialization every receive flag is set back to true, so saved receive choices
        /// do not survive a load; the voice flags, bubble style and gender are not touched here.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            receiveTeamMsg = true;
            receiveGuildMsg = true;
            receiveWorldMsg = true;
            receiveCrossMsg = true;
            receiveSystemMsg = true;
            receiveCurrentMsg = true;
            receiveConscriptMsg = true;
            receiveWeddingMsg = true;
        }

        #endregion

        #region 自动播放语音相关

        /// <summary>
        /// 是否自动播放队伍语音消息
        /// </summary>
        public bool autoPlayTeamVoice = true;

        /// <summary>
        /// 是否自动播放世界语音消息
        /// </summary>
        public bool autoPlayWorldVoice = true;

        /// <summary>
        /// 是否自动播放工会语音消息
        /// </summary>
        public bool autoPlayGuildVoice = true;

        /// <summary>
        /// 是否自动播放跨服语音消息
        /// </summary>
        public bool autoPlayCrossVoice = true;

        /// <summary>
        /// 是否自动播放私聊语音消息
        /// </summary>
        public bool autoPlayPrivateVoice = true;
        /// <summary>
        /// 是否自动播放婚礼语音消息
        /// </summary>
        public bool autoPlayWeddingVoice = true;

        /// <summary>
        /// 只在Wifi下播放
        /// </summary>
        public bool autoPlayVoiceUnderWifi = true;

        #endregion

        /// <summary>
        /// 性别
        /// </summary>
        public Gender gender = Gender.GENDERTYPE_NONE;


        /// <summary>
        /// 检查频道相应接受消息
        /// </summary>
        public bool CheckCanReceive(ChatChannel channel)
        {
            // PRIVATE, TOTAL and any other channel without a case are logged as errors and treated
            // as not received.
            switch (channel)
            {
                case ChatChannel.TEAM:
                    return receiveTeamMsg;
                case ChatChannel.GUILD:
                    return receiveGuildMsg;
                case ChatChannel.WORLD:
                    return receiveWorldMsg;
                case ChatChannel.CROSS:
                    return receiveCrossMsg;
                case ChatChannel.SYSTEM:
                    return receiveSystemMsg;
                case ChatChannel.CURRENT:
                    return receiveCurrentMsg;
                case ChatChannel.CONSCRIPT:
                    return receiveConscriptMsg;
                case ChatChannel.WEDDING:
                    return receiveWeddingMsg;
            }

            LogMan.Error("unknown channel = {0}", channel);
            return false;
        }

        /// <summary>
        /// 检查是否符合自动播放语音条件
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public bool CheckCanAutoPlay(ChatChannel channel)
        {
            //检查只在wifi情况下
            if ( !autoPlayVoiceUnderWifi)
                return false;

            // When autoPlayVoiceUnderWifi is false, every channel returns false before this
            // switch. Channels without a case, such as SYSTEM or CURRENT, never auto-play, and
            // unlike CheckCanReceive no error is logged.
            switch (channel)
            {
                case ChatChannel.TEAM:
                    return autoPlayTeamVoice;
                case ChatChannel.WORLD:
                    return autoPlayWorldVoice;
                case ChatChannel.GUILD:
                    return autoPlayGuildVoice;
                case ChatChannel.CROSS:
                    return autoPlayCrossVoice;
                case ChatChannel.PRIVATE:
                    return autoPlayPrivateVoice;
                case ChatChannel.WEDDING:
                    return autoPlayWeddingVoice;
            }

            return false;
        }
    }

    //负责私聊数据的
    public class PrivateChatDataContainer : ChatDataContainerBase
    {
        /// <summary>
        /// Set when an item is added and cleared whenever GetCachedItemList is read.
        /// </summary>
        public bool HasNewMessage { get { return hasNewMessage; } }

        private DataRemotePlayer contactsData;
        public DataRemotePlayer ContactsData { get { return contactsData; } }

        //缓存私聊对象的聊天数据
        private List<PrivateChatItemData> cachedData;

        /// <summary>
        /// The getter has side effects: it refreshes lastMessageReceivedTime on each item when
        /// items arrived since the last recompute, and it clears hasNewMessage.
        /// </summary>
        public List<PrivateChatItemData> GetCachedItemList {
            get {

                if( needToResetLastMessageReceivedTime ) {
                    UpdateLastMessageReceivedTime();
                }

                hasNewMessage = false;

                return cachedData; }
        }

        // 打开私聊后，收到新消息需要判断时间、重置时间显示
        private bool needToResetLastMessageReceivedTime = true;

        // 新消息需要显示 new 标志
        private bool hasNewMessage = false;


        //let us save data  once in 10 second
        public const int saveDataInterval = 10;

        /// <summary>
        /// Constructing a container reads the contact's chat file at once, so each new container
        /// costs a disk read.
        /// </summary>
        public PrivateChatDataContainer(DataRemotePlayer data) : base(ChatChannel.PRIVATE)
        {
            contactsData = data;
            //Load data
            Load();
        }

        public void UpdatePlayerData(DataRemotePlayer data)
        {
            if (data == null)
            {
                LogMan.Error("UpdatePlayerData called but data is null!");
                return;
            }

            // Only data for the same PlayerId is accepted; a mismatch or null leaves the current
            // contact unchanged and logs an error.
            if (contactsData.PlayerId != data.PlayerId)
            {
                LogMan.Error("UpdatePlayerData called but contactsData = {0}, data = {1}", contactsData.PlayerId.ToSimpleString(), data.PlayerId.ToSimpleString());
                return;
            }

            contactsData = data;
        }

        //存储
        public void TrySave()
        {
            // Writes only when something changed and the save interval has passed, so frequent
            // calls write at most once per interval.
            if (CheckNeedToSave())
            {
                Save();
            }
        }

        public bool AddChatItemData(PrivateChatItemData item)
        {
            // Oldest items are removed from the front and passed to ChatMan.DeleteChatItem. The
            // loop runs while the count is above the limit, so with a limit of 50 and 50 items
            // nothing is removed and the add makes 51; the next add trims back to 50 and then
            // makes 51 again.
            while ( cachedData.Count > Config.chatconst.max_chat_data_count_saved_pre_recent_contacts )
            {
                PrivateChatItemData deleteItem = cachedData[0];
                ChatMan.DeleteChatItem(deleteItem);
                cachedData.RemoveAt(0);
            }
            cachedData.Add(item);
            // Marks the file dirty, schedules the time gaps for recomputation and flags the
            // contact as having a new message.
            SetDataChanged();
            needToResetLastMessageReceivedTime = true;
            hasNewMessage = true;
            return true;
        }

        public bool ClearRecord()
        {
            // Returns false when there is nothing to clear; otherwise every item is deleted
            // through ChatMan, and the now empty list is written at once, bypassing the interval.
            if (cachedData.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < cachedData.Count; i++)
            {
                ChatMan.DeleteChatItem(cachedData[i]);
            }
            cachedData.Clear();
            ForceSave();
            return true;
        }

        private void Save()
        {
            // The whole list is written to the contact's file under GameSaveType.ChatRecord;
            // OnSaved then clears the dirty flag and stamps the save time.
            GameSaveLoader.WriteLocal( cachedData, GameSaveType.ChatRecord, GetFileName() );
            OnSaved();
        }
        private void ForceSave()
        {
            Save();
        }

        private void Load()
        {
            object loadObj = GameSaveLoader.ReadLocal(GameSaveType.ChatRecord, GetFileName());
            // Any result that is not a List<PrivateChatItemData>, including null, gives an empty
            // history.
            List<PrivateChatItemData> list = loadObj as List<PrivateChatItemData>;

            if (list == null)
            {
                cachedData = new List<PrivateChatItemData>();
            }
            else
            {
                cachedData = list;
            }
        }

        public override void Clear()
        {
            ChatMan.ClearPrivateChatRecord(contactsData.PlayerId);
        }

        private string GetFileName()
        {
            string fold = ChatMan.GetChatFileFolder(false, false, contactsData.PlayerId);
            // The file is named after the contact's ToSimpleString text with a .chat extension,
            // inside the folder ChatMan returns for that PlayerId.
            return Path.Combine(fold, string.Format("{0}.chat", contactsData.PlayerId.ToSimpleString()));
        }

        private bool CheckNeedToSave()
        {
            if (!NeedToSave)
            {
                return false;
            }

            long now = Bean<TimeMan>.Instance.Now;
            // The gap since the last save must exceed saveDataInterval in TimeMan.Now units: a
            // last save at 100 and now 111 gives 11 > 10, so it saves; at 110 the gap is 10 and it
            // waits.
            if ( now - lastDataChangedTime > saveDataInterval)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 根据当前的消息列表生成 上次消息的时间
        private void UpdateLastMessageReceivedTime()
        {
            // Each item gets the previous item's receivedTime and the first gets 0, so
            // CheckShowTimeFlag can measure the gap to the preceding message.
            for( int i = 0; i < cachedData.Count; ++i ) {

                if( i == 0 ) {
                    cachedData[i].lastMessageReceivedTime = 0;
                    continue;
                }

                cachedData[i].lastMessageReceivedTime = cachedData[i-1].receivedTime;
            }

            needToResetLastMessageReceivedTime = false;
        }
    }

    /// <summary>
    /// Saved to disk as part of each contact's list; lastMessageReceivedTime is excluded and
    /// rebuilt on the first read of GetCachedItemList, because a new container starts with the
    /// recompute flag set.
    /// </summary>
    [System.Serializable]
    public class PrivateChatItemData : BaseChatItemData
    {
        /// <summary>
        /// Target of the message; for incoming messages this is the local player, which
        /// AddPrivateChatData relies on when choosing the cache key.
        /// </summary>
        public PlayerId dstPlayerId;
        /// <summary>
        /// 目标玩家名字
        /// </summary>
        public string dstRolename;

        // 聊天界面显示时间用
        [NonSerialized]
        public long lastMessageReceivedTime = 0;

        /// <summary>
        /// Setting the role id builds a new PlayerId that keeps the current server id, while
        /// setting dstServerId writes into the existing value.
        /// </summary>
        public long dstRoleid
        {
            get { return dstPlayerId.roleId; }
            set { dstPlayerId = new PlayerId(value, dstServerId); }
        }

        public int dstServerId
        {
            get { return dstPlayerId.serverId; }
            set { dstPlayerId.serverId = value; }
        }

        public bool CheckShowTimeFlag() {
            // True when the gap to the previous message exceeds the configured limit. Example with
            // a limit of 60: a message received at 1000 after one at 900 gives 100 > 60, so its
            // time is shown; at 950 the gap is 50 and it is hidden. The first item compares
            // against 0.
            return ( ( receivedTime - lastMessageReceivedTime ) > Config.chatconst.private_chat_show_time_max_sceonds);
        }
        
        public static PrivateChatItemData CopyFrom(PrivateChatItemData data)
        {
            // Makes a resend copy: text, url, sender, target and channel are copied, the sent time
            // is set to now and hasDownloadFile is reset; fields not listed keep their defaults.
            return new PrivateChatItemData
            {
                msg = data.msg,
                _localedMsg = data._localedMsg,
                url = data.url,
                playerId = data.playerId,
                rolename = data.rolename,
                dstPlayerId = data.dstPlayerId,
                dstRolename = data.dstRolename,
                chatChannel = data.chatChannel,
                ChatDataSentTime = Bean<TimeMan>.Instance.Now,
                hasDownloadFile = false,
            };
        }
    }

    /// <summary>
    /// 请确保所有的变量都有永久保存的必要  这个类的数据会被保存在本地文件
    /// </summary>
    public class PublicChatDataContainer : ChatDataContainerBase
    {
        /// <summary>
        /// The list instance never changes and CachedList hands it out directly, so callers see
        /// later additions and removals; the oldest item sits at index 0.
        /// </summary>
        private readonly List<BaseChatItemData> cachedData = new List<BaseChatItemData>();
        public List<BaseChatItemData> CachedList { get { return cachedData; } }
        //max cache count
        private readonly int maxSize;

        public PublicChatDataContainer(ChatChannel channel, int max_size) : base (channel)
        {
            maxSize = max_size;
        }

        public void AddChatData(BaseChatItemData data)
        {
            // Duplicate filtering is off unless the static NeedCheckSameItem is set, and that flag
            // applies to all public containers at once; Contains uses the item type's equality.
            if(NeedCheckSameItem)
            {
                if (cachedData.Contains(data))
                    return;
            }

            // When the list is full the oldest item is dropped before appending, so the count
            // stays at maxSize: with maxSize 100 and 100 items, item 0 goes and the new one
            // becomes the last.
            if (!(cachedData.Count < maxSize))
             cachedData.RemoveAt(0);
             cachedData.Add(data);
        }

        public override void Clear()
        {
            cachedData.Clear();
        }

        public static bool NeedCheckSameItem = false; 
    }

    /// <summary>
    /// 滚屏消息队列数据类
    /// </summary>
    public class DataAlertItem
    {
        private GAlert dataAlert;

        private ConfAlertMessage cachedConf;
        /// <summary>
        /// The config is looked up by alertConfId on first access and cached; if the lookup returns
        /// null it is tried again on the next access.
        /// </summary>
        public ConfAlertMessage Conf {
            get {
                if( cachedConf == null ) {
                    cachedConf = Config.Get<ConfAlertMessage>( dataAlert.alertConfId, true );
                }
                return cachedConf;
            }
        }

        private string _content = null; 

        private DataAlertItem( ) {}
    	public DataAlertItem( LANRAREL.Realm.GAlert data  )
        {
    		dataAlert = data;
        }

        #region dataAlert 代理
        public long sendTime { get { return dataAlert.sendTime; } }
        public bool read {
            get { return dataAlert.read; }
            set { dataAlert.read = value; }
        }
        public long alertId { get { return dataAlert.alertId; } }
        #endregion
        /// <summary>
        /// The title is localized on every read and is empty when no config exists.
        /// </summary>
        public string title {
            get {
                if( Conf != null ) {
                    return Locale.L( Conf.title );
                }

                return string.Empty;
            }
        }
        public string content {
            get {
                // content is built once and then served from _content, including an empty result
                // when the config was missing at that time.
                if( _content != null ) {
                    return _content;
                }

                if( Conf != null ) {
                    if( dataAlert.args != null ) {
                        if( dataAlert.args.Count > 0 ) {
                            // When arguments exist they are passed, with the config type, to the
                            // Lua function ProccessAlertArgs in FF.RollMessageMan, and the
                            // returned values fill the localized content template.
                            object [] argTable = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc (
                                "FF.RollMessageMan",
                                "ProccessAlertArgs",
                                new object[] { Conf.type, dataAlert.args }
                            );
                            _content = Locale.L( Conf.content, argTable );

                        } else {

                            _content = Locale.L(Conf.content);
                        }
                    } else {

                        _content = Locale.L(Conf.content);
                    }
                } else {

                    _content = string.Empty;
                }

                return _content;
            }
        }

        /// <summary>
        /// Returns the raw argument at index, or empty for a null list, an empty list or an index
        /// out of range.
        /// </summary>
        public string ArgAtIndex( int index ) {
            if( dataAlert.args != null ) {
                if( dataAlert.args.Count > 0 ) {
                    if( index > -1 && index < dataAlert.args.Count )
                        return dataAlert.args[index];
                }
            }
            return string.Empty;
        }

    }

    /// <summary>
    /// Holds the queue of scrolling alerts as DataAlertItem wrappers, which build their text on
    /// demand.
    /// </summary>
    public class DataAlertMsgRun
    {
    	// 滚动队列消息数据缓存
    	public List<DataAlertItem> alertMsgList = new List<DataAlertItem>();
    }

    //游戏内公告
    public class DataAnnounceRun
    {
        public long recvTimestamp = 0;
        /// <summary>
        /// The announcement starts as a new empty ConfAnnouncementData rather than null, with
        /// recvTimestamp at 0 until one is received.
        /// </summary>
        public ConfAnnouncementData announcementData = new ConfAnnouncementData();
    }
}
