// Stand-in for the game's server: the answers of the equipment, gem and pet lotteries and of the grow
// advice's award, made from the request, the client's config XML of the data folder and the role the
// server keeps. Plain: a draw gives the item of the lottery table's first row (no weights, no
// probabilities, no lottery bags), one for a single draw and ten for a ten-draw (the equipment and pet
// ten-draws as ten results of one piece each, the gem's as one result of ten); it takes no cost
// (the client checks money and tickets) and keeps only the time of the last free draw and whether the
// half-price draw is used (as the request's mode says), in memory and not in the role's login data.
// The grow advice's award gives the bonuses of the growadvicetargets row asked for and keeps the level
// as the role's awarded one (fightPower_level, which the client reads at login); it checks no fight power.
// The eidolon: a new role has the shipped eidolon (4501), at level 1 and no star, and
// eidolon activation coins; an upgrade adds a star (a level once the stars of a level are full, as
// eidolonconst's activation_steps_per_level says) and takes the cost of the eidolon's level row. It
// checks neither the coins nor the level cap (the client does).
// The summon: a wake gives the eidolon that the woken one's row unlocks (unlocks_eidolon_id), an
// obtain the eidolon asked for, each at level 1 with no star; it checks no level and no condition.
// The couples: an awaken gives the role the couple at level 0, a level-up one level more and takes
// the coins of the couple's next level row; it checks neither the eidolons nor the conditions.
// To battle (EidolonBattle): the eidolon asked is the role's one in front (equip 1, the others 0), which its
// login data carries; the answer names it. The fight's eidolon is the client's (FightRoleInfo).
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
			for (int i = p.lottery_type == DrawTen ? 10 : 1; i > 0; i--)
				re.lottery_results.Add(DrawnItem(role, itemid, 1));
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
			for (int i = p.lottery_type == DrawTen ? 10 : 1; i > 0; i--)
				re.lottery_results.Add(DrawnItem(role, itemid, 1));
			re.lastFreeLotteryTimeMap = RecordDraw(role, "pet", p.lottery_type, out re.isHalfPriceLotteryUsed);
			return re;
		}

		/// <summary>
		/// The grow advice's award: the item bonuses of the growadvicetargets row of the level asked
		/// for, into the main bag; the level is kept as the role's awarded one (its login data), and a
		/// level awarded already is refused.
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
				if (p.fightPowerLevel <= role.rolestatus.fightPower_level)
					return new ErrorInfo { retcode = 3, msg = "fight power level awarded" };
				foreach (XElement bonus in row.Element("bonuses").Elements())
					if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
						re.result.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
				role.rolestatus.fightPower_level = p.fightPowerLevel;
			}
			return re;
		}

		/// <summary>
		/// A new role's eidolon (the shipped eidolons row) and its coins for the eidolon's upgrades.
		/// </summary>
		public const int StartEidolon = 4501, StartEidolonCoins = 10;

		/// <summary>
		/// A new role's eidolon, unlocked at level 1 with no star, not in front (equip 0 until EidolonBattle: no eidolon
		/// in fights); and its coins.
		/// </summary>
		private void GiveNewRoleEidolon(GRoleData role)
		{
			role.eidolons.Add(new GEidolon { uuid = ++nextId, eidolon_id = StartEidolon, level = 1, star = 0 });
			role.rolestatus.eidolon_activition_coin = StartEidolonCoins;
		}

		/// <summary>
		/// An eidolon's upgrade: one star more, or the next level's first star once the level's stars
		/// are full; the cost of the level row the client shows (the eidolon's levels, at the level
		/// the star goes to) is taken from the role's coins.
		/// </summary>
		private Protocol OnEidolonUpgrade(GRoleData role, EidolonUpgrade p)
		{
			string constFile = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "eidolonconst.xml");
			int steps = (int?)XDocument.Load(constFile).Root.Element("activation_steps_per_level") ?? 7;
			lock (mutex)
			{
				GEidolon eidolon = role.eidolons.Find(e => e.uuid == p.uuid);
				if (eidolon == null)
					return new ErrorInfo { retcode = 3, msg = "no such eidolon" };
				if (eidolon.star >= steps)
				{
					eidolon.level++;
					eidolon.star = 0;
				}
				eidolon.star++;
				XElement row = ConfigRow("eidolons", eidolon.eidolon_id);
				int levelId = (int)row.Element("levels").Elements().ElementAt(eidolon.level - 1);
				var re = new EidolonUpgrade_Re { star = eidolon.star, level = eidolon.level };
				foreach (XElement cost in ConfigRow("eidolonlevels", levelId).Element("activation_costs").Elements())
					if ((string)cost.Element("cost_type") == "GOODS_EIDOLON_ACTIVATION_COIN")
					{
						role.rolestatus.eidolon_activition_coin -= (int)cost.Element("cost_count");
						re.result.bonuses.Add(new GSpecificalBonus { type = (int)CALTAVIA.EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN, count = -(int)cost.Element("cost_count") });
					}
				return re;
			}
		}

		/// <summary>
		/// An eidolon sent to battle: it is the role's one in front (equip 1, the others 0, as the login data
		/// carries it); the answer names it, as the client's handler takes the answer's uuid for the new one.
		/// </summary>
		private Protocol OnEidolonBattle(GRoleData role, EidolonBattle p)
		{
			lock (mutex)
			{
				if (!role.eidolons.Exists(e => e.uuid == p.uuid))
					return new ErrorInfo { retcode = 3, msg = "no such eidolon" };
				foreach (GEidolon eidolon in role.eidolons)
					eidolon.equip = (byte)(eidolon.uuid == p.uuid ? 1 : 0);
				return new EidolonBattle_Re { uuid = p.uuid };
			}
		}

		/// <summary>
		/// A new eidolon of this id for the role, unlocked at level 1 with no star; the bonus as the
		/// client takes it.
		/// </summary>
		private GCostOrBonusResult NewEidolon(GRoleData role, int eidolonId)
		{
			var eidolon = new GEidolon { uuid = ++nextId, eidolon_id = eidolonId, level = 1, star = 0 };
			role.eidolons.Add(eidolon);
			return new GCostOrBonusResult { eidolons = { eidolon } };
		}

		/// <summary>
		/// The summon by the previous eidolon's level: the eidolon its row unlocks.
		/// </summary>
		private Protocol OnEidolonWake(GRoleData role, EidolonWake p)
		{
			lock (mutex)
			{
				GEidolon previous = role.eidolons.Find(e => e.uuid == p.uuid);
				if (previous == null)
					return new ErrorInfo { retcode = 3, msg = "no such eidolon" };
				int next = (int?)ConfigRow("eidolons", previous.eidolon_id).Element("unlocks_eidolon_id") ?? 0;
				if (next == 0 || role.eidolons.Exists(e => e.eidolon_id == next))
					return new ErrorInfo { retcode = 3, msg = "nothing to wake" };
				return new EidolonWake_Re { result = NewEidolon(role, next) };
			}
		}

		/// <summary>
		/// The summon by conditions: the eidolon asked for.
		/// </summary>
		private Protocol OnEidolonObtain(GRoleData role, EidolonObtain p)
		{
			lock (mutex)
			{
				if (ConfigRow("eidolons", p.id) == null || role.eidolons.Exists(e => e.eidolon_id == p.id))
					return new ErrorInfo { retcode = 3, msg = "nothing to obtain" };
				return new EidolonObtain_Re { result = NewEidolon(role, p.id) };
			}
		}

		private Protocol OnEidolonCoupleAwaken(GRoleData role, EidolonCoupleAwaken p)
		{
			lock (mutex)
			{
				if (ConfigRow("eidoloncouples", p.id) == null || role.eidolonCouple.Exists(e => e.couple_id == p.id))
					return new ErrorInfo { retcode = 3, msg = "no such couple to awaken" };
				var couple = new GEidolonCouple { couple_id = p.id, level = 0 };
				role.eidolonCouple.Add(couple);
				return new EidolonCoupleAwaken_Re { eidolon_couple = couple };
			}
		}

		/// <summary>
		/// A couple's level-up: one level more; the coins of the level row it goes to are taken.
		/// </summary>
		private Protocol OnEidolonCoupleLevelUp(GRoleData role, EidolonCoupleLevelUp p)
		{
			lock (mutex)
			{
				GEidolonCouple couple = role.eidolonCouple.Find(e => e.couple_id == p.id);
				XElement level = couple == null ? null : ConfigRow("eidoloncouples", p.id).Element("levels").Elements().ElementAtOrDefault(couple.level);
				if (level == null)
					return new ErrorInfo { retcode = 3, msg = "no such couple level" };
				couple.level++;
				var re = new EidolonCoupleLevelUp_Re { eidolon_couple = couple };
				foreach (XElement cost in level.Element("costs").Elements())
					if ((string)cost.Element("cost_type") == "GOODS_EIDOLON_ACTIVATION_COIN")
					{
						role.rolestatus.eidolon_activition_coin -= (int)cost.Element("cost_count");
						re.result.bonuses.Add(new GSpecificalBonus { type = (int)CALTAVIA.EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN, count = -(int)cost.Element("cost_count") });
					}
				return re;
			}
		}
	}
}
