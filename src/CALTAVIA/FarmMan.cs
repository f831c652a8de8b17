/*
 * Client-side farm manager that sends farm requests to the server as network tasks and applies
 * accepted replies to the shared farm data held by DataRun. Each Commit method builds a task,
 * attaches a Recv handler through OnFinish and queues it on the TaskLayer. The handler checks
 * IsAccpeted, updates farm data, bag items or objective counters, and then calls
 * BroadCastChangeEvent to run the matching UI callback. A status sync runs on role login, and farm
 * data is cleared on logout. The public query methods work from the cached data: area counts by
 * state, skill visibility and purchase conditions, and timeouts that decide when friend or help
 * data must be fetched again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Net;
using LANRAREL;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA
{
	public class FarmMan: Bean<FarmMan>
    {
        #region 数据
        /// <summary>
        /// Goes through DataRun on every access, so all methods here read and write the same farm
        /// record that DataRun currently holds.
        /// </summary>
        public DataFarmRun FarmData { get { return Singleton<DataRun>.Instance.farm; } }
        #endregion


        #region  初始化
		/// <summary>
		/// Gives the login flow a function that queues the status sync and returns its task. Clears
		/// the farm data on logout so that one role's farm state does not remain for the next role.
		/// </summary>
		public override void OnInit()
        {
            Bean<UserMan>.Instance.RegisterRoleLoginSync(CommitFarmStatusOnLogin);
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
        }

        void RecvRoleLogout()
        {
            FarmData.Clear();
        }

        public FarmAreaData GetFarmAreaData(int id)
        {
            return FarmData.GetFarmAreaData(id);
        }

        #endregion

        #region 固定指令
        /// <summary>
        /// Queues one request for all the given area ids. When the server accepts it,
        /// RecvGetFarmAwards passes the result to the farm data and runs the farm-state callback.
        /// </summary>
        public void CommitGetHarvests(List<int> idList)
        {
            TaskGetFarmAwards task = new TaskGetFarmAwards {areaIds = idList,};
            task.OnFinish(RecvGetFarmAwards);
            Bean<TaskLayer>.Instance.AddTask(task);
        }
        /// <summary>
        /// Returns the queued task to the login sync registration. The reply is applied by
        /// RecvSyncFarmStatus.
        /// </summary>
        NetworkTask CommitFarmStatusOnLogin()
        {
            NetworkTask task = new TaskFarmStatusSync();
            task.OnFinish(RecvSyncFarmStatus);
            Bean<TaskLayer>.Instance.AddTask(task);
            return task;
        }

        /// <summary>
        /// Reached only from GetFriendFarmDetailInfo, when there is no cached detail for the friend
        /// or the cached detail has timed out. The caller's success callback is carried inside the
        /// task and handed to the farm data together with the reply.
        /// </summary>
        void CommitGetFriendFarmDetailInfo(PlayerId friendUuid, string friendName, Action<DataFarmRun.FriendDataDetail> OnGetFriendDetailInfoSuccess)
        {
            TaskGetFriendFarmStatus task = new TaskGetFriendFarmStatus { friendName = friendName, friendUuid = friendUuid, OnGetSuccess = OnGetFriendDetailInfoSuccess };
            task.OnFinish(RecvFarmFriendDetailInfo);
            Bean<TaskLayer>.Instance.AddTask(task);
        }
        public void CommitBuyFarmAssistant(int areaId, int assistantId)
        {
            TaskFarmAssistantBuy task = new TaskFarmAssistantBuy() { areaId = areaId, assistantId = assistantId };
            task.OnFinish(RecvBuyFarmAssistant);
            Bean<TaskLayer>.Instance.AddTask(task);
        }
        public void CommitStartFarming(int areaId, int heroCfgId, int duration)
        {
            // The server is sent the hero's uuid, not its config id. If no hero has that config
            // id, no request is sent and no callback ever runs.
            DataHero hero = Bean<HeroMan>.Instance.GetHeroByCfgId(heroCfgId);
            if (hero != null)
            {
                TaskStartFarming task = new TaskStartFarming(areaId, hero.uuid, duration);
                task.OnFinish(RecvStartFarming);
                Bean<TaskLayer>.Instance.AddTask(task);
            }
        }
       
        public void CommitGetFarmFriendList()
        {
            // Sends the ids of every friend, in the order of the friend list sorted by online
            // state. The reply's worm counts go to the farm data, and then the friend callback
            // runs.
            var friendList = Bean<FriendMan>.Instance.GetSortedFriendData(EFriendSortType.OnlineState);
            List<PlayerId> playerIdList = new List<PlayerId>(friendList.Count);
            for (int i = 0; i < friendList.Count; ++i)
            {
                playerIdList.Add(friendList[i].PlayerId);
            }
            TaskGetFarmFriendList task = new TaskGetFarmFriendList
            {
                friendIds = playerIdList,
            };
            task.OnFinish(RecvFarmFriendList);
            Bean<TaskLayer>.Instance.AddTask(task);
        }
        public void CommitGetFarmWormHelper()
        {
            TaskGetFarmWormHelper t = new TaskGetFarmWormHelper();
            t.OnFinish(RecvSelfBeHelpedInfos);
            Bean<TaskLayer>.Instance.AddTask(t);
        }
        /// <summary>
        /// successCallback gets the area id and the award, and it is called only when the server
        /// accepts the request.
        /// </summary>
        public void CommitHelpFriendWorm(PlayerId friendId, int areaId, Action<int, GCostOrBonusResult> successCallback)
        {
            TaskFarmHelpFriend t = new TaskFarmHelpFriend {friendId = friendId, areaId = areaId, successCallback = successCallback};
            t.OnFinish(RecvFarmHelpFriendWorm);
            Bean<TaskLayer>.Instance.AddTask(t);
        }

        private void RecvFarmHelpFriendWorm(NetworkTask t)
        {
            TaskFarmHelpFriend tTask = t as TaskFarmHelpFriend;
            Global.Assert(tTask != null);

            // On acceptance, the local help-friend history goes up by one and the local objective
            // counter goes up by one. A global objective message is then posted, and only after
            // that does the caller's callback run.
            if (tTask.IsAccpeted)
            {
                Bean<RoleMan>.Instance.AddFarmHelpFriendHistoryNum();
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                    ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FARM_HELP_FRIEND_NUM, 0, 1
                    );
                Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HELP_FRIEND_NUM, true));
                TaskFarmHelpFriend.Result result = tTask.GetResult() as TaskFarmHelpFriend.Result;
                if (tTask.successCallback!=null)
                    tTask.successCallback(tTask.areaId, result.award);
            }
        }

        void RecvBuyFarmAssistant(NetworkTask t)
        {
            TaskFarmAssistantBuy tTask = t as TaskFarmAssistantBuy;
            Global.Assert(tTask != null);

            // The farm data takes the result first, then the bag changes are applied, then
            // listeners get the area and assistant ids, and last the success message is shown.
            if (tTask.IsAccpeted)
            {
                TaskFarmAssistantBuy.Result result = tTask.GetResult() as TaskFarmAssistantBuy.Result;
                FarmData.OnRecvBuyFarmAssistantResult(result);
                Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.bagChanges);
                if (OnFarmSkillBuySuccess != null)
                    OnFarmSkillBuySuccess(result.areaId, result.assistantId);

                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.farm.skill.buy.success"));
            }
        }

        /// <summary>
        /// 购买技能条件是否满足
        /// </summary>
        public bool IsBuyRestrictionIsMeet(ConfFarmArea.ConfFarmAssistant conf)
        {
            // Each condition type is checked on its own. A VIP condition always counts as met on
            // App Store servers. Otherwise the VIP level must reach condition_value; for example,
            // a value of 3 fails at VIP 2. A condition type with no case here throws, and that
            // also breaks IsSkillIndicatorValidate for that assistant.
            switch (conf.condition_type)
            {
                case ConfFarmArea.AssistantConditionType.ACT_VIP_LEVEL:
                    return Bean<ServerMan>.Instance.IsAppStore() || (Bean<VIPMan>.Instance.GetVIPLevel() >= conf.condition_value);
                case ConfFarmArea.AssistantConditionType.ACT_PLAYER_LEVEL:
                    return Bean<RoleMan>.Instance.GetLevel() >= conf.condition_value;
                case ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH:
                    // A dungeon condition with no required dungeon id (zero or less) counts as met;
                    // the required dungeon id is taken from condition_value.
                    if (conf.condition_value > 0)
                        return Bean<DungeonMan>.Instance.IsFinished(conf.condition_value);
                    else
                        return true;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        void RecvStartFarming(NetworkTask t)
        {
            TaskStartFarming tTask = t as TaskStartFarming;
            Global.Assert(tTask != null);

            // On acceptance, the new farming history is stored, the local farm-count objective
            // goes up by one, the farming cost is applied through the item manager, and then the
            // farm-state callback runs.
            if (tTask.IsAccpeted)
            {
                TaskStartFarming.Result result = tTask.GetResult() as TaskStartFarming.Result;
                FarmData.OnStartFarmingSuccess(result.farmingHistory);
                // refresh task data
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                    ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FARM_COUNT, 0, 1
                    );
                Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.farmCost);

                BroadCastChangeEvent(FarmChangeType.FCT_FARMSTATE);
            }
        }

        void RecvSyncFarmStatus(NetworkTask t)
        {
            TaskFarmStatusSync tTask = t as TaskFarmStatusSync;
            Global.Assert(tTask != null);
            if (tTask.IsAccpeted)
            {
                TaskFarmStatusSync.Result result = tTask.GetResult() as TaskFarmStatusSync.Result;
                // An accepted reply that has no result changes nothing and fires no callback.
                if (result != null)
                {
                    // Area states and bought assistants are both stored before the farm-state
                    // listeners run, so listeners see a complete sync.
                    FarmData.SetData(result.farmAreaInfos);
                    FarmData.SetBoughtAssistants(result.assistantMap);
                    BroadCastChangeEvent(FarmChangeType.FCT_FARMSTATE);
                }
            }
        }

        public void RecvFarmFriendDetailInfo(NetworkTask t)
        {
            TaskGetFriendFarmStatus tTask = t as TaskGetFriendFarmStatus;
            Global.Assert(tTask != null);
            if (tTask.IsAccpeted)
            {
                TaskGetFriendFarmStatus.Result result = tTask.GetResult() as TaskGetFriendFarmStatus.Result;
                if (result != null)
                {
                    // The success callback stored on the task is passed to the farm data along
                    // with the friend's areas.
                    FarmData.OnRecvFarmFriendDetailFarmInfo(result.uuid, result.friendName, result.unlockAreas, result.areaStatus, tTask.OnGetSuccess);
                }
            }
        }

        public void RecvFarmFriendList(NetworkTask t)
        {
            TaskGetFarmFriendList tTask = t as TaskGetFarmFriendList;
            Global.Assert(tTask != null);
            if (tTask.IsAccpeted)
            {
                TaskGetFarmFriendList.Result rst = (tTask.GetResult() as TaskGetFarmFriendList.Result);
                // The worm counts replace the friend list data, and then the friend callback runs.
                FarmData.OnRecvFarmFriendList(rst.wormCounts);
                BroadCastChangeEvent(FarmChangeType.FCT_FRIEND);
            }
        }

        private void RecvGetFarmAwards(NetworkTask t)
        {
            TaskGetFarmAwards tTask = t as TaskGetFarmAwards;
            Global.Assert(tTask != null);

            if (tTask.IsAccpeted)
            {
                TaskGetFarmAwards.Result result = tTask.GetResult() as TaskGetFarmAwards.Result;
                FarmData.OnGetAwardsSuccess(result);
                BroadCastChangeEvent(FarmChangeType.FCT_FARMSTATE);
            }
        }


        private void RecvSelfBeHelpedInfos(NetworkTask t)
        {
            TaskGetFarmWormHelper tTask = t as TaskGetFarmWormHelper;
            Global.Assert(tTask != null);

            if (tTask.IsAccpeted)
            {
                TaskGetFarmWormHelper.Result result = tTask.GetResult() as TaskGetFarmWormHelper.Result;
                // The help info is stored in two places, the farm data and the locally saved
                // settings. After that, the farm-state callback runs, followed by
                // OnFarmFriendHelpInfoRe.
                FarmData.OnRecvFarmSelfHelpInfos(result.farmWormHelpers);
                Bean<SettingsMan>.Instance.dataSaveLocal.RecvFarmHelpInfos(result.farmWormHelpers);
                BroadCastChangeEvent(FarmChangeType.FCT_FARMSTATE);
                if (OnFarmFriendHelpInfoRe != null)
                {
                    OnFarmFriendHelpInfoRe();
                }
            }
        }


        #endregion

        #region 事件
        /// <summary>
        /// 数据刷新后触发回调的枚举类型
        /// </summary>
        public enum FarmChangeType
		{
			FCT_FARMSTATE,//田地状态数据
			FCT_FARMHELP,//田地帮助信息
			FCT_FRIEND,//好友信息
		}
		/// <summary>
		/// 1.点击购买技能界面关闭后，刷新田地技能
		/// </summary>
		public FFAction OnFarmStateChanges = null;
		/// <summary>
		/// 距上次拉取好友田地站信息大于五分钟时，拉取好友信息后调用刷新蝈蝈窝信息
		/// </summary>
		public FFAction OnFarmHelpInfoChanges = null;
		/// <summary>
		/// 点击界面上收放条刷新田地帮助信息之后，刷新蝈蝈窝
		/// </summary>
		public FFAction OnFarmFriendChanges = null;
        /// <summary>
        /// 条件一：点击界面上收放条刷新田地帮助信息之后，刷新蝈蝈窝
        /// 条件二：帮助好友之后
        /// </summary>
        public FFAction OnFarmFriendHelpInfoRe = null;
		/// <summary>
		/// 购买技能成功之后
		/// </summary>
		public FFAction<int,int> OnFarmSkillBuySuccess = null;

		/// <summary>
		/// 广播类型
		/// </summary>
		/// <param name="type"></param>
		private void BroadCastChangeEvent(FarmChangeType type)
		{
			// Each change type maps to exactly one callback, and an unset callback is skipped. A
			// value outside the enum throws.
			switch(type)
			{
				case FarmChangeType.FCT_FARMSTATE:
					if (OnFarmStateChanges != null)
						OnFarmStateChanges();
					break;
				case FarmChangeType.FCT_FARMHELP:
					if (OnFarmHelpInfoChanges != null)
						OnFarmHelpInfoChanges();
					break;
				case FarmChangeType.FCT_FRIEND:
					if (OnFarmFriendChanges != null)
						OnFarmFriendChanges();
					break;
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}
		#endregion

		#region 对外调用方法
		/// <summary>
		/// 英雄活动之后重置本地状态数据
		/// </summary>
		public void ResetAllLocalState()
		{
			// Resetting is delegated entirely to the farm data.
			FarmData.ResetLocalState();
        }

        /// <summary>
        /// 是否有英雄正在农场种植
        /// </summary>
        public bool IsHeroFarming(int heroCfgId)
        {
            // A hero counts as farming while its area is farming or waiting for harvest. Areas in
            // the locked, ready or any other state do not count.
            FarmAreaData data = FarmData.allAreaList.Find(x =>(x.State ==DataFarmRun.FarmState.FS_FARMING||x.State==DataFarmRun.FarmState.FS_HARVEST)&& x.heroCfgId == heroCfgId);
            return data != null;
        }
		/// <summary>
		/// 获取田地当前的好友帮助信息
		/// </summary>
		public List<DataFarmRun.FriendHelpInfos.HelpInfo> GetFarmFriendsHelpInfos(int areaId)
        {
			return FarmData.GetFriendHelpInfos(areaId);
        }

        public int lastUnlockAreaId;
        public bool lastResult = false;
        /// <summary>
        /// 获取好友详细信息的数据结构体
        /// </summary>
        public DataFarmRun.FriendDataDetail GetFriendFarmDetailInfo(PlayerId friendUuid,string friendName,Action<DataFarmRun.FriendDataDetail> onGetSuccess,bool requireIfNotExist = true)
        {
            DataFarmRun.FriendDataDetail data = null;
            // Fresh cached detail is returned at once, and the callback is called right away.
            // Otherwise the method returns null; if requireIfNotExist is set, a fetch is queued
            // and the callback runs later through the farm data. If requireIfNotExist is false and
            // the data is missing or stale, the callback never runs.
            if (FarmData.friendsDataDetails.TryGetValue(friendUuid, out data))
            {
                if (!data.IsTimeOut())
                {
                    if (onGetSuccess != null)
                    {
                        onGetSuccess(data);
                    }
                    return data;
                }
            }
            if(requireIfNotExist) CommitGetFriendFarmDetailInfo(friendUuid, friendName, onGetSuccess);
            return null;
        }

        // 是否需要重新拉去好友列表
        public bool IsFriendListTimeOut()
        {
			// True when the friend list was never loaded or when the loaded list has timed out.
			return FarmData.friendWormCountList == null || FarmData.friendWormCountList.IsTimeOut();
        }

        /// <summary>
        /// 好友是否需要帮助
        /// </summary>
        public bool IsFriendNeedHelp(PlayerId friendUuid, int areaId)
        {
            DataFarmRun.FriendDataDetail data = null;
            // A friend with no cached detail is reported as not needing help, even if help might
            // actually be needed.
            if(FarmData.friendsDataDetails.TryGetValue(friendUuid, out data))
            {
                return data.IsNeedHelp(areaId);
            }
            return false;
        }

        public void ClearFriendAreaWormCachedData(PlayerId friendUuid, int areaId)
        {
            DataFarmRun.FriendDataDetail data =null;
            // The area's worm info is cleared, and the friend's worm count is lowered by one, only
            // when detail for that friend is cached. The friend callback runs in both cases.
            if(FarmData.friendsDataDetails.TryGetValue(friendUuid, out data))
            {
                data.ClearWormInfo(areaId);
                Bean<FriendMan>.Instance.ReduceFriendFarmWormCount(friendUuid, 1);
            }

            BroadCastChangeEvent(FarmChangeType.FCT_FRIEND);
        }
        /// <summary>
        /// 角色当日帮助好友的蝈蝈娃次数
        /// </summary>
        public int FriendFarmHelpCount
        {
            // Reads and writes the count stored in the farm data, which GetHelpFriendCountLeft
            // subtracts from the VIP allowance.
            get { return FarmData.helpDebugTimesToday; }
            set { FarmData.helpDebugTimesToday = value; }
        }

        /// <summary>
        /// 获取可帮助好友的剩余次数
        /// </summary>
        public int GetHelpFriendCountLeft()
        {
            // The VIP daily privilege is the total allowance. For example, an allowance of 10
            // after 3 helps today leaves 7.
            int allCount = Bean<VIPMan>.Instance.GetPrivilegeValue(ConfVIP.PrivilegeType.DAILY_FARM_HELP_FRIEND_COUNT);
            return allCount - FriendFarmHelpCount;
        }

        /// <summary>
        /// 收取田地数量(有已经完成土地数量和可以收获的土地数量)
        /// </summary>
        /// <returns></returns>
        public int GetReadyOrHarvestCount()
        {
            // Counts both READY and HARVEST areas. GetHarvestAreaCount counts only HARVEST areas.
            return FarmData.allAreaList.Count(x => x.State == DataFarmRun.FarmState.FS_HARVEST || x.State == DataFarmRun.FarmState.FS_READY);
        }
        /// <summary>
        /// 领取田地数量只包含已经完成土地数量
        /// </summary>
        /// <returns></returns>
        public int GetHarvestAreaCount()
        {
            return FarmData.allAreaList.Count(x => x.State == DataFarmRun.FarmState.FS_HARVEST);
        }
        /// <summary>
        /// 获取正在种植的田地数量
        /// </summary>
        /// <returns></returns>
        public int GetFarmingAreaCount()
        {
            return FarmData.allAreaList.Count(x => x.State == DataFarmRun.FarmState.FS_FARMING);
        }

        public ConfFarmArea.ConfMoogleModel GetMoogleConf(int areaId)
        {
            // Returns null when no area config exists for that id.
            ConfFarmArea config = Config.Get<ConfFarmArea>(areaId);
            if (config != null)
            {
                return config.moogle_model;
            }
            return null;
        }

        /// <summary>
        /// 整个农场系统的第一块地是否完成解锁
        /// </summary>
        public bool IsFirstAreaUnlock()
        {
            // Treats whichever entry the config dictionary enumerates first as the first area, and
            // checks whether its dungeon is finished. An empty config table counts as not
            // unlocked.
            IEnumerator<ConfFarmArea> itr = Config.ReadFullDict<ConfFarmArea>().Values.GetEnumerator();
            if (itr.MoveNext())
            {
                return Bean<DungeonMan>.Instance.IsFinished(itr.Current.dungeon_id);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 只在农场系统中使用过（求安全）
        /// </summary>
        /// <returns></returns>
        public List<DataFarmHelpRecords.FarmHelpRecord> GetFarmFriendsHelpRecord()
        {
            // Returns null when no help records have been saved locally.
            return Bean<SettingsMan>.Instance.dataSaveLocal.friendHelpRecords != null ? Bean<SettingsMan>.Instance.dataSaveLocal.friendHelpRecords.allFarmHelpRecords : null;
        }
        /// <summary>
        /// 判断帮助记录是否是合法的
        /// </summary>
        /// <param name="autoRequire">不合法就（自动）发起拉取请求</param>
        /// <returns></returns>
        public bool IsAllHelpRecordValidate(bool autoRequire = true)
        {
            // Help records only matter while some area is farming or waiting for harvest. If no
            // area is, the records count as valid whatever their age. Otherwise, missing or
            // timed-out records return false, and if autoRequire is set a fetch is also queued.
            bool mayNeedHelp = false;
            //帮助记录只作用于农场或者收取状态下的农场
            for (int i = 0, iMax = FarmData.allAreaList.Count; i < iMax; ++i)
            {
                FarmAreaData data = FarmData.allAreaList[i];
                if(data.State ==DataFarmRun.FarmState.FS_FARMING || data.State ==DataFarmRun.FarmState.FS_HARVEST)
                {
                    mayNeedHelp = true;
                    break;
                }
     
            }
            if (mayNeedHelp)
            {
                if (FarmData.friendHelpRecords == null || FarmData.friendHelpRecords.IsTimeOut())
                {
                    if(autoRequire) CommitGetFarmWormHelper();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 技能是否被选中
        /// </summary>
        public bool IsSkillChecked(int areaId, int skillId)
        {
            // Area and skill ids are narrowed to ushort to match the local settings store.
            return Bean<SettingsMan>.Instance.dataSaveLocal.GetFarmSkillChecked((ushort)areaId, (ushort)skillId);
        }
        /// <summary>
        /// 灰色锁勾
        /// </summary>
        public void SaveSkillChecked(int areaId, int skillId)
        {
            // The check mark is saved only for an assistant that exists in that area's config and
            // is currently visible.
            ConfFarmArea confArea = Config.Get<ConfFarmArea>(areaId);
            if (confArea != null)
            {
                ConfFarmArea.ConfFarmAssistant conf = confArea.GetAssistant(skillId);
                if (conf != null && IsSkillVisible(conf))
                {
                    Bean<SettingsMan>.Instance.dataSaveLocal.SetFarmSkillChecked((ushort)(areaId), (ushort)(skillId));
                }
            }
        }

        /// <summary>
        /// 是否需要提示有技能可以购买
        /// </summary>
        public bool IsSkillIndicatorValidate(int areaId , ConfFarmArea.ConfFarmAssistant conf)
        {
            FarmAreaData data = GetFarmAreaData(areaId);
            // Locked and unconquered areas never show the indicator. In other areas, the assistant
            // must be unbought, meet its condition, be unchecked and be visible. If it has enable
            // costs, the player must also be able to afford them.
            if (data.State != DataFarmRun.FarmState.FS_LOCKED
                && data.State != DataFarmRun.FarmState.FS_UNCONQUER)
            {
                if (!data.IsSkillBought(conf)
                   && IsBuyRestrictionIsMeet(conf)
                   && !IsSkillChecked(areaId, conf.assistant_id)
                   && IsSkillVisible(conf))
                {
                    if (conf.enable_costs != null && conf.enable_costs.Length != 0)
                        return Bean<ItemMan>.Instance.CheckCostEnough(conf.enable_costs);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 技能是否可见
        /// </summary>
        public bool IsSkillVisible(ConfFarmArea.ConfFarmAssistant assistant)
        {
            // Both dungeon ids are optional, and a value of zero or less means unset. For example,
            // with show dungeon 5 finished and hide dungeon 9 finished, the skill is hidden. A
            // null assistant counts as visible.
            if (assistant != null)
            {
                bool result = true;
                if (assistant.show_dundeon_id > 0)
                {
                    result = result && Bean<DungeonMan>.Instance.IsFinished(assistant.show_dundeon_id);
                }

                if (assistant.hiden_dundeon_id > 0)
                {
                    result = result && !Bean<DungeonMan>.Instance.IsFinished(assistant.hiden_dundeon_id);
                }
            
                return result;
            }

            return true;
        }

        /// <summary>
        /// 角色尚未购买的技能数量
        /// </summary>
        public int GetFarmSkillCouldBuyCount()
        {
            // Counts, across all areas, each assistant that passes IsSkillIndicatorValidate. The
            // result is the number of skills worth flagging, not every unbought skill.
            int _reval = 0;
            for (int i = 0, iMax = FarmData.allAreaList.Count; i < iMax; ++i)
            {
                FarmAreaData data = FarmData.allAreaList[i];
                if (data != null)
                {
                    foreach (var skill in data.Conf.assistants)
                    {
                        if (IsSkillIndicatorValidate(data.id, skill))
                        {
                            _reval++;
                        }
                    }
                }
            }
            return _reval;
        }
        /// <summary>
        /// 通过副本开启的的技能类型
        /// </summary>
        public bool IsDungeonOpenAssistant(ConfFarmArea.ConfFarmAssistant conf)
        {
            if (conf != null)
            {
                // A dungeon condition whose id is zero or less does not count, because
                // IsBuyRestrictionIsMeet already treats such a condition as met.
                return conf.condition_type == ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH && conf.condition_value >0;
            }
            return false;
        }

        #endregion
    }
}
