// Stand-in for the game's server, the card trade part: the system exchange of a card schedule
// (CardSystemExchange: the cards its bonus row costs are taken from the role's bag and the bonus lands
// in the main bag, both read from the same config tables the client reads, cardschedules and
// cardbonuses; the exchange is counted per schedule) and the role's trade history (CardHistoryInfo:
// the stand-in keeps no trades between players, so it is empty). Plain: no daily reset, no limit of
// its own beyond the cards the role holds. A new role gets one card (item 302) to trade.
using System.Collections.Generic;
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

		private readonly Dictionary<long, Dictionary<int, int>> cardExchanges = new Dictionary<long, Dictionary<int, int>>();

		private void GiveCard(GRoleData role)
		{
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = StartCard, count = 1 });
		}

		private Protocol OnCard(GRoleData role, Protocol p)
		{
			if (p.GetProtocolType() == CardHistoryInfo.PROTOCOL_TYPE)
				return new CardHistoryInfo_Re();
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
	}
}
