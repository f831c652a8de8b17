/*
 * Asks the server to exchange a card with another player, identified by role id and server id, for
 * a given schedule, position and exchange group. It finishes with the card result, the other
 * player's id and the new exchange count from the reply. The constructor captures all the values,
 * and RemoteTaskBegin maps them onto request fields that are named differently.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;
using LANRAREL.IO;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
	public class TaskCardFriendExchange : NetworkCommitTask
	{
		private long card_uuid;
		/// <summary>
		/// Split into roleId and serverId when the request is sent. The same reference is also
		/// placed in the Result.
		/// </summary>
		private PlayerId player_id;
		private int position;
		private int card_id;
		private int scheduleId;
		private int exchangeGroupId;
		private int exchangeScheduleId;
		public TaskCardFriendExchange(int scheduleId, long card_uuid, PlayerId playerId, int position, int card_id,
										int exchangeGroupId, int exchangeScheduleId)
		{
			this.scheduleId = scheduleId;
			this.card_uuid = card_uuid;
			this.player_id = playerId;
			this.position = position;
			this.card_id = card_id;
			this.exchangeGroupId = exchangeGroupId;
			this.exchangeScheduleId = exchangeScheduleId;
		}
		
		protected override void RemoteTaskBegin()
		{
			// The fields are renamed on the way out: scheduleId goes to cardScheduleId,
			// exchangeGroupId to exchangeId, and exchangeScheduleId to isChangedCardScheduleId.
			CardFriendExchange cardFriendExchange = new CardFriendExchange
			{
				card_uuid = card_uuid,
				roleId = player_id.roleId,
				serverId = player_id.serverId,
				position = position,
				card_id = card_id,
				cardScheduleId = scheduleId,
				exchangeId = exchangeGroupId,
				isChangedCardScheduleId = exchangeScheduleId
			};
			Send(cardFriendExchange);
		}

		private void OnCardFriendExchange_Re(CardFriendExchange_Re p)
		{
			Result result = new Result
			{
				CostOrBonus = p.card,
				PlayerId = player_id,
				ExchangeCount = p.card_exchange_count
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public GCostOrBonusResult CostOrBonus { set; get; }

			public int ExchangeCount { set; get; }

			public PlayerId PlayerId { set; get; }
		}
	}
}
