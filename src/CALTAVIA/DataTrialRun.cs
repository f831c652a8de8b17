/*
 * Holds the client's state for three trial modes: bounty missions, the arena (rank, enemy groups,
 * fight history, high-rank awards) and the tower (chapters, buffs, attribute fixes). SetData loads
 * a login snapshot, and the Syn*, Set* and Update* methods then overwrite single fields as later
 * results arrive. SynTowerChapterData rebuilds the tower buff dictionary and the highest passed
 * chapter. It then derives the pending buff and the per-hero buff cache from them, and
 * SynTowerBuffChooseRes later adds to that cache. cachedeChapterDataDic must already hold the
 * chapter items before any tower sync, because it is indexed directly. TowerAttrFixData maps fight
 * slots to troop slots through a 1-based index array so HP/MP fixes follow each hero when the
 * battle order changes.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class DataTrialRun
    {
        /// <summary>
        /// Filled from the login field canPlayCount and from the sync methods, so it holds the
        /// plays still available rather than plays made.
        /// </summary>
        public int                  hasPlayCount                        = 0;
        public int                  usedFreeRefreshBountyMissionCount   = 0;
        public TrialBountyMissionItem[]  bountyMissionArray                  = null;
        public int                  bountyMissionPurchaseCount          = 0;
        public long                 lastBountyMissionPlayCountRefreshTime = 0;
        public long                 bountyMissionTimeCountDownCompensateTime = 0;
        public int                  totalBountyMissionStarCount         = 0;
        
        public int                      curRank = 0;
        /// <summary>
        /// Best (lowest) arena rank seen so far; 0 means none is recorded yet, and
        /// SetRuntimeRankValue treats it that way.
        /// </summary>
        public int                      highRankReward = 0;
        public long                     lastGetRewardTime = 0;
        /// <summary>
        /// Enemy candidates split into groups; curShowGroupIndex picks the group on show and
        /// ChangeCurShowEnemyGroup cycles through them.
        /// </summary>
        public List<List<DataArenaEnemyItem>>    enemyDatas = null;
        public List<DataArenaEnemyItem>           curShowItemList = null;
        public int                      curShowGroupIndex = 0;
        /// <summary>
        /// The player's own arena entry, created lazily by InitCurUserData and refreshed from role
        /// and troop data by SetCurUserData.
        /// </summary>
        private DataArenaEnemyItem      curUserData = null;
        public DataArenaEnemyItem       CurUserData { get { return curUserData; } set { curUserData = value; } }
        public bool                     rankChanged = false;
        public bool                     showHistoryReward = false;
        public List<DataArenaFightHistoryItemData>     fightHistoryList = null;
        public List<ConfBonus>          historyReward = null;
        public System.DateTime          lastRequestTime = new System.DateTime();

        public System.DateTime      lastGetTowerRankRewardTime = new System.DateTime();
        public int                  curDifficultyGrade = 1;
        /// <summary>
        /// Highest finished tower floor id, only readable through MaxPassedChapterId; it is
        /// recomputed by SynTowerChapterData and only ever raised by UpdateTowerChapterState.
        /// </summary>
        private int     curHavePassedChapterId = 0;

        public int                  MaxPassedChapterId  { get { return curHavePassedChapterId; } }
        public int                  CurRank { get { return curRank; } }
        public int                  CurTowerRank { get { return curTowerRank; } }
        
        public bool                 showTowerAttrUp = false;

        public int                  curTowerRank = 0;


        /// <summary>
        /// Chapter items keyed by floor id. This class only reads and updates the entries, so they
        /// must be added before SynTowerChapterData or UpdateTowerChapterState run.
        /// </summary>
        public Dictionary<int, DataTowerChapterItem>    cachedeChapterDataDic = null;

        public List<int>                                towerPointObtainedRecords = null;

        public int                                      playingTowerChapterId = 0;

        public bool                                    inBattleWhileAcrossingDay = false;

        public long                                     lastResetTime = 0;


        /// <summary>
        /// Buffs keyed by floor id. A herouuid of 0 means the buff has not yet been given to a
        /// hero.
        /// </summary>
        public Dictionary<int, TowerBuffData>            totalTowerBuffDic = null;

        /// <summary>
        /// The same buff objects as totalTowerBuffDic, grouped by the uuid of the hero that holds
        /// them, so a change to a buff shows in both places.
        /// </summary>
        public Dictionary<long, List<TowerBuffData>>     heroTowerBuffsCachedDic = null;

        public TowerBuffData                              newGetTowerBuff = null;     //千里眼中挑战的下一个塔厅需要获取的buff

        public TowerAttrFixData                           towerFixData = null;
        public TowerAttrFixData                           towerFixDataOld = null;


        public long                                       towerPointMaxHistoricalRecord = 0;  //塔厅积分赛历史最高

        public int                                        resetLevel =0;

        public int                                        towerResetCountToday = 0;

        

        public List<int> arenaHighRankAwardGetIdList = new List<int>();

        /// <summary>
        /// Set from whether floor 1 is finished when the chapters sync, so the enter animation
        /// plays only while floor 1 is unfinished.
        /// </summary>
        public bool hasPlayedEnterAnim = false;
        /// <summary>
        /// Cleared whenever the highest passed floor is a multiple of 3, including 0; otherwise set
        /// by SynTowerChapterData.
        /// </summary>
        public bool hasShowItemFadeIn = false;

        public bool IsEnemyDatasExisted()
        {
            return enemyDatas != null && enemyDatas.Count > 0;
        }

        /// <summary>
        /// Makes sure the player entry and its hero slots exist, then rewrites it from the troop in
        /// the given position; the order matters because SetCurUserData writes into
        /// curUserData.heroDatas.
        /// </summary>
        public void UpdateCurUserData(BattlePositionType positionTypetype)
        {
            if(curUserData == null)
            {
                InitCurUserData();
            }

            SetCurUserData( positionTypetype);
        }

        public void InitCurUserData()
        {
            // Returns early so a second call keeps the existing entry and its hero slots.
            if(curUserData != null)
            {
                return;
            }

            curUserData = new DataArenaEnemyItem();

            //这里curUserData.heroDatas的大小为：战斗队伍里一共有的英雄数量，这每项对应战斗队员1~n个英雄，即法系 狼蛛的情况；英雄没有被处理，原样写入
			curUserData.heroDatas = new List<DataSimpleHeroInfo>(); 
			// Pre-sizes the list with one null per troop slot so SetCurUserData can assign by
			// index instead of adding.
			for(int i=0; i<Config.heroconst.hero_count_per_troop; i++)
			{
			    curUserData.heroDatas.Add(null);
			}
        }

        /// <summary>
        /// Resets nearly every field to its start value. fightHistoryList, cachedeChapterDataDic
        /// and inBattleWhileAcrossingDay keep their values across Clear.
        /// </summary>
        public void Clear()
        {
            hasPlayCount = 0;
            usedFreeRefreshBountyMissionCount = 0;
            bountyMissionArray = null;
            bountyMissionPurchaseCount = 0;
            lastBountyMissionPlayCountRefreshTime = 0;
            bountyMissionTimeCountDownCompensateTime = 0;
            totalBountyMissionStarCount = 0;
            
            curRank = 0;
            highRankReward = 0;
            lastGetRewardTime = 0;
            enemyDatas = null;
            curShowItemList = null;
            curShowGroupIndex = 0;
            curUserData = null;
            rankChanged = false;
            showHistoryReward = false;
            historyReward = null;
            // A new empty list rather than null, so award lookups keep working before the next
            // sync.
            arenaHighRankAwardGetIdList = new List<int>();
            lastRequestTime = new System.DateTime();

            lastGetTowerRankRewardTime = new System.DateTime();
            // Difficulty starts at 1, the same floor value that SynTowerChapterData enforces.
            curDifficultyGrade = 1;
            curHavePassedChapterId = 0;
            towerPointObtainedRecords = null;
            playingTowerChapterId = 0;
            
            lastResetTime = 0;
            totalTowerBuffDic = null;
            heroTowerBuffsCachedDic = null;
            newGetTowerBuff = null;
            towerFixData = null;
            towerFixDataOld = null;

            showTowerAttrUp = false;
            curTowerRank = 0;

            towerPointMaxHistoricalRecord = 0;

            resetLevel = 0;
            towerResetCountToday = 0;

            hasPlayedEnterAnim = false;
            hasShowItemFadeIn = false;
        }

        public void SetData(DataTrialLogin data)
        {
            // SetMissionItem ignores null, so a login packet without missions keeps the current
            // array.
            SetMissionItem(data.bountyMissionArray);
            SetHaveUsedFreeRefreshenBountyMissionCount(data.freeRefreshBountyMissionCount);
            
            lastGetRewardTime = data.lastGetRewardTime;

            curRank = data.curRank;
            highRankReward = data.highRankReward;
            fightHistoryList = data.fightHistoryList;

            bountyMissionPurchaseCount = data.bountyMissionPurchaseCount;
            lastBountyMissionPlayCountRefreshTime = data.lastBountyMissionPlayCountRefreshTime;
            bountyMissionTimeCountDownCompensateTime = data.bountyMissionTimeCountDownCompensateTime;


            curDifficultyGrade = data.curDifficultyGrade;

            hasPlayCount = data.canPlayCount;
            totalBountyMissionStarCount = data.totalBountyMissionStarCount;

            towerPointObtainedRecords = data.towerPointObtainedRecords;

            towerFixData = data.towerAttrFixData;

            towerResetCountToday = data.towerResetCount;

            towerPointMaxHistoricalRecord = data.towerPointMaxHistoricalRecord;

            // Assigned as given, so this may become null; CheckArenaHighRankAwardHasGot returns
            // false in that case.
            arenaHighRankAwardGetIdList = data.arenaHighRankAwardGetIdList;
        }

        /// <summary>
        /// Fills the shown list with one empty entry per slot in an enemy group, so the list can be
        /// bound before real enemy data arrives.
        /// </summary>
        public void InitBaseData()
        {
            curShowItemList = new List<DataArenaEnemyItem>();
            for (int i = 0; i < Config.arenaconst.enemy_count_pre_group; ++i)
            {
                curShowItemList.Add(new DataArenaEnemyItem());
            }
        }

        /// <summary>
        /// Builds ten sample history rows with fixed values. rankOffset alternates sign and grows
        /// by 100 each row: row 2 gives -200, row 3 gives 300. fightTime steps back 60 per row from
        /// the current time.
        /// </summary>
        public void InitFakeData()
        {
            fightHistoryList = new List<DataArenaFightHistoryItemData>();
            for (int i = 0; i < 10; ++i)
            {
                DataArenaFightHistoryItemData tmp = new DataArenaFightHistoryItemData();
                tmp.rankOffset = (i % 2 == 0 ? -1:1)*i*100;
                tmp.fightTime = Bean<TimeMan>.Instance.Now - 60 * i;
                tmp.enemyData = new DataArenaEnemyItem();
                tmp.enemyData.playerName = "Test fight history " + i;
                tmp.enemyData.level = 9 + 2 * i;
                tmp.enemyData.careerId = 1;
                tmp.enemyData.faceId = 1;
                tmp.enemyData.hairId = 1;
                tmp.enemyData.hairColor = 1;
                tmp.enemyData.heroDatas = new List<DataSimpleHeroInfo>();
                for (int j = 0; j < 4; ++j)
                {
                    DataSimpleHeroInfo hero = new DataSimpleHeroInfo();
                    hero.heroId = 1;
                    tmp.enemyData.heroDatas.Add(hero);
                }
                fightHistoryList.Add(tmp);
            }
        }

        public void SetLoginRankValue(int value)
        {
            curRank = value;
        }

        /// <summary>
        /// Goes through SetRuntimeRankValue so the rankChanged and best-rank bookkeeping stays in
        /// step, then replaces the history list with the one given.
        /// </summary>
        public void UpdateFightEnd(int rank, List<DataArenaFightHistoryItemData> battleRewards)
        {
            SetRuntimeRankValue(rank);
            fightHistoryList = battleRewards;
        }

        public void SetTopHistoryShowData(List<ConfBonus> list)
        {
            // Ignores null or empty lists so showHistoryReward is only set when there is something
            // to show.
            if (list == null || list.Count == 0)
            {
                return;
            }
            historyReward = list;
            showHistoryReward = true;
        }

        /// <summary>
        /// A lower rank number is better. Example: if highRankReward is 50, rank 30 makes it 30,
        /// but rank 80 leaves it at 50; when highRankReward is 0, any rank is taken. rankChanged
        /// stays true until something else clears it.
        /// </summary>
        public void SetRuntimeRankValue(int rank)
        {
            if(rank != curRank)
            {
                rankChanged = true;
            }
            curRank = rank;
            if(curRank < highRankReward || highRankReward == 0)
            {
                highRankReward = curRank;
            }
        }

        /// <summary>
        /// Starts again at the first group, because an index left over from an earlier list could
        /// be out of range for the new one.
        /// </summary>
        public void SeteEnemyListData(List<List<DataArenaEnemyItem>> data)
        {
            enemyDatas = data;
            curShowGroupIndex = 0;
        }

        /// <summary>
        /// Wraps to the first group after the last; with 3 groups, index 2 goes to 0. enemyDatas
        /// must be non-null and non-empty.
        /// </summary>
        public void ChangeCurShowEnemyGroup()
        {
            ++curShowGroupIndex;
            if (curShowGroupIndex >= enemyDatas.Count)
                curShowGroupIndex = 0;
        }

        /// <summary>
        /// Null is rejected and logged, so the stored list is left as it was; otherwise the list is
        /// replaced and TrialMan is told it changed.
        /// </summary>
        public void SynArenaHighRankIdList(List<int> idList)
        {
            if (idList == null)
            {
                LogMan.Crash("SynArenaHighRankIdList called but idList is null!");
                return;
            }
            arenaHighRankAwardGetIdList = idList;
            Bean<TrialMan>.Instance.MarkArenaHighRankAwardGotListChanged();
        }

        /// <summary>
        /// Linear search over the ids already claimed; a null list counts as nothing claimed.
        /// </summary>
        public bool CheckArenaHighRankAwardHasGot(int id)
        {
            if(arenaHighRankAwardGetIdList == null)
            {
                return false;
            }
            for(int i = 0; i < arenaHighRankAwardGetIdList.Count; i++)
            {
                if(arenaHighRankAwardGetIdList[i] == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs curUserData to exist, so InitCurUserData or UpdateCurUserData must have run first;
        /// a rank of 0 means the player has no arena rank yet.
        /// </summary>
        public bool NeedFakeRankWhenFirstPlayArena()
        {
            return CurUserData.rank == 0;
        }

        public void FakeRank(int rank)
        {
            CurUserData.rank = rank;
        }

        public void SetMissionItem(TrialBountyMissionItem[] inMissionItems)
        {
            if (inMissionItems == null)
            {
                return;
            }
            bountyMissionArray = inMissionItems;
        }

        public void SetBountyMissionLastRefreshTime(long lastRefreshTime)
        {
            lastBountyMissionPlayCountRefreshTime = lastRefreshTime;
        }

        /// <summary>
        /// Overwrites plays left, the last refresh time and the countdown compensation time
        /// together, as reported after a dungeon ends.
        /// </summary>
        public void SynBountyMissionCountDungeonOver(int value,long lastRefreshTime,long compensateRefreshTime)
        {
            hasPlayCount = value;
            lastBountyMissionPlayCountRefreshTime = lastRefreshTime;
            bountyMissionTimeCountDownCompensateTime = compensateRefreshTime;
        }

        public void SetBountyMissionCanPlayCount(int count)
        {
            hasPlayCount = count;//策划需求,获得值翻了
        }

        public void SetHaveUsedFreeRefreshenBountyMissionCount(int value)
        {
            usedFreeRefreshBountyMissionCount = value;
        }

        /// <summary>
        /// Like SynBountyMissionCountDungeonOver, but also stores how many purchases have been
        /// made.
        /// </summary>
        public void SynBountyMissionCount(int buyCount,int canPlayCount,long lastRefreshTime,long compensateRefreshTime)
        {
            hasPlayCount = canPlayCount;
            bountyMissionPurchaseCount = buyCount;

            lastBountyMissionPlayCountRefreshTime = lastRefreshTime;
            bountyMissionTimeCountDownCompensateTime = compensateRefreshTime;
        }

        /// <summary>
        /// Copies the attack troop's battle order into towerFixData. The null check sits inside the
        /// using block, so the temporary list is still disposed when the method returns early.
        /// </summary>
        public void UpdateTowerFixDataFightIndex()
        {
            using (TempList<int> fightIndexList = Bean<HeroMan>.Instance.GetTroopInBattleIndex(BattlePositionType.Attack))
            {
                if(towerFixData == null)
                {
                    LogMan.Crash("towerFixData is null");
                    return;
                }
                towerFixData.SetFightIndex(fightIndexList);
            }
        }


        /// <summary>
        /// Null is rejected and logged, so the stored records are left as they were; otherwise the
        /// records are replaced and TrialMan is told they changed.
        /// </summary>
        public void SynTowerHighPointHasGotIdList(List<int> idList)
        {
            if (idList == null)
            {
                LogMan.Crash("SynTowerHighPointHasGotIdList called but idList is null!");
                return;
            }
            towerPointObtainedRecords = idList;
            Bean<TrialMan>.Instance.MarkTowerHighPointAwardGotListChanged();
        }

        /// <summary>
        /// Returns true only when the rank actually changes, so callers can skip refreshing when
        /// the same rank is reported again.
        /// </summary>
        public bool SynTowerRank(int rank)
        {
            if(rank == curTowerRank)
            {
                return false;
            }
            curTowerRank = rank;
            return true;
        }

        public void SynTowerChapterData(int difficulty, List<GTowerFloor> data)
        {
            // The buff dictionary is emptied before the null-data check, so buffs from an earlier
            // sync are gone even when no floors arrive.
            if(totalTowerBuffDic == null)
            {
                totalTowerBuffDic = new Dictionary<int, TowerBuffData>();
            }
            totalTowerBuffDic.Clear();


            curDifficultyGrade = difficulty;
            // Values of 0 or below are raised to 1.
            if (curDifficultyGrade <= 0)
            {
                curDifficultyGrade = 1;
            }

            if (data == null)
            {
                // With no floor data, the passed chapter id, the animation flags and the hero buff
                // cache keep their old values.
                return;
            }

            TowerBuffData newBuffData;

            int tmpHavePassedChapterId = 0;
            for (int i = 0; i < data.Count; ++i)
            {
                GTowerFloor info = data[i];
                if (info == null)
                {
                    continue;
                }
                // Floors that have no chapter item in the cache are skipped completely, including
                // their buff and finished state.
                if (cachedeChapterDataDic.ContainsKey(info.floor) == false)
                {
                    continue;
                }

                DataTowerChapterItem chapterItem = cachedeChapterDataDic[info.floor];
                chapterItem.hasFinished = info.finished;
                chapterItem.SetData
                (
                    NetDataUtil.ToDataArenaEnemyItem(info.simple_info, true),
                    NetDataUtil.ToDataArenaEnemyItem(info.hard_info, true),
                    info.finished
                );

                if (info.buffid > 0)
                { 
                    // A floor that appears twice with a buff keeps the first one and logs the
                    // repeat.
                    if (totalTowerBuffDic.ContainsKey(info.floor) == false)
                    {
                        newBuffData = new TowerBuffData(info.floor, info.herouuid, info.buffid);
                        totalTowerBuffDic.Add(info.floor, newBuffData);
                    }
                    else
                    {
                        
                        LogMan.Crash("GTowerHistory {0} data duplicated", info.floor);
                    }
                }

                // Tracks the highest finished floor, not the highest floor reached in order: with
                // floors 1, 2, 3 and 5 finished and 4 not, the result is 5.
                if (info.finished && info.floor > tmpHavePassedChapterId)
                {
                    tmpHavePassedChapterId = info.floor;
                }
            }

            // Reads floor 1 directly, so the cache must contain key 1.
            if(cachedeChapterDataDic[1].hasFinished == false)
            {
                hasPlayedEnterAnim = false;
            }
            else
            {
                hasPlayedEnterAnim = true;
            }

            // Example: a highest passed floor of 6 or 0 gives false, while 7 gives true.
            if((tmpHavePassedChapterId%3) == 0)
            {
                hasShowItemFadeIn = false;
            }
            else
            {
                hasShowItemFadeIn = true;
            }

            curHavePassedChapterId = tmpHavePassedChapterId;

            // Both calls below read curHavePassedChapterId and totalTowerBuffDic, so they must run
            // after the two are set above.
            UpdateNewTowerGetBuffData();

            UpdatecachedBuffsOnHero();
        }

        /// <summary>
        /// Linear search over the obtained point-reward ids; a null list counts as nothing
        /// obtained.
        /// </summary>
        public bool GetTowerPointMissionFinishState(int id)
        {
            if(towerPointObtainedRecords == null)
            {
                return false;
            }

            for(int i = 0; i < towerPointObtainedRecords.Count; i++)
            {
                if(towerPointObtainedRecords[i] == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A loss sets the chapter back to unfinished, but the passed chapter id is only ever
        /// raised.
        /// </summary>
        public void UpdateTowerChapterState(int chapterId, bool win)
        {
            if(cachedeChapterDataDic.ContainsKey(chapterId) == false)
            {
                LogMan.Error("UpdateTowerChapterState called but chapterId is invalid! {0} ", chapterId);
                return;
            }
            cachedeChapterDataDic[chapterId].hasFinished = win;
            if (win && chapterId > curHavePassedChapterId)
            {
                curHavePassedChapterId = chapterId;
            }

            // Only ever clears the fade-in flag; it never sets it back to true.
            if(chapterId%3 == 0)
            {
                hasShowItemFadeIn = false;
            }
        }

        /// <summary>
        /// The pending buff is the one on the highest passed floor, and only while no hero holds it
        /// yet; otherwise it is null. totalTowerBuffDic must not be null here.
        /// </summary>
        public void UpdateNewTowerGetBuffData()
        {
            newGetTowerBuff = null;
            if (totalTowerBuffDic.ContainsKey(curHavePassedChapterId))
            {
                TowerBuffData tmpBuff = totalTowerBuffDic[curHavePassedChapterId];
                if(tmpBuff.herouuid == 0)
                {
                    newGetTowerBuff = tmpBuff;
                }
            }
        }

        /// <summary>
        /// Gives the floor's buff to the chosen hero and adds it to that hero's cached list.
        /// Unknown chapter ids are ignored. heroTowerBuffsCachedDic must already exist, which
        /// UpdatecachedBuffsOnHero ensures.
        /// </summary>
        public void SynTowerBuffChooseRes(int chapterId, long uuid)
        {
            if (totalTowerBuffDic.ContainsKey(chapterId))
            {
                TowerBuffData tmpBuff = totalTowerBuffDic[chapterId];
                tmpBuff.herouuid = uuid;
                AddBuffToHeroBuffCached(tmpBuff);
            }
        }

        public void SynTowerResetCount(int count)
        {
            towerResetCountToday = count;
        }

        /// <summary>
        /// Rebuilds the per-hero grouping from scratch. Buffs with herouuid 0 or below are left out
        /// because no hero holds them yet.
        /// </summary>
        private void UpdatecachedBuffsOnHero()
        {
            if(heroTowerBuffsCachedDic == null)
            {
                heroTowerBuffsCachedDic = new Dictionary<long, List<TowerBuffData>>();
            }

            heroTowerBuffsCachedDic.Clear();

            foreach (KeyValuePair<int, TowerBuffData> pair in totalTowerBuffDic)
            {
                TowerBuffData tmp = pair.Value;
                if (tmp.herouuid > 0)
                {
                    List<TowerBuffData> tmpList;
                    if(heroTowerBuffsCachedDic.ContainsKey(tmp.herouuid))
                    {
                        tmpList = heroTowerBuffsCachedDic[tmp.herouuid];
                    }
                    else
                    {
                        tmpList = new List<TowerBuffData>();
                        heroTowerBuffsCachedDic.Add(tmp.herouuid, tmpList);
                    }
                    tmpList.Add(tmp);
                }
            }
        }

        /// <summary>
        /// Ignores null buffs and buffs that no hero holds, so only assigned buffs go into the
        /// cache.
        /// </summary>
        private void AddBuffToHeroBuffCached(TowerBuffData data)
        {
            if (data == null || data.herouuid <= 0)
            {
                return;
            }

            List<TowerBuffData> tmpList;
            if (heroTowerBuffsCachedDic.ContainsKey(data.herouuid))
            {
                tmpList = heroTowerBuffsCachedDic[data.herouuid];
            }
            else
            {
                tmpList = new List<TowerBuffData>();
                heroTowerBuffsCachedDic.Add(data.herouuid, tmpList);
            }
            tmpList.Add(data);

        }

        private void SetCurUserData(BattlePositionType positionTypetype)
		{
			
            //tempDataRoleHeroList已经不对对应项为空情况做处理了，不过不排除有这个可能，所以加入下面2个处理
			using (TempList<DataHero> tempDataRoleHeroList = Bean<HeroMan>.Instance.GetTroopInBattleHeroData(positionTypetype))
			{
                if(tempDataRoleHeroList == null)
                {
                    return;
                }
                
                // Walks backwards so RemoveAt does not shift the entries still to be checked.
                for(int i=tempDataRoleHeroList.Count-1; i >=0; i--)
                {
                    if(tempDataRoleHeroList[i] == null)
                    {
                        tempDataRoleHeroList.RemoveAt(i);
                    }
                }         

                DataRoleRun tmpRoleRun = Singleton<DataRun>.Instance.role;//这行如果出问题(nullpointer exception)，极大几率是因为game scene被override后playerdata没有赋值

                curUserData.playerGuid = tmpRoleRun.id;
                curUserData.level = tmpRoleRun.level;
                curUserData.playerName = tmpRoleRun.name;
                // Uses the arena rank held by this object, not a value from the role.
                curUserData.rank = CurRank;
                curUserData.fightPower = Bean<HeroMan>.Instance.GetTotalFightPower();
                curUserData.careerId = tmpRoleRun.careerId;
                curUserData.faceId = tmpRoleRun.face_id;
                curUserData.hairColor = tmpRoleRun.hair_color_id;
                curUserData.hairId = tmpRoleRun.hair_id;

                //重置英雄
                for(int i=0; i< curUserData.heroDatas.Count; i++)
                {
                    curUserData.heroDatas[i] = null;
                }

                int mainHeroId = -1;
                for(int i=0; i<tempDataRoleHeroList.Count; i++)
                {
                    if(tempDataRoleHeroList[i] == null)
                    {
                        continue;
                    }

                    // After nulls are removed, i is the hero's position in the shortened list, so
                    // remaining heroes fill the slots from the front.
                    DataSimpleHeroInfo dataSimpleHeroInfo = new DataSimpleHeroInfo(tempDataRoleHeroList[i],i); 
                    //位置直接使用 i 这个index
                    curUserData.heroDatas[i] = dataSimpleHeroInfo;
                    // Stays -1 if no hero is flagged as main; if more than one is flagged, the
                    // last one wins.
                    if(dataSimpleHeroInfo.isMainHero)
                    {
                        mainHeroId = dataSimpleHeroInfo.heroId;
                    }
                }


                curUserData.mainHeroId = mainHeroId;
			}
        }

        /// <summary>
        /// Writes the debug arena ranks into the trials object held by the DataRun singleton, not
        /// necessarily into this instance.
        /// </summary>
        public void HandleDebugCommandData(LANRAREL.Realm.DebugCommand_Re re)
        {
            if(re.roleArenaData != null)
            {
                Singleton<DataRun>.Instance.trials.curRank = re.roleArenaData.arenaRank;
                Singleton<DataRun>.Instance.trials.highRankReward = re.roleArenaData.historyArenaRank;
            }

        }

    }


    /// <summary>
    /// One tower floor. It holds the floor id, whether it is finished, and the enemy entries for
    /// the simple and hard variants.
    /// </summary>
    public class DataTowerChapterItem
    {
        public int                      id;
        public bool                     hasFinished;
        public DataArenaEnemyItem       simpleEnemyData;
        public DataArenaEnemyItem       hardEnemyData;

        public DataTowerChapterItem(int index)
        {
            id = index;
            hasFinished = false;
            simpleEnemyData = null;
            hardEnemyData = null;
        }
        

        public void SetData(DataArenaEnemyItem simpleEnemy, DataArenaEnemyItem hardEnemy, bool finished)
        {
            hardEnemyData = hardEnemy;
            simpleEnemyData = simpleEnemy;
            hasFinished = finished;
        }

        /// <summary>
        /// Changes only the finished state and keeps the enemy data.
        /// </summary>
        public void SetData(bool finished)
        {
            hasFinished = finished;
        }
        public override string ToString()
        {
            string tmp = "chapterId {0} hasFinished {1} ";
            return string.Format(tmp, id, hasFinished);
        }
    }

    /// <summary>
    /// HP/MP fixes for each troop slot plus an AP fix for the eidolon, together with a battle order
    /// that maps fight slots to troop slots. The constructor must run InitData before ResetData,
    /// because ResetData writes into the arrays that InitData creates.
    /// </summary>
    public class TowerAttrFixData
    {
        public TowerHeroAttrFixData[] heroFixDataArray = null;

        public TowerEidolonAttrFixData eidolonFixData = null;

        /// <summary>
        /// Per fight slot, the 1-based troop slot placed there. It starts as 1, 2, ..., n, so each
        /// fight slot maps to the troop slot with the same position.
        /// </summary>
        private int[] fightIndexArray = null;

        public TowerAttrFixData()
        {
            InitData();
            ResetData();
        }

        /// <summary>
        /// Copies values into this object's existing arrays and objects, so the two instances share
        /// no state afterwards. The source must be non-null and fully built.
        /// </summary>
        public void CopyFrom(TowerAttrFixData data)
        {
            for(int j = 0; j < Config.heroconst.hero_count_per_troop; j++)
            {
                heroFixDataArray[j].CopyFrom(data.heroFixDataArray[j]);
            }
            for (int k = 0; k < fightIndexArray.Length; k++)
            {
                fightIndexArray[k] = data.GetFightIndex(k);
            }
            eidolonFixData.CopyFrom(data.eidolonFixData);
        }

        private void InitData()
        {
            fightIndexArray = new int[Config.heroconst.hero_count_per_troop];
            
            for (int i = 0; i < fightIndexArray.Length; i++)
            {
                fightIndexArray[i] = i+1;
            }

            heroFixDataArray = new TowerHeroAttrFixData[Config.heroconst.hero_count_per_troop];

            for (int i = 0; i < Config.heroconst.hero_count_per_troop; i++)
            {
                var heroFixData = new TowerHeroAttrFixData();
                heroFixDataArray[i] = heroFixData;
            }

            eidolonFixData = new TowerEidolonAttrFixData();
        }
        
        private void ResetData()
        {
            for(int i = 0; i < Config.heroconst.hero_count_per_troop; i++)
            {
                heroFixDataArray[i].hpFix = Config.towerconst.towerHeroBaseHPFixValue;
                heroFixDataArray[i].mpFix = Config.towerconst.towerHeroBaseMPFixValue;
            }
            eidolonFixData.apFix = Config.towerconst.towerEidolonAPValue;
        }

        /// <summary>
        /// Turns a fight slot into a 0-based troop slot. Example: with the array [3, 1, 2, 4],
        /// fight slot 0 maps to troop slot 2. Out-of-range input returns troop slot 0.
        /// </summary>
        private int FindTroopIndexByFightIndex(int fightIndex)
        {
            int target = 0;
            if (fightIndex < 0 || fightIndex >= Config.heroconst.hero_count_per_troop)
            {
                return target;
            }
            target = fightIndexArray[fightIndex] - 1;
            return target;
        }

        /// <summary>
        /// The index is a fight slot and goes through the battle order; the ...ByTroopIndex
        /// variants read the troop slot directly.
        /// </summary>
        public int GetHeroHpFixValue(int index)
        {
            if (index < 0 || index >= Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("GetHeroHpFixValue called but index is invald ! {0} ", index);
                return 0;
            }
            int tmpIndex = FindTroopIndexByFightIndex(index);
            return heroFixDataArray[tmpIndex].hpFix;
        }

        public int GetHeroMpFixValue(int index)
        {
            if (index < 0 || index >= Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("GetHeroMpFixValue called but index is invald ! {0} ", index);
                return 0;
            }
            int tmpIndex = FindTroopIndexByFightIndex(index);
            return heroFixDataArray[tmpIndex].mpFix;
        }

        public int GetHeroHpFixValueByTroopIndex(int index)
        {
            if (index < 0 || index >= Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("GetHeroHpFixValueByTroopIndex called but index is invald ! {0} ", index);
                return 0;
            }
            return heroFixDataArray[index].hpFix;
        }

        public int GetHeroMpFixValueByTroopIndex(int index)
        {
            if (index < 0 || index >= Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("GetHeroMpFixValueByTroopIndex called but index is invald ! {0} ", index);
                return 0;
            }
            return heroFixDataArray[index].mpFix;
        }

        public int GetEidolonApFixValue()
        {
            return eidolonFixData.apFix;
        }

        /// <summary>
        /// Returns the stored 1-based entry. Out-of-range input returns 1, which lines up with the
        /// troop slot 0 fallback in FindTroopIndexByFightIndex.
        /// </summary>
        public int GetFightIndex(int troopIndex)
        {
            if (troopIndex < 0 || troopIndex >= Config.heroconst.hero_count_per_troop)
            {
                return 1;
            }
            return fightIndexArray[troopIndex];
        }

        public void SetFightIndex(TempList<int> dataList)
        {
            // Only a list with exactly one entry per troop slot is accepted; anything else leaves
            // the current order unchanged.
            if (dataList == null || dataList.Count != Config.heroconst.hero_count_per_troop)
            {
                LogMan.Error("SetFightIndex called but dataList is invalid!");
                return;
            }
            for (int i = 0; i < fightIndexArray.Length; i++)
            {
                fightIndexArray[i] = dataList[i];
            }
        }

        /// <summary>
        /// Writes through the battle order, so the value lands on the troop slot currently placed
        /// at that fight slot.
        /// </summary>
        public void SetHeroHpFixValue(int index, int value)
        {
            if (index < 0 || index >= Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("SetHeroHpFixValue called but index is invald ! {0} ", index);
                return;
            }
            int tmpIndex = FindTroopIndexByFightIndex(index);
            heroFixDataArray[tmpIndex].hpFix = value;
        }

        public void SetHeroMpFixValue(int index, int value)
        {
            if (index < 0 || index >= Config.heroconst.hero_count_per_troop)
            {
                LogMan.Crash("SetHeroMpFixValue called but index is invald ! {0} ", index);
                return;
            }
            int tmpIndex = FindTroopIndexByFightIndex(index);
            heroFixDataArray[tmpIndex].mpFix = value;
        }

        public void SetEidolonApFixValue(int value)
        {
            eidolonFixData.apFix = value;
        }
    }

    [System.Serializable]
    public class TowerHeroAttrFixData
    {
        public int hpFix;
        public int mpFix;

        public void CopyFrom(TowerHeroAttrFixData copyData)
        {
            hpFix = copyData.hpFix;
            mpFix = copyData.mpFix;
        }
    }

    [System.Serializable]
    public class TowerEidolonAttrFixData
    {
        public int apFix;

        public void CopyFrom(TowerEidolonAttrFixData copy)
        {
            apFix = copy.apFix;
        }
    }

    /// <summary>
    /// Links a tower floor's buff to the hero holding it; herouuid 0 means no hero holds it yet.
    /// </summary>
    public class TowerBuffData
    {
        public int chapterId;
        public long herouuid;
        public int buffId;

        public TowerBuffData(int cpId, long heroUUID, int bfId)
        {
            chapterId = cpId;
            herouuid = heroUUID;
            buffId = bfId;
        }
    }
}
