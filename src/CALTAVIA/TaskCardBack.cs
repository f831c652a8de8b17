/*
 * Sends a CardBack request for one position id and finishes with the cost or bonus result from the
 * reply.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;

namespace CALTAVIA
{
	public class TaskCardBack : NetworkCommitTask
	{
		private int positionId;

		public TaskCardBack(int positionId)
		{
			this.positionId = positionId;
		}
		protected override void RemoteTaskBegin()
		{
			CardBack cardBack = new CardBack
			{
				positionId = positionId
			};
			Send(cardBack);
		}

		private void OnCardBack_Re(CardBack_Re p)
		{
			Result result = new Result
			{
				CostOrBonus = p.card
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public GCostOrBonusResult CostOrBonus { set; get; }
		}
	}
}
