/*
 * Fetches card info for a set of players. It finishes with the card list, the exchanged-card count
 * and the content type the caller passed in. NetDataUtil splits the player ids into two request
 * lists before sending, and the content type is never sent to the server.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;
using LANRAREL.IO;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
	public class TaskCardShowInfo : NetworkCommitTask
	{
		private List<PlayerId> playerIds;
		private TradeCardMan.CardExchangeContentType type;
		/// <summary>
		/// type defaults to None and is only carried through to the Result.
		/// </summary>
		public TaskCardShowInfo(List<PlayerId> roleIds, TradeCardMan.CardExchangeContentType type = TradeCardMan.CardExchangeContentType.None)
		{
			this.playerIds = roleIds;
			this.type = type;
		}
		
		protected override void RemoteTaskBegin()
		{
			CardShowInfo cardShowInfo = new CardShowInfo();
			// Fills roleIdList and roleIdListNew on the new request. The rule that decides which
			// list an id goes into lives in NetDataUtil.SplitCurrentAndOtherServerPlayerIds.
			NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerIds, cardShowInfo.roleIdList, cardShowInfo.roleIdListNew);
			Send(cardShowInfo);
		}

		private void OnCardShowInfo_Re(CardShowInfo_Re p)
		{
			Result result = new Result
			{
				cardInfos = p.infoList,
				type = type,
				cardIsExchangedCount = p.card_isExchanged_count
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public List<GCardInfo> cardInfos;

			public TradeCardMan.CardExchangeContentType type;
			public int cardIsExchangedCount;
		}
	}
}
