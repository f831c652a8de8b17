/*
 * Runs a hero lottery draw. Callers set mode and currency_mode on the public fields before the
 * task begins, and RemoteTaskBegin sends both as bytes in a HeroLottery request. The reply handler
 * packs the lottery result, the harmonious result, the free-lottery time map and the half-price
 * flag into a Result along with the requested modes.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskHeroLottery : NetworkCommitTask
    {
        /// <summary>
        /// These values are the byte codes sent as lottery_type, so renumbering or reordering them
        /// changes what the server receives.
        /// </summary>
        public enum LotteryMode : byte
        {
            X1Free = 0,
            X1 = 1,
            X10 = 2,
            VIP = 3,
            HalfPrice = 4,
        }
        
        public LotteryMode mode;
        public LotteryCurrencyMode currency_mode;

        protected override void RemoteTaskBegin()
        {
            var req = new HeroLottery();
            req.lottery_type = (byte)mode;
            req.lottery_currency_type = (byte)(int)currency_mode;
            Send(req);
        }

        void OnHeroLottery_Re(HeroLottery_Re p)
        {
            Result result = new Result()
            {
                mode = mode,
                currency_mode = currency_mode,
                result = p.lottery_result,
                harmoniousResult = p.harmoniousResult,
                lastFreeLotteryTimeMap = p.lastFreeLotteryTimeMap,
                isHalfPriceLotteryUsed = p.isHalfPriceLotteryUsed
            };
            SetFinishAccept(result);
        }

        public class Result
        {
            public LotteryMode mode;
            public LotteryCurrencyMode currency_mode;
            public GCostOrBonusResult result;
            public GCostOrBonusResult harmoniousResult;
            public Dictionary<int, long> lastFreeLotteryTimeMap;
            public bool isHalfPriceLotteryUsed;
        }
    }
}
