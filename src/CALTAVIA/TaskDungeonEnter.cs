/*
 * Asks the server to enter a dungeon and turns its reply into a Result. The caller builds the task
 * with a dungeon id, a hiree id and a play type. RemoteTaskBegin then sends a DungeonEnter that
 * also carries the player's current fight power, spirit and level. OnDungeonEnter_Re turns the
 * DungeonEnter_Re reply into a DataDungeon, attaches hiree and opponent role info, and completes
 * the task with SetFinishAccept. Along the way it exchanges a secret with the shared
 * DungeonValidateManager, which TaskDungeonOver reads again later.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskDungeonEnter : NetworkCommitTask
    {
        /// <summary>
        /// Value handed to SetFinishAccept; dungeon.hiree_player and dungeon.opponent_player point
        /// to the same objects as hiree and opponent.
        /// </summary>
        public class Result
        {
            public DataDungeon dungeon;
            public GCostOrBonusResult dataChanged; // cost value,  may be null
            public FightRoleInfo opponent; // may be null
            public FightRoleInfo hiree; // may be null

            // 服务器返回的额外数据，用于将该data告诉客户端其它系统，可以忽略
            public MarshalData response;

            // 客户端发送的额外数据
            public MarshalData request;
        }

        public TaskDungeonEnter()
        {
        }

        /// <summary>
        /// Takes the server id explicitly; the overload below reads the current one from ServerMan
        /// instead.
        /// </summary>
        public TaskDungeonEnter(int id, long hireeId, DungeonPlayType playType, int serverId,
                                MarshalData extraData = null, bool uncancelable = false)
        {
            this.dungeonId = id;
            this.hireeId = hireeId;
            this.uncancelable = uncancelable;
            this.playType = playType;
            this.request = extraData;
            this.serverId = serverId;
        }

        public TaskDungeonEnter(int id, long hireeId, DungeonPlayType playType,
                                MarshalData extraData = null, bool uncancelable = false)
        {
            this.dungeonId = id;
            this.hireeId = hireeId;
            this.uncancelable = uncancelable;
            this.playType = playType;
            this.request = extraData;

            // Captured at construction time, so a later change of the current server does not
            // affect this task unless a tournament reply replaces it.
            this.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
        }

        protected override void RemoteTaskBegin()
        {
            // Fight power, spirit and role level are read from their managers when the message is
            // sent, not when the task is built.
            DungeonEnter p = new DungeonEnter
                             {
                                 dungeonId = this.dungeonId,
                                 playType = (int)playType,
                                 fightPower = Bean<FightPowerMan>.Instance.FightPower,
                                 spirit = Bean<RoleMan>.Instance.GetSpirit(),
                                 hireeId = this.hireeId,
                                 extraData = this.request,
                                 secretRequest = Singleton<DungeonValidateManager>.Instance.DiffieHellman(),
                                 roleLevel = Bean<RoleMan>.Instance.GetLevel(),
                             };
            Send(p, true, false);
        }

        private void OnDungeonEnter_Re(DungeonEnter_Re p)
        {
            // The server id is replaced only when both checks hold: Tournament play and extraData
            // is a GTournamentDungeonResponse. Otherwise it keeps the constructor's value.
            if (this.playType == DungeonPlayType.Tournament
                && p.extraData is GTournamentDungeonResponse)
            {
                this.serverId = ((GTournamentDungeonResponse)p.extraData).serverId;
            }

            Result result = new Result
                            {
                                dungeon = NetDataUtil.ToDataDungeon(p.dungeon, p.skipable),
                                dataChanged = p.cost,
                                opponent = p.opponent != null ? FightRoleInfo.CreateOthersRoleInfo(p.opponent, false) : null,
                                response = p.extraData,
                                request = this.request
                            };

            if (p.hiree != null)
                result.hiree = FightRoleInfo.CreateHireeRoleInfo(result.dungeon.playType, p.hiree);

            result.dungeon.hiree_player = result.hiree;
            result.dungeon.opponent_player = result.opponent;
            // Stores the reply's secretResponse in the manager's shared Data, so it is still there
            // when later tasks use that manager.
            Singleton<DungeonValidateManager>.Instance.Data.serverKey = p.secretResponse;

            // The requested play type wins over whatever NetDataUtil.ToDataDungeon produced.
            result.dungeon.playType = playType;
            SetFinishAccept(result);
        }

        public readonly int dungeonId;
        public readonly long hireeId;
        private int serverId;
        private readonly bool uncancelable = false;
        private DungeonPlayType playType;
        public MarshalData request;
    }
}
