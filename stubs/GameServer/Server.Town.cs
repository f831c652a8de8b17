// Stand-in for the game's server, the town part: a shop the client opens on entering the game
// (ShopOpen: the role's shop of that type, made empty when the role has none yet); the town's
// PlayerMove, a message the client sends with no answer awaited, gets none, but keeps the role's stage
// and place: a role that comes into a stage (a new link, or another stage) is told of the on-line roles
// kept in that stage (PlayerAround) and they of it; PlayerMark (a tap on another role) gets none, as do
// the fight's PlayerEnterBattle/PlayerLeaveBattle (the faction data poll is answered in Server.Faction.cs).
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private readonly Dictionary<long, GPlayer> townPlayers = new Dictionary<long, GPlayer>();
		private readonly Dictionary<long, Connection> townLinks = new Dictionary<long, Connection>();

		private Protocol OnPlayerMove(Connection c, GRoleData role, PlayerMove p)
		{
			lock (mutex)
			{
				long id = role.rolebase.roleid;
				GPlayer me;
				Connection link;
				bool comes = !townPlayers.TryGetValue(id, out me) || me.sceneId != p.scene
					|| !townLinks.TryGetValue(id, out link) || link != c;
				townPlayers[id] = me = new GPlayer
				{
					roleid = id, career = role.rolestatus.career, sex = role.rolestatus.sex, body = role.rolesurface,
					rolename = role.rolebase.rolename, level = role.rolestatus.level, mainHeroId = role.hero.heroid,
					vipLevel = role.rolebase.vip, sceneId = p.scene, position = p.position,
				};
				townLinks[id] = c;
				if (!comes)
					return null;
				var around = new PlayerAround();
				foreach (GPlayer other in new List<GPlayer>(townPlayers.Values))
					if (other.roleid != id && other.sceneId == p.scene && onlineRoles.ContainsKey(other.roleid))
					{
						around.players.Add(other);
						Push(other.roleid, new PlayerAround { players = { me } });
					}
				if (around.players.Count > 0)
					c.Send(around);
				return null;
			}
		}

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
