/*
 * Keeps the tower trial's chapter data in line with the server. Init binds the shared DataTrialRun
 * and registers the first chapter request to run on role login. Loading the config rebuilds the
 * chapter dictionary from ConfTowerMain. Login registers a single cross-day action that zeroes the
 * reset count and requests the chapters again. Every chapter request goes through
 * CommitRequestTowerChapterData, whose reply handler retries failures, writes the chapter, fix and
 * reset count data, and raises onTowerResetSuccess. Reward exchange and buff choice requests sync
 * their results when the reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TrialTowerModule : TrialSubBaseModule
    {
        public FFAction<bool> onChooseTowerBuffRe;
        public FFAction<bool> onTowerResetSuccess;
        public FFAction onTowerResetFailed;

        private bool ModuleUnlocked
        {
            get
            {
                return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TOWER);
            }
        }

        /// <summary>
        /// Counts retries of a failed chapter request. It is reset to 0 for each new request that
        /// is not a retry.
        /// </summary>
        int tryResetCounter;
        /// <summary>
        /// Retries reuse the cross-day flag of the request that failed.
        /// </summary>
        bool cachedIsAcrossDayFlag;
        /// <summary>
        /// A request is retried while the counter is at most 5, so a chapter request is sent at
        /// most 7 times (one first attempt plus 6 retries) before onTowerResetFailed fires.
        /// </summary>
        const int MaxTryCounter = 5;
        bool isRegisteredTimeEvent;
        /// <summary>
        /// Set by the first accepted reply to a request that is not across the day. UnInit clears
        /// it so the next login sync requests the chapters again.
        /// </summary>
        public bool firstRequestCommited = false;
        public int refreshTowerTimeActionUUID;

        public override void Init()
        {
            cachedData = Singleton<DataRun>.Instance.trials;
            Bean<UserMan>.Instance.RegisterRoleLoginSync(CommitFirstRequestTowerChapterData);
        }

        public void UnInit()
        {
            firstRequestCommited = false;
        }

        public override void UpdateShow()
        {

        }

        /// <summary>
        /// Returns 1 as soon as any reward has requirePoints at or below the historical record and
        /// has not been claimed. For example, with a record of 1200, a claimed reward at 1000 and
        /// an unclaimed one at 1100 give 1.
        /// </summary>
        public override int GetPromptCount()
        {
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TOWER))
            {
                return 0;
            }
            var allDatas = Config.ReadFullDict<ConfTowerHighPointReward>().Values;
            long next = Bean<TrialMan>.Instance.TowerPointMaxHistoricalRecord;
            foreach (var conf in allDatas)
            {
                if (conf != null)
                {                 
                    if(conf.requirePoints <= next && !Bean<TrialMan>.Instance.GetTowerPointMissionFinishState(conf.id))
                        return 1;
                }
            }
            return 0;
        }

        public override void OnConfigLoaded(bool isFirstLoad)
        {
            InitDicData();
        }

        public override void OnLoginSuccess()
        {
            base.OnLoginSuccess();
            cachedData.UpdateTowerFixDataFightIndex();
            if (!isRegisteredTimeEvent)
            {
                refreshTowerTimeActionUUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction((int uid) =>
                {
                    RequestTowerEveryDayRefresh();
                }, false);
                isRegisteredTimeEvent = true;
            }
        }

        /// <summary>
        /// Returns the task so the login sync can track it. It returns null once the first request
        /// has succeeded or while the module is locked.
        /// </summary>
        public NetworkTask CommitFirstRequestTowerChapterData()
        {
            if (!firstRequestCommited)

                return CommitRequestTowerChapterData(false);
            return null;
        }

        /// <summary>
        /// Passing isRetry as true keeps tryResetCounter, so the retry limit counts across the
        /// whole chain of attempts.
        /// </summary>
        NetworkTask CommitRequestTowerChapterData(bool isAcrossDay, bool isRetry = false)
        {
            if (!ModuleUnlocked)
            {
                return null;
            }
            if (!isRetry)
                tryResetCounter = 0;
            cachedIsAcrossDayFlag = isAcrossDay;
            TaskTowerReset task = new TaskTowerReset(isAcrossDay);
            task.OnFinish(OnRecvRequestTowerChapterData);
            Bean<NetworkMan>.Instance.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// Checks three things in order before sending: the config exists, the reward has not been
        /// claimed, and the record meets requirePoints. Only a shortfall in points is shown to the
        /// player; the other two cases are logged.
        /// </summary>
        public void RequestGetTowerReward(int id)
        {
            ConfTowerHighPointReward conf = Config.Get<ConfTowerHighPointReward>(id);
            if (conf == null)
            {
                LogMan.Crash("RequestGetTowerReward called but id{0} is invalid! ", id);
                return;
            }
            bool isFinish = Bean<TrialMan>.Instance.GetTowerPointMissionFinishState(id);
            if (isFinish)
            {
                LogMan.Crash("RequestGetTowerReward called but id{0}  tower high point award has got", id);
                return;
            }
            if (cachedData.towerPointMaxHistoricalRecord < conf.requirePoints)
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui_one_time_reward_tower_point_not_enough", conf.requirePoints));
                return;
            }

            TaskTowerPointExchange reqTask = new TaskTowerPointExchange(id);
            reqTask.OnFinish(OnRecvRequestGetTowerReward);
            Bean<NetworkMan>.Instance.SyncCommit(reqTask);
        }

        public void RequestChooseTowerBuff(long heroUuid, int difficulty, int chapterId)
        {
            // The method takes difficulty before chapterId, but passes chapterId before difficulty
            // here.
            TaskTowerChooseRewardBuff task = new TaskTowerChooseRewardBuff(heroUuid, chapterId, difficulty);
            task.OnFinish(OnRecvTowerBuffChoose);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Zeroes the local reset count and marks the cross-day battle state before sending. The
        /// request is across the day, so its reply neither charges cash nor sets
        /// firstRequestCommited.
        /// </summary>
        public void RequestTowerEveryDayRefresh()
        {
            Singleton<DataRun>.Instance.trials.SynTowerResetCount(0);
            Singleton<DataRun>.Instance.trials.inBattleWhileAcrossingDay = true;
            CommitRequestTowerChapterData(true);
        }


        public override void RequestData(ETrialRequestType type, object parameter)
        {
            base.RequestData(type, parameter);
            switch (type)
            {
                case ETrialRequestType.TowerChapterData:
                    CommitRequestTowerChapterData(false);
                    break;
                case ETrialRequestType.TowerGetPointMissionAward:
                    // Casting a null or non-int parameter throws here.
                    int highPointId = (int)parameter;
                    RequestGetTowerReward(highPointId);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates a new dictionary on every config load, dropping the previous chapter items, with
        /// one item per non-null ConfTowerMain row. It is skipped when cachedData is not yet bound.
        /// </summary>
        void InitDicData()
        {
            if (cachedData != null)
            {
                cachedData.cachedeChapterDataDic = new Dictionary<int, DataTowerChapterItem>();
                var confTowerInfo = Config.ReadFullDict<ConfTowerMain>().Values;
                foreach (var conf in confTowerInfo)
                {
                    if (conf != null)
                    {
                        cachedData.cachedeChapterDataDic.Add(conf.id, new DataTowerChapterItem(conf.id));
                    }
                }

                CreateFakeData();
            }
        }

        /// <summary>
        /// The index follows the dictionary's enumeration order, starting at 0.
        /// </summary>
        void CreateFakeData()
        {
            int index = 0;
            foreach (var item in cachedData.cachedeChapterDataDic)
            {
                DataTowerChapterItem data = item.Value;
                CreateFakeData(data, index);
                ++index;
            }
        }

        void CreateFakeData(DataTowerChapterItem data, int index)
        {
            if (data == null)
            {
                return;
            }
            data.hasFinished = false;
            data.simpleEnemyData = CreateTestData(index);
        }

        /// <summary>
        /// Values grow with the index. For example, i = 2 gives guid 2000, level 4, rank 34, fight
        /// power 116 and the name "TestPlayer 2". The hero list holds ArenaShowEnemyCount entries,
        /// and only the first is the main hero. It returns null if career 1 is missing from the
        /// config.
        /// </summary>
        DataArenaEnemyItem CreateTestData(int i)
        {
            int tmpCareerId = 1;
            int tmpHairId = 1;
            int tmpHairColor = 1;
            int tmpFaceId = 1;

            int tmpLevel = 2;
            int tmpFightPower = 100;
            ConfRoleCareer careerData = Config.Get<ConfRoleCareer>(tmpCareerId);
            if (careerData == null)
            {
                LogMan.Crash("tmpCareerId invalid {0}", tmpCareerId);
                return null;
            }
            DataArenaEnemyItem dataAEI = new DataArenaEnemyItem();
            dataAEI.playerGuid = i * 1000;
            dataAEI.level = tmpLevel + i;
            dataAEI.playerName = "TestPlayer " + i;
            dataAEI.rank = i * 7 + 20;
            dataAEI.fightPower = tmpFightPower + i * 8;
            dataAEI.careerId = tmpCareerId;
            dataAEI.faceId = tmpFaceId;
            dataAEI.hairColor = tmpHairColor;
            dataAEI.hairId = tmpHairId;
            dataAEI.heroDatas = new List<DataSimpleHeroInfo>();
            DataSimpleHeroInfo info;
            for (int n = 0; n < TrialConstDefine.ArenaShowEnemyCount; ++n)
            {
                info = new DataSimpleHeroInfo();
                if (n == 0)
                {
                    info.isMainHero = true;
                }
                info.heroId = careerData.hero_id;
                info.heroLevel = 10;
                info.heroGrade = 3;
                dataAEI.heroDatas.Add(info);
            }
            return dataAEI;
        }

        void ChooseTowerBuffCallback(bool success)
        {
            if (onChooseTowerBuffRe != null)
            {
                onChooseTowerBuffRe(success);
            }
        }

        /// <summary>
        /// A rejected task or an empty result reports false to listeners. Only a full result is
        /// synced and reports true.
        /// </summary>
        void OnRecvTowerBuffChoose(NetworkTask t)
        {
            TaskTowerChooseRewardBuff task = t as TaskTowerChooseRewardBuff;
            if (task == null || !task.IsAccpeted)
            {
                LogMan.Warning("OnRecvTowerBuffChoose called but task == null || !task.IsAccpeted do return!");
                ChooseTowerBuffCallback(false);
                return;
            }
            TaskTowerChooseRewardBuff.Result r = task.GetResult() as TaskTowerChooseRewardBuff.Result;
            if (r == null)
            {
                LogMan.Warning("OnRecvTowerBuffChoose called but task.GetResult() as TaskTowerChooseRewardBuff.Result is null! do return!");
                ChooseTowerBuffCallback(false);
                return;
            }

            Singleton<DataRun>.Instance.trials.SynTowerBuffChooseRes(r.chapter, r.herouuid);
            ChooseTowerBuffCallback(true);     
        }


        /// <summary>
        /// The claimed-id list from the server replaces the local record after the bonus items are
        /// granted.
        /// </summary>
        void OnRecvRequestGetTowerReward(NetworkTask t)
        {
            TaskTowerPointExchange task = t as TaskTowerPointExchange;
            if (task == null || !task.IsAccpeted)
            {
                LogMan.Crash("OnRecvRequestGetTowerReward called but task == null || !task.IsAccpeted do return!");
                return;
            }
            TaskTowerPointExchange.Result r = task.GetResult() as TaskTowerPointExchange.Result;
            if (r == null)
            {
                LogMan.Crash("OnRecvRequestGetTowerReward called but task.GetResult() as TaskTowerReset.Result is null! do return!");
                return;
            }
            Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(r.item_bonus, true);
            cachedData.SynTowerHighPointHasGotIdList(r.towerMissionObtainedRecords);          
        }

        /// <summary>
        /// A rejected reply is retried until the counter passes MaxTryCounter, then
        /// onTowerResetFailed fires. An accepted reply with no result is dropped. Otherwise the
        /// fields are written in order, the tower fight objective message is posted, and listeners
        /// are told whether the reset was across the day.
        /// </summary>
        void OnRecvRequestTowerChapterData(NetworkTask t)
        {
            TaskTowerReset task = t as TaskTowerReset;
            if (task == null || !task.IsAccpeted)
            {
                if (tryResetCounter > MaxTryCounter)
                {
                    LogMan.Error("Can't get Tower Data~!~!");
                    if (onTowerResetFailed != null)
                        onTowerResetFailed();
                }
                else
                {
                    ++tryResetCounter;
                    CommitRequestTowerChapterData(cachedIsAcrossDayFlag, true);
                }

                return;
            }
            TaskTowerReset.Result r = task.GetResult() as TaskTowerReset.Result;
            if (r == null)
            {
                return;
            }
            cachedData.resetLevel = r.last_reset_level;
            cachedData.SynTowerChapterData(r.difficulty, r.towerhistories);
            Bean<TrialMan>.Instance.SynTowerAttrFixData(r.fixData);
            cachedData.SynTowerResetCount(r.towerResetCountCurDay);
            cachedData.lastResetTime = r.last_reset_time;

            //爬塔自动积分显示
            Bean<RoleMan>.Instance.SynSpecificalBonus(110, r.tower_score);

            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT, true));
            if (!task.IsAcrossDay && firstRequestCommited)
            {
                // Cash is deducted locally only for a manual reset, which follows the first
                // request. The first request and the daily reset are free.
                Bean<RoleMan>.Instance.AddMoney(MoneyType.CASH, -Config.towerconst.resetTowerCostCashCount);
            }
            Bean<TrialMan>.Instance.SetShowTowerAttrFixDataUpFlag(false);
            // The first request counts as done once a request that is not across the day succeeds.
            if (!task.IsAcrossDay)
                firstRequestCommited = true;
            if (onTowerResetSuccess != null)
            {
                onTowerResetSuccess(task.IsAcrossDay);
            }
        }
    }

}
