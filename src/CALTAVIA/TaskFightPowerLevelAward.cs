/*
 * Claims the reward for one fight-power level: the level number from the constructor goes into a
 * FightPowerLevelAward request, and the reply's result field becomes Result.costOrBonus when the
 * task finishes.
 */
using LANRAREL.Realm;
namespace CALTAVIA
{
    /// <summary>
    /// 领取某个战力等级的奖励
    /// </summary>
    public class TaskFightPowerLevelAward : NetworkCommitTask
    {
        private int fightPowerLevel;
        public TaskFightPowerLevelAward(int fightPowerLevel)
        {
            this.fightPowerLevel = fightPowerLevel;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new FightPowerLevelAward() { fightPowerLevel = fightPowerLevel };
            // Unlike the single-argument Send calls in most of these tasks, this one passes two
            // explicit false flags to the base class's Send.
            this.Send(req, false, false);
        }
        public class Result
        {
            public GCostOrBonusResult costOrBonus;
        }
        void OnFightPowerLevelAward_Re(FightPowerLevelAward_Re p)
        {
            Result result = new Result();
            result.costOrBonus = p.result;
            this.SetFinishAccept(result);
        }
    }
}
