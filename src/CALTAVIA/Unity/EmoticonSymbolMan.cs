/*
 * Builds the emoticon symbols used in chat text from config tables, and owns a shared pool of
 * emoticon sprite objects. Each config load or reload rebuilds every list and the id lookup from
 * scratch. The chat, team, team-room and team-reward tables feed their own lists and the id
 * dictionary; the common table and a fixed set of empty voice placeholders feed lists only. The
 * combined chat, voice and total lists are then assembled from those. Sprites are handed out with
 * Alloc and returned in bulk with Dealloc, the pool sleeps on user logout, and Preload loads the
 * pool's bundle for callers that wait on it.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Reached through Bean like the other services. The lists and dictionary stay null until the
    /// first config load event fires after OnInit.
    /// </summary>
    public class EmoticonSymbolMan : Bean<EmoticonSymbolMan>
    {
        const string kEmotionPrefab = "ui_chat_emoticon";
        /// <summary>
        /// Every Alloc, Dealloc, Run and Preload goes through this one pool.
        /// </summary>
        ChatEmoticonPool cahcedEmoticonPool;

        //额外的聊天表情符对应的Sprite，
        List<EmoticonSymbol> animChatEmoticonSymbolList;
        List<EmoticonSymbol> animTeamEmoticonSymbolList;

        /// <summary>
        /// Team-room symbols of every room type land here. The activity and random lists hold the
        /// subsets whose config row has RoomType.ActivityThree or RoomType.RandomDungeon.
        /// </summary>
        List<EmoticonSymbol> animTeamRoomEmoticonSymbolList;
        List<EmoticonSymbol> animTeamRoomActivityEmoticonSymbolList;
        List<EmoticonSymbol> animTeamRoomRandomEmoticonSymbolList;
        List<EmoticonSymbol> animTeamRewardEmoticonSymbolList;
        /// <summary>
        /// Filled from the common table. These symbols are never put in the id dictionary, so
        /// GetChatEmoticonSymbolById cannot find them.
        /// </summary>
        List<EmoticonSymbol> commonEmoticonSymbolList;
        /// <summary>
        /// 含有common表情 含有anim聊天表情
        /// </summary>
        List<EmoticonSymbol> chatEmoticonSymbolList;
        /// <summary>
        /// 仅语音 common
        /// </summary>
        List<EmoticonSymbol> chatVoiceSymbolList;
        /// <summary>
        /// 所有聊天符号
        /// </summary>
        List<EmoticonSymbol> totalChatSymbolList;
        //<Emotion的Id, EmoticonSymbol>
        Dictionary<int, EmoticonSymbol> totalChatEmoticonSymbolByIdDic;

        /// <summary>
        /// The getters hand out the live lists, which are replaced by new instances on each config
        /// reload. A caller holding an old reference keeps the previous contents.
        /// </summary>
        public List<EmoticonSymbol> ChatEmoticonSymbolList
        {
            get { return chatEmoticonSymbolList; }
        }
        public List<EmoticonSymbol> AnimChatEmoticonSymbolList
        {
            get { return animChatEmoticonSymbolList; }
        }
        public List<EmoticonSymbol> AnimTeamEmoticonSymbolList
        {
            get { return animTeamEmoticonSymbolList; }
        }

        public List<EmoticonSymbol> AnimTeamRoomEmoticonSymbolList  { get { return animTeamRoomEmoticonSymbolList; }}

        public List<EmoticonSymbol> AnimTeamRoomRandomEmoticonSymbolList { get { return animTeamRoomRandomEmoticonSymbolList; } }

        public List<EmoticonSymbol> AnimTeamRoomActivityEmoticonSymbolList { get { return animTeamRoomActivityEmoticonSymbolList; } }
        public List<EmoticonSymbol> AnimTeamRewardEmoticonSymbolList { get { return animTeamRewardEmoticonSymbolList; } }

        public List<EmoticonSymbol> ChatVoiceSymbolList { get { return chatVoiceSymbolList; } }

        public List<EmoticonSymbol> TotalChatSymbolList { get { return totalChatSymbolList; } }

        public override void OnInit()
        {
            // conf service will do load or reload
            Config.OnConfigLoadOrReload += this.OnConfigLoadOrReload;
            Bean<UserMan>.Instance.OnUserLogout += this.OnUserLogout;

            // The pool is created only when missing, so a repeated OnInit keeps the existing pool
            // and its cached objects.
            if (cahcedEmoticonPool == null)
                cahcedEmoticonPool = new ChatEmoticonPool(kEmotionPrefab, 60);

            // These are static hooks, so from here on the backspace, delete and left/right arrow
            // handling of every UIInput goes through the NGUIText variants named for symbols.
            UIInput.DoBackspaceImpl = NGUIText.DoBackspaceWithSymbol;
            UIInput.DoDeleteImpl = NGUIText.DoDeleteWithSymbol;
            UIInput.DoLeftArrowImpl = NGUIText.DoLeftArrowWithSymbol;
            UIInput.DoRightArrowImpl = NGUIText.DoRightArrowWithSymbol;
        }

        void OnUserLogout()
        {
            // Only the pool is put to sleep; the symbol lists and dictionary are left as they are.
            cahcedEmoticonPool.Sleep();
        }

        /// <summary>
        /// Starts loading the pool's bundle with its dependencies and marks them as placeholders,
        /// returning the operation so the caller can wait on it.
        /// </summary>
        public IBundleLoadOperation Preload()
        {
            var op = Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(cahcedEmoticonPool.ResourceBundle);
            Singleton<ResourceManAsync>.Instance.MarkMainAndDependentForPlaceholder(cahcedEmoticonPool.ResourceBundle);
            return op;
        }

        public void Run()
        {
            cahcedEmoticonPool.Run();
        }

        public UIEmoticonSprite Alloc()
        {
            return cahcedEmoticonPool.Alloc();
        }
        /// <summary>
        /// Returns every sprite in the stack to the pool, leaving the stack empty. A null stack is
        /// ignored.
        /// </summary>
        public void Dealloc(Stack<UIEmoticonSprite> sourceStack)
        {
            if (sourceStack == null) return;
            while (sourceStack.Count > 0)
            {
                cahcedEmoticonPool.Dealloc(sourceStack.Pop());
            }
        }
        #region EmoticonSymbol

        /// <summary>
        /// 获取EmoticonSymbol by id
        /// </summary>
        /// <param name="id"> 表中的id </param>
        /// <returns></returns>
        public EmoticonSymbol GetChatEmoticonSymbolById(int id)
        {
            // Returns null for an unknown id. The dictionary exists only after the first config
            // load, so this must not be called before then.
            if (!totalChatEmoticonSymbolByIdDic.ContainsKey(id)) { return null; }
            else
                return totalChatEmoticonSymbolByIdDic[id];
        }
        #endregion

        /// <summary>
        /// FOR DEBUG ONLY!
        /// </summary>
        /// <returns>ChatEmoticonPool的parent</returns>
        public Transform DEBUG_GetChatEmoticonPoolRoot()
        {
            return this.cahcedEmoticonPool.DEBUG_CachedRootObjTrans;
        }
        void OnConfigLoad()
        {
            // Every collection is replaced rather than cleared, so a reload never mixes old and
            // new symbols in the new lists.
            totalChatEmoticonSymbolByIdDic = new Dictionary<int, EmoticonSymbol>();

            animChatEmoticonSymbolList = new List<EmoticonSymbol>();
            animTeamEmoticonSymbolList = new List<EmoticonSymbol>();
            animTeamRoomEmoticonSymbolList = new List<EmoticonSymbol>();
            animTeamRoomActivityEmoticonSymbolList = new List<EmoticonSymbol>();
            animTeamRoomRandomEmoticonSymbolList = new List<EmoticonSymbol>();
            animTeamRewardEmoticonSymbolList = new List<EmoticonSymbol>();
            chatEmoticonSymbolList = new List<EmoticonSymbol>();
            chatVoiceSymbolList = new List<EmoticonSymbol>();            
            totalChatSymbolList = new List<EmoticonSymbol>();

            // Order matters: the chat table fills the id dictionary first. On a shared id the chat
            // symbol wins, and the team loop logs the duplicate.
            InitAnimChatEmoticonSymbols();
            InitAnimTeamEmoticonSymbols();
            InitCommonSymbolList();
            InitChatVocieSymbol();

            // Chat list = common symbols followed by animated chat symbols.
            chatEmoticonSymbolList.AddRange(commonEmoticonSymbolList);
            chatEmoticonSymbolList.AddRange(animChatEmoticonSymbolList);

            // The voice list still holds only the five placeholders here, so the total list ends
            // up as voice, common, chat.
            totalChatSymbolList.AddRange(chatVoiceSymbolList);
            totalChatSymbolList.AddRange(commonEmoticonSymbolList);
            totalChatSymbolList.AddRange(animChatEmoticonSymbolList);

            // Must come after the total list is built; doing it earlier would put the common
            // symbols into the total list twice.
            chatVoiceSymbolList.AddRange(commonEmoticonSymbolList);
        }

        /// <summary>
        /// First load and reload take the same full rebuild; the flag is not used.
        /// </summary>
        void OnConfigLoadOrReload(bool isFirstLoad)
        {
            OnConfigLoad();
        }

        /// <summary>
        /// Reads every chat-table row, but a null row ends the scan at once. A duplicate ResourceId
        /// keeps the first symbol in the dictionary with no log, while both stay in the list.
        /// </summary>
        void InitAnimChatEmoticonSymbols()
        {
            var enumerator = Config.ReadFullDict<ConfChatEmoticon>().Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current == null) { return; }

                EmoticonSymbol symbol = CreateChatEmoticonSymbolFromConf(enumerator.Current);

                if (symbol != null)
                {
                    animChatEmoticonSymbolList.Add(symbol);

                    if (totalChatEmoticonSymbolByIdDic.ContainsKey(symbol.ResourceId) == false)
                        totalChatEmoticonSymbolByIdDic.Add(symbol.ResourceId, symbol);
                }
            }
        }
        /// <summary>
        /// Reads the team, team-room and team-reward tables in that order, and each symbol goes
        /// into its own list. A ResourceId already in the dictionary is logged as an error and
        /// stays mapped to the earlier symbol. Null rows are skipped here rather than ending the
        /// loop.
        /// </summary>
        void InitAnimTeamEmoticonSymbols()
        {
            var enumerator = Config.ReadFullDict<ConfTeamEmoticon>().Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                EmoticonSymbol symbol = CreateTeamEmoticonSymbolFromConf(enumerator.Current);
                if (symbol == null) { continue; }
                
                animTeamEmoticonSymbolList.Add(symbol);

                var resourceId = symbol.ResourceId;
                if (!totalChatEmoticonSymbolByIdDic.ContainsKey(resourceId))
                    totalChatEmoticonSymbolByIdDic.Add(resourceId, symbol);
                else
                    LogMan.Error("＠策划大大，表情 id = {0} 有重复，请检查", resourceId);
            }
            var enumera = Config.ReadFullDict<ConfTeamRoomEmoticon>().Values.GetEnumerator();
            while (enumera.MoveNext())
            {
                EmoticonSymbol symbol = CreateTeamRoomEmoticonSymbolFromConf(enumera.Current);
                if (symbol == null) { continue; }

                animTeamRoomEmoticonSymbolList.Add(symbol);
                // Other room types go only into the general team-room list.
                if(enumera.Current.roomType == RoomType.ActivityThree)
                    animTeamRoomActivityEmoticonSymbolList.Add(symbol);
                else if(enumera.Current.roomType == RoomType.RandomDungeon)
                {
                    animTeamRoomRandomEmoticonSymbolList.Add(symbol);
                }
                var resourceId = symbol.ResourceId;
                if (!totalChatEmoticonSymbolByIdDic.ContainsKey(resourceId))
                    totalChatEmoticonSymbolByIdDic.Add(resourceId, symbol);
                else
                    LogMan.Error("＠策划大大，表情 id = {0} 有重复，请检查", resourceId);
            }

            var enumb = Config.ReadFullDict<ConfTeamRewardEmoticon>().Values.GetEnumerator();
            while (enumb.MoveNext())
            {
                EmoticonSymbol symbol = CreateTeamRewardEmoticonSymbolFromConf(enumb.Current);
                if (symbol == null) { continue; }

                animTeamRewardEmoticonSymbolList.Add(symbol);

                var resourceId = symbol.ResourceId;
                if (!totalChatEmoticonSymbolByIdDic.ContainsKey(resourceId))
                    totalChatEmoticonSymbolByIdDic.Add(resourceId, symbol);
                else
                    LogMan.Error("＠策划大大，表情 id = {0} 有重复，请检查", resourceId);
            }
        }

        /// <summary>
        /// Five fixed Empty symbols with ResourceId 0, not in the dictionary. Note the height comes
        /// before the width: for "#U1" the height is 26 and the width 120, so advance = 2*2+120 =
        /// 124 and wholeHeight = 2*2+26 = 30.
        /// </summary>
        void InitChatVocieSymbol()
        {
            //play list 适配
            chatVoiceSymbolList.Add(CreateEmptyEmoticon("#U1", 26, 120));
            chatVoiceSymbolList.Add(CreateEmptyEmoticon("#U2", 26, 140));
            chatVoiceSymbolList.Add(CreateEmptyEmoticon("#U3", 26, 160));
            chatVoiceSymbolList.Add(CreateEmptyEmoticon("#R1", 36, 160));
            chatVoiceSymbolList.Add(CreateEmptyEmoticon("#R2", 24, 120));
        }

        void InitCommonSymbolList()
        {
            // Recreated here, not in OnConfigLoad like the other lists.
            commonEmoticonSymbolList = new List<EmoticonSymbol>();

            var enumerator = Config.ReadFullDict<ConfCommonEmoticon>().Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // As in the chat loop, a null row stops reading the rest of the table.
                if (enumerator.Current == null) { return; }

                EmoticonSymbol symbol = CreateCommonEmoticonSymbolFromConf(enumerator.Current);

                if (symbol != null) { commonEmoticonSymbolList.Add(symbol); }
            }
        }


        #region dataHandling

        /// <summary>
        /// The sequence is built, not read from config: "#" plus the id padded to at least two
        /// digits, so id 5 gives "#05" and id 123 gives "#123". Every factory passes offsets 2 and
        /// 2, giving advance = width + 4 and wholeHeight = height + 4.
        /// </summary>
        EmoticonSymbol CreateChatEmoticonSymbolFromConf(ConfChatEmoticon conf)
        {
            if (conf == null) { return null; }

            EmoticonSymbol symbol = new EmoticonSymbol(conf.id, "#" + conf.id.ToString("D2"), 2, 2, conf.width, conf.height, ESymbolType.ChatEmoticon, conf.EmotName);

            return symbol;
         }

        /// <summary>
        /// Parameters are height then width, the reverse of the EmoticonSymbol constructor.
        /// </summary>
        EmoticonSymbol CreateEmptyEmoticon(string key, int height, int width)
        {
            EmoticonSymbol symbol = new EmoticonSymbol(0, key, 2, 2, width, height, ESymbolType.Empty, "");
            return symbol;
        }

        /// <summary>
        /// Takes its sequence from config and sets no emoticon name, so Emotname keeps the empty
        /// default.
        /// </summary>
        EmoticonSymbol CreateCommonEmoticonSymbolFromConf(ConfCommonEmoticon conf)
        {
            if (conf == null) { return null; }

            EmoticonSymbol symbol = new EmoticonSymbol(conf.id, conf.sequence, 2, 2, conf.width, conf.height, ESymbolType.CommonEmoticon);

            return symbol;
        }

        /// <summary>
        /// The team, team-room and team-reward factories differ only in the symbol type they set.
        /// Each returns null for a null row, which the callers skip.
        /// </summary>
        EmoticonSymbol CreateTeamEmoticonSymbolFromConf(ConfTeamEmoticon conf)
        {
            if (conf == null)
                return null;

            EmoticonSymbol symbol = new EmoticonSymbol(conf.id, conf.sequence, 2, 2, conf.width, conf.height, ESymbolType.TeamEmoticon, conf.EmotName);
            return symbol;
        }
        EmoticonSymbol CreateTeamRoomEmoticonSymbolFromConf(ConfTeamRoomEmoticon conf)
        {
            if (conf == null)
                return null;

            EmoticonSymbol symbol = new EmoticonSymbol(conf.id, conf.sequence, 2, 2, conf.width, conf.height, ESymbolType.TeamRoomEmoticon, conf.EmotName);
            return symbol;
        }

        EmoticonSymbol CreateTeamRewardEmoticonSymbolFromConf(ConfTeamRewardEmoticon conf)
        {
            if (conf == null)
                return null;

            EmoticonSymbol symbol = new EmoticonSymbol(conf.id, conf.sequence, 2, 2, conf.width, conf.height, ESymbolType.TeamRewardEmoticon, conf.EmotName);
            return symbol;
        }
        #endregion
    }
}
