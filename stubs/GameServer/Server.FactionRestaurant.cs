// Stand-in for the game's server, the faction's restaurant: its table of factionrestaurantconst.seat_num seats kept for
// each faction (FactionRestaurantSeatsGet), a member's sit-down on a free seat (FactionRestaurantSitDown: the seats
// version moves and the members on line are told, FactionVersionsSync type 6, upon which their clients ask the seats), a
// full table's feast (each diner told FactionRestaurantReady with the spirit of factionrestauranteffects for the
// restaurant's level), the feast eaten (FactionRestaurantEat: the spirit given, the diner's seat freed), the summon
// (FactionRestaurantSummon: answered, no cost taken) and the messages (FactionRestaurantMessagesGet: none kept).
// The research: a tech's upgrade (FactionTechUpgrade: the role's tech a level up, kept in its faction data, which its login
// carries; the money cost of the factionresearchtechs level taken).
// Plain: no daily reset, no check of a meal already eaten today (the client shows it), no check of a tech's unlock (the client's).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// FactionVersionsSync.type of the restaurant's seats (BGTaskFactionVersionSync's "FactionRestaurantSeat").
		/// </summary>
		public const int FactionRestaurantSeatVersion = 6;

		private class Restaurant
		{
			public long seatsVersion;
			public List<GFactionRestaurantSeat> seats = new List<GFactionRestaurantSeat>();
		}

		private readonly Dictionary<long, Restaurant> restaurants = new Dictionary<long, Restaurant>();
		private readonly Dictionary<long, int> feasts = new Dictionary<long, int>();

		private Restaurant RestaurantOf(Faction f)
		{
			Restaurant r;
			if (!restaurants.TryGetValue(f.info.factionid, out r))
				restaurants[f.info.factionid] = r = new Restaurant();
			return r;
		}

		private FactionRestaurantSeatsGet_Re RestaurantSeats(Faction f)
		{
			Restaurant r = RestaurantOf(f);
			var re = new FactionRestaurantSeatsGet_Re { version = r.seatsVersion };
			re.seats.AddRange(r.seats);
			return re;
		}

		/// <summary>
		/// The seats changed: the version moves and the faction's members on line are told.
		/// </summary>
		private void SeatsMoved(Faction f, long roleid)
		{
			Restaurant r = RestaurantOf(f);
			var sync = new FactionVersionsSync { type = FactionRestaurantSeatVersion, versions = { new GFactionVersion { version = ++r.seatsVersion, operation = 0, id = roleid } } };
			foreach (GFactionMember member in f.members)
				Push(member.roleid, sync);
		}

		private Protocol OnFactionRestaurant(GRoleData role, Protocol p)
		{
			lock (mutex)
			{
				Faction mine = FactionOf(role);
				if (mine == null)
					return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no faction" };
				Restaurant table = RestaurantOf(mine);
				long roleid = role.rolebase.roleid;
				switch (p.GetProtocolType())
				{
				case FactionRestaurantSitDown.PROTOCOL_TYPE:
					int index = ((FactionRestaurantSitDown)p).index;
					int seatNum = (int)GamblingRows("factionrestaurantconst").First(e => e.Name == "seat_num");
					if (index < 0 || index >= seatNum || table.seats.Any(s => s.index == index || s.info.roleid == roleid))
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "seat taken, or seated" };
					table.seats.Add(new GFactionRestaurantSeat { index = index, info = mine.members.Find(m => m.roleid == roleid).info });
					table.seats.Sort((a, b) => a.index.CompareTo(b.index));
					var sat = new FactionRestaurantSitDown_Re();
					sat.seats.AddRange(table.seats);
					SeatsMoved(mine, roleid);
					if (table.seats.Count == seatNum)
					{
						// a full table: each diner's feast, the spirit of the restaurant's level
						int level = mine.info.facilities[Array.IndexOf(Enum.GetValues(typeof(CALTAVIA.FactionFacilityType)), CALTAVIA.FactionFacilityType.Restaurant)];
						XElement effect = ConfigRow("factionrestauranteffects", level, "restaurant_level");
						int spirit = effect == null ? 0 : (int)effect.Element("spirit");
						foreach (GFactionRestaurantSeat seat in table.seats)
						{
							feasts[seat.info.roleid] = spirit;
							Push(seat.info.roleid, new FactionRestaurantReady { restaurant_feast_status = spirit });
						}
					}
					return sat;
				case FactionRestaurantEat.PROTOCOL_TYPE:
					int feast;
					if (!feasts.TryGetValue(roleid, out feast) || feast <= 0)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no feast" };
					feasts.Remove(roleid);
					role.rolestatus.spirit += feast;
					var eaten = new FactionRestaurantEat_Re();
					eaten.reward.Add(new GCostOrBonusResult { currentValues = { new GCurrentValue { type = (int)CALTAVIA.EGoodsType.GOODS_SPIRIT, value = role.rolestatus.spirit, time = Clock() } } });
					if (table.seats.RemoveAll(s => s.info.roleid == roleid) > 0)
						SeatsMoved(mine, roleid);
					return eaten;
				case FactionRestaurantSummon.PROTOCOL_TYPE:
					return new FactionRestaurantSummon_Re();
				case FactionRestaurantMessagesGet.PROTOCOL_TYPE:
					return new FactionRestaurantMessagesGet_Re();
				case FactionTechUpgrade.PROTOCOL_TYPE:
					int techId = ((FactionTechUpgrade)p).id;
					List<GRoleFactionTech> techs = role.roleFactionIndispensableData.factionTechs;
					GRoleFactionTech tech = techs.Find(t => t.id == techId);
					int next = tech == null ? 1 : tech.level + 1;
					XElement step = GamblingRows("factionresearchtechs").Where(r => (int)r.Element("id") == techId)
						.SelectMany(r => r.Element("research_tech_levels").Elements()).FirstOrDefault(r => (int)r.Element("level") == next);
					if (step == null)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no such tech level" };
					var upgraded = new FactionTechUpgrade_Re();
					foreach (XElement cost in step.Element("tech_cost").Elements().Where(c => (string)c.Element("cost_type") == "GOODS_MONEY"))
					{
						role.rolestatus.money -= (int)cost.Element("cost_count");
						upgraded.cost.money -= (int)cost.Element("cost_count");
					}
					if (tech == null)
						techs.Add(tech = new GRoleFactionTech { id = techId });
					tech.level = next;
					upgraded.info = new GRoleFactionTech { id = techId, level = next };
					return upgraded;
				}
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "not served" };
			}
		}
	}
}
