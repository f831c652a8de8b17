/*
 * Keeps the client-side state of the endless challenge and sends the requests that change it. All
 * state lives in one DataEndlessChallengeRun object taken from DataRun in OnInit, which must run
 * before any instance member is used; the properties here read and write it, and the floor and
 * star setters also post objective messages to TaskMan. A config load recomputes the static floor
 * count and limits, login and each day rollover trigger a full sync, and logout clears the rank
 * and hint state. Each request is built as a task, committed through NetworkMan and handled in a
 * matching Recv method that copies an accepted result into the shared data and then raises one of
 * the public events.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;
namespace CALTAVIA
{
    /// <summary>
    /// this is the section one round, not the Floor
    /// </summary>
    public class EndlessChallengeMan : Bean<EndlessChallengeMan>
    {
        /// <summary>
        /// parameters of shop config
        /// </summary>
        public static ConfShopHideItems BuyCleanoutShopHideItem
        {
            // Hidden shop item bought for a cleanout; OnBuyCleanoutCount follows the purchase with
            // a reset request.
            get
            {
                return Config.Get<ConfShopHideItems>(Config.endlesschallengeconst.buy_refresh_hideitem_id, true);
            }
        }

        public static ConfShopHideItems BuyChallengeCountItem
        {
            get
            {
                return Config.Get<ConfShopHideItems>(Config.endlesschallengeconst.buy_challenge_hideitem_id, true);
            }
        }

        public static int ChallengeCountOfBuyOnce
        {
            get
            {
                // Number of challenges one purchase adds: the goods count of the virtual item
                // named in the hidden shop item's bonus, or 0 when that virtual item has no
                // config.
                ConfItemVirtual goods = Config.Get<ConfItemVirtual>(BuyChallengeCountItem.bonus.bonus_id, true);
                return goods != null ? goods.goods_count : 0;
            }
        }

        public static int MaxBuyCleanoutCount
        {
            get
            {
                // Purchase cap from the shop item's buy_limit; 0 when the shop item has no config.
                return BuyCleanoutShopHideItem == null ? 0 : BuyCleanoutShopHideItem.buy_limit;
            }
        }

        /// <summary>
        /// Shared run state, assigned in OnInit from DataRun; every instance property below reads
        /// or writes this one object.
        /// </summary>
        private DataEndlessChallengeRun data;

        public int CurrFloorId
        {
            get
            {
                return this.data.currFloorId;
            }
            set
            {
                // Each assignment, even of an unchanged value, posts the endless-challenge-pass
                // objective condition so TaskMan can check it again.
                this.data.currFloorId = value;
                Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_PASS, true));
            }
        }

        public int HistoryHighestStarCount
        {
            get
            {
                return this.data.historyHighestStarCount;
            }
            set
            {
                // Each assignment posts the star-count objective condition, so raising the
                // historical best is seen by TaskMan.
                this.data.historyHighestStarCount = value;
                Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM, true));
            }
        }

        public int HighestStarCountCurrRound
        {
            get
            {
                return this.data.myHighestStarCountThisRound;
            }
            set
            {
                // Stars gathered in the current round; UpdateNumericalFloorInfo adds to it and a
                // reset replaces it with the server value.
                this.data.myHighestStarCountThisRound = value;
            }
        }

        public int RemainingStarCount
        {
            get
            {
                return this.data.remainingStarCount;
            }
            set
            {
                // Stars still available to spend; buff selection and reset replace it with server
                // values and LackOfStar compares against it.
                this.data.remainingStarCount = value;
            }
        }

        public int RemainingChallengeCount
        {
            get
            {
                return this.data.remainingChallengeCount;
            }
            set
            {
                this.data.remainingChallengeCount = value;
            }
        }

        public int RemainingResetCountFree
        {
            get
            {
                return this.data.remainingResetCount;
            }
            set
            {
                this.data.remainingResetCount = value;
            }
        }

        public int RemainingBuyCleanoutCount
        {
            get
            {
                // Not stored in the run data; each read asks ShopMan for the remaining purchases
                // of the cleanout shop item.
                return Bean<ShopMan>.Instance.GetShopRestItemCount(EndlessChallengeMan.BuyCleanoutShopHideItem);
            }
        }

        public int MaxChallengeCount
        {
            get
            {
                // Filled from config in OnConfigLoadOrReload; there is no setter here.
                return this.data.maxChallengeCount;
            }
        }

        public int TotalStarCount
        {
            get
            {
                return this.data.starsSum;
            }
            set
            {
                this.data.starsSum = value;
            }
        }

        /// <summary>
        /// Number of ConfEndlessChallengeMain entries, recounted on every config load; used as the
        /// last floor id by the display clamp, GetCurrentFloorConf, CanSkipFloor and
        /// FinishedAllFloors.
        /// </summary>
        public static int floorCount;

        public int ChallengingFloorForDisplay
        {
            get
            {
                // challengingFloor starts at 0 while the shown number starts at 1; the clamp keeps
                // it within 1..floorCount, so with 30 floors a challengingFloor of 30 still shows
                // 30 rather than 31.
                return FFMathf.Clamp(data.challengingFloor + 1, 1, floorCount);
            }
        }

        public DataEndlessChallengeRun CachedData
        {
            get
            {
                return this.data;
            }
        }

        #region Time/ Rank

        /// <summary>
        /// Value of TimeMan.Now at the last rank request; logout sets it back to 0 so the throttle
        /// in SetMyRank starts over.
        /// </summary>
        public long lastGetRankTime = 0;

        /// <summary>
        /// Minimum gap, in TimeMan.Now units, between two rank requests.
        /// </summary>
        public const long GetRankTimeInterval = 60;
        private int cachedRank;

        #endregion

        /// <summary>
        /// Makes the across-day refresh register once however many logins follow; logout does not
        /// clear it.
        /// </summary>
        private bool isRegisteredTimeEvent = false;

        // ui prefs
        private bool hintSolutionOfRemainingFreeCleanoutCountIsShowHintUntilFirstOpenedWindow = true;

        #region Events

        public FFAction ActStarAward;

        public FFAction ActBuffSelected;

        public Action ActBuyChallengeCountSuccess;

        public FFAction ActBuyChallengeBegin;//for cancel function, see it with ActBuyChallengeCountSuccess

        public FFAction ActBuyCleanoutCountSuccess;

        public FFAction ActWipeSuccess;

        public FFAction ActSyncData;

        public FFAction ActFirstAwardsGot;

        public FFAction ActFloorSkip;

        public FFAction ActResetSuss;

        #endregion

        public override void OnInit()
        {
            // The data reference is taken before the subscriptions below, since the handlers and
            // the sync callback all read it.
            this.data = Singleton<DataRun>.Instance.endlessChallenge;
            Config.OnConfigLoadOrReload += this.OnConfigLoadOrReload;
            Bean<UserMan>.Instance.OnDebugCommandSuccess += this.RecvDebugCommandSuccess;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += this.RecvRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += this.RecvRoleLogout;
            Bean<RoleMan>.Instance.OnRoleStatusChange += OnRoleStatusChange;
            // CommitSynchData is handed to UserMan as a login sync step; it sends nothing and
            // returns null while the module is locked.
            Bean<UserMan>.Instance.RegisterRoleLoginSync(this.CommitSynchData);
        }

        void OnRoleStatusChange()
        {
            // Once the module is seen as unlocked the check stops; the first status change that
            // finds it unlocked triggers a sync without waiting for the next login.
            if (data.IsModlueUnlocked)
                return;
            data.IsModlueUnlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ARENA);
            if (data.IsModlueUnlocked)
            {
                CommitSynchData();
            }
        }

        /// <summary>
        /// 
        /// this would happen though config may be empty at the time for hot load, 
        /// data.maxChallengeCount would update after RecvConfSync, normaly same value
        /// </summary>
        /// <param name="isFirstLoad"></param>
        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            data.maxChallengeCount = Config.endlesschallengeconst.challenge_count;
            data.maxResetCount = Config.endlesschallengeconst.free_refresh_count;

            var itr = Config.ReadFullDict<ConfEndlessChallengeMain>().Values.GetEnumerator();
            int sum = 0;

            // floorCount is zeroed before counting so a reload with a different number of entries
            // gives the new total; each entry counts as one floor whatever its id.
            EndlessChallengeMan.floorCount = 0;
            while (itr.MoveNext())
            {
                var conf = itr.Current;
                ++EndlessChallengeMan.floorCount;
            }

            TotalStarCount = sum;
        }

        private void RecvDebugCommandSuccess(NetRoleData obj)
        {
        }

        private int refreshTimeActionUUID;

        private void RecvRoleBasicLoginSuccess(NetRoleData data)
        {
            if (!isRegisteredTimeEvent)
            {
                // Registers CommitSynchData to run when the day rolls over, keeping the returned
                // id in refreshTimeActionUUID.
                this.refreshTimeActionUUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction((int uid) =>
                {
                    CommitSynchData();
                }, false);
                isRegisteredTimeEvent = true;
            }
        }

        private void RecvRoleLogout()
        {
            // Clears the rank cache and throttle, lets the run data clear itself, and re-arms the
            // free-cleanout hint for the next role.
            this.lastGetRankTime = 0;
            this.cachedRank = 0;
            this.data.OnLogOut();
            this.hintSolutionOfRemainingFreeCleanoutCountIsShowHintUntilFirstOpenedWindow = true;
        }

        public void EndlessChallengeMainWindowOpened()
        {
            // Opening the main window once turns off the free-reset part of ForDailyPlayHint until
            // the next logout.
            hintSolutionOfRemainingFreeCleanoutCountIsShowHintUntilFirstOpenedWindow = false;
        }

        public ConfEndlessChallengeMain GetCurrentFloorConf()
        {
            // Falls back to the entry whose id is floorCount when CurrFloorId has no config, such
            // as after the last floor when CurrFloorId has moved past it.
            return Config.Get<ConfEndlessChallengeMain>(CurrFloorId, false) ?? Config.Get<ConfEndlessChallengeMain>(EndlessChallengeMan.floorCount, true);
        }

        public ConfDungeon GetCurrentConfDungeon(int diffIndex)
        {
            return GetConfDungeon(CurrFloorId, diffIndex);
        }

        public static ConfDungeon GetConfDungeon(int floor, int diffIndex)
        {
            // Returns null when the floor has no config or diffIndex is beyond its level_infoes.
            var cof = Config.Get<ConfEndlessChallengeMain>(floor, true);

            if (cof != null && cof.level_infoes != null && cof.level_infoes.Length > diffIndex)
                return Config.Get<ConfDungeon>(cof.level_infoes[diffIndex].dungeon_id, true);

            return null;
        }

        public static int GetDiffIndexByFloorAndDungeonId(int floor, int dungeonId)
        {
            var cof = Config.Get<ConfEndlessChallengeMain>(floor, true);

            if (cof != null && cof.level_infoes != null)
            {
                // Linear scan of the floor's difficulty list; -1 means the dungeon is not one of
                // this floor's, which UpdateDataAfterDungeonOver checks before using the index.
                for (int i = 0; i < cof.level_infoes.Length; ++i)
                {
                    if (cof.level_infoes[i].dungeon_id == dungeonId)
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// find the lowest star award and return the state of its box
        /// </summary>
        /// <returns></returns>
        public EndlessChallengeMan.TreasureBoxState GetLowestCanGetStarAwardId( out int lowestId)
        {
            lowestId = -1;

            // When as many awards are opened as there are configs, nothing is left and lowestId
            // stays -1.
            if (data.OpenedStarAwardList.Count == Config.ReadFullDict<ConfEndlessChallengeStarAward>().Count)
                return EndlessChallengeMan.TreasureBoxState.Empty;

            // Walks awards in the dictionary's enumeration order and stops at the first one not
            // fully done: an unmet min_star gives NotOpen, a met but unclaimed award gives Open,
            // and lowestId holds that award's id. If all are met and claimed, the loop ends with
            // NotOpen and the last id seen.
            var itr = Config.ReadFullDict<ConfEndlessChallengeStarAward>().Values.GetEnumerator();
            while (itr.MoveNext())
            {
                lowestId = itr.Current.id;
                if (!IsStarAwardSatisfied(itr.Current.min_star))
                {
                    return EndlessChallengeMan.TreasureBoxState.NotOpen;
                }

                if (!HasStarAwardGot(itr.Current.id))
                {
                    return EndlessChallengeMan.TreasureBoxState.Open;
                }
            }

            return EndlessChallengeMan.TreasureBoxState.NotOpen;
        }

        public List<int> GetSatisfiedStarAwardIds()
        {
            List<int> list = new List<int>();

            var itr = Config.ReadFullDict<ConfEndlessChallengeStarAward>().Values.GetEnumerator();
            while (itr.MoveNext())
            {
                // Collects every award whose threshold the historical best has reached and that is
                // still unclaimed; ForDailyPlayHint treats a non-empty list as something to claim.
                if (IsStarAwardSatisfied(itr.Current.min_star) && !HasStarAwardGot(itr.Current.id))
                    list.Add(itr.Current.id);
            }
            return list;
        }

        /// <summary>
        /// return 0 if no one awaid, even send id 0 to the server the result would be different so do not use this function if no floor data in client
        /// </summary>
        public int GetFirstPassAwardsFloorId()
        {
            var itr = Config.ReadFullDict<ConfEndlessChallengeMain>().Values.GetEnumerator();

            while (itr.MoveNext())
            {
                // A floor counts as passed when CurrFloorId is past it, so with CurrFloorId 5
                // floors 1 to 4 qualify; the first such floor in enumeration order that has awards
                // and no claim is returned.
                if (itr.Current.first_pass_awards != null 
                    && CurrFloorId > itr.Current.id
                    && !HasFirstPassAwardsGot(itr.Current.id))
                    return itr.Current.id;
            }
            return 0;
        }

        public bool CheckStarAwardGot(int id)
        {
            // Ids with no star award config give false even if recorded as opened.
            ConfEndlessChallengeStarAward conf = Config.Get<ConfEndlessChallengeStarAward>(id, true);

            if (conf == null)
                return false;

            return HasStarAwardGot(id);
        }

        public bool IsFloorLocked(int id)
        {
            // Floors above the current one are locked, floors below it finished, and the current
            // floor itself is neither.
            return id > CurrFloorId;
        }

        public bool IsFloorFinished(int id)
        {
            return id < CurrFloorId;
        }

        public static bool IsFloorHaveBuffes(int id)
        {
            // With DungeonPerFloor 3, floor ids 3, 6, 9 and so on have buffs.
            return id % EndlessChallengeMan.DungeonPerFloor == 0;
        }

        public bool IsStarAwardSatisfied(int starCount)
        {
            // Compares against the historical best rather than the current round, so a reset
            // lowering the round total does not take an award out of reach.
            return data.historyHighestStarCount >= starCount;
        }

        public bool HasStarAwardGot(int starCountId)
        {
            return data.HasStarAwardsGot(starCountId);
        }

        public bool HasFirstPassAwardsGot(int id)
        {
            return data.HasFirstPassAwardsGot(id);
        }

        /// <summary>
        /// attackCount for the restCount
        /// </summary>
        /// <returns></returns>
        public bool IsLackOfChallengeCount()
        {
            // Zero and negative counts both mean no challenge is left.
            return RemainingChallengeCount <= 0;
        }



        public static bool RunOutOfTodaysBuyCleanoutChance()
        {
            return Bean<EndlessChallengeMan>.Instance.RemainingBuyCleanoutCount <= 0;
        }

        public bool CanResetChallengeForFree()
        {
            return RemainingResetCountFree > 0;
        }

        public bool MustCleanout()
        {
            // True while the recorded current floor lags behind the floor the server reports as
            // being challenged.
            return CurrFloorId < CachedData.challengingFloor;
        }

        public bool ForDailyPlayHint()
        {
            // The free-reset part only counts until the main window is first opened after login;
            // claimable star awards raise the hint at any time.
            return ( hintSolutionOfRemainingFreeCleanoutCountIsShowHintUntilFirstOpenedWindow && CanResetChallengeForFree() ) || GetSatisfiedStarAwardIds().Count > 0;
        }

        #region buff

        /// <summary>
        /// Sort rank for buff types: the key is a buff type and the value its position in the list;
        /// types not listed get -1 from SortValue.
        /// </summary>
        public static Dictionary<int, int> BuffSortDic = new Dictionary<int, int>() { { 37, 0 }, { 36, 1 }, { 6, 2 }, { 19, 3 }, { 20, 4 }, { 30, 5 }, { 28, 6 } };


        public void UpdateNumericalFloorInfo(int floor, int sectionStar)
        {
            // The challenge count is restored before the floor moves on. Example: with round stars
            // 10, a historical best of 12 and a section worth 3, the round becomes 13, which beats
            // 12, so the best becomes 13 and remaining stars rise by 3.
            data.ResetChallengeCount();
            CurrFloorId = floor + 1;
            HighestStarCountCurrRound += sectionStar;
            if (HighestStarCountCurrRound > HistoryHighestStarCount)
                HistoryHighestStarCount = HighestStarCountCurrRound;
            RemainingStarCount += sectionStar;
        }

        public void UpdateDataAfterDungeonOver(TaskDungeonOver.Result result)
        {
            // This local data is the network response; this.data is the run state.
            GEndlessChallengeDungeonResponse data = result.response as GEndlessChallengeDungeonResponse;
            if (data != null)
            {
                // Only a win advances the floor; BuffMap and challengingFloor below are copied
                // from the response after a loss as well.
                if(result.Win)
                {
                    int diffIndex = GetDiffIndexByFloorAndDungeonId(CurrFloorId, result.dungeonId);
                    if(diffIndex != -1)
                    {
                        // Winning at diffIndex marks it and every lower difficulty as finished, so
                        // a win at index 2 sets the bits for 0, 1 and 2.
                        for (int i = 0; i < diffIndex + 1; ++i)
                            SetFloorFinishedFlag(CurrFloorId, i);
                    }
                    // CurrFloorId is passed before this call changes it, so the floor becomes the
                    // won floor plus one.
                    UpdateNumericalFloorInfo(CurrFloorId, this.data.CachedLevelStarCountForNet );
                }

                this.data.BuffMap = data.buffMap;
                this.data.challengingFloor = data.challengingFloorId;
            }
        }

        public bool NeedSelectBuff()
        {
            // Any non-null BuffMap, even an empty one, counts as a pending buff choice.
            return data.BuffMap != null ;
        }

        public List<int> GetSectionIdsOfBuffs()
        {

            List<int> sectionIds = new List<int>();

            if (data.BuffMap != null)
            {
                foreach (var levelBuffs in data.BuffMap)
                {
                    // Only sections offering exactly BuffCountPerSelection options are returned;
                    // others are logged and left out, and the result is sorted by section id
                    // ascending.
                    if (levelBuffs.Value != null && levelBuffs.Value.Count == EndlessChallengeMan.BuffCountPerSelection)
                        sectionIds.Add(levelBuffs.Key);
                    else
                    {
                        LogMan.Error(string.Format("buff data is wrong where levelid = {0}",levelBuffs.Key));

                        if (levelBuffs.Value != null)
                            LogMan.Error(string.Format("buff data is count is {0}", (levelBuffs.Value.Count)));
                    }
                }
            }
            sectionIds.Sort();
            return sectionIds;
        }

                
        private static int SortValue(int attributeType)
        {
            if(BuffSortDic.ContainsKey(attributeType))
            {
                return BuffSortDic[attributeType];
            }
            else
            {
                // Unknown types rank -1 and so sort ahead of every listed type, whose ranks start
                // at 0.
                LogMan.Warning("Can't Find Buff Type In dic~!~!");
                return -1;
            }

        }
        private static int SortEndlessChallengeBuff(int attributeTypeA, int attributeTypeB)
        {
            // Comparison for List.Sort; the ranks are small, so the subtraction cannot overflow.
            return SortValue(attributeTypeA) - SortValue(attributeTypeB);
        }
        

        public List<int> GetBuffsBySectionId(int id)
        {
            // Null when no buff choice is pending or the section has no entry.
            return data.BuffMap != null && data.BuffMap.ContainsKey(id) ? data.BuffMap[id] : null;
        }

        public bool IsInFirstFloor()
        {
            return data.challengingFloor == 0;
        }

        public Dictionary<int, int> GetUsingBuffIdsAndCount()
        {
            // Counts in-use entries per underlying buff_id: if two entries point at configs
            // sharing buff_id 5, the map holds 5 -> 2. Entries with no config are skipped.
            Dictionary<int, int> idAndId = new Dictionary<int, int>();
            for (int i = 0; data.BuffInUseList != null && i < data.BuffInUseList.Count; i++)
            {
                ConfEndlessChallengeBuff conf = Config.Get<ConfEndlessChallengeBuff>(data.BuffInUseList[i], true);
                if (conf == null)
                    continue;

                int buffId = conf.buff_id;

                if (!idAndId.ContainsKey(buffId))
                    idAndId.Add(buffId, 1);
                else
                    idAndId[buffId] ++;
            }

            return idAndId;
        }

        public List<int> GetOrderdBuffKeys(Dictionary<int, List<int>> dic)
        {
            List<int> keys = new List<int>();
            foreach (var item in dic.Keys)
                keys.Add( item );
            // Keys are buff types, as from GetClassifiedBuffs, ordered by their BuffSortDic rank.
            keys.Sort(SortEndlessChallengeBuff);
            return keys;
        }

        public Dictionary<int, List<int>> GetClassifiedBuffs()
        {
            // Groups the config ids of in-use buffs by buff type, each group in BuffInUseList
            // order; entries with no config are skipped.
            Dictionary<int, List<int>> typeAndIds = new Dictionary<int, List<int>>();
            for (int i = 0; data.BuffInUseList!= null && i < data.BuffInUseList.Count; i++)
            {
                ConfEndlessChallengeBuff conf = Config.Get<ConfEndlessChallengeBuff>(data.BuffInUseList[i], true);

                if (conf == null)
                    continue;

                if (!typeAndIds.ContainsKey( (int)conf.BuffType))
                    typeAndIds.Add((int)conf.BuffType, new List<int>(){conf.id});
                else
                    typeAndIds[(int)conf.BuffType].Add(conf.id);
            }

            return typeAndIds;
        }

        public void SetMyRank(Action<int> act)
        {
            // lastGetRankTime is updated before the request is sent, so calls within the interval
            // get the cached rank even while the first request is pending; that cached rank is 0
            // after logout.
            if (Bean<TimeMan>.Instance.Now - lastGetRankTime > GetRankTimeInterval)
            {
                lastGetRankTime = Bean<TimeMan>.Instance.Now;
                Bean<TopRankingListMan>.Instance.RequestMyRank(RankingType.RankingEndlessChallengeStar, (int r) =>
                {
                    cachedRank = r;
                    act(cachedRank);
                }, 0);

            }
            else
            {
                act(cachedRank);
            }
        }
        #endregion

        public bool CanSkipCurrFloor(int diffIndex)
        {
            return CanSkipFloor(CurrFloorId, diffIndex);
        }

        public bool HasAllreadyFinishedDungeon(int floor, int index)
        {
            // Win records are a bit set with DungeonPerFloor bits per floor, floors counted from
            // 1, packed into 64-bit words. Floor 2 difficulty 1 gives bit 3*1+1 = 4 in word 0;
            // floor 22 difficulty 1 gives bit 64, which is bit 0 of word 1. A word not yet in the
            // list reads as unfinished.
            int bitIndex = (EndlessChallengeMan.DungeonPerFloor * (floor - 1) + index);
            int BitSizeofInt64 = 64;
            int intIndex = bitIndex / BitSizeofInt64;
            int intBitIndex = bitIndex % BitSizeofInt64;
            return data.DungeonWinRecords.Count > intIndex ? (( data.DungeonWinRecords[intIndex] >> intBitIndex ) & 1) == 1 : false;
        }

        public void SetFloorFinishedFlag(int floor, int diffIndex)
        {
            int bitIndex = (EndlessChallengeMan.DungeonPerFloor * (floor - 1) + diffIndex);
            int BitSizeofInt64 = 64;
            int intIndex = bitIndex / BitSizeofInt64;
            int intBitIndex = bitIndex % BitSizeofInt64;
            // Pads the record list with zero words until the target word exists, then sets that
            // one bit and leaves the others as they are.
            while(!(data.DungeonWinRecords.Count > intIndex))
            {
                data.DungeonWinRecords.Add(0);
            }
            data.DungeonWinRecords[intIndex] |= (1L << intBitIndex);
        }

        public bool CanSkipFloor(int floor, int diffIndex)
        {
            //all finished.
            if (floor > EndlessChallengeMan.floorCount)
                return false;

            // Below the configured role level no floor can be skipped.
            if (Bean<RoleMan>.Instance.GetLevel() < Config.endlesschallengeconst.skip_require_leve)
                return false;

            var conf = Config.Get<ConfEndlessChallengeMain>(floor, true);
            if (conf != null)
            {
                ConfDungeon currDungeon = GetConfDungeon(floor, diffIndex);
                // The threshold is the dungeon's required fight power times the skip ratio, cut to
                // a whole number: 1000 with ratio 0.8 needs 800. A dungeon already won can be
                // skipped whatever the fight power.
                double require = currDungeon != null ? currDungeon.req_fight_power * Config.endlesschallengeconst.skip_fight_power_ratio : double.MaxValue;
                long org = (long)require;

                return Bean<HeroMan>.Instance.GetTotalFightPower() >= org ||
                    HasAllreadyFinishedDungeon(floor, diffIndex);
            }

            return false;
        }

        /// <summary>
        /// ui demands 
        /// </summary>
        public bool FinishedAllFloors()
        {
            // CurrFloorId moves one past the last floor once it is cleared, so this is true from
            // floorCount + 1.
            return CurrFloorId > floorCount;
        }

        #region Network

        /// <summary>
        /// first time enter do not syn it
        /// logout did
        /// </summary>
        /// <returns></returns>
        private NetworkTask CommitSynchData()
        {
            // The unlock state is refreshed on every call; while the module is locked nothing is
            // sent and null is returned.
            data.IsModlueUnlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ARENA);
            if (!data.IsModlueUnlocked)
            {
                return null;
            }
            TaskEndlessChallengeSync task = new TaskEndlessChallengeSync();
            task.OnFinish(RecvEndlessChallengeSync);
            Bean<NetworkMan>.Instance.SyncCommit(task);
            return task;
        }

        private void RecvEndlessChallengeSync(NetworkTask t)
        {
            TaskEndlessChallengeSync task = t as TaskEndlessChallengeSync;

            // A rejected task, or one of another type, changes nothing and raises no event.
            if (task != null && task.IsAccpeted)
            {
                TaskEndlessChallengeSync.Result result = task.GetResult() as TaskEndlessChallengeSync.Result;
                
                data.SyncData(result);

                if (ActSyncData != null) ActSyncData();
            }
        }

        public void CommitStarAwardsRequest(int id)
        {
            TaskEndlessChallengeStarAward task = new TaskEndlessChallengeStarAward(id);
            task.OnFinish(RecvStarAwardsRequest);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void RecvStarAwardsRequest(NetworkTask t)
        {
            TaskEndlessChallengeStarAward task = t as TaskEndlessChallengeStarAward;

            if (task != null && task.IsAccpeted)
            {
                TaskEndlessChallengeStarAward.Result result = task.GetResult() as TaskEndlessChallengeStarAward.Result;
                // Grants the award through ItemMan, then records its id as opened so
                // HasStarAwardGot and GetSatisfiedStarAwardIds see it.
                Bean<ItemMan>.Instance.OnGetGCostOrBonusResult( result.award,true, TrackingType.TRACKING_NONE,false, 0);
                data.OpenedStarAwardList.Add(result.id);
                if (ActStarAward != null) ActStarAward();
            }
        }


        public static bool LackOfStar(int star)
        {
            // Compares spendable stars, not the historical best, against the cost.
            return Bean<EndlessChallengeMan>.Instance.RemainingStarCount < star;
        }

        public void CommitAutoBuffeSelect()
        {
            //get all levelid
            Dictionary<int, int> ids = new Dictionary<int, int>();

            var itr = data.BuffMap.GetEnumerator();

            while (itr.MoveNext())
            {
                // Picks the option at index 2, the third, for every pending section and sends all
                // of them in one task; BuffMap must be non-null and each list must hold at least
                // three ids.
                ids.Add(itr.Current.Key, itr.Current.Value[2]);
            }
            TaskEndlessChallengeBuffSelect task = new TaskEndlessChallengeBuffSelect(ids);
            task.OnFinish(this.RecvBuffSelectRequest);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }


        public void CommitBuffSelect(int secetionId, int buffId)
        {
            TaskEndlessChallengeBuffSelect task = new TaskEndlessChallengeBuffSelect(secetionId, buffId);
            task.OnFinish(this.RecvBuffSelectRequest);
            Bean<NetworkMan>.Instance.SyncCommit(task);                        
        } 

        private void RecvBuffSelectRequest(NetworkTask t)
        {
            TaskEndlessChallengeBuffSelect task = t as TaskEndlessChallengeBuffSelect;

            if (task != null && task.IsAccpeted)
            {
                TaskEndlessChallengeBuffSelect.Result result = task.GetResult() as TaskEndlessChallengeBuffSelect.Result;
                RemainingStarCount = result.starRemained;
                data.BuffMap = result.buffMap;
                data.BuffInUseList = result.buffInUseList;
            }

            // Raised outside the accepted check, so it fires for rejected tasks too.
            if (ActBuffSelected != null) ActBuffSelected();
        }

        public void CommitFirstPassAwardsRequest(int id)
        {
            TaskEndlessChallengeFirstPassAward task = new TaskEndlessChallengeFirstPassAward(id);
            task.OnFinish(RecvFirstPassAwardsRequest);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RecvFirstPassAwardsRequest(NetworkTask t)
        {
            TaskEndlessChallengeFirstPassAward task = t as TaskEndlessChallengeFirstPassAward;

            if (task != null && task.IsAccpeted)
            {
                TaskEndlessChallengeFirstPassAward.Result result = task.GetResult() as TaskEndlessChallengeFirstPassAward.Result;
                Bean<ItemMan>.Instance.OnGetGCostOrBonusResult( result.award, true, TrackingType.TRACKING_NONE, false, 0);
                // Records the floor id as claimed so GetFirstPassAwardsFloorId moves on to the
                // next floor.
                data.OpenedFloorAwardList.Add(result.id);
                if (ActFirstAwardsGot != null) ActFirstAwardsGot();
            }
        }

        public void CommitEndlessChallengeReset()
        {
            TaskEndlessChallengeReset task = new TaskEndlessChallengeReset();
            task.OnFinish(RecvEndlessChallengeReset);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RecvEndlessChallengeReset(NetworkTask t)
        {
            TaskEndlessChallengeReset task = t as TaskEndlessChallengeReset;

            if (task != null && task.IsAccpeted)
            {
                TaskEndlessChallengeReset.Result result = task.GetResult() as TaskEndlessChallengeReset.Result;
                // Overwrites floor, free resets, round and remaining stars and buff state with
                // server values; the CurrFloorId setter posts the pass objective message again.
                this.CurrFloorId = result.floorId;
                this.RemainingResetCountFree = result.resetCount;
                this.HighestStarCountCurrRound = result.star;
                this.RemainingStarCount = result.starRemain;

                this.CachedData.challengingFloor = result.challengingFloor;
                this.CachedData.BuffInUseList = result.buffInUseList;
                this.CachedData.BuffMap = result.buffMap;

                // The challenge count is restored only after the server state has been copied.
                this.CachedData.ResetChallengeCount();
                
                if (ActResetSuss != null) ActResetSuss();
            }
        }

        public void CommitBuyChallengeCount()
        {
            // The purchase goes through the limited shop; ActBuyChallengeBegin fires right after
            // the request is submitted, and the count itself rises only when OnBuyChallengeCount
            // is called.
            Bean<ShopMan>.Instance.BuyShopItem( ShopType.LIMIT, Config.endlesschallengeconst.buy_challenge_hideitem_id, 1);
            if (ActBuyChallengeBegin != null) ActBuyChallengeBegin();
        }

        public void CommitBuyCleanoutCount()
        {
            Bean<ShopMan>.Instance.BuyShopItem(ShopType.LIMIT, Config.endlesschallengeconst.buy_refresh_hideitem_id, 1);
        }

        public void OnBuyChallengeCount(int goodsCount)
        {
            // Adds the purchased amount to what remains, then tells listeners.
            RemainingChallengeCount += goodsCount;
            if (ActBuyChallengeCountSuccess != null) ActBuyChallengeCountSuccess();
        }

        public void OnBuyCleanoutCount()
        {
            // A bought cleanout is spent at once as a reset request; ActBuyCleanoutCountSuccess is
            // raised without waiting for the reset response, which later raises ActResetSuss.
            CommitEndlessChallengeReset();
            if (ActBuyCleanoutCountSuccess != null) ActBuyCleanoutCountSuccess();
        }

        #endregion

        /// <summary>
        /// Result of GetLowestCanGetStarAwardId: NotOpen for a threshold not yet met, Open for a
        /// claimable award, Empty when all are opened.
        /// </summary>
        public enum TreasureBoxState { NotOpen = 0, Open = 1, Empty = 2 }

        /// <summary>
        /// Number of options a section must offer to appear in GetSectionIdsOfBuffs.
        /// </summary>
        public const int BuffCountPerSelection = 3;
        /// <summary>
        /// Difficulties per floor; sets the bit stride of the win records and the spacing of buff
        /// floors.
        /// </summary>
        const int DungeonPerFloor = 3;
    }
}
