/*
 * Sends dungeon enter, over and wipe requests through a proxy chosen by play type, and handles the
 * server's replies. The factory caches one proxy per DungeonPlayType. A switch creates it on first
 * use, so its fields carry over between calls of the same type until Clear. Each Send call first
 * stores its arguments in the proxy's fields. The virtual GetTask methods then read those fields,
 * together with the request properties that subclasses override, to build the network task. When a
 * reply arrives, the OnRecv methods update item, dungeon and task state, then call per-type hooks
 * before the common enter or over step.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class DungeonProxyFactory : Singleton<DungeonProxyFactory>
    {
        public void SendDungeonEnter(DungeonPlayType type, int dungeonId, long opponentId, long hireeId, params object[] param)
        {
            // Whatever is in param passes through untouched; the subclass properties read typed
            // values from it by position.
            DungeonProxy proxy = GetProxy(type);
            proxy.SendEnter(dungeonId, opponentId, hireeId, param);
        }
        
        public void SendDungeonOver(DungeonPlayType type, bool finished, bool win, bool skipped, int star, long time, long[] loots, params object[] param)
        {
            DungeonProxy proxy = GetProxy(type);
            proxy.SendOver(finished, win, skipped, star, time, loots, param);
        }
        
        /// <summary>
        /// callback gets the wipe result, or null when the server rejects the wipe (see
        /// OnRecvWipe).
        /// </summary>
        public void SendDungeonWipe(DungeonPlayType type, int dungeonId, long opponentId, int count, System.Action<TaskDungeonWipe.Result> callback, params object[] param)
        {
            DungeonProxy proxy = GetProxy(type);
            proxy.SendWipe(dungeonId, opponentId, count, callback, param);
        }

        /// <summary>
        /// Creates the proxy on the first request for a type and returns that same instance
        /// afterwards. Two enters of the same type therefore share, and overwrite, the same fields.
        /// </summary>
        public DungeonProxy GetProxy(DungeonPlayType type)
        {
            if (!proxys.ContainsKey(type))
            {
                proxys.Add(type, CreateProxy(type));
            }
            return proxys[type];
        }

        /// <summary>
        /// Drops every cached proxy. The next GetProxy builds fresh instances with empty fields and
        /// no pending wipe callback.
        /// </summary>
        public void Clear()
        {
            proxys.Clear();
        }
        /// <summary>
        /// Cache keyed by play type, filled only through GetProxy.
        /// </summary>
        Dictionary<DungeonPlayType, DungeonProxy> proxys = new Dictionary<DungeonPlayType, DungeonProxy>();

        /// <summary>
        /// Maps each known play type to its subclass. Any type not listed gets a plain
        /// DungeonProxy, which sends null request payloads and runs the empty base hooks.
        /// </summary>
        private DungeonProxy CreateProxy(DungeonPlayType type)
        {
            switch (type)
            {
                case DungeonPlayType.Standard:
                    return new StandardDungeonProxy();
                case DungeonPlayType.BountyMission:
                    return new BountyMissionDungeonProxy();
                case DungeonPlayType.Arena:
                    return new ArenaDungeonProxy();
                case DungeonPlayType.Tower:
                    return new TowerDungeonProxy();
                case DungeonPlayType.DailyDungeon:
                    return new DailyDungeonProxy();
                case DungeonPlayType.TreasurePlunder:
                    return new TreasurePlunderDungeonProxy();
                case DungeonPlayType.FarmUnlock:
                    return new FarmDungeonProxy();
                case DungeonPlayType.TaskDungeon:
                    return new TaskDungeonProxy();
                case DungeonPlayType.CrystalTransport:
                    return new CrystalTransportDungeonProxy();
                case DungeonPlayType.HeroTrial:
                    return new HeroTrialDungeonProxy();
                case DungeonPlayType.FactionBattle:
                    return new FactionWarDungeonProxy();
                case DungeonPlayType.Tournament:
                    return new TournamentDungeonProxy();
                case DungeonPlayType.FactionRoutineDungeon:
                    return new FactionRoutineDungeonProxy();
                case DungeonPlayType.EndlessChallenge:
                    return new EndlessChallengeDungeonProxy();
                case DungeonPlayType.EnemyInvasion:
                    return new InvasionDungeonProxy();
                case DungeonPlayType.FriendFight:
                    return new FriendLearnDungeonProxy();
                case DungeonPlayType.CrystalTransportRevenge:
                    return new CrystalTransportRevengeDungeonProxy();
                case DungeonPlayType.PeakArena:
                    return new PeakArenaDungeonProxy();
                case DungeonPlayType.FriendPeakFight:
                    return new FriendPeakFightDungeonProxy();
                case DungeonPlayType.PeakTournament:
                    return new PeakTournamentDungeonProxy();
                case DungeonPlayType.FestivalSingleDungeon:
                    return new FestivalSingleDungeonProxy();
                case DungeonPlayType.ServerBattle:
                    return new ServerBattleProxy();
                case DungeonPlayType.TopTournament:
                    return new TopTournamentDungeonProxy();
                case DungeonPlayType.AugiteTrail:
                    return new AugiteTrialDungeonProxy();
                case DungeonPlayType.ItemPVEDungeon:
                    return new ItemPVEDungeonProxy();
                default:
                    return new DungeonProxy(type);
            }
        }
    }


    public class DungeonProxy
    {
        /// <summary>
        /// Kept across calls: SendEnter with a dungeonId of 0 keeps the id from the previous enter
        /// on this proxy.
        /// </summary>
        public int dungeonId;
        public DungeonPlayType playType;
        public long hireeId;
        protected long opponentId;
        public bool finished;
        public bool win;
        protected bool skipped;
        protected int star;
        protected long time;
        protected long[] loots;
        
        /// <summary>
        /// Wipe uses its own id, opponent, count and callback fields, so SendWipe leaves the enter
        /// and over fields as they were.
        /// </summary>
        protected long wipeOpponentId;
        protected int wipeDungeonId;
        protected int wipeCount;
        protected System.Action<TaskDungeonWipe.Result> wipeCallback;
        /// <summary>
        /// Replaced by each Send call. Subclasses unbox values from it by index, so callers must
        /// pass them in the order and boxed type each subclass expects.
        /// </summary>
        protected object[] param;

        /// <summary>
        /// Objective condition types for over and wipe. The base constructor adds the local
        /// finish-dungeon condition to both lists, and some subclasses append more.
        /// </summary>
        protected List<ObjectiveConditionType> over_tasks = new List<ObjectiveConditionType>();
        protected List<ObjectiveConditionType> wipe_tasks = new List<ObjectiveConditionType>();

        public DungeonProxy(DungeonPlayType type)
        {
            playType = type;
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_DUNGEON);
            wipe_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_DUNGEON);
        }

        /// <summary>
        /// Extra payloads for the enter, over and wipe tasks. They are null here, so a play type
        /// without a subclass sends no extra request data.
        /// </summary>
        protected virtual MarshalData EnterRequest { get { return null; } }
        protected virtual MarshalData OverRequest { get { return null; } }
        protected virtual MarshalData WipeRequest { get { return null; } }

        protected virtual TaskDungeonEnter GetTaskEnter() { return new TaskDungeonEnter(dungeonId, hireeId, playType, EnterRequest, false);  }
        protected virtual TaskDungeonOver GetTaskOver()
        {
            // Encodes the outcome as one byte. Finished and won gives 0, finished and lost gives
            // 1, and not finished gives 2 whatever win holds. Example: finished=true, win=false
            // gives 1.
            byte param1 = (byte)(finished ? (win ? 0 : 1) : 2);
            return new TaskDungeonOver(param1, skipped, dungeonId, star, time, loots, OverRequest);
        }
        protected virtual TaskDungeonWipe GetTaskWipe() { return new TaskDungeonWipe(wipeDungeonId, playType, wipeCount, WipeRequest); }
        
        public virtual void SendEnter(int dungeonId, long opponentId, long hireeId, params object[] param)
        {
            // Without a role it logs a crash and returns before touching any field or sending
            // anything.
            if (!Bean<UserMan>.Instance.HasRole())
            {
                LogMan.Crash("CommitDungeonEnter called but has no role!");
                return;
            }
            
            this.opponentId = opponentId;
            // A zero id keeps the current id. Example: an earlier enter of 1001 followed by
            // SendEnter(0, ...) sends 1001 again.
            this.dungeonId = dungeonId != 0 ? dungeonId : this.dungeonId;
            this.hireeId = hireeId;
            this.param = null;
            this.param = param;

            // The fields must be set first, because GetTaskEnter and EnterRequest read the fields,
            // not the arguments.
            TaskDungeonEnter task = GetTaskEnter();
            task.OnFinish(OnRecvEnter);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public virtual void SendOver(bool finished, bool win, bool skipped, int star, long time, long[] loots, params object[] param)
        {
            this.finished = finished;
            this.win = win;
            this.skipped = skipped;
            this.star = star;
            this.time = time;
            this.loots = loots;
            this.param = null;
            this.param = param;

            TaskDungeonOver task = GetTaskOver();
            task.OnFinish(OnRecvOver);
            // Over is submitted with SyncCommitUncanelable, while enter and wipe use SyncCommit.
            Bean<NetworkMan>.Instance.SyncCommitUncanelable(task);
        }
        public virtual void SendWipe(int dungeonId, long opponentId, int count, System.Action<TaskDungeonWipe.Result> callback, params object[] param)
        {
            wipeDungeonId = dungeonId;
            wipeOpponentId = opponentId;
            wipeCount = count;
            wipeCallback = callback;
            this.param = null;
            this.param = param;

            TaskDungeonWipe task = GetTaskWipe();
            
            task.OnFinish(OnRecvWipe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        //Template method:
        protected virtual void OnRecvEnter(NetworkTask t)
        {
            // Only an accepted enter does anything. It syncs cost or bonus data, lets the subclass
            // adjust the result in OnBeforeEnter, then runs the common enter with r.dungeon.
            TaskDungeonEnter task = t as TaskDungeonEnter;
            if (task != null)
            {
                if (task.IsAccpeted)
                {
                    TaskDungeonEnter.Result r = task.GetResult() as TaskDungeonEnter.Result;

                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(r.dataChanged);
                    OnBeforeEnter(r);
                    Bean<DungeonMan>.Instance.DoCommonDungeonEnter(r.dungeon);
                }
            }
        }
        protected virtual void OnBeforeEnter(TaskDungeonEnter.Result r){}

        /// <summary>
        /// On acceptance the order is fixed: grant rewards, refresh the status with the returned
        /// star status on a win, report the result to tasks, run the OnBeforeOver hook, then the
        /// common over step. Any other reply logs the server message and goes to the rejection
        /// handler.
        /// </summary>
        protected virtual void OnRecvOver(NetworkTask t)
        {
            TaskDungeonOver task = t as TaskDungeonOver;
            if (task != null && task.IsAccpeted)
            {
                TaskDungeonOver.Result r = task.GetResult() as TaskDungeonOver.Result;

                Bean<DungeonMan>.Instance.DoDungeonRewardGet(r.dungeonOverAwardList, r.Win);
                if (r.Win)
                {
                    Bean<DungeonMan>.Instance.RefreshStatus(r.dungeonId, 1, r.star_status, true, false);
                }
                Bean<TaskMan>.Instance.OnDungeonOver(r.dungeonId, 1, r.Win);

                OnBeforeOver(r);
                Bean<DungeonMan>.Instance.DoCommonDungeonOver(r.Finished, r.Win);
            }
            else{
                string msg = task.GetError().servermsg;
                LogMan.DebugLog("战斗结束的协议被拒绝接受了！！！{0}",msg);
                Bean<DungeonMan>.Instance.OnDungeonOverTaskReject(task);
            }
        }
        protected virtual void OnBeforeOver(TaskDungeonOver.Result r) { }

        /// <summary>
        /// The stored callback is called once per reply: with the result when accepted (null if the
        /// result is not a wipe result), or with null when rejected. It is then cleared.
        /// </summary>
        protected virtual void OnRecvWipe(NetworkTask t)
        {
            TaskDungeonWipe task = t as TaskDungeonWipe;
            if (task != null && task.IsAccpeted)
            {
                TaskDungeonWipe.Result r = task.GetResult() as TaskDungeonWipe.Result;
                if (r != null)
                {
                    // Status and task counters use the count and dungeon id returned by the
                    // server, not the requested wipeCount.
                    Bean<DungeonMan>.Instance.RefreshStatus(r.dungeonId, r.count, 1, true, false);
                    Bean<TaskMan>.Instance.OnDungeonWipe(r.dungeonId, r.count);
                    OnBeforeWipeCleanout(r);
                }
                if (wipeCallback != null) wipeCallback(r);
            }
            else
            {
                if (wipeCallback != null) wipeCallback(null);
            }
            wipeCallback = null;
        }
        protected virtual void OnBeforeWipeCleanout(TaskDungeonWipe.Result r) { }
    }
}
