/*
 * Runs a gem lottery draw of the given mode: the mode byte is sent as lottery_type, and the
 * reply's draw result, harmoniousResult, free-draw time map and half-price flag are copied into
 * Result along with the mode.
 */
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
	///<summary>
	///宝石抽奖
	///</summary>
	public class TaskGemLottery : NetworkCommitTask
	{
		private byte mode;

		public TaskGemLottery(byte mode)
			: base()
		{			
			this.mode = mode;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.GemLottery();
			req.lottery_type = mode;
			this.Send(req);
		}

		void OnGemLottery_Re(LANRAREL.Realm.GemLottery_Re p)
		{
			var result = new Result();
			// The mode is echoed from the task, not the reply, so whoever reads Result can tell
			// which kind of draw produced it.
			result.mode = mode;
			result.result = p.lottery_result;
			result.harmoniousResult = p.harmoniousResult;
			result.lastFreeLotteryTimeMap = p.lastFreeLotteryTimeMap;
			result.isHalfPriceLotteryUsed = p.isHalfPriceLotteryUsed;
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public byte mode;
			public LANRAREL.Realm.GCostOrBonusResult result;
			public LANRAREL.Realm.GCostOrBonusResult harmoniousResult;
			public Dictionary<int, long> lastFreeLotteryTimeMap;
			public bool isHalfPriceLotteryUsed;
		}
	}
}
