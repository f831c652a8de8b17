/*
 * Claims a faction donation reward chosen by a FactionDonationRewardBitmask value, sending that
 * value as an int idx and finishing with the reply's item bonus.
 */
namespace CALTAVIA
{
    public class TaskFactionAcquireDonationReward : NetworkCommitTask
    {
        private FactionDonationRewardBitmask ordinal;

        public TaskFactionAcquireDonationReward(FactionDonationRewardBitmask ordinal)
        {
            this.ordinal = ordinal;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionDonateRefreshAward();
            // The enum is sent as its numeric value, and the same number is copied to
            // Result.Ordinal, so the caller gets back exactly what was requested.
            p.idx = (int)ordinal;
            Send(p, true);
        }

        void OnFactionDonateRefreshAward_Re(LANRAREL.Realm.FactionDonateRefreshAward_Re p)
        {
            SetFinishAccept(new Result()
            {
                Ordinal = (int)ordinal,
                CostOrBonus = p.item_bonus,
            });
        }

        public class Result
        {
            public int Ordinal { get; set; }
            public LANRAREL.Realm.GCostOrBonusResult CostOrBonus { get; set; }
        }
    }
}
