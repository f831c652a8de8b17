// Stand-in for the game's server, the card trade part: the system exchange of a card schedule
// (CardSystemExchange: the cards its bonus row costs are taken from the role's bag and the bonus lands
// in the main bag, both read from the same config tables the client reads, cardschedules and
// cardbonuses; the exchange is counted per schedule), the shelf (CardShow: a card of the bag goes to
// a shelf slot; CardBack: the slot's card back to the bag; CardShowInfo: the roles' shelves), the friend exchange (CardFriendExchange: the role's
// card for the one on the other role's shelf slot, each card to the other's bag; the other role is
// told, CardFriendExchangeNotify) and the trade history those exchanges leave (CardHistoryInfo).
// Plain: no daily reset, no limit of its own beyond the cards the role holds and the shelved one, no
// exchange group rule. A new role gets one card of each kind (items 302
// and 5001) to trade.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// A trade card (config XML itemcards), which the card schedule's bonus row costs.
		/// </summary>
		public const int StartCard = 302;

		/// <summary>
		/// The second trade card, in one exchange group with the first (config XML itemcards, cardexchangegroups).
		/// </summary>
		public const int SecondCard = 5001;

		private readonly Dictionary<long, Dictionary<int, int>> cardExchanges = new Dictionary<long, Dictionary<int, int>>();
		private readonly Dictionary<long, Dictionary<int, int>> cardShelves = new Dictionary<long, Dictionary<int, int>>();
		private readonly Dictionary<long, List<GCardHistoryInfo>> cardTrades = new Dictionary<long, List<GCardHistoryInfo>>();
		private readonly Dictionary<long, int> cardFriendExchanges = new Dictionary<long, int>();
		private readonly Dictionary<long, int> cardsExchanged = new Dictionary<long, int>();

		private void GiveCard(GRoleData role)
		{
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = StartCard, count = 1 });
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = SecondCard, count = 1 });
		}

		private Protocol OnCard(GRoleData role, Protocol p)
		{
			if (p.GetProtocolType() == CardHistoryInfo.PROTOCOL_TYPE)
				lock (mutex)
					return new CardHistoryInfo_Re { historyInfo = new List<GCardHistoryInfo>(Of(cardTrades, role.rolebase.roleid)) };
			int scheduleId = ((CardSystemExchange)p).cardScheduleId;
			XElement schedule = ConfigRow("cardschedules", scheduleId);
			XElement bonus = schedule == null ? null : ConfigRow("cardbonuses", (int)schedule.Element("bonus_id"));
			if (bonus == null)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no card schedule " + scheduleId };
			var re = new CardSystemExchange_Re();
			lock (mutex)
			{
				GRoleBag bag = role.rolebags.Find(b => b.type == (int)CALTAVIA.BagType.MAIN_PACK);
				foreach (XElement cost in bonus.Element("costs").Elements())
				{
					GItem card = bag.gItems.Find(i => i.itemid == (int)cost.Element("cost_id"));
					if (card == null || card.count < (int)cost.Element("cost_count"))
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "not enough of card " + (int)cost.Element("cost_id") };
				}
				foreach (XElement cost in bonus.Element("costs").Elements())
				{
					GItem card = bag.gItems.Find(i => i.itemid == (int)cost.Element("cost_id"));
					card.count -= (int)cost.Element("cost_count");
					if (card.count == 0)
						bag.gItems.Remove(card);
					re.bonus.bags.Add(new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = card.uuid, itemid = card.itemid, count = card.count } } });
				}
				int itemid = (int)bonus.Element("bonus").Element("bonus_id");
				GItem item = bag.gItems.Find(i => i.itemid == itemid);
				if (item == null)
					bag.gItems.Add(item = new GItem { uuid = ++nextId, itemid = itemid });
				item.count += (int)bonus.Element("bonus").Element("bonus_count");
				re.bonus.bags.Add(new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = item.uuid, itemid = itemid, count = item.count } } });

				Dictionary<int, int> counts;
				if (!cardExchanges.TryGetValue(role.rolebase.roleid, out counts))
					cardExchanges.Add(role.rolebase.roleid, counts = new Dictionary<int, int>());
				counts.TryGetValue(scheduleId, out re.exchangeCount);
				counts[scheduleId] = ++re.exchangeCount;
			}
			return re;
		}

		/// <summary>
		/// Adds delta to the role's count of a card in its main bag (a new stack when it has none, gone at 0)
		/// and gives the bag change the answer carries; null when the role has too few.
		/// </summary>
		private GRoleBagItemChange ChangeCard(GRoleData role, int itemid, int delta)
		{
			GRoleBag bag = role.rolebags.Find(b => b.type == (int)CALTAVIA.BagType.MAIN_PACK);
			GItem card = bag.gItems.Find(i => i.itemid == itemid);
			if ((card == null ? 0 : card.count) + delta < 0)
				return null;
			if (card == null)
				bag.gItems.Add(card = new GItem { uuid = ++nextId, itemid = itemid });
			card.count += delta;
			if (card.count == 0)
				bag.gItems.Remove(card);
			return new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = card.uuid, itemid = itemid, count = card.count } } };
		}

		/// <summary>
		/// CardBack: the card of the role's shelf slot goes back to its bag, the slot emptied.
		/// </summary>
		private Protocol OnCardBack(GRoleData role, CardBack p)
		{
			lock (mutex)
			{
				Dictionary<int, int> shelf = Of(cardShelves, role.rolebase.roleid);
				int itemid;
				if (!shelf.TryGetValue(p.positionId, out itemid))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no card on slot " + p.positionId };
				shelf.Remove(p.positionId);
				var re = new CardBack_Re();
				re.card.bags.Add(ChangeCard(role, itemid, 1));
				return re;
			}
		}

		private Protocol OnCardShow(GRoleData role, CardShow p)
		{
			lock (mutex)
			{
				GItem card = role.rolebags.Find(b => b.type == (int)CALTAVIA.BagType.MAIN_PACK).gItems.Find(i => i.uuid == p.card_uuid);
				Dictionary<int, int> shelf = Of(cardShelves, role.rolebase.roleid);
				if (card == null || shelf.ContainsKey(p.positionId))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no card " + p.card_uuid + " or slot " + p.positionId + " taken" };
				var re = new CardShow_Re();
				re.carduse.bags.Add(ChangeCard(role, card.itemid, -1));
				shelf[p.positionId] = card.itemid;
				re.infoMap = new Dictionary<int, int>(shelf);
				return re;
			}
		}

		private Protocol OnCardShowInfo(GRoleData role, CardShowInfo p)
		{
			var re = new CardShowInfo_Re();
			lock (mutex)
			{
				foreach (long id in p.roleIdList.Concat(p.roleIdListNew.Select(r => r.roleId)))
					re.infoList.Add(new GCardInfo { serverId = 1, roleId = id, infoMap = new Dictionary<int, int>(Of(cardShelves, id)) });
				cardsExchanged.TryGetValue(role.rolebase.roleid, out re.card_isExchanged_count);
			}
			return re;
		}

		private Protocol OnCardFriendExchange(GRoleData role, CardFriendExchange p)
		{
			lock (mutex)
			{
				GRoleData friend = RoleById(p.roleId);
				GItem card = role.rolebags.Find(b => b.type == (int)CALTAVIA.BagType.MAIN_PACK).gItems.Find(i => i.uuid == p.card_uuid);
				int shelved;
				if (friend == null || card == null || !Of(cardShelves, p.roleId).TryGetValue(p.position, out shelved) || shelved != p.card_id)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no card " + p.card_uuid + " or no card " + p.card_id + " shelved at " + p.position };
				int given = card.itemid;
				var re = new CardFriendExchange_Re();
				re.card.bags.Add(ChangeCard(role, given, -1));
				re.card.bags.Add(ChangeCard(role, shelved, 1));
				cardShelves[p.roleId].Remove(p.position);
				ChangeCard(friend, given, 1);
				long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				Of(cardTrades, role.rolebase.roleid).Add(new GCardHistoryInfo { time = now, roleName = friend.rolebase.rolename, lostCardId = given, receivedCardId = shelved, serverId = 1 });
				var theirs = new GCardHistoryInfo { time = now, roleName = role.rolebase.rolename, lostCardId = shelved, receivedCardId = given, serverId = 1 };
				Of(cardTrades, p.roleId).Add(theirs);
				cardFriendExchanges.TryGetValue(role.rolebase.roleid, out re.card_exchange_count);
				cardFriendExchanges[role.rolebase.roleid] = ++re.card_exchange_count;
				int exchanged;
				cardsExchanged.TryGetValue(p.roleId, out exchanged);
				cardsExchanged[p.roleId] = ++exchanged;
				Push(p.roleId, new CardFriendExchangeNotify { exchangeInfo = theirs, card_isExchanged_count = exchanged });
				return re;
			}
		}
	}
}
