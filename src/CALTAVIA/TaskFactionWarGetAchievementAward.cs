/*
 * Claims one faction battle achievement award by id and finishes with the reply's bonus as a
 * GCostOrBonusResult.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 领取门派战成就奖励
    public class TaskFactionWarGetAchievementAward : NetworkCommitTask
    {
        private int achievementId;

        public TaskFactionWarGetAchievementAward(int achievementId)
        {
            // Copied into the request's achievementId when the task begins.
            this.achievementId = achievementId;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleRoleObtainAchievement sent = new FactionBattleRoleObtainAchievement();
            sent.achievementId = achievementId;
            this.Send(sent);
        }

        private void OnFactionBattleRoleObtainAchievement_Re(FactionBattleRoleObtainAchievement_Re p)
        {
            Result result = new Result();
            // The bonus object from the reply is passed on unchanged.
            result.costOrBonus = p.bonus;

            this.SetFinishAccept(result);
        }

        public class Result
        {
            public GCostOrBonusResult costOrBonus;
        }
    }
}
