/*
 * Sends a CardShow request for a card at a position under a card schedule. It finishes with an
 * int-to-int info map and the card-use cost or bonus, both from the reply.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;
using LANRAREL.IO;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
	public class TaskCardShow : NetworkCommitTask
	{
		private long card_uuid;
		private int positionId;
		private int cardScheduleId;

		/// <summary>
		/// The parameter order differs from the field order: schedule id comes first, then card
		/// uuid, then position id.
		/// </summary>
		public TaskCardShow(int cardScheduleId, long card_uuid, int positionId)
		{
			this.card_uuid = card_uuid;
			this.positionId = positionId;
			this.cardScheduleId = cardScheduleId;
		}
		protected override void RemoteTaskBegin()
		{
			CardShow cardShow = new CardShow
			{
				cardScheduleId = cardScheduleId,
				card_uuid = card_uuid,
				positionId = positionId
			};
			Send(cardShow);
		}

		private void OnCardShow_Re(CardShow_Re p)
		{
	
			Result result = new Result
			{
				Infos = p.infoMap,
				CostOrBonus = p.carduse,
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public Dictionary<int, int>Infos { set; get; }

			public GCostOrBonusResult CostOrBonus { set; get; }

		}
	}
}
