/*
 * Specialises dungeon proxies for individual play types. Each subclass fixes its play type in its
 * constructor and reads typed values from the param array by position. EnterRequest, OverRequest
 * and WipeRequest turn those values into play-specific request objects that ride along on the
 * network tasks. When the server answers, the OnBeforeEnter, OnBeforeOver and OnBeforeWipeCleanout
 * hooks read the echoed request and the typed response. From them they update per-mode data,
 * objective counters or managers on the Lua side. The standard proxy also enters locally when
 * there is no role, and it reorders the over flow so its hook runs before the status refresh.
 */
using LANRAREL.Common;
using LANRAREL.Realm;
using System.Linq;


namespace CALTAVIA
{
    public class StandardDungeonProxy : DungeonProxy
    {
        public StandardDungeonProxy() : base(DungeonPlayType.Standard) {
            // Adds the normal-dungeon wipe count condition to the base finish condition.
            wipe_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_NORMAL_DUNGEON_WIPE_NUM);
        }

        /// <summary>
        /// Unlike the base, it stores the fields before the role check and takes dungeonId as
        /// given, so a 0 is not replaced by the previous id.
        /// </summary>
        public override void SendEnter(int dungeonId, long opponentId, long hireeId, params object[] param)
        {
            this.param = param;
            this.dungeonId = dungeonId;
            this.opponentId = opponentId;
            this.hireeId = hireeId;
            if (Bean<UserMan>.Instance.HasRole())
            {
                TaskDungeonEnter task = GetTaskEnter();
                task.OnFinish(OnRecvEnter);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
            else
            {
                // With no role, no task is sent. The dungeon is entered locally from the first
                // stage in its config, with a DataDungeon that holds only the id.
                ConfDungeon confDungeon = Config.Get<ConfDungeon>(dungeonId, true);
                Bean<DungeonMan>.Instance.NotifyDungeonEnter(confDungeon.stages[0], new DataDungeon { id = dungeonId });
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            if (r.Win)
            {
                // Both values are computed before RefreshStatus. While IsFinished still
                // returns false for this dungeon it counts as newly passed, and the next-button
                // disable applies only to the ids listed in the tutorial config.
                Bean<DungeonMan>.Instance.needDisableFightWinUINextButton = !Bean<DungeonMan>.Instance.IsFinished(r.dungeonId) && Config.tutorialconst.disable_ui_fight_win_next_dungeon_ids.Contains(r.dungeonId);
                // A value of -1 marks that this win did not newly pass a dungeon.
                Bean<DungeonMan>.Instance.dungeonIdJustPassed = !Bean<DungeonMan>.Instance.IsFinished(r.dungeonId) ? r.dungeonId : -1;
            }
        }     

        /// <summary>
        /// Repeats the base flow with a null check on the result, and runs OnBeforeOver before the
        /// status refresh. The status refresh also passes whether all 3 stars were earned.
        /// </summary>
        protected override void OnRecvOver(NetworkTask t)
        {
            TaskDungeonOver task = t as TaskDungeonOver;
            if (task != null)
            {
                if (task.IsAccpeted)
                {
                    TaskDungeonOver.Result r = task.GetResult() as TaskDungeonOver.Result;
                    if (r != null)
                    {
                        Bean<DungeonMan>.Instance.DoDungeonRewardGet(r.dungeonOverAwardList, r.Win);
                        OnBeforeOver(r);
                        if (r.Win)
                        {
                            Bean<DungeonMan>.Instance.RefreshStatus(r.dungeonId, 1, r.star_status, true, Bean<DungeonMan>.Instance.CalcStarCount(r.star_status) == 3);
                        }
                        Bean<TaskMan>.Instance.OnDungeonOver(r.dungeonId, 1, r.Win);

                        Bean<DungeonMan>.Instance.DoCommonDungeonOver(r.Finished, r.Win);
                        return;
                    }
                }
                // Reached when the task was rejected or its result is not an over result. An
                // accepted reply with a valid result returns above.
                string msg = task.GetError().servermsg;
                LogMan.DebugLog("战斗结束的协议被拒绝接受了！！！{0}", msg);
                Bean<DungeonMan>.Instance.OnDungeonOverTaskReject(task);
            }
        }
    }
    
    public class TopTournamentDungeonProxy : DungeonProxy
    {
        public TopTournamentDungeonProxy() : base(DungeonPlayType.TopTournament) { }

        /// <summary>
        /// The param values arrive boxed as double, so they are unboxed as double before the int
        /// conversion. Unboxing a boxed double straight to int throws InvalidCastException.
        /// Example: param {3.0, 12.0} gives slotId 3 and serverId 12.
        /// </summary>
        int slotId {
            get {
                return (int)(double)param[0];
            }
        }
        int serverId { 
            get {
                return (int)(double)param[1];
            }
        }
        
        protected override MarshalData EnterRequest
        {
            get {
                GTopTournamentDungeonRequest req = new GTopTournamentDungeonRequest();
                req.opponentId = opponentId;
                req.slotId = slotId;
                req.serverId = serverId;
                return req;
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            // Forwards credit, rank, zone rank, slot and the win flag to the Lua tournament
            // manager. Responses of any other type are ignored.
            var res = r.response as GTopTournamentDungeonResponse;
            if (res != null)
            {
                Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TopTournamentMan", "UpdataInfo", res.credit, res.rank
                    , res.zoneRank, res.slotId, r.Win);
            }
        }
    }

    public class AugiteTrialDungeonProxy : DungeonProxy
    {
        public AugiteTrialDungeonProxy() : base(DungeonPlayType.AugiteTrail) {}

        /// <summary>
        /// Expects param[0] as a boxed double augite id and param[1] as a boxed bool.
        /// </summary>
        int augiteId { get { return (int)(double)param[0]; } }
        bool vip { get { return (bool)param[1]; } }
        protected override MarshalData EnterRequest {
            get { 
                var req = new GAugiteDungeonRequest();
                req.augiteId = augiteId;
                req.vip = vip;
                return req;
            }
        }
        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            // Runs only when the echoed request is an augite request. It tells Lua the trial began
            // and bumps two objective counters, each under the key 0 and under this augite id. The
            // amount is 3 when vip and 1 otherwise, taken from the proxy's current param rather
            // than from req.vip.
            var req = r.request as GAugiteDungeonRequest;
            if (req != null) {
                Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.AugiteMan", "OnEnterTrial", req.augiteId);

                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_AUGITE_FRAGMENT_NUM, 0, vip ? 3 : 1);
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_AUGITE_FRAGMENT_NUM, augiteId, vip ? 3 : 1);

                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_AUGITE_DUNGEON_TRIAL_NUM, 0, vip ? 3 : 1);
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_AUGITE_DUNGEON_TRIAL_NUM, augiteId, vip ? 3 : 1);
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            if (r != null && r.Win) {
                Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.AugiteMan","FinishTrial");
            }
        }
    }

    public class ArenaDungeonProxy : DungeonProxy
    {
        
        public ArenaDungeonProxy() : base(DungeonPlayType.Arena) {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ARENA_WIN);
            wipe_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ARENA_WIN);
        }

        /// <summary>
        /// Setting dungeonId here comes too late for the task. The base GetTaskEnter reads
        /// dungeonId before it evaluates this property, because arguments are evaluated left to
        /// right. That is why GetTaskEnter below sets the id first.
        /// </summary>
        protected override MarshalData EnterRequest
        {
            get
            {
                dungeonId = Config.arenaconst.arena_dungeon_id;
                GArenaDungeonRequest req = new GArenaDungeonRequest();
                req.opponentId = opponentId;
                return req;
            }
        }

        protected override MarshalData WipeRequest
        {
            get
            {
                wipeDungeonId = Config.arenaconst.arena_dungeon_id;
                GArenaDungeonRequest req = new GArenaDungeonRequest();
                req.opponentId = wipeOpponentId;
                return req;
            }
        }

        protected override TaskDungeonWipe GetTaskWipe()
        {
            // Set before the base call for the same reason: TaskDungeonWipe receives wipeDungeonId
            // before WipeRequest is evaluated.
            wipeDungeonId = Config.arenaconst.arena_dungeon_id;
            return base.GetTaskWipe();
        }

        protected override TaskDungeonEnter GetTaskEnter()
        {
            dungeonId = Config.arenaconst.arena_dungeon_id;
            return base.GetTaskEnter();
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            // Copies the opponent's rank from the arena response onto the result's opponent before
            // the common enter uses it.
            GArenaDungeonResponse res = r.response as GArenaDungeonResponse;
            if (res != null)
            {
                r.opponent.rank = res.opponentRank;
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            // Asks the arena module to request enemy data after every accepted over, whether won
            // or lost.
            TrialArenaModule.Instance.CommitRequestEnemyDatas();
        }

    }

    public class BountyMissionDungeonProxy : DungeonProxy
    {
        /// <summary>
        /// Expects a boxed int at param[0]. A boxed double here would throw InvalidCastException.
        /// </summary>
        int missionIdx { get { return (int)param[0]; } }

        public BountyMissionDungeonProxy()
            : base(DungeonPlayType.BountyMission)
        {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BOUNTY_MISSION_WIN);
            wipe_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BOUNTY_MISSION_WIN);
        }

        protected override MarshalData EnterRequest
        {
            get
            {
                // Enter, over and wipe all send the same mission index from param[0].
                GBountyMissionDungeonRequest req = new GBountyMissionDungeonRequest();
                req.missionIdx = missionIdx;
                return req;
            }
        }

        protected override MarshalData OverRequest
        {
            get
            {
                GBountyMissionDungeonRequest req = new GBountyMissionDungeonRequest();
                req.missionIdx = missionIdx;
                return req;
            }
        }

        protected override MarshalData WipeRequest
        {
            get
            {
                GBountyMissionDungeonRequest req = new GBountyMissionDungeonRequest();
                req.missionIdx = missionIdx;
                return req;
            }
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            // Releases the trial manager's requesting state and stores the echoed mission index as
            // the dungeon's addon attribute.
            Bean<TrialMan>.Instance.ReleaseBountyMissionRequesting();
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(r.dataChanged);

            GBountyMissionDungeonRequest req = r.request as GBountyMissionDungeonRequest;
            if (req != null)
            {
                Bean<DungeonMan>.Instance.Data.addonesDungeonAttr = req.missionIdx;
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            // Completes the mission named in the echoed request, then replaces the local mission
            // list and count with the server's.
            GBountyMissionDungeonRequest req = r.request as GBountyMissionDungeonRequest;
            if (req != null)
            {
                Bean<TrialMan>.Instance.FinishBountyMission(req.missionIdx);
            }
            GBountyMissionDungeonResponse res = r.response as GBountyMissionDungeonResponse;
            if (res != null)
            {
                Singleton<DataRun>.Instance.trials.SetMissionItem(res.bountyMissions.ToTrialBountyMissionItemArray());
                Singleton<DataRun>.Instance.trials.SynBountyMissionCountDungeonOver(res.bountyMissionCount, 0, 0);
            }
        }

        protected override void OnBeforeWipeCleanout(TaskDungeonWipe.Result r)
        {
            GBountyMissionDungeonRequest req = r.request as GBountyMissionDungeonRequest;
            Bean<TrialMan>.Instance.FinishBountyMission(req.missionIdx);
            GBountyMissionDungeonResponse res = r.response as GBountyMissionDungeonResponse;
            if (res != null)
            {
                TrialBountyMissionItem[] missions = res.bountyMissions.ToTrialBountyMissionItemArray();
                // newGot stays true only when no returned mission has hasPassed set. An empty list
                // also leaves it true, so the notice then shows whenever the bounty mission view
                // exists.
                bool newGot = true;
                for (int i = 0; i < missions.Length; i++)
                {
                    if (missions[i].hasPassed)
                    {
                        newGot = false;
                        break;
                    }
                }
                //show notice
                if (newGot && Bean<TrialMan>.Instance.BountyMission != null) Bean<TrialMan>.Instance.BountyMission.UpdateShow();

                Singleton<DataRun>.Instance.trials.SetMissionItem(missions);
                Singleton<DataRun>.Instance.trials.SynBountyMissionCountDungeonOver(res.bountyMissionCount, 0, 0);
            }
            
        }

    }

    public class DailyDungeonProxy : DungeonProxy
    {
        /// <summary>
        /// Expects the ConfDailyDungeon itself at param[0]; its id goes into every request.
        /// </summary>
        public ConfDailyDungeon dungeon { get { return (ConfDailyDungeon)param[0]; } }
        
        public DailyDungeonProxy() : base(DungeonPlayType.DailyDungeon) { }

        protected override MarshalData EnterRequest
        {
            get {
                GDailyDungeonRequest req = new GDailyDungeonRequest();
                req.dailyDungeonId = dungeon.id;
                return req;
            }
        }

        protected override MarshalData OverRequest
        {
            get
            {
                GDailyDungeonRequest req = new GDailyDungeonRequest();
                req.dailyDungeonId = dungeon.id;
                return req;
            }
        }

        protected override MarshalData WipeRequest
        {
            get
            {
                GDailyDungeonRequest req = new GDailyDungeonRequest();
                req.dailyDungeonId = dungeon.id;
                return req;
            }
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            GDailyDungeonRequest req = r.request as GDailyDungeonRequest;
            if (req != null)
            {
                // Stores the config for the echoed id as the daily dungeon being played.
                Singleton<DataRun>.Instance.dailyPlay.playingDungeon = Config.Get<ConfDailyDungeon>(req.dailyDungeonId, true);
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            // Looks up the config by the id echoed in the request and counts one play only on a
            // win.
            GDailyDungeonRequest req = r.request as GDailyDungeonRequest;
            ConfDailyDungeon conf = Config.Get<ConfDailyDungeon>(req.dailyDungeonId, true);
            if (r.Win)
            {
                Bean<DailyPlayMan>.Instance.UpdatePlayTimes(conf.daily_play_id, 1);
            }
        }

        protected override void OnBeforeWipeCleanout(TaskDungeonWipe.Result r)
        {
            // Counts one play per entry in the returned cost list, so three entries add 3. The
            // play id comes from the proxy's current param, not from the echoed request.
            Bean<DailyPlayMan>.Instance.UpdatePlayTimes(dungeon.daily_play_id, r.costList.Count);
        }
    }

    public class TowerDungeonProxy : DungeonProxy
    {
        /// <summary>
        /// param[0] is the chapter, sent as the floor, and param[1] is the easy flag, boxed as int
        /// and bool.
        /// </summary>
        public int chapterId
        {
            get { return (int)param[0]; }
        }

        public bool isEasy
        {
            get { return (bool)param[1]; }
        }

        public TowerDungeonProxy() : base(DungeonPlayType.Tower) {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOWER_DUNGEON_WIN);
        }

        protected override MarshalData EnterRequest
        {
            get{
                GTowerDungeonRequest px = new GTowerDungeonRequest();
                px.floor = chapterId;
                px.isSimple = isEasy;
                return px;
            }
        }

        protected override MarshalData WipeRequest
        {
            get
            {
                GTowerDungeonRequest px = new GTowerDungeonRequest();
                px.floor = chapterId;
                px.isSimple = isEasy;
                return px;
            }
        }

        protected override MarshalData OverRequest
        {
            get 
            {
                // Reports the remaining HP and rage for each troop slot, from 0 up to
                // hero_count_per_troop, plus the eidolon value. With no fix data, an empty remain
                // object is sent.
                GTowerRemain remain = new GTowerRemain();
                TowerAttrFixData data = Bean<TrialMan>.Instance.GetTowerAttrFixData();
                if (data != null)
                {
                    for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
                    {
                        remain.remained_hps.Add(data.GetHeroHpFixValueByTroopIndex(i));
                        remain.remained_rages.Add(data.GetHeroMpFixValueByTroopIndex(i));
                    }
                    remain.remained_eidolon_star = data.GetEidolonApFixValue();
                }
                return remain; 
            }
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            // Records the playing chapter and clears the day-crossing flag. It strips the
            // opponent's main hero when the chapter has none, and syncs the remain state the
            // server returned.
            GTowerDungeonRequest req = r.request as GTowerDungeonRequest;
            if (req != null)
            {
                 Singleton<DataRun>.Instance.trials.playingTowerChapterId = req.floor;
                 Singleton<DataRun>.Instance.trials.inBattleWhileAcrossingDay = false;
                 if (!TrialMan.CheckTowerChapterHasMainHero(req.floor))
                 {
                     if (r.opponent != null)
                     {
                         r.opponent.RemoveMainHero();
                     }
                 }
                 GTowerRemain remain = r.response as GTowerRemain;
                 if (remain != null)
                 {
                     Bean<TrialMan>.Instance.SynTowerAttrFixData(NetDataUtil.ToTowerAttrFixData(remain.remained_hps, remain.remained_rages, remain.remained_eidolon_star));
                 }
            }
        }

        
        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            if (r.Win)
            {
                GTowerDungeonResponse response = r.response as GTowerDungeonResponse;
                if (response != null)
                {
                    // While the day-crossing flag is set, the rest of the win update is skipped,
                    // including the buff refresh and the show flag below.
                    if(Singleton<DataRun>.Instance.trials.inBattleWhileAcrossingDay) return;
                    Singleton<DataRun>.Instance.trials.UpdateTowerChapterState(Singleton<DataRun>.Instance.trials.playingTowerChapterId, r.Win);
                    // A returned floor above the configured chapter count advances the tower-win
                    // objective by 1. Example: floor 31 with 30 chapters.
                    if (response.floor > Config.towerconst.tower_chapter_count)
                        Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOWER_WIN, 0, 1);
                    TowerAttrFixData attr = NetDataUtil.ToTowerAttrFixData(response.towerRemainData.remained_hps, response.towerRemainData.remained_rages, response.towerRemainData.remained_eidolon_star);
                    Bean<TrialMan>.Instance.SynTowerAttrFixData(attr);
                }
                Singleton<DataRun>.Instance.trials.UpdateNewTowerGetBuffData();

                Bean<TrialMan>.Instance.SetShowTowerAttrFixDataUpFlag(true);
            }
            else
            {
                // A loss only clears the flag that shows the attribute change.
                Bean<TrialMan>.Instance.SetShowTowerAttrFixDataUpFlag(false);
            }
        }

        /// <summary>
        /// Mirrors the win branch of OnBeforeOver without the day-crossing check, always marking
        /// the playing chapter as won. It also asks tasks to recheck changed award types.
        /// </summary>
        protected override void OnBeforeWipeCleanout(TaskDungeonWipe.Result r)
        {
            if (r == null) { }
            else
            {
                GTowerDungeonResponse response = r.response as GTowerDungeonResponse;
                if (response != null)
                {
                    Singleton<DataRun>.Instance.trials.UpdateTowerChapterState(Singleton<DataRun>.Instance.trials.playingTowerChapterId, true);
                    if (response.floor > Config.towerconst.tower_chapter_count)
                        Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOWER_WIN, 0, 1);
                    TowerAttrFixData attr = NetDataUtil.ToTowerAttrFixData(response.towerRemainData.remained_hps, response.towerRemainData.remained_rages, response.towerRemainData.remained_eidolon_star);
                    Bean<TrialMan>.Instance.SynTowerAttrFixData(attr);
                }
                Singleton<DataRun>.Instance.trials.UpdateNewTowerGetBuffData();

                Bean<TrialMan>.Instance.SetShowTowerAttrFixDataUpFlag(true);
                Bean<TaskMan>.Instance.CheckGoingTasksAwardTypeChanged();

                
            }
        }
    }
}
