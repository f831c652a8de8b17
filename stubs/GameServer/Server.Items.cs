// Stand-in for the game's server: the items part (equipment, treasures, gems, the furnace, bag pages,
// shop types, lotteries). A new role gets cash and spirit beside its money (the currency bars show
// them). Plain: no cost is taken, no server rule is applied.
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// The items part of a new role: 100 cash and 50 spirit.
		/// </summary>
		private void GiveItems(GRoleData role)
		{
			role.rolebase.cash = 100;
			role.rolestatus.spirit = 50;
		}
	}
}
