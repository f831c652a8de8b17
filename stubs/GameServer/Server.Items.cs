// Stand-in for the game's server: the items part. A new role gets cash and spirit beside its money
// (the currency bars show them), one equipment piece (400) in its equipment bag, five refine stones
// (401) in its main bag, a treasure (500) and a gem (600) in theirs. Equipment development answers from the piece the role holds: a strengthen
// adds one level (five for the five-times strengthen), a quick strengthen one level to each piece
// named, a refine one refine level per stone the client counts (a new piece needs two to the top), a star up one star, an alchemy one
// alchemy level. A shop refresh (the mysterious shop's) counts the refresh and gives the shop back
// with its rows as they are. Plain: no cost is taken, nothing fails, no critical hit, no new goods
// drawn, no server rule (level caps, costs and refresh limits are the client's checks).
// Treasure development answers from the treasure the role holds (500, and the food treasure 4600):
// a strengthen adds one strengthen level for each food named, a refine one refine level, a casting
// turns the treasure into the one its treasurecastings row names. Plain too: no food or cost is
// taken, no exp counted. A gem strengthen (gem 600, food gem 4602) adds one level for each food named.
// An equipment fragment compose (fragments 4603 in the main bag) puts a new piece of the equipment
// asked for in the equipment bag; the fragments stay (no cost).
// The furnace: an equipment decompose takes the pieces named out of the equipment bag and gives what the
// furnacebaseequipdecs row of each piece's quality (itemequipments) lists (items to the main bag, money);
// an equipment reborn puts the piece back to level 0 (no strengthen, refine, star or alchemy level; its
// refine exp to the top back). Plain: no reborn cost is taken, nothing spent on the piece is given back.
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
		/// The refine exp a new piece needs to the top (the client's refine-to-top reads it from the
		/// piece): two refine levels of one stone each (config XML equipmentrefines, itemequipments).
		/// </summary>
		public const int StartRefineExp = 2;

		/// <summary>
		/// The items part of a new role: 100 cash, 50 spirit, equipment 400, five refine stones 401,
		/// treasure 500 and gem 600 (one in each bag page); the food treasure 4600, the food gem 4602 and one of
		/// the two fragments 4603 that make equipment 400 (the item shop sells the second). A
		/// treasure and a gem start at level 1, as the client counts them.
		/// </summary>
		private void GiveItems(GRoleData role)
		{
			role.rolebase.cash = 100;
			role.rolestatus.spirit = 50;
			Bag(role, CALTAVIA.BagType.EQUIPMENT_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.EQUIPMENT, uuid = ++nextId, itemid = DevelopedEquipment, count = 1, data = new GItemDataEquipment { refine_exp = StartRefineExp } });
			Bag(role, CALTAVIA.BagType.MAIN_PACK).gItems.Add(new GItem { uuid = ++nextId, itemid = StartRefineStone, count = 5 });
			Bag(role, CALTAVIA.BagType.TREASURE_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.TREASURE, uuid = ++nextId, itemid = StartTreasure, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } });
			Bag(role, CALTAVIA.BagType.TREASURE_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.TREASURE, uuid = ++nextId, itemid = FoodTreasure, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } });
			Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.GEM, uuid = ++nextId, itemid = StartGem, count = 1, data = new GItemDataGem { level = 1 } });
			Bag(role, CALTAVIA.BagType.MAIN_PACK).gItems.Add(new GItem { uuid = ++nextId, itemid = EquipmentFragment, count = 1 });
			Bag(role, CALTAVIA.BagType.GEM_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.GEM, uuid = ++nextId, itemid = FoodGem, count = 1, data = new GItemDataGem { level = 1 } });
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
				return new RefreshShop_Re { shop = shop };
			}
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
				for (int i = p.strengthen_type == 0 ? 1 : 5; i > 0; i--)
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
					data.strengthen_level++;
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
				data.strengthen_level += p.uuid_list.Count;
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
				data.level += p.uuid_list.Count;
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
	}
}
