// Stand-in for the game's server, the town part: a shop the client opens on entering the game
// (ShopOpen: the role's shop of that type, made empty when the role has none yet); the town's
// PlayerMove, a message the client sends with no answer awaited, gets none (Handle gives null), as do
// the fight's PlayerEnterBattle/PlayerLeaveBattle (the faction data poll is answered in Server.Faction.cs).
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private Protocol OnShopOpen(GRoleData role, ShopOpen p)
		{
			lock (mutex)
			{
				GShop shop = role.shops.Find(s => s.type == p.shop_type);
				if (shop == null)
					role.shops.Add(shop = new GShop { type = p.shop_type });
				return new ShopOpen_Re { shop = shop };
			}
		}
	}
}
