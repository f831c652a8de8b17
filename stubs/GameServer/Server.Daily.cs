// Stand-in for the game's server, the daily-play part: a dungeon's wipe (DungeonWipe, the daily dungeons'
// sweep) is answered with one empty cost and one empty bonus list for each run asked for, and the client's
// extra data back. It takes no cost, gives no reward, keeps no play counts (but those below) and does not check that the
// dungeon was cleared (the client shows the wipe only for a dungeon with the stars its row asks for). A
// plunder's wipe (GPlunderDungeonRequest) gives each run the fragment, as a won plunder does. A bounty mission's wipe
// is answered as its won fight (Server.Trial.cs), and a wipe of a dungeon with a count_limit counts its runs among
// today's plays (Server.TrialCounts.cs). The tower's and the endless challenge's wipes are answered by TowerModeWipe
// (Server.Tower.cs).
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private Protocol OnDungeonWipe(GRoleData role, DungeonWipe p)
		{
			var re = new DungeonWipe_Re { extraData = p.extraData };
			var plunder = p.extraData as GPlunderDungeonRequest;
			lock (mutex)
				KeepFightPower(role, p.fightPower);
			for (int i = 0; i < p.count; i++)
			{
				re.costs.Add(new GCostOrBonusResult());
				re.bonuses.Add(new System.Collections.Generic.List<GCostOrBonusResult>());
				if (plunder != null)
					lock (mutex)
						re.bonuses[i].Add(new GCostOrBonusResult { bags = { GiveItem(role, CALTAVIA.BagType.MAIN_PACK, plunder.treasureId, 1) } });
			}
			CountLimitedDungeon(role, p.dungeonId, p.count, 0);
			BountyWipe(role, p, re);
			return TowerModeWipe(role, p, re);
		}
	}
}
