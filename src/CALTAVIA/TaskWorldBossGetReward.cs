/*
 * Claims world boss battle rewards for a given reason and returns the basic and last shot rewards
 * from the reply.
 */
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskWorldBossGetReward : NetworkCommitTask
    {
        private int reason = 0;

        public TaskWorldBossGetReward(int reason)
        {
            this.reason = reason;
        }

        protected override void RemoteTaskBegin()
        {
            WorldBossGetBattleReward proto = new WorldBossGetBattleReward();
            // The cast to byte keeps only the low 8 bits in the default unchecked context, so 256
            // is sent as 0 and -1 as 255.
            proto.reason = (byte)reason;
            Send(proto);
        }

        private void OnWorldBossGetBattleReward_Re(WorldBossGetBattleReward_Re _proto)
        {
            Result result = new Result();
            // Result.reason echoes the original int, not the byte that was sent.
            result.reason = reason;
            result.basic = _proto.basic_reward;
            result.shot = _proto.last_shot_reward;
            SetFinishAccept(result);
        }

        public class Result
        {
            /// <summary>
            /// 获取战斗奖励原因
            /// </summary>
            public int reason = 0;

            /// <summary>
            /// 战斗基础奖励
            /// </summary>
            public GCostOrBonusResult basic = null;

            /// <summary>
            /// 最后一次攻击战斗奖励
            /// </summary>
            public GCostOrBonusResult shot = null;
        }
    }
}
