// Stand-in for the game's server, the tower and the endless challenge. Tower: TowerReset (the role login's
// tower sync once the tower is unlocked, and the tower screen's reset) is answered with each floor of the data
// folder's towermains, its easy and hard defender (the arena's role made from the shipped heroes), its buff (the
// first of its row's), whether the role has won it and the hero the buff went to (difficulty 1; nothing is reset: the request carries no reset, and the stand-in keeps no reset
// counts, times, scores or ranks); a tower DungeonEnter (GTowerDungeonRequest) keeps its floor and gets the floor's defender,
// the arena's role made from the shipped heroes (no tower robots), and its won DungeonOver
// marks that floor won, with the first buff of its towermains row (the data folder's towermains.xml) to choose,
// and answers with the floor and the heroes' remains the client sent (GTowerDungeonResponse);
// TowerChooseRewardBuff gives the floor's buff to the hero the client chose. Endless challenge: each role is on a
// floor (1 at first); EndlessChallengeSync gives that floor and the endlesschallengeconst's challenge and free
// reset counts (no counts are kept or spent), EndlessChallengeReset puts the role back on floor 1, and an
// endless challenge DungeonOver (GEndlessChallengeDungeonRequest) won moves the role past its floor (no stars,
// buffs or awards). TopTableSelfGet (the tower's and the endless challenge's own rank) is the arena's
// answer (Server.Arena.cs). A one-time reward (TowerScoreExchange: towerhighpointrewards.xml; ArenaHistoryTopAward:
// arenahighrankingrewards.xml) gives the items of its row and keeps its id among the role's claimed ones (sent back, and at
// login); neither the points nor the rank is checked. Nothing costs anything.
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
		private readonly Dictionary<long, List<GTowerFloor>> towerFloors = new Dictionary<long, List<GTowerFloor>>();
		private readonly Dictionary<long, int> towerFights = new Dictionary<long, int>();
		private readonly Dictionary<long, int> endlessFloors = new Dictionary<long, int>();
		private readonly Dictionary<long, int> endlessFights = new Dictionary<long, int>();

		private XElement ConfigTable(string table)
		{
			return XDocument.Load(Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table + ".xml")).Root;
		}

		private List<GTowerFloor> TowerFloors(GRoleData role)
		{
			List<GTowerFloor> floors;
			if (!towerFloors.TryGetValue(role.rolebase.roleid, out floors))
				towerFloors.Add(role.rolebase.roleid, floors = new List<GTowerFloor>());
			return floors;
		}

		private Protocol OnTowerReset(GRoleData role)
		{
			lock (mutex)
			{
				GSimpleRoleInfo defender = SimpleInfo(ShippedHeroesRole());
				var re = new TowerReset_Re { difficulty = 1 };
				foreach (XElement row in ConfigTable("towermains").Elements())
				{
					int id = (int)row.Element("id");
					XElement buff = row.Element("dropTowerBuffers")?.Elements().FirstOrDefault();
					GTowerFloor won = TowerFloors(role).FirstOrDefault(f => f.floor == id);
					re.towerfloors.Add(new GTowerFloor { floor = id, finished = won != null, buffid = buff == null ? 0 : (int)buff, herouuid = won?.herouuid ?? 0, simple_info = defender, hard_info = defender });
				}
				return re;
			}
		}

		private Protocol OnTowerChooseRewardBuff(GRoleData role, TowerChooseRewardBuff p)
		{
			lock (mutex)
			{
				GTowerFloor floor = TowerFloors(role).FirstOrDefault(f => f.floor == p.floor);
				if (floor == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "tower floor " + p.floor + " not won" };
				floor.herouuid = p.uuid;
				return new TowerChooseRewardBuff_Re { floor = floor.floor, buffid = floor.buffid, herouuid = floor.herouuid };
			}
		}

		private Protocol OnOneTimeReward<T>(GRoleData role, XElement row, string awards, List<int> claimed, T re, System.Func<T, GCostOrBonusResult> result, System.Func<T, List<int>> ids) where T : Protocol
		{
			Protocol given = GiveAwards(role, row, re, result, awards);
			if (given != (Protocol)re)
				return given;
			lock (mutex)
			{
				int id = (int)row.Element("id");
				if (!claimed.Contains(id))
					claimed.Add(id);
				ids(re).AddRange(claimed);
			}
			return re;
		}

		private int EndlessFloor(GRoleData role)
		{
			int floor;
			return endlessFloors.TryGetValue(role.rolebase.roleid, out floor) ? floor : 1;
		}

		private Protocol OnEndlessChallengeSync(GRoleData role)
		{
			XElement conf = ConfigTable("endlesschallengeconst");
			lock (mutex)
				return new EndlessChallengeSync_Re { floorId = EndlessFloor(role), battleCount = (int?)conf.Element("challenge_count") ?? 0, resetCount = (int?)conf.Element("free_refresh_count") ?? 0 };
		}

		private Protocol OnEndlessChallengeReset(GRoleData role)
		{
			lock (mutex)
				endlessFloors[role.rolebase.roleid] = 1;
			return new EndlessChallengeReset_Re { floorId = 1, resetCount = (int?)ConfigTable("endlesschallengeconst").Element("free_refresh_count") ?? 0 };
		}

		/// <summary>
		/// A tower or endless challenge DungeonEnter: its floor is kept for the fight's DungeonOver (whose
		/// GEndlessChallengeDungeonRequest the client fills with the dungeon's id).
		/// </summary>
		private Protocol TowerModeEnter(GRoleData role, DungeonEnter p, Protocol reply)
		{
			var request = p.extraData as GTowerDungeonRequest;
			var endless = p.extraData as GEndlessChallengeDungeonRequest;
			lock (mutex)
			{
				if (reply is DungeonEnter_Re && request != null)
				{
					towerFights[role.rolebase.roleid] = request.floor;
					((DungeonEnter_Re)reply).opponent = FightInfo(ShippedHeroesRole());
				}
				if (reply is DungeonEnter_Re && endless != null)
					endlessFights[role.rolebase.roleid] = endless.floorId;
			}
			return reply;
		}

		private Protocol TowerModeOver(GRoleData role, DungeonOver p, Protocol reply)
		{
			var re = reply as DungeonOver_Re;
			int towerFloor;
			lock (mutex)
			{
				int endlessFloor;
				if (re != null && endlessFights.TryGetValue(role.rolebase.roleid, out endlessFloor))
				{
					endlessFights.Remove(role.rolebase.roleid);
					if (p.status == 0)
						endlessFloors[role.rolebase.roleid] = endlessFloor + 1;
					re.extraData = new GEndlessChallengeDungeonResponse();
				}
				if (re == null || !towerFights.TryGetValue(role.rolebase.roleid, out towerFloor))
					return reply;
				towerFights.Remove(role.rolebase.roleid);
				if (p.status == 0 && !TowerFloors(role).Any(f => f.floor == towerFloor))
				{
					XElement row = ConfigTable("towermains").Elements().FirstOrDefault(r => (int)r.Element("id") == towerFloor);
					XElement buff = row?.Element("dropTowerBuffers")?.Elements().FirstOrDefault();
					TowerFloors(role).Add(new GTowerFloor { floor = towerFloor, finished = true, buffid = buff == null ? 0 : (int)buff });
				}
				re.extraData = new GTowerDungeonResponse { floor = towerFloor, towerRemainData = p.extraData as GTowerRemain ?? new GTowerRemain() };
			}
			return re;
		}
	}
}
