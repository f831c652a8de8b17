// Stand-in for the game's server, the tutorial part: TutorialSet (the client's finished tutorials, its own
// encoding) is kept in the role's status as sent, so the next login gives it back, and answered with it.
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private Protocol OnTutorialSet(GRoleData role, TutorialSet p)
		{
			lock (mutex)
			{
				role.rolestatus.tutorial = p.tutorial;
				return new TutorialSet_Re { tutorial = p.tutorial };
			}
		}
	}
}
