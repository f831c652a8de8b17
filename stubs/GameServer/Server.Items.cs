// Stand-in for the game's server: the items part. A new role gets cash and spirit beside its money
// (the currency bars show them), one equipment piece (400) in its equipment bag, five refine stones
// (401) in its main bag, a treasure (500) and a gem (600) in theirs. Equipment development answers from the piece the role holds: a strengthen
// adds one level (five for the five-times strengthen), a quick strengthen one level to each piece
// named, up to the strengthen cap (equipconst's max_strengthen_level_rate × the role's level), a refine one refine level per stone the client counts (a new piece needs two to the top), a star up one star, an alchemy one
// alchemy level. A shop refresh (the mysterious shop's) counts the refresh and gives the shop back
// with its rows as they are, none bought (a new stock: its once-per-stock row sells again). Plain: no cost is taken, nothing fails, no critical hit, no new goods
// drawn, no server rule but the strengthen cap (other caps, costs and refresh limits are the client's checks).
// Treasure development answers from the treasure the role holds (500, and the food treasure 4600):
// a strengthen adds one strengthen level for each food named (up to its row's strengthen_max_level), a refine one refine level, a casting
// turns the treasure into the one its treasurecastings row names. Plain too: no food or cost is
// taken, no exp counted. A gem strengthen (gem 600, food gem 4602) adds one level for each food named (up to its row's max_level).
// An equipment fragment compose (fragments 4603 in the main bag) puts a new piece of the equipment
// asked for in the equipment bag; the fragments stay (no cost).
// The furnace: an equipment decompose takes the pieces named out of the equipment bag and gives what the
// furnacebaseequipdecs row of each piece's quality (itemequipments) lists (items to the main bag, money);
// an equipment reborn puts the piece back to level 0 (no strengthen, refine, star or alchemy level; its
// refine exp to the top back). Plain: no reborn cost is taken, nothing spent on the piece is given back.
// Gem compose: the gems named leave the gem bag and one new gem of the next qualification comes in (the
// first equipable itemgems row of that qualification: no weighted draw, no critical compose but after the console line critical); a quick
// compose takes every composable gem below the qualification asked but those the client keeps back, and
// composes them upward, itemgemconst's gem_synth_count to one, keeping what is left of each qualification;
// a transform turns the gem into the first other equipable gem of its qualification (a new uuid, its level
// kept). Plain: no cost, no exp returned, equipped gems not kept apart (the gem slots of Server.Wear.cs are not looked at).
// The furnace's other capabilities, for a new role's spare hero 4600 (level 2, in no troop) and hero fragment
// 4607 (a treasure or gem is reborn once strengthened, as the develop screens do it): a hero decompose takes the heroes named
// and gives their fragment's decompose_to row (itemherofragments) once a fragment they are worth; a
// fragment decompose takes the counts named and gives decompose_to for each; a hero, treasure or gem
// reborn puts it back to level 1 (a treasure to strengthen level 1, refine 0). Plain: no reborn cost is
// taken, nothing spent on them (exp, money, skill or star costs) is given back.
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
		public const int DevelopedEquipment = 400;
		public const int StartRefineStone = 401;
		public const int StartTreasure = 500;
		public const int StartGem = 600;
		public const int FoodTreasure = 4600;
		public const int FoodGem = 4602;
		public const int EquipmentFragment = 4603;
		/// <summary>
		/// A composable gem of qualification 1 (config XML itemgems); a new role holds six, two for a
		/// compose and four for a quick compose (the client sends no quick compose for fewer than four).
		/// </summary>
		public const int ComposeGem = 4605;
		public const int ComposeGemCount = 6;
		/// <summary>
		/// What a new role holds for the furnace's hero capabilities: a spare hero and its fragment
		/// (config XML heroes, itemherofragments).
		/// </summary>
		public const int SpareHero = 4600;
		public const int HeroFragment = 4607;
		/// <summary>
		/// The refine exp a new piece needs to the top (the client's refine-to-top reads it from the
		/// piece): two refine levels of one stone each (config XML equipmentrefines, itemequipments).
		/// </summary>
		public const int StartRefineExp = 2;
		/// <summary>
		/// A change card (config XML itemchangecards) a new role holds already expired: its expiry is the
		/// role's creation (ms), so the bag offers its delete (ExpiredItemDelete).
		/// </summary>
		public const int ExpiredChangeCard = 4620;

		/// <summary>
		/// The items part of a new role: 100 cash, 50 spirit, 50 stamina, equipment 400, five refine stones 401,
		/// treasure 500 and gem 600 (one in each bag page); the food treasure 4600, the food gem 4602 and one of
		/// the two fragments 4603 that make equipment 400 (the item shop sells the second). A
		/// treasure and a gem start at level 1, as the client counts them.
		/// </summary>
		private void GiveItems(GRoleData role)
		{
			role.rolebase.cash = 100;
			role.rolestatus.spirit = 50;
			role.rolestatus.stamina = 50;
			Bag(role, CALTAVIA.BagType.EQUIPMENT_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.EQUIPMENT, uuid = ++nextId, itemid = DevelopedEquipment, count = 1, data = new GItemDataEquipment { refine_exp = StartRefineExp } });
			Bag(role, CALTAVIA.BagType.MAIN_PACK).gItems.Add(new GItem { uuid = ++nextId, itemid = StartRefineStone, count = 5 });
			Bag(role, CALTAVIA.BagType.TREASURE_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.TREASURE, uuid = ++nextId, itemid = StartTreasure, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } });
			Bag(role, CALTAVIA.BagType.TREASURE_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.TREASURE, uuid = ++nextId, itemid = FoodTreasure, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } });
			Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.GEM, uuid = ++nextId, itemid = StartGem, count = 1, data = new GItemDataGem { level = 1 } });
			Bag(role, CALTAVIA.BagType.MAIN_PACK).gItems.Add(new GItem { uuid = ++nextId, itemid = EquipmentFragment, count = 1 });
			Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.GEM, uuid = ++nextId, itemid = FoodGem, count = 1, data = new GItemDataGem { level = 1 } });
			for (int i = 0; i < ComposeGemCount; i++)
				Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Add(NewGem(ComposeGem, 1));
			role.partners.Add(new GHero { uuid = ++nextId, heroid = SpareHero, level = 2 });
			Bag(role, CALTAVIA.BagType.MAIN_PACK).gItems.Add(new GItem { uuid = ++nextId, itemid = HeroFragment, count = 1 });
			Bag(role, CALTAVIA.BagType.CHANGE_CARD_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.CHANGE_CARD, uuid = ++nextId, itemid = ExpiredChangeCard, count = 1, expiredTime = role.rolebase.create_time * 1000, data = new GItemDataChangeCard { remain_use_count = 1 } });
		}

		/// <summary>
		/// Takes the count asked of the item with that uuid out of the role's bags; the bag change.
		/// </summary>
		private Protocol OnExpiredItemDelete(GRoleData role, ExpiredItemDelete p)
		{
			lock (mutex)
			{
				GRoleBag bag = role.rolebags.Find(b => b.gItems.Exists(i => i.uuid == p.uuid));
				if (bag == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no item " + p.uuid };
				GItem item = bag.gItems.Find(i => i.uuid == p.uuid);
				item.count = System.Math.Max(0, item.count - p.count);
				if (item.count == 0)
					bag.gItems.Remove(item);
				var re = new ExpiredItemDelete_Re();
				re.bags.Add(new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = item.uuid, itemid = item.itemid, count = item.count } } });
				return re;
			}
		}

		private static GRoleBag Bag(GRoleData role, CALTAVIA.BagType type)
		{
			return role.rolebags.Find(b => b.type == (int)type);
		}

		/// <summary>
		/// The equipment piece of the role with this uuid (its item in the equipment bag).
		/// </summary>
		private static GItem Equipment(GRoleData role, long uuid)
		{
			GRoleBag bag = Bag(role, CALTAVIA.BagType.EQUIPMENT_PACK);
			return bag == null ? null : bag.gItems.Find(i => i.uuid == uuid && i.data is GItemDataEquipment);
		}

		private static Protocol NoEquipment(long uuid)
		{
			return new ErrorInfo { retcode = RetcodeNotServed, msg = "no equipment " + uuid };
		}

		private Protocol OnRefreshShop(GRoleData role, RefreshShop p)
		{
			lock (mutex)
			{
				GShop shop = role.shops.Find(s => s.type == p.shop_type);
				if (shop == null)
					role.shops.Add(shop = new GShop { type = p.shop_type });
				shop.refresh_count++;
				shop.items.ForEach(i => i.shop_item_count = 0);
				return new RefreshShop_Re { shop = shop };
			}
		}

		/// <summary>
		/// The strengthen cap of the role's equipment, as the client counts it: equipconst's max_strengthen_level_rate × the role's level.
		/// </summary>
		private int StrengthenCap(GRoleData role)
		{
			return (int)XDocument.Load(Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "equipconst.xml")).Root.Element("max_strengthen_level_rate") * role.rolestatus.level;
		}

		private Protocol OnEquipmentStrengthen(GRoleData role, EquipmentStrengthen p)
		{
			lock (mutex)
			{
				GItem item = Equipment(role, p.uuid);
				if (item == null)
					return NoEquipment(p.uuid);
				var data = (GItemDataEquipment)item.data;
				var re = new EquipmentStrengthen_Re();
				for (int i = p.strengthen_type == 0 ? 1 : 5; i > 0 && data.strengthen_level < StrengthenCap(role); i--)
				{
					data.strengthen_level++;
					re.critical_counts.Add(0);
				}
				re.strengthen_level = data.strengthen_level;
				return re;
			}
		}

		private Protocol OnEquipmentQuickStrengthen(GRoleData role, EquipmentQuickStrengthen p)
		{
			lock (mutex)
			{
				var re = new EquipmentQuickStrengthen_Re();
				foreach (long uuid in p.uuids)
				{
					GItem item = Equipment(role, uuid);
					if (item == null)
						return NoEquipment(uuid);
					var data = (GItemDataEquipment)item.data;
					data.strengthen_level = System.Math.Min(data.strengthen_level + 1, StrengthenCap(role));
					re.equipment_strengthen.Add(new GEquipmentStrengthen { uuid = uuid, strengthen_level = data.strengthen_level, critical_counts = { 0 } });
				}
				return re;
			}
		}

		private Protocol OnEquipmentQuickRefine(GRoleData role, EquipmentQuickRefine p)
		{
			lock (mutex)
			{
				GItem item = Equipment(role, p.uuid);
				if (item == null)
					return NoEquipment(p.uuid);
				var data = (GItemDataEquipment)item.data;
				data.refine_level += p.count;
				data.refine_exp -= p.count;
				return new EquipmentQuickRefine_Re { equipment = item };
			}
		}

		private Protocol OnEquipmentStarUp(GRoleData role, EquipmentStarUp p)
		{
			lock (mutex)
			{
				GItem item = Equipment(role, p.uuid);
				if (item == null)
					return NoEquipment(p.uuid);
				((GItemDataEquipment)item.data).star++;
				return new EquipmentStarUp_Re { equipment = item };
			}
		}

		private Protocol OnEquipmentAlchemize(GRoleData role, EquipmentAlchemize p)
		{
			lock (mutex)
			{
				GItem item = Equipment(role, p.uuid);
				if (item == null)
					return NoEquipment(p.uuid);
				var data = (GItemDataEquipment)item.data;
				data.alchemy_level++;
				return new EquipmentAlchemize_Re { alchemy_level = data.alchemy_level };
			}
		}

		/// <summary>
		/// The treasure of the role with this uuid (its item in the treasure bag).
		/// </summary>
		private static GItem Treasure(GRoleData role, long uuid)
		{
			GRoleBag bag = Bag(role, CALTAVIA.BagType.TREASURE_PACK);
			return bag == null ? null : bag.gItems.Find(i => i.uuid == uuid && i.data is GItemDataTreasure);
		}

		private static Protocol NoTreasure(long uuid)
		{
			return new ErrorInfo { retcode = RetcodeNotServed, msg = "no treasure " + uuid };
		}

		private Protocol OnTreasureStrengthen(GRoleData role, TreasureStrengthen p)
		{
			lock (mutex)
			{
				GItem item = Treasure(role, p.uuid);
				if (item == null)
					return NoTreasure(p.uuid);
				var data = (GItemDataTreasure)item.data;
				data.strengthen_level = System.Math.Min(data.strengthen_level + p.uuid_list.Count, (int)ConfigRow("itemtreasures", "id", item.itemid).Element("strengthen_max_level"));
				return new TreasureStrengthen_Re { strengthen_level = data.strengthen_level, strengthen_exp = data.strengthen_exp };
			}
		}

		private Protocol OnTreasureRefine(GRoleData role, TreasureRefine p)
		{
			lock (mutex)
			{
				GItem item = Treasure(role, p.uuid);
				if (item == null)
					return NoTreasure(p.uuid);
				var data = (GItemDataTreasure)item.data;
				data.refine_level++;
				return new TreasureRefine_Re { refine_level = data.refine_level };
			}
		}

		private Protocol OnTreasureCasting(GRoleData role, TreasureCasting p)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "treasurecastings.xml");
			lock (mutex)
			{
				var re = new TreasureCasting_Re();
				foreach (long uuid in p.uuid)
				{
					GItem item = Treasure(role, uuid);
					XElement row = item == null || !File.Exists(file) ? null : XDocument.Load(file).Root.Elements().FirstOrDefault(r => (int)r.Element("treasure_id") == item.itemid);
					if (row == null)
						return NoTreasure(uuid);
					item.itemid = (int)row.Element("casting_treasure_id");
					re.treasure.Add(item);
				}
				return re;
			}
		}

		private Protocol OnGemStrengthen(GRoleData role, GemStrengthen p)
		{
			lock (mutex)
			{
				GRoleBag bag = Bag(role, CALTAVIA.BagType.GEM_PACK);
				GItem item = bag == null ? null : bag.gItems.Find(i => i.uuid == p.uuid && i.data is GItemDataGem);
				if (item == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no gem " + p.uuid };
				var data = (GItemDataGem)item.data;
				data.level = System.Math.Min(data.level + p.uuid_list.Count, (int)GemRow(item.itemid).Element("max_level"));
				return new GemStrengthen_Re { strengthen_level = data.level, strengthen_exp = (int)data.exp };
			}
		}

		private Protocol OnEquipmentFragmentCompose(GRoleData role, EquipmentFragmentCompose p)
		{
			lock (mutex)
			{
				var item = new GItem { type = (int)CALTAVIA.ItemType.EQUIPMENT, uuid = ++nextId, itemid = p.equipment_id, count = 1, data = new GItemDataEquipment() };
				Bag(role, CALTAVIA.BagType.EQUIPMENT_PACK).gItems.Add(item);
				return new EquipmentFragmentCompose_Re { item = item, bags = { new GRoleBagItemChange { type = (int)CALTAVIA.BagType.EQUIPMENT_PACK, gItems = { item } } } };
			}
		}

		/// <summary>
		/// The row of a config table (config_override/common/config/&lt;table&gt;.xml) whose key element is this value.
		/// </summary>
		private XElement ConfigRow(string table, string key, int value)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table + ".xml");
			return File.Exists(file) ? XDocument.Load(file).Root.Elements().FirstOrDefault(r => (int?)r.Element(key) == value) : null;
		}

		private Protocol OnEquipmentDecompose(GRoleData role, EquipmentDecompose p)
		{
			lock (mutex)
			{
				var re = new EquipmentDecompose_Re();
				foreach (long uuid in p.equipment_uuids)
				{
					GItem item = Equipment(role, uuid);
					if (item == null)
						return NoEquipment(uuid);
					Bag(role, CALTAVIA.BagType.EQUIPMENT_PACK).gItems.Remove(item);
					item.count = 0;
					re.costOrBonusResult.bags.Add(new GRoleBagItemChange { type = (int)CALTAVIA.BagType.EQUIPMENT_PACK, gItems = { item } });
					XElement piece = ConfigRow("itemequipments", "id", item.itemid);
					XElement row = piece == null ? null : ConfigRow("furnacebaseequipdecs", "quality", (int)piece.Element("quality"));
					foreach (XElement bonus in row == null ? Enumerable.Empty<XElement>() : row.Element("arrbonus").Elements())
					{
						int count = (int)bonus.Element("bonus_count");
						if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
							re.costOrBonusResult.bags.Add(GiveItem(role, CALTAVIA.BagType.MAIN_PACK, (int)bonus.Element("bonus_id"), count));
						else if ((string)bonus.Element("bonus_type") == "GOODS_MONEY")
						{
							role.rolestatus.money += count;
							re.costOrBonusResult.money += count;
						}
					}
				}
				return re;
			}
		}

		private Protocol OnEquipmentReborn(GRoleData role, EquipmentReborn p)
		{
			lock (mutex)
			{
				GItem item = Equipment(role, p.equipment_uuid);
				if (item == null)
					return NoEquipment(p.equipment_uuid);
				var data = (GItemDataEquipment)item.data;
				data.refine_exp += data.refine_level;
				data.strengthen_level = data.refine_level = data.star = data.alchemy_level = 0;
				return new EquipmentReborn_Re { costOrBonusResult = { bags = { new GRoleBagItemChange { type = (int)CALTAVIA.BagType.EQUIPMENT_PACK, gItems = { item } } } } };
			}
		}

		private GItem NewGem(int itemid, int level)
		{
			return new GItem { type = (int)CALTAVIA.ItemType.GEM, uuid = ++nextId, itemid = itemid, count = 1, data = new GItemDataGem { level = level } };
		}

		/// <summary>
		/// The itemgems row of a gem item id.
		/// </summary>
		private XElement GemRow(int itemid)
		{
			return ConfigRow("itemgems", "id", itemid);
		}

		/// <summary>
		/// The first equipable gem of this qualification in itemgems, other than the one given (0: none).
		/// </summary>
		private int GemOfQualification(int qualification, int other)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "itemgems.xml");
			XElement row = XDocument.Load(file).Root.Elements().FirstOrDefault(r => (int)r.Element("qualification") == qualification && (bool)r.Element("equipable") && (int)r.Element("id") != other);
			return row == null ? 0 : (int)row.Element("id");
		}

		/// <summary>
		/// Takes the gem out of the gem bag and lists it in the change as gone (count 0).
		/// </summary>
		private static void TakeGem(GRoleData role, GItem gem, GRoleBagItemChange change)
		{
			Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Remove(gem);
			change.gItems.Add(new GItem { type = gem.type, uuid = gem.uuid, itemid = gem.itemid, count = 0, data = gem.data });
		}

		private GItem GiveGem(GRoleData role, int itemid, int level, GRoleBagItemChange change)
		{
			GItem gem = NewGem(itemid, level);
			Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Add(gem);
			change.gItems.Add(gem);
			return gem;
		}

		/// <summary>
		/// The roles whose next gem compose is critical (the console's line "critical &lt;role name&gt;").
		/// </summary>
		private readonly HashSet<long> criticalCompose = new HashSet<long>();

		private Protocol OnGemCompose(GRoleData role, GemCompose p)
		{
			lock (mutex)
			{
				GRoleBag bag = Bag(role, CALTAVIA.BagType.GEM_PACK);
				List<GItem> gems = p.uuid_list.Select(u => bag.gItems.Find(i => i.uuid == u && i.data is GItemDataGem)).ToList();
				if (gems.Count == 0 || gems.Contains(null))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no gems " + string.Join(",", p.uuid_list) };
				int made = GemOfQualification((int)GemRow(gems[0].itemid).Element("qualification") + 1, 0);
				if (made == 0)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no gem above " + gems[0].itemid };
				var change = new GRoleBagItemChange { type = bag.type };
				gems.ForEach(g => TakeGem(role, g, change));
				var re = new GemCompose_Re { result = { bags = { change } } };
				// The console's "critical <role name>" makes the role's next compose a critical one: two gems.
				for (int n = criticalCompose.Remove(role.rolebase.roleid) ? 2 : 1; n > 0; n--)
					re.new_gem_uuids.Add(GiveGem(role, made, 1, change).uuid);
				return re;
			}
		}

		private Protocol OnGemQuickCompose(GRoleData role, GemQuickCompose p)
		{
			int synth = (int?)XDocument.Load(Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "itemgemconst.xml")).Root.Element("gem_synth_count") ?? 0;
			lock (mutex)
			{
				GRoleBag bag = Bag(role, CALTAVIA.BagType.GEM_PACK);
				var used = bag.gItems.Where(i => i.data is GItemDataGem && !p.removeUuidList.Contains(i.uuid)).Select(i => new { gem = i, row = GemRow(i.itemid) })
					.Where(g => (bool?)g.row.Element("gradeupable") == true && (int)g.row.Element("qualification") < p.qualificationReached).ToList();
				if (synth <= 0 || used.Count == 0)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "nothing to compose" };
				var change = new GRoleBagItemChange { type = bag.type };
				// upward, quality by quality: what is left of each stays (the gems held first), the rest is composed
				int carry = 0;
				for (int q = used.Min(g => (int)g.row.Element("qualification")); q < p.qualificationReached; q++)
				{
					List<GItem> held = used.Where(g => (int)g.row.Element("qualification") == q).Select(g => g.gem).ToList();
					int left = (held.Count + carry) % synth;
					carry = (held.Count + carry) / synth;
					held.Skip(left).ToList().ForEach(g => TakeGem(role, g, change));
					for (int i = held.Count; i < left; i++)
						GiveGem(role, GemOfQualification(q, 0), 1, change);
				}
				for (int i = 0; i < carry; i++)
					GiveGem(role, GemOfQualification(p.qualificationReached, 0), 1, change);
				return new GemQuickCompose_Re { results = { new GCostOrBonusResult { bags = { change } } } };
			}
		}

		private Protocol OnGemTransform(GRoleData role, GemTransform p)
		{
			lock (mutex)
			{
				GRoleBag bag = Bag(role, CALTAVIA.BagType.GEM_PACK);
				GItem gem = bag.gItems.Find(i => i.uuid == p.gemUuid && i.data is GItemDataGem);
				int to = gem == null ? 0 : GemOfQualification((int)GemRow(gem.itemid).Element("qualification"), gem.itemid);
				if (to == 0)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no gem to transform " + p.gemUuid };
				var change = new GRoleBagItemChange { type = bag.type };
				TakeGem(role, gem, change);
				GItem made = GiveGem(role, to, ((GItemDataGem)gem.data).level, change);
				return new GemTransform_Re { result = { bags = { change } }, newGemUuid = made.uuid };
			}
		}

		/// <summary>
		/// Gives the decompose_to row of a hero fragment (itemherofragments) this many times.
		/// </summary>
		private void GiveFragmentReturn(GRoleData role, XElement fragment, int times, GCostOrBonusResult re)
		{
			foreach (XElement bonus in fragment == null ? Enumerable.Empty<XElement>() : fragment.Element("decompose_to").Elements())
				if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
					re.bags.Add(GiveItem(role, CALTAVIA.BagType.MAIN_PACK, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count") * times));
		}

		private Protocol OnHeroDecompose(GRoleData role, HeroDecompose p)
		{
			lock (mutex)
			{
				var re = new HeroDecompose_Re();
				foreach (long uuid in p.hero_uuids)
				{
					GHero hero = role.partners.Find(h => h.uuid == uuid);
					if (hero == null || role.hero_troops.Contains(uuid))
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "no spare hero " + uuid };
					role.partners.Remove(hero);
					re.costOrBonusResult.heros.Add(new GHero { uuid = hero.uuid, heroid = hero.heroid, is_delete = true });
					XElement fragment = ConfigRow("itemherofragments", "hero_id", hero.heroid);
					GiveFragmentReturn(role, fragment, fragment == null ? 0 : (int)fragment.Element("req_fragment_count_to_convert"), re.costOrBonusResult);
				}
				return re;
			}
		}

		private Protocol OnHeroFragmentDecompose(GRoleData role, HeroFragmentDecompose p)
		{
			lock (mutex)
			{
				var re = new HeroFragmentDecompose_Re();
				foreach (var asked in p.herofragments)
				{
					GItem item = Bag(role, CALTAVIA.BagType.MAIN_PACK).gItems.Find(i => i.uuid == asked.Key);
					if (item == null || item.count < asked.Value)
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "no fragments " + asked.Key };
					re.costOrBonusResult.bags.Add(GiveItem(role, CALTAVIA.BagType.MAIN_PACK, item.itemid, -asked.Value));
					GiveFragmentReturn(role, ConfigRow("itemherofragments", "id", item.itemid), asked.Value, re.costOrBonusResult);
				}
				return re;
			}
		}

		private Protocol OnHeroReborn(GRoleData role, HeroReborn p)
		{
			lock (mutex)
			{
				GHero hero = role.partners.Find(h => h.uuid == p.hero_uuid);
				if (hero == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no hero " + p.hero_uuid };
				hero.level = 1;
				hero.exp = 0;
				return new HeroReborn_Re { costOrBonusResult = { heros = { hero } } };
			}
		}

		private Protocol OnTreasureReborn(GRoleData role, TreasureReborn p)
		{
			lock (mutex)
			{
				GItem item = Treasure(role, p.treasure_uuid);
				if (item == null)
					return NoTreasure(p.treasure_uuid);
				var data = (GItemDataTreasure)item.data;
				data.strengthen_level = 1;
				data.strengthen_exp = data.refine_level = 0;
				return new TreasureReborn_Re { costOrBonusResult = { bags = { new GRoleBagItemChange { type = (int)CALTAVIA.BagType.TREASURE_PACK, gItems = { item } } } } };
			}
		}

		private Protocol OnGemReborn(GRoleData role, GemReborn p)
		{
			lock (mutex)
			{
				GItem item = Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Find(i => i.uuid == p.gem_uuid && i.data is GItemDataGem);
				if (item == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no gem " + p.gem_uuid };
				((GItemDataGem)item.data).level = 1;
				((GItemDataGem)item.data).exp = 0;
				return new GemReborn_Re { costOrBonusResult = { bags = { new GRoleBagItemChange { type = (int)CALTAVIA.BagType.GEM_PACK, gItems = { item } } } } };
			}
		}
	}
}
