/*
 * Runs an equipment lottery of the given mode on the server. It returns the cost, a separate
 * bonus, the list of lottery results, the free-lottery time map and whether the half-price lottery
 * is used.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentLottery : NetworkCommitTask
    {
        public class Result
        {
            public byte mode;
            public GCostOrBonusResult cost;
            public GCostOrBonusResult bonus;
            public List<GCostOrBonusResult> result;
            public Dictionary<int, long> lastFreeLotteryTimeMap;
            public bool isHalfPriceLotteryUsed;
        }

        public TaskEquipmentLottery(byte mode)
            : base()
        {
            this.mode = mode;
        }

        protected override void RemoteTaskBegin()
        {
            EquipmentLottery p = new EquipmentLottery
                                 {lottery_type = this.mode};
            base.Send(p, true, false);
        }
        
        void OnEquipmentLottery_Re(EquipmentLottery_Re p)
        {
            // bonus is filled from the reply's harmoniousResult, and mode echoes the byte that was
            // sent as lottery_type.
            var r = new Result
                    {
                        mode = mode,
                        cost = p.cost,
                        bonus = p.harmoniousResult,
                        result = p.lottery_results,
                        lastFreeLotteryTimeMap = p.lastFreeLotteryTimeMap,
                        isHalfPriceLotteryUsed = p.isHalfPriceLotteryUsed,
                    };
            base.SetFinishAccept(r);
        }

        private byte mode;
    }
}
