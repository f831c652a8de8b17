/*
 * Draws a pet lottery of the given mode and finishes with what the reply reports: the cost, the
 * bonus from harmoniousResult, the per-draw results, the free-draw time map and the half-price
 * flag. The mode is copied from the request so callers know which kind of draw the result belongs
 * to.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskPetLottery : NetworkCommitTask
	{
		private byte mode;

		public class Result
		{
			public byte mode;
			public GCostOrBonusResult cost;
			public GCostOrBonusResult bonus;
			public List<GCostOrBonusResult> result;
			public Dictionary<int, long> lastFreeLotteryTimeMap;
			public bool isHalfPriceLotteryUsed;
		}

		public TaskPetLottery(byte mode)
		{
			this.mode = mode;
		}

		protected override void RemoteTaskBegin()
		{
			var lottery = new PetLottery()
			{
				lottery_type = mode
			};
			Send(lottery, true, false);
		}

		private void OnPetLottery_Re(PetLottery_Re p)
		{
			Result result = new Result()
			{
				mode = mode,
				cost = p.cost,
				bonus = p.harmoniousResult,
				result = p.lottery_results,
				lastFreeLotteryTimeMap=p.lastFreeLotteryTimeMap,
				isHalfPriceLotteryUsed = p.isHalfPriceLotteryUsed
			};
			SetFinishAccept(result);
		}
	}
}
