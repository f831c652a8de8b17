// Stand-in for the game's server: the answers of the hero troop's switch (the hero select list and
// the assists pane), made from the request and the role the server keeps. Plain: the troop and the
// assists become the lists sent; it checks no slot, unlock or same-hero rule (the client does).
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// The role's troop and assists become the request's lists (a uuid the role lacks is refused:
		/// is_success 0).
		/// </summary>
		private Protocol OnHeroTroopsSwitch(GRoleData role, HeroTroopsSwitch p)
		{
			lock (mutex)
			{
				foreach (long uuid in p.hero_troops)
					if (uuid != 0 && HeroOf(role, uuid) == null)
						return new HeroTroopsSwitch_Re { is_success = 0 };
				foreach (long uuid in p.hero_assist_troops)
					if (uuid != 0 && HeroOf(role, uuid) == null)
						return new HeroTroopsSwitch_Re { is_success = 0 };
				role.hero_troops = new System.Collections.Generic.List<long>(p.hero_troops);
				role.hero_assist_troops = new System.Collections.Generic.List<long>(p.hero_assist_troops);
				return new HeroTroopsSwitch_Re { is_success = 1 };
			}
		}
	}
}
