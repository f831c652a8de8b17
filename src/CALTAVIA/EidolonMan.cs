/*
 * Keeps the client side of eidolons and eidolon couples. It reads them from the shared DataRun
 * store and sends requests as network tasks. On each reply it updates the store, syncs costs with
 * ItemMan, informs FightPowerMan, TaskMan and GalleryMan, and raises its own events. OnInit must
 * run first, since it binds data and subscribes to config, login, logout, dungeon and captain
 * events. Config loads build the advent stage chain and the coin damage curve, and logins and
 * dungeon changes map the newest finished dungeon onto AdventProgress. Couple level-up conditions
 * are recomputed from a fresh EidolonCoupleConditionSnapshot after every change that can affect
 * them.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using LuaInterface;

namespace CALTAVIA
{
    /// <summary>
    /// 君主主逻辑管理类
    /// </summary>
    public class EidolonMan: Bean<EidolonMan>, IAttributeProvider
    {
        /// <summary>
        /// 君主完成一次冒险
        /// </summary>
        public FFAction EidolonAdvent;

        /// <summary>
        /// 某君主以前台角色形象登场
        /// param: DataEidolon 被登场的君主
        /// </summary>
        public FFAction<DataEidolon> EidolonActivated;

        /// <summary>
        /// 某君主被解锁
        /// param: DataEidolon 被解的君主
        /// </summary>
        public FFAction<DataEidolon> EidolonUnlocked;

        /// <summary>
        /// 某君主被升级
        /// param: DataEidolon 被升级的君主
        /// </summary>
        public FFAction<DataEidolon> EidolonUpgrade;
        
        /// <summary>
        /// 某CP被激活
        /// param: DataEidolonCouple 被解锁的couple
        /// </summary>
        public FFAction<DataEidolonCouple> EidolonCoupleActivated;
        
        /// <summary>
        /// 某CP升级
        /// param: DataEidolonCouple 被升级的couple
        /// </summary>
        public FFAction<DataEidolonCouple> EidolonCoupleLevelup;

        #region FIELDS & PROPS
        /// <summary>
        /// Bound in OnInit to the DataRun store. Most members use it without a check; only
        /// DefaultEidolon and GetAll handle it being unset.
        /// </summary>
        DataEidolonsRun data;
        /// <summary>
        /// Dungeon ids of the advent pieces in chain order, with the first piece at index 0 and
        /// finish_at_stage last. Rebuilt on each config load and read by FindAdventProgress.
        /// </summary>
        int[] adventStages;

        public ConfCommonAttrSetPack[] ActivatedAttrSets
        {
            get { return data.ActivatedAttrSets; }
        }

        public DataEidolon ActiveEidolon
        {
            get { return data.ActiveEidolon; }
        }

        public DataEidolon DefaultEidolon
        {
            get
            {
                if (data == null)
                    return null;
                // Falls back to the store's default eidolon only when none is active, so the
                // result is null only when the store is unset or both are null.
                return data.ActiveEidolon ?? data.DefaultEidolon;
            }
        }

        public int ActiveEidolonId
        {
            get {
                // Returns 0 both when no eidolon is active and when the active one has no Conf.
                return (ActiveEidolon == null || ActiveEidolon.Conf == null)
                     ? 0
                     : ActiveEidolon.Conf.id;
            }
        }

        public int ActiveEidolonLevel
        {
            get {
                return (ActiveEidolon == null)
                     ? 0
                     : ActiveEidolon.Level;
            }
        }

        public int ActiveEidolonCoupleLevel
        {
            get {
                // Also returns 0 when the active eidolon has no couple.
                return (ActiveEidolon == null || ActiveEidolon.Couple == null)
                     ? 0
                     : ActiveEidolon.Couple.Level;
            }
        }

        public DataEidolonCouple DefaultCouple
        {
            get { return data.DefaultCouple; }
        }

        public int EidolonCount
        {
            get { return data.UnlockedEidolonCount; }
        }

        public int OperablesCount
        {
            // Sum of the two store counts below; for example, 2 operable eidolons and 1 operable
            // couple give 3.
            get { return data.OperableEidolonsCount + data.OperableCouplesCount; }
        }

        public int OperableEidolonsCount
        {
            get { return data.OperableEidolonsCount; }
        }

        public int OperableCouplesCount
        {
            get { return data.OperableCouplesCount; }
        }

        public int TotalCoinsSpent
        {
            get { return data.TotalCoinsSpent; }
        }

        /// <summary>
        /// Rebuilt from config on every load or reload. Until the first load it is null, and
        /// GetAttributeValue then returns 0.
        /// </summary>
        EidolonMan.CoinDamageInterpolater interpolater;

        /// <summary>
        /// A one-shot flag. OnDungeonStatusChanged sets it when a dungeon event changed
        /// AdventProgress, and ConsumeAdventProgressChange clears it once a reader has handled the
        /// change.
        /// </summary>
        public bool HasAdventProgressed
        {
            get;
            private set;
        }

        /// <summary>
        /// Number of advent pieces earned, from 0 up to piece_count; only FindAdventProgress sets
        /// it.
        /// </summary>
        public int AdventProgress
        {
            get;
            private set;
        }

        public bool IsAdventInProgress
        {
            get { return AdventProgress > 0; }
        }

        public bool IsAdventFullProgress
        {
            // Uses >= so any progress at or above piece_count counts as full.
            get { return AdventProgress >= Config.eidolonadventconst.piece_count; }
        }

        public bool IsAdventEidolonLocked
        {
            get
            {
                int id = Config.eidolonadventconst.eidolon_id;
                DataEidolon eidolon = GetEidolonById(id);
                // Also counts as locked when the configured advent eidolon id is not in the store
                // at all.
                return eidolon == null || !eidolon.Unlocked;
            }
        }
        #endregion
        #region IMPLS
        /// <summary>
        /// Captain level-up, upgrade and reborn all route to RefreshCoupleConditions, so the
        /// snapshot's element prestige is read again after each of them.
        /// </summary>
        public override void OnInit()
        {
            data = Singleton<DataRun>.Instance.eidolons;
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
            Bean<UserMan>.Instance.OnDebugCommandSuccess += OnDebugCommandSuccess;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += OnRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += OnUserLogout;

            var dungeonMan = Bean<DungeonMan>.Instance;
            dungeonMan.OnDungeonStatusChanged += OnDungeonStatusChanged;

            var captainMan = Bean<CaptainMan>.Instance;
            captainMan.OnCaptainLevelUp += OnElementPrestigeChanged;
            captainMan.OnCaptainUpgrade += OnElementPrestigeChanged;
            captainMan.OnCaptainReborn += OnElementPrestigeChanged;
        }

        public TempList<DataEidolon> GetAll()
        {
            // Returns null before OnInit has bound the store. GetEidolonAttrPacks and the snapshot
            // dispose the returned list after use.
            if (data == null)
                return null;
            return data.All;
        }

        public TempList<DataEidolonCouple> GetAllCouples()
        {
            return data.AllCouples;
        }

        public string GetEidolonNameById(int id)
        {
            var eidolon = GetEidolonById(id);
            // Returns an empty string when no eidolon has this id.
            return eidolon != null ? eidolon.Conf.name : string.Empty;
        }

        public DataEidolon GetEidolonById(int id)
        {
            return data.GetEidolonById(id);
        }

        public DataEidolon GetEidolonByUuid(long uuid)
        {
            return data.GetEidolonByUuid(uuid);
        }

        /// <summary>
        /// Adds up Level over every eidolon the store returns, locked or not.
        /// </summary>
        public int GetEidolonLevelSum()
        {
            TempList<DataEidolon> eidolons = GetAll();
            int totalLevel = 0;

            for (int i = 0; i < eidolons.Count; i++)
            {
                totalLevel += eidolons[i].Level;
            }
            return totalLevel;
        }

        public int GetAdventStageId(int index)
        {
            return CollectionUtils.GetItemEx(adventStages, index);
        }

        /// <summary>
        /// The result starts with the store's activated attribute sets, then appends the summons
        /// buffs of each unlocked eidolon. The list is freshly allocated, so disposing it falls to
        /// the caller, just as this method disposes the GetAll list.
        /// </summary>
        public TempList<ConfCommonAttrSetPack> GetEidolonAttrPacks()
        {
            TempList<ConfCommonAttrSetPack> packs =
                TempList<ConfCommonAttrSetPack>.Alloc();

            packs.AddRange(ActivatedAttrSets);
            var eidolons = GetAll();
            DataEidolon e = null;
            for (int i = 0, l = eidolons.Count; i < l; i++)
            {
                e = eidolons[i];
                if (!e.Unlocked)
                    continue;
                packs.AddRange(e.SummonsAttributeBuff);
            }
            eidolons.Dispose();
            
            return packs;
        }

        /// <summary>
        /// Collects the arrays in AttrsInEffect of every activated couple and skips null or
        /// inactive couples. As with GetEidolonAttrPacks, disposing the returned list falls to the
        /// caller.
        /// </summary>
        public TempList<ConfCommonAttrSetPack[]> GetEidolonCoupleAttrPackGroups()
        {
            TempList<ConfCommonAttrSetPack[]> packs = null;
            TempList<DataEidolonCouple> couples = null;
            DataEidolonCouple ec = null;
            int count = 0;
            
            packs = TempList<ConfCommonAttrSetPack[]>.Alloc();
            couples = GetAllCouples();
            count = couples.Count;
            
            for (int i = 0; i < count; i++)
            {
                ec = couples[i];
                if (ec == null || !ec.Activated)
                    continue;

                packs.AddRange(ec.AttrsInEffect);
            }
            couples.Dispose();
            
            return packs;
        }

        public bool IsEidonlonUnlockById(int id)
        {
            return data.IsEidonlonUnlockById(id);
        }

        /// <summary>
        /// Call this after handling HasAdventProgressed, so the same change is not acted on twice.
        /// </summary>
        public void ConsumeAdventProgressChange()
        {
            HasAdventProgressed = false;
        }

        /// <summary>
        /// Only the total-coins attribute is provided, and any other type gives 0. Its value comes
        /// from the coin damage curve evaluated at TotalCoinsSpent.
        /// </summary>
        public double GetAttributeValue(RealAttributeType type)
        {
            if (type != RealAttributeType.REAL_EIDOLON_TOTAL_COINS)
                return 0.0;
            if (interpolater == null)
                return 0.0;
            return interpolater.Interpolate(TotalCoinsSpent);
        }

        /// <summary>
        /// Returns 0 for an unknown id; otherwise returns the eidolon's couple skill at the given
        /// couple level.
        /// </summary>
        public int GetCoupleSkill(int eidolonId, int coupleLevel)
        {
            var eidolon = GetEidolonById(eidolonId);
            if (eidolon == null)
                return 0;
            return eidolon.GetCoupleSkillAtLevel(coupleLevel);
        }

        /// <summary>
        /// 等价物品解锁君主
        /// </summary>
        /// <param name="eidolonId">人物ID</param>
        /// <param name="uuid">唯一ID</param>
        public void UnlockEidolonAsGoods(int eidolonId, long uuid)
        {
            // Unknown ids are ignored. A known eidolon is unlocked locally with the given uuid and
            // no network request. The gallery is then updated and couple conditions are refreshed,
            // since an unlock can change them.
            var eidolon = GetEidolonById(eidolonId);
            if (eidolon == null)
                return;
            eidolon.Unlock(uuid);
            Bean<GalleryMan>.Instance.OnEidolonChanged(eidolonId);
            RefreshCoupleConditions();
        }

        /// <summary>
        /// 激活君主
        /// </summary>
        /// <param name="eidolon">君主数据层结构</param>
        public NetworkTask Activate(DataEidolon eidolon)
        {
            // check
            var eidolonOld = ActiveEidolon;
            // Returns null without sending anything when the eidolon is null, still locked or
            // already active. A null task is how callers learn that nothing was sent.
            if (eidolon == null || !eidolon.Unlocked || eidolon == eidolonOld)
                return null;

            // With no active eidolon, the request carries 0 as the previous uuid.
            long uuidOld = 0L;
            if (eidolonOld != null)
                uuidOld = eidolonOld.Uuid;            
            return CommitEidolonBattle(uuidOld, eidolon.Uuid);
        }

        /// <summary>
        /// 升级君主
        /// </summary>
        /// <param name="eidolon">君主数据层结构</param>
        public NetworkTask Upgrade(DataEidolon eidolon)
        {
            // check
            if (eidolon == null || !eidolon.CanUpgrade)
                return null;
            // CanUpgrade is only checked here; the store changes later, when RecvEidolonUpgrade
            // handles the reply.
            return CommitEidolonUpgrade(eidolon.Uuid);
        }

        /// <summary>
        /// 召唤君主
        /// </summary>
        /// <param name="eidolon">君主数据层结构</param>
        public NetworkTask Summon(DataEidolon eidolon)
        {
            // check
            if (eidolon == null || !eidolon.CanUnlock)
                return null;

            // Objective conditions take priority over the chain: if both are met, the request is
            // sent by eidolon id. If neither is met, null is returned.
            if (eidolon.HasObjectiveCondition && eidolon.IsObjectiveConditionMet)
            {
                return SummonByConditions(eidolon);
            }
            else if (eidolon.HasChainCondition && eidolon.IsChainConditionMet)
            {
                // Chain summons are sent with the uuid of the eidolon that unlocks this one, not
                // with this eidolon's id.
                return SummonByPrevLevel(eidolon);
            }
            return null;
        }

        /// <summary>
        /// 素材召唤君主
        /// </summary>
        /// <param name="eidolonId">君主ID</param>
        public NetworkTask SummonByConditions(int eidolonId)
        {
            // An unknown id gives null, because the private overload rejects a null eidolon.
            return SummonByConditions(GetEidolonById(eidolonId));
        }

        /// <summary>
        /// 激活couple
        /// </summary>
        /// <param name="coupleId"></param>
        public NetworkTask ActivateCouple(int coupleId)
        {
            // No local checks happen here; the server reply decides, and RecvEidolonCoupleAwaken
            // applies it.
            return CommitEidolonCoupleAwaken(coupleId);
        }

        /// <summary>
        /// couple升级
        /// </summary>
        /// <param name="coupleId"></param>
        public NetworkTask LevelupCouple(int coupleId)
        {
            // Also unchecked here; the effect is applied in RecvEidolonCoupleLevelUp.
            return CommitEidolonCoupleLevelUp(coupleId);
        }
        #endregion

        #region EVENT

        protected void OnEidolonActivated(DataEidolon current)
        {
            if (EidolonActivated != null)
            {
                EidolonActivated(current);
            }
        }

        protected void OnEidolonUnlocked(DataEidolon eidolon)
        {
            if (EidolonUnlocked != null)
            {
                EidolonUnlocked(eidolon);
            }
        }

        protected void OnEidolonUpgrade(DataEidolon eidolon)
        {
            if (EidolonUpgrade != null)
            {
                EidolonUpgrade(eidolon);
            }
        }

        protected void OnEidolonAdvent()
        {
            if (EidolonAdvent != null)
            {
                EidolonAdvent();
            }
        }

        protected void OnEidolonCoupleActivated(DataEidolonCouple couple)
        {
            if (EidolonCoupleActivated != null)
            {
                EidolonCoupleActivated(couple);
            }
        }

        protected void OnEidolonCoupleLevelup(DataEidolonCouple couple)
        {
            if (EidolonCoupleLevelup != null)
            {
                EidolonCoupleLevelup(couple);
            }
        }
        #endregion

        #region HANDLERS
        void OnConfigLoadOrReload(bool isFirstLoad)
        {
            // Order matters here. The store reloads its config first, then the advent chain is
            // rebuilt through DungeonMan, then the coin damage curve is rebuilt from every
            // ConfEidolonCumulatedCoinsDamage entry.
            data.OnConfigLoad();
            DeduceAdventStages();
            var configItems =
                Config.ReadFullDict<ConfEidolonCumulatedCoinsDamage>().Values;
            interpolater = new CoinDamageInterpolater(configItems);
        }

        void OnRoleBasicLoginSuccess(NetRoleData income)
        {
            // The store is replaced before the couple refresh, whose snapshot reads it.
            // Recomputing AdventProgress here leaves HasAdventProgressed untouched.
            data.Set(income.eidolons);
            RefreshCoupleConditions();
            FindAdventProgress();
        }

        void OnDebugCommandSuccess(NetRoleData income)
        {
            data.Set(income.eidolons);
            RefreshCoupleConditions();
            FindAdventProgress();
            
            // Unlike a login, a debug command also raises EidolonActivated for the active eidolon
            // it delivers.
            if (income.eidolons.ActiveEidolon != null)
            {
                OnEidolonActivated(income.eidolons.ActiveEidolon);
            }
        }

        void OnUserLogout()
        {
            // Only the store is cleared; adventStages, AdventProgress and the curve stay until the
            // next config load or login.
            data.Clear();
        }
        
        void OnDungeonStatusChanged(int dungeonId)
        {
            // newProgress is read before FindAdventProgress runs, so it holds the previous value,
            // and the flag becomes true only if the recompute changed it. Every dungeon event
            // overwrites the flag, so an unconsumed change is lost if a later event brings no
            // change.
            int newProgress = AdventProgress;

            FindAdventProgress();
            HasAdventProgressed = newProgress != AdventProgress;
        }

        /// <summary>
        /// The two overloads let captain events of either delegate shape reach the same couple
        /// refresh.
        /// </summary>
        void OnElementPrestigeChanged()
        {
            RefreshCoupleConditions();
        }

        void OnElementPrestigeChanged(object o)
        {
            RefreshCoupleConditions();
        }
        #endregion

        void DeduceAdventStages()
        {
            // Walks back from finish_at_stage through DungeonMan's predecessor lookup and fills
            // the array from its end. GetPreDungeonId hands back the chapter for the next step
            // through its out parameter. Example: piece_count 3 ending at 105, with predecessors
            // 104 and 103, gives [103, 104, 105].
            int count = Config.eidolonadventconst.piece_count;
            int lastId = Config.eidolonadventconst.finish_at_stage;
            int chapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(lastId);

            adventStages = new int[count];

            for (int i = count - 1; i >= 0; i--)
            {
                adventStages[i] = lastId;
                // The final pass computes the predecessor of the first piece, which is not stored.
                lastId = Bean<DungeonMan>.Instance.GetPreDungeonId(chapterId, lastId, out chapterId);
            }
        }

        void FindAdventProgress()
        {
            int chapterId = 0;
            int dungeonId = Bean<DungeonMan>.Instance.GetNewestFinishedDungeon(out chapterId);

            // Assumes ids increase along the chain. With stages [103, 104, 105]: newest 102 gives
            // 0, newest 104 gives index 1 plus 1, which is 2, and newest 110 gives 3. A newest id
            // between the ends but not in the array makes IndexOf return -1, so progress becomes
            // 0.
            if (dungeonId < adventStages[0])
            {
                AdventProgress = 0;
            }
            else if (dungeonId >= adventStages[adventStages.Length - 1])
            {
                AdventProgress = Config.eidolonadventconst.piece_count;
            }
            else
            {
                AdventProgress = System.Array.IndexOf(adventStages, dungeonId) + 1;
            }
        }

        void RefreshCoupleConditions()
        {
            // The snapshot is a shared object that is refilled on each call, so it is passed
            // straight on rather than kept.
            data.RefreshCoupleLevelupConditions(EidolonCoupleConditionSnapshot.TakeSnapshot());
        }

        NetworkTask SummonByPrevLevel(DataEidolon eidolon)
        {
            // Nothing is sent for an eidolon that is already unlocked or has no predecessor.
            if (eidolon == null || eidolon.Unlocked || eidolon.EidolonWhoUnlocksMe == null)
                return null;
            return CommitEidolonSummon(eidolon.EidolonWhoUnlocksMe.Uuid);
        }

        NetworkTask SummonByConditions(DataEidolon eidolon)
        {
            if (eidolon == null || eidolon.Unlocked)
                return null;
            // Passes the int id, so the int overload of CommitEidolonSummon is picked;
            // SummonByPrevLevel passes a long uuid and gets the other overload.
            return CommitEidolonSummon(eidolon.ID);
        }

        #region NET CALLS
        TaskEidolonBattle CommitEidolonBattle(long from, long to)
        {
            // Each Commit method pairs a request with its reply handler and returns the task that
            // CommitTask gives back.
            return NetCommitTaskTools.CommitTask(new TaskEidolonBattle(from, to), RecvEidolonBattleRe);
        }

        TaskEidolonUpgrade CommitEidolonUpgrade(long uuid)
        {
            return NetCommitTaskTools.CommitTask(new TaskEidolonUpgrade(uuid), RecvEidolonUpgrade);
        }

        /// <summary>
        /// The long and int overloads differ only in argument type, and that type decides which
        /// request is built. Passing an int id where a uuid is meant selects the other overload
        /// without any error.
        /// </summary>
        TaskEidolonSummon CommitEidolonSummon(long previousEidolonId)
        {
            return NetCommitTaskTools.CommitTask(new TaskEidolonSummon(previousEidolonId), RecvEidolonSummon);
        }

        TaskEidolonSummon CommitEidolonSummon(int eidolonId)
        {
            return NetCommitTaskTools.CommitTask(new TaskEidolonSummon(eidolonId), RecvEidolonSummon);
        }

        TaskEidolonCoupleAwaken CommitEidolonCoupleAwaken(int coupleId)
        {
            return NetCommitTaskTools.CommitTask(new TaskEidolonCoupleAwaken(coupleId), RecvEidolonCoupleAwaken);
        }

        TaskEidolonCoupleLevelUp CommitEidolonCoupleLevelUp(int coupleId)
        {
            return NetCommitTaskTools.CommitTask(new TaskEidolonCoupleLevelUp(coupleId), RecvEidolonCoupleLevelUp);
        }

        void RecvEidolonBattleRe(NetworkTask t)
        {
            // A null result leaves everything unchanged.
            var result = NetCommitTaskTools.Recv<TaskEidolonBattle, TaskEidolonBattle.Result>(t);
            if (result == null)
                return;
            DataEidolon eidolon = data.GetEidolonByUuid(result.new_eidolon_uuid);

            // The store is updated before FightPowerMan posts the couple skill and before
            // listeners hear EidolonActivated, so both run after the change.
            data.Activate(eidolon);
            Bean<FightPowerMan>.Instance.PostEidolonCoupleSkill();
            OnEidolonActivated(eidolon);
        }

        void RecvEidolonUpgrade(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskEidolonUpgrade, TaskEidolonUpgrade.Result>(t);
            if (result == null)
                return;

            DataEidolon eidolon = data.GetEidolonByUuid(result.EidolonUuid);
            if (eidolon == null)
                return;
            
            // The order is: level up, re-sum attributes and coins spent, refresh couples, then
            // sync the cost and notify power, tasks, gallery and listeners last.
            eidolon.Upgrade();
            data.SumAttrs();
            data.SumCoinsSpent();
            RefreshCoupleConditions();

            // Eidolon entries are removed from the cost before ItemMan syncs it, so only the rest
            // of the cost data reaches the item sync; the eidolon itself was already updated
            // above.
            result.Cost.eidolons.Clear();
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.Cost);
            Bean<FightPowerMan>.Instance.PostAttributeMessage(EidolonsAttributeMessage.New());

            // Counts one upgrade toward the local upgrade objective and asks TaskMan to re-check
            // the global eidolon level objective.
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EIDOLON_UPGRADE_NUM, 0, 1);
            Bean<TaskMan>.Instance.PostRelatadMessage(
                ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EIDOLON_LEVEL);
            Bean<GalleryMan>.Instance.OnEidolonChanged(eidolon.ID);
            OnEidolonUpgrade(eidolon);
        }

        void RecvEidolonSummon(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskEidolonSummon, TaskEidolonSummon.Result>(t);
            if (result == null)
                return;
            GEidolon guildEidolon = null;
            DataEidolon eidolon = null;

            int adventEidolonId = Config.eidolonadventconst.eidolon_id;
            bool hasAdventEidolon = false;
            // Each returned guild eidolon is unlocked locally with its server uuid. Ones that are
            // already unlocked or unknown are skipped without events.
            int eidolonNum = result.CostOrBonus.eidolons.Count;
            for (int i = 0; i < eidolonNum; ++i)
            {
                guildEidolon = result.CostOrBonus.eidolons[i];
                if (guildEidolon == null)
                    continue;
                eidolon = GetEidolonById(guildEidolon.eidolon_id);
                // This is set before the skip check, so the advent event fires even when the
                // advent eidolon was already unlocked or is unknown locally.
                hasAdventEidolon |= guildEidolon.eidolon_id == adventEidolonId;
                if (eidolon == null || eidolon.Unlocked)
                    continue;
                eidolon.Unlock(guildEidolon.uuid);
                Bean<GalleryMan>.Instance.OnEidolonChanged(guildEidolon.eidolon_id);
                OnEidolonUnlocked(eidolon);
            }
            // A single couple refresh after the loop covers every eidolon unlocked in this reply.
            RefreshCoupleConditions();
            // As in the upgrade reply, eidolon entries are cleared before the item sync.
            result.CostOrBonus.eidolons.Clear();
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.CostOrBonus);
            Bean<FightPowerMan>.Instance.PostAttributeMessage(EidolonsAttributeMessage.New());

            Bean<TaskMan>.Instance.PostRelatadMessage(
                ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EIDOLON_LEVEL);

            if (hasAdventEidolon)
            {
                OnEidolonAdvent();
            }
        }

        void RecvEidolonCoupleAwaken(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskEidolonCoupleAwaken, TaskEidolonCoupleAwaken.Result>(t);
            if (result == null)
                return;
            // The cost is synced before the couple lookup, so it is applied even when the id is
            // not found.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.Cost);
            var couple = data.GetEidolonCoupleById(result.ID);
            if (couple == null)
                return;
            couple.Activate();
            // A fresh snapshot is taken after activation, so this couple's level-up conditions use
            // current levels and prestige.
            couple.RefreshLevelupConditions(EidolonCoupleConditionSnapshot.TakeSnapshot());
            Bean<FightPowerMan>.Instance.PostAttributeMessage(EidolonCouplesAttributeMessage.New());
            OnEidolonCoupleActivated(couple);

        }

        void RecvEidolonCoupleLevelUp(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskEidolonCoupleLevelUp, TaskEidolonCoupleLevelUp.Result>(t);
            bool levelup = false;

            if (result == null)
                return;
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.Cost);
            var couple = data.GetEidolonCoupleById(result.ID);
            if (couple == null)
                return;

            // The couple skill is posted again only when Levelup returns true and the couple
            // contains the active eidolon; EidolonCoupleLevelup is raised either way.
            levelup = couple.Levelup();
            couple.RefreshLevelupConditions(EidolonCoupleConditionSnapshot.TakeSnapshot());
            Bean<FightPowerMan>.Instance.PostAttributeMessage(EidolonCouplesAttributeMessage.New());            
            if (levelup && couple.ContainsActiveEidolon)
            {
                Bean<FightPowerMan>.Instance.PostEidolonCoupleSkill();
            }
            OnEidolonCoupleLevelup(couple);

        }

        #endregion

        #region INNER TYPES

        /// <summary>
        /// Turns cumulative coins spent into a damage value, using config knots sorted by
        /// coins_spent, with Nearest as the policy past both ends.
        /// </summary>
        class CoinDamageInterpolater
        {
            PairedKnots<int, double> knots;

            public CoinDamageInterpolater(IEnumerable<ConfEidolonCumulatedCoinsDamage> configItems)
            {
                TempList<ConfEidolonCumulatedCoinsDamage> configArr
                    = TempList<ConfEidolonCumulatedCoinsDamage>.Alloc();

                // Copies the config values into a pooled list so they can be sorted; the list is
                // disposed once SetKnots has read it.
                using(var it = configItems.GetEnumerator())
                {
                    while (it.MoveNext())
                    {
                        configArr.Add(it.Current);
                    }
                }

                configArr.Sort(CompareConfig);
                knots = new PairedKnots<int, double>(
                    Int32Knotter.Instance, DoubleInterpolater.Instance,
                    PairedKnots<int, double>.UltraBoundPolicy.Nearest,
                    PairedKnots<int, double>.UltraBoundPolicy.Nearest);
                knots.SetKnots(configArr, ConfExtractor.Instance);
                configArr.Dispose();
            }

            public double Interpolate(int coins)
            {
                if (knots == null)
                    return 0.0;
                return knots.Pair(coins);
            }

            int CompareConfig(ConfEidolonCumulatedCoinsDamage a, ConfEidolonCumulatedCoinsDamage b)
            {
                // Sorts ascending by coins_spent: 50 against 100 gives -50, so 50 comes first.
                return a.coins_spent - b.coins_spent;
            }

            class ConfExtractor : Singleton<ConfExtractor>, PairedKnots<int, double>.IExtractor<ConfEidolonCumulatedCoinsDamage>
            {
                public int ExtractA(ConfEidolonCumulatedCoinsDamage t)
                {
                    // Coins become the knot position and base_damage becomes the value; a null
                    // entry maps to 0 and 0.0.
                    return t == null ? 0 : t.coins_spent;
                }

                public double ExtractB(ConfEidolonCumulatedCoinsDamage t)
                {
                    return t == null ? 0.0 : t.base_damage;
                }
            }
        }

        #endregion
    }
}
