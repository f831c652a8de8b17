// Stand-in for the game's server, the tower and the endless challenge. Tower: TowerReset (the role login's
// tower sync once the tower is unlocked, and the tower screen's reset) is answered with each floor of the data
// folder's towermains, its easy and hard defender (the arena's role made from the shipped heroes), its buff (the
// first of its row's), whether the role has won it and the hero the buff went to (difficulty 1; nothing is reset: the request carries no reset, and the stand-in keeps no reset
// counts, times, scores or ranks); a tower DungeonEnter (GTowerDungeonRequest) keeps its floor and gets the floor's defender,
// the arena's role made from the shipped heroes (no tower robots), and its won DungeonOver
// marks that floor won, with the first buff of its towermains row (the data folder's towermains.xml) to choose,
// and answers with the floor and the heroes' remains the client sent (GTowerDungeonResponse); a tower DungeonWipe
// (the floor's sweep) is answered as that floor won (no remains). TowerChooseRewardBuff gives the floor's buff to the
// hero the client chose. Endless challenge: each role is on a floor (1 at first) and keeps the floors it has passed;
// EndlessChallengeSync gives that floor, the endlesschallengeconst's challenge and free reset counts (no counts are
// kept or spent), the round's, remaining and highest stars, the claimed awards and the floors passed (as the client's
// win bits); EndlessChallengeReset puts the role back on floor 1. A floor is passed by an endless challenge
// DungeonOver (GEndlessChallengeDungeonRequest) won, by a DungeonWipe of its floor id (the skip) or by the
// DungeonWipe of floor 0 (the day's sweep: from the role's floor on, each floor passed before, one run a floor; it
// answers the floor reached as challengingFloorId): the role moves past it, the floor's stars (its
// endlesschallengemains row's star_count) are added to the role's and the first three endlesschallengebuffs rows
// are offered for it (GEndlessChallengeDungeonResponse.buffMap); EndlessChallengeBuffSelect takes each chosen buff's
// star_cost, puts it in use and drops its floor's offer; the reset drops the round's stars, offers and buffs.
// EndlessChallengeStarAwardGet (endlesschallengestarawards' additional_reward) and EndlessChallengeFloorAwardGet
// (endlesschallengemains' first_pass_awards) give the items of the row once and keep its id claimed (neither the
// stars nor the floor is checked). TopTableSelfGet (the tower's and the endless challenge's own rank) is the arena's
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
		private readonly Dictionary<long, int> endlessStars = new Dictionary<long, int>();
		private readonly Dictionary<long, Dictionary<int, List<int>>> endlessOffers = new Dictionary<long, Dictionary<int, List<int>>>();
		private readonly Dictionary<long, List<int>> endlessBuffs = new Dictionary<long, List<int>>();
		private readonly Dictionary<long, int> endlessRoundStars = new Dictionary<long, int>();
		private readonly Dictionary<long, int> endlessHighestStars = new Dictionary<long, int>();
		private readonly Dictionary<long, List<int>> endlessPassed = new Dictionary<long, List<int>>();
		private readonly Dictionary<long, List<int>> endlessStarAwards = new Dictionary<long, List<int>>();
		private readonly Dictionary<long, List<int>> endlessFloorAwards = new Dictionary<long, List<int>>();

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
				return new EndlessChallengeSync_Re { floorId = EndlessFloor(role), battleCount = (int?)conf.Element("challenge_count") ?? 0, resetCount = (int?)conf.Element("free_refresh_count") ?? 0,
					starRemain = EndlessStars(role), buffMap = new Dictionary<int, List<int>>(EndlessOffers(role)), buffInUseList = new List<int>(EndlessBuffs(role)),
					star = endlessRoundStars.GetValueOrDefault(role.rolebase.roleid), highestStar = endlessHighestStars.GetValueOrDefault(role.rolebase.roleid),
					openedStarAwardList = new List<int>(Kept(endlessStarAwards, role)), openedFloorAwardList = new List<int>(Kept(endlessFloorAwards, role)),
					dungeonWinRecords = EndlessWinRecords(role) };
		}

		/// <summary>
		/// The client's win bits (three a floor, EndlessChallengeMan.HasAllreadyFinishedDungeon): each floor passed, its first difficulty.
		/// </summary>
		private List<long> EndlessWinRecords(GRoleData role)
		{
			var records = new List<long>();
			foreach (int floor in Kept(endlessPassed, role))
			{
				int bit = 3 * (floor - 1);
				while (records.Count <= bit / 64)
					records.Add(0);
				records[bit / 64] |= 1L << bit % 64;
			}
			return records;
		}

		private static List<int> Kept(Dictionary<long, List<int>> kept, GRoleData role)
		{
			List<int> list;
			if (!kept.TryGetValue(role.rolebase.roleid, out list))
				kept.Add(role.rolebase.roleid, list = new List<int>());
			return list;
		}

		/// <summary>
		/// The role passes the floor (won, skipped or swept): on to the next, its stars (its endlesschallengemains row's
		/// star_count) added, and the first three endlesschallengebuffs rows offered for it.
		/// </summary>
		private void PassEndlessFloor(GRoleData role, int floor)
		{
			long id = role.rolebase.roleid;
			endlessFloors[id] = floor + 1;
			XElement row = ConfigTable("endlesschallengemains").Elements().FirstOrDefault(r => (int)r.Element("id") == floor);
			int stars = row?.Descendants("star_count").Select(e => (int)e).FirstOrDefault() ?? 0;
			endlessStars[id] = EndlessStars(role) + stars;
			endlessRoundStars[id] = endlessRoundStars.GetValueOrDefault(id) + stars;
			endlessHighestStars[id] = System.Math.Max(endlessHighestStars.GetValueOrDefault(id), endlessRoundStars[id]);
			if (!Kept(endlessPassed, role).Contains(floor))
				Kept(endlessPassed, role).Add(floor);
			if (File.Exists(Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "endlesschallengebuffs.xml")))
				EndlessOffers(role)[floor] = ConfigTable("endlesschallengebuffs").Elements().Take(3).Select(r => (int)r.Element("id")).ToList();
		}

		private GEndlessChallengeDungeonResponse EndlessResponse(GRoleData role, int challengingFloorId)
		{
			return new GEndlessChallengeDungeonResponse { challengingFloorId = challengingFloorId, buffMap = new Dictionary<int, List<int>>(EndlessOffers(role)), star = endlessRoundStars.GetValueOrDefault(role.rolebase.roleid),
				starRemain = EndlessStars(role), buffInUseList = new List<int>(EndlessBuffs(role)) };
		}

		/// <summary>
		/// An endless star award (endlesschallengestarawards' additional_reward) or a floor's first-pass award
		/// (endlesschallengemains' first_pass_awards): the items of its row, once; its id is kept claimed (the sync lists it).
		/// </summary>
		private Protocol OnEndlessAward<T>(GRoleData role, XElement row, string awards, Dictionary<long, List<int>> claimed, T re, System.Func<T, GCostOrBonusResult> result) where T : Protocol
		{
			lock (mutex)
			{
				int id = (int?)row?.Element("id") ?? 0;
				if (Kept(claimed, role).Contains(id))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "award " + id + " claimed" };
				Protocol given = GiveAwards(role, row, re, result, awards);
				if (given == (Protocol)re)
					Kept(claimed, role).Add(id);
				return given;
			}
		}

		private int EndlessStars(GRoleData role)
		{
			int stars;
			return endlessStars.TryGetValue(role.rolebase.roleid, out stars) ? stars : 0;
		}

		private Dictionary<int, List<int>> EndlessOffers(GRoleData role)
		{
			Dictionary<int, List<int>> offers;
			if (!endlessOffers.TryGetValue(role.rolebase.roleid, out offers))
				endlessOffers.Add(role.rolebase.roleid, offers = new Dictionary<int, List<int>>());
			return offers;
		}

		private List<int> EndlessBuffs(GRoleData role)
		{
			List<int> buffs;
			if (!endlessBuffs.TryGetValue(role.rolebase.roleid, out buffs))
				endlessBuffs.Add(role.rolebase.roleid, buffs = new List<int>());
			return buffs;
		}

		private Protocol OnEndlessChallengeBuffSelect(GRoleData role, EndlessChallengeBuffSelect p)
		{
			lock (mutex)
			{
				foreach (KeyValuePair<int, int> chosen in p.selectMap)
				{
					List<int> offer;
					if (!EndlessOffers(role).TryGetValue(chosen.Key, out offer) || !offer.Contains(chosen.Value))
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "buff " + chosen.Value + " not offered on floor " + chosen.Key };
					XElement row = ConfigTable("endlesschallengebuffs").Elements().First(r => (int)r.Element("id") == chosen.Value);
					endlessStars[role.rolebase.roleid] = EndlessStars(role) - ((int?)row.Element("star_cost") ?? 0);
					EndlessOffers(role).Remove(chosen.Key);
					EndlessBuffs(role).Add(chosen.Value);
				}
				return new EndlessChallengeBuffSelect_Re { starRemained = EndlessStars(role), buffMap = new Dictionary<int, List<int>>(EndlessOffers(role)), buffInUseList = new List<int>(EndlessBuffs(role)) };
			}
		}

		private Protocol OnEndlessChallengeReset(GRoleData role)
		{
			lock (mutex)
			{
				endlessFloors[role.rolebase.roleid] = 1;
				endlessStars.Remove(role.rolebase.roleid);
				endlessRoundStars.Remove(role.rolebase.roleid);
				EndlessOffers(role).Clear();
				EndlessBuffs(role).Clear();
			}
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
						PassEndlessFloor(role, endlessFloor);
					re.extraData = EndlessResponse(role, 0);
				}
				if (re == null || !towerFights.TryGetValue(role.rolebase.roleid, out towerFloor))
					return reply;
				towerFights.Remove(role.rolebase.roleid);
				if (p.status == 0)
					TowerFloorWon(role, towerFloor);
				re.extraData = new GTowerDungeonResponse { floor = towerFloor, towerRemainData = p.extraData as GTowerRemain ?? new GTowerRemain() };
			}
			return re;
		}

		/// <summary>
		/// Marks the floor won, with the first buff of its towermains row to choose.
		/// </summary>
		private void TowerFloorWon(GRoleData role, int floor)
		{
			if (TowerFloors(role).Any(f => f.floor == floor))
				return;
			XElement row = ConfigTable("towermains").Elements().FirstOrDefault(r => (int)r.Element("id") == floor);
			XElement buff = row?.Element("dropTowerBuffers")?.Elements().FirstOrDefault();
			TowerFloors(role).Add(new GTowerFloor { floor = floor, finished = true, buffid = buff == null ? 0 : (int)buff });
		}

		/// <summary>
		/// A tower or endless challenge DungeonWipe (called from OnDungeonWipe, Server.Daily.cs). The tower's (its sweep) is
		/// answered as its floor won. The endless challenge's skip (a floor id) passes that floor; its sweep (floor 0) passes,
		/// from the role's floor on, each floor it has passed before, one run a floor (none passed: the runs asked for, empty), and gives the floor it reached as
		/// challengingFloorId (what the client's sweep reads as its floor).
		/// </summary>
		private DungeonWipe_Re TowerModeWipe(GRoleData role, DungeonWipe p, DungeonWipe_Re re)
		{
			var tower = p.extraData as GTowerDungeonRequest;
			var endless = p.extraData as GEndlessChallengeDungeonRequest;
			lock (mutex)
			{
				if (tower != null)
				{
					TowerFloorWon(role, tower.floor);
					re.extraData = new GTowerDungeonResponse { floor = tower.floor, towerRemainData = new GTowerRemain() };
				}
				if (endless == null)
					return re;
				if (endless.floorId != 0)
				{
					PassEndlessFloor(role, endless.floorId);
					re.extraData = EndlessResponse(role, 0);
					return re;
				}
				var swept = new List<int>();
				while (Kept(endlessPassed, role).Contains(EndlessFloor(role)))
				{
					swept.Add(EndlessFloor(role));
					PassEndlessFloor(role, swept.Last());
				}
				if (swept.Count > 0)
				{
					re.costs = swept.Select(f => new GCostOrBonusResult()).ToList();
					re.bonuses = swept.Select(f => new List<GCostOrBonusResult>()).ToList();
				}
				re.extraData = EndlessResponse(role, EndlessFloor(role));
			}
			return re;
		}
	}
}
