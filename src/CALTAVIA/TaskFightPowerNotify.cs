/*
 * Sends an empty FightPowerNotify request and finishes with the historical maximum fight power
 * from the reply.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 战力变化数据类
    public class TaskFightPowerNotify : NetworkCommitTask
    {
        protected override void RemoteTaskBegin()
        {
            Send(new FightPowerNotify());
        }

        void OnFightPowerNotify_Re(FightPowerNotify_Re p)
        {
            Result result = new Result();
            // Copied from historical_max_fight_power; no other field of the reply is read.
            result.historicalMaxFightPower = p.historical_max_fight_power;
            this.SetFinishAccept(result);
        }

        public class Result
        {
            public long historicalMaxFightPower;
        }
    }
}
