// Stand-in for the game's server: the answers of the town's module screens (a hero's level up, an
// item's use, a shop purchase), made from the request and the role the server keeps. Plain: a level
// up adds one level at no cost, a use takes the stacks used, a purchase gives the bonus of the shop
// row (read from the same shop table the client reads; an item into the main bag, another goods type as such) and counts it, a promotion row's charge points too
// (ShopChargeInfo gives them). A new role's shops list the rows of that table; it has 100 money. A row
// whose config has a buy_limit is kept limited (item_count_limit), so the client counts its purchases
// against the limit and refuses a buy past it (the stand-in refuses none; no day resets the count).
using System.IO;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private Protocol OnHeroLevelUp(GRoleData role, HeroLevelUp p)
		{
			lock (mutex)
			{
				GHero hero = role.hero.uuid == p.hero_uuid ? role.hero : role.partners.Find(h => h.uuid == p.hero_uuid);
				if (hero == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no hero " + p.hero_uuid };
				hero.level++;
				return new HeroLevelUp_Re { level = hero.level, exp = hero.exp };
			}
		}

		private Protocol OnItemUse(GRoleData role, ItemUse p)
		{
			var re = new ItemUse_Re();
			lock (mutex)
			{
				foreach (var used in p.uuidList)
				{
					GRoleBag bag = role.rolebags.Find(b => b.gItems.Exists(i => i.uuid == used.Key));
					GItem item = bag == null ? null : bag.gItems.Find(i => i.uuid == used.Key);
					if (item == null || item.count < used.Value)
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "not enough of item " + used.Key };
				}
				foreach (var used in p.uuidList)
				{
					GRoleBag bag = role.rolebags.Find(b => b.gItems.Exists(i => i.uuid == used.Key));
					GItem item = bag.gItems.Find(i => i.uuid == used.Key);
					item.count -= used.Value;
					if (item.count == 0)
						bag.gItems.Remove(item);
					re.item_bonus.bags.Add(new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = item.uuid, itemid = item.itemid, count = item.count } } });
				}
			}
			return re;
		}

		private Protocol OnBuyShopItem(GRoleData role, BuyShopItem p)
		{
			XElement row = ShopRow(p.id);
			XElement bonus = row == null ? null : row.Element("bonus");
			if (bonus == null)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no shop item " + p.id };
			int itemid = (int)bonus.Element("bonus_id");
			int count = (int)bonus.Element("bonus_count") * p.count;
			var re = new BuyShopItem_Re();
			lock (mutex)
			{
				GShop shop = role.shops.Find(s => s.type == p.shop_type);
				if (shop == null)
					role.shops.Add(shop = new GShop { type = p.shop_type });
				GShopItem bought = shop.items.Find(i => i.shop_item_id == p.id);
				if (bought == null)
					shop.items.Add(bought = NewShopItem(row));
				bought.shop_item_count += p.count;
				if (row.Element("charge_value") != null)
					role.rolestatus.charge_point = System.Math.Min(role.rolestatus.charge_point + (int)row.Element("charge_value") * p.count, (int)ConfigTable("chargepromotionconst").Element("charge_promotion_target"));
				// a bonus of another goods type than an item (the war's attack count of factionwarconst's shop row) goes as such
				var goods = (CALTAVIA.EGoodsType)System.Enum.Parse(typeof(CALTAVIA.EGoodsType), (string)bonus.Element("bonus_type") ?? "GOODS_ITEM");
				if (goods != CALTAVIA.EGoodsType.GOODS_ITEM)
				{
					if (goods == CALTAVIA.EGoodsType.GOODS_FACTION_BATTLE_COUNT)
						warAttacksBought[role.rolebase.roleid] = Of(warAttacksBought, role.rolebase.roleid) + count;
					re.item_bonus.bonuses.Add(new GSpecificalBonus { type = (int)goods, count = count });
					return re;
				}

				GRoleBag bag = role.rolebags.Find(b => b.type == (int)CALTAVIA.BagType.MAIN_PACK);
				if (bag == null)
					role.rolebags.Add(bag = new GRoleBag { type = (int)CALTAVIA.BagType.MAIN_PACK });
				GItem item = bag.gItems.Find(i => i.itemid == itemid);
				if (item == null)
					bag.gItems.Add(item = new GItem { uuid = ++nextId, itemid = itemid });
				item.count += count;
				re.item_bonus.bags.Add(new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = item.uuid, itemid = itemid, count = item.count } } });
			}
			return re;
		}

		/// <summary>
		/// The role's charge promotion as kept: its points (a promotion shop row's charge_value added at each
		/// purchase, up to chargepromotionconst's target) and its charge id and time, which nothing sets.
		/// </summary>
		private Protocol OnShopChargeInfo(GRoleData role)
		{
			lock (mutex)
				return new ShopChargeInfo_Re { charge_id = role.rolestatus.charge_id, charge_id_time = role.rolestatus.charge_id_time, charge_point = role.rolestatus.charge_point };
		}

		/// <summary>
		/// A new role's shops: each shop type of the shop tables (config XML shopitems, shoppromotions, shopherotrials) with its rows,
		/// none bought yet (the client lists a shop's rows from the role's shops), and 100 money to
		/// buy with (the client checks the cost before it sends a purchase).
		/// </summary>
		private void GiveShops(GRoleData role)
		{
			role.rolestatus.money = 100;
			foreach (string table in new[] { "shopitems.xml", "shoppromotions.xml", "shopherotrials.xml" })
			{
				string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table);
				if (!File.Exists(file))
					continue;
				foreach (XElement row in XDocument.Load(file).Root.Elements())
				{
					int type = (int)System.Enum.Parse(typeof(CALTAVIA.ConfShopConst.ShopType), (string)row.Element("type"));
					GShop shop = role.shops.Find(s => s.type == type);
					if (shop == null)
						role.shops.Add(shop = new GShop { type = type });
					shop.items.Add(NewShopItem(row));
				}
			}
		}

		/// <summary>
		/// A shop row as the role's shop keeps it: limited when its config has a buy_limit.
		/// </summary>
		private static GShopItem NewShopItem(XElement row)
		{
			return new GShopItem { shop_item_id = (int)row.Element("id"), item_count_limit = (int?)row.Element("buy_limit") > 0 };
		}

		/// <summary>
		/// The row of the shop tables (config XML shopitems, then shophides: the hidden rows a buy-times
		/// window sells, as the client reads them; shoppromotions, shopherotrials) with this id.
		/// </summary>
		private XElement ShopRow(int id)
		{
			foreach (string table in new[] { "shopitems.xml", "shophides.xml", "shoppromotions.xml", "shopherotrials.xml" })
			{
				string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table);
				if (!File.Exists(file))
					continue;
				foreach (XElement row in XDocument.Load(file).Root.Elements())
					if ((int?)row.Element("id") == id)
						return row;
			}
			return null;
		}
	}
}
