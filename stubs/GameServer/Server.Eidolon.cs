// Stand-in for the game's server: the answers of the equipment, gem and pet lotteries and of the grow
// advice's award, made from the request, the client's config XML of the data folder and the role the
// server keeps. Plain: a draw gives the item of the lottery table's first row (no weights, no
// probabilities, no lottery bags), one for a single draw and ten for a ten-draw; it takes no cost
// (the client checks money and tickets) and keeps only the time of the last free draw and whether the
// half-price draw is used (as the request's mode says), in memory and not in the role's login data.
// The grow advice's award gives the bonuses of the growadvicetargets row asked for; it checks no
// fight power and does not keep the role's awarded level.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// Per role and lottery: the time (Unix seconds) of the last free draw and whether the
		/// half-price draw is used.
		/// </summary>
		private readonly Dictionary<(long, string), long> lastFreeDraw = new Dictionary<(long, string), long>();
		private readonly HashSet<(long, string)> halfPriceUsed = new HashSet<(long, string)>();

		// The client's lottery modes (CALTAVIA.LotteryMode): 0 free, 1 half price, 3 ten draws.
		private const byte DrawFree = 0, DrawHalfPrice = 1, DrawTen = 3;

		/// <summary>
		/// The element of the first row of a config XML table of the data folder.
		/// </summary>
		private XElement FirstConfigRow(string table)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table + ".xml");
			return XDocument.Load(file).Root.Elements().First();
		}

		/// <summary>
		/// Records the draw's mode for the role's lottery; the free-draw times the answer carries.
		/// </summary>
		private Dictionary<int, long> RecordDraw(GRoleData role, string lottery, byte mode, out bool halfUsed)
		{
			var key = (role.rolebase.roleid, lottery);
			var times = new Dictionary<int, long>();
			lock (mutex)
			{
				if (mode == DrawFree)
					lastFreeDraw[key] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				if (mode == DrawHalfPrice)
					halfPriceUsed.Add(key);
				halfUsed = halfPriceUsed.Contains(key);
				if (lastFreeDraw.TryGetValue(key, out long time))
					times[1] = time;
			}
			return times;
		}

		/// <summary>
		/// Puts a new item of this id into the role's bag of this type (an equipment piece or a gem
		/// with its blank data, else a stack of the main bag); the change as the client takes it.
		/// </summary>
		private GCostOrBonusResult DrawnItem(GRoleData role, int itemid, int count)
		{
			var result = new GCostOrBonusResult();
			lock (mutex)
			{
				XElement equipment = ConfigRow("itemequipments", itemid), gem = ConfigRow("itemgems", itemid);
				if (equipment == null && gem == null)
				{
					result.bags.Add(AddToMainBag(role, itemid, count));
					return result;
				}
				var type = equipment != null ? CALTAVIA.BagType.EQUIPMENT_PACK : CALTAVIA.BagType.GEM_PACK;
				var change = new GRoleBagItemChange { type = (int)type };
				for (int i = 0; i < count; i++)
				{
					var item = equipment != null
						? new GItem { type = (int)CALTAVIA.ItemType.EQUIPMENT, uuid = ++nextId, itemid = itemid, count = 1, data = new GItemDataEquipment() }
						: new GItem { type = (int)CALTAVIA.ItemType.GEM, uuid = ++nextId, itemid = itemid, count = 1, data = new GItemDataGem() };
					Bag(role, type).gItems.Add(item);
					change.gItems.Add(item);
				}
				result.bags.Add(change);
			}
			return result;
		}

		private Protocol OnEquipmentLottery(GRoleData role, EquipmentLottery p)
		{
			var re = new EquipmentLottery_Re();
			int itemid = (int)FirstConfigRow("equipmentlotteries").Element("itemId");
			re.lottery_results.Add(DrawnItem(role, itemid, p.lottery_type == DrawTen ? 10 : 1));
			re.lastFreeLotteryTimeMap = RecordDraw(role, "equipment", p.lottery_type, out re.isHalfPriceLotteryUsed);
			return re;
		}

		private Protocol OnGemLottery(GRoleData role, GemLottery p)
		{
			var re = new GemLottery_Re();
			int itemid = (int)FirstConfigRow("gemlotteries").Element("gem_id");
			re.lottery_result = DrawnItem(role, itemid, p.lottery_type == DrawTen ? 10 : 1);
			re.lastFreeLotteryTimeMap = RecordDraw(role, "gem", p.lottery_type, out re.isHalfPriceLotteryUsed);
			return re;
		}

		private Protocol OnPetLottery(GRoleData role, PetLottery p)
		{
			var re = new PetLottery_Re();
			int itemid = (int)FirstConfigRow("petlotteries").Element("itemId");
			re.lottery_results.Add(DrawnItem(role, itemid, p.lottery_type == DrawTen ? 10 : 1));
			re.lastFreeLotteryTimeMap = RecordDraw(role, "pet", p.lottery_type, out re.isHalfPriceLotteryUsed);
			return re;
		}

		/// <summary>
		/// The grow advice's award: the item bonuses of the growadvicetargets row of the level asked
		/// for, into the main bag.
		/// </summary>
		private Protocol OnFightPowerLevelAward(GRoleData role, FightPowerLevelAward p)
		{
			var re = new FightPowerLevelAward_Re();
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "growadvicetargets.xml");
			XElement row = XDocument.Load(file).Root.Elements().FirstOrDefault(r => (int)r.Element("fight_power_level") == p.fightPowerLevel);
			if (row == null)
				return new ErrorInfo { retcode = 3, msg = "no such fight power level" };
			lock (mutex)
			{
				foreach (XElement bonus in row.Element("bonuses").Elements())
					if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
						re.result.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
			}
			return re;
		}
	}
}
