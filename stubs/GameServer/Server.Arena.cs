// Stand-in for the game's server, the arena: the roles it keeps stand in an arena list in the order they
// first asked for opponents (a role's rank is its place there); ArenaMatchOpponent gives the other roles of
// the list in groups of arenaconst's enemy_count_pre_group (the data folder's arenaconst.xml), and when no
// other role is kept it makes one from the shipped heroes (main hero 100 at level 1). An arena DungeonEnter
// (GArenaDungeonRequest) gets the opponent's troop and rank (each hero with the attributes of heroattributebases' first
// row, as every fight against a kept role's troop and the team fight's members); its DungeonOver is kept as the role's battle
// record, which ArenaBattleRecordList lists. Plain: no ranks change, no rewards, no costs, no daily limits.
// TopTableList of the arena's table (ranktype 0) lists the arena list in its order, with each fight power (value1: the
// one the role's last fight reported, Server.Fight.cs; the robot's 0).
// The stand-in's console takes typed lines: "level <role name> <level>" sets a kept role's level (its main
// hero's too), which the role has from its next login. The endless challenge, whose sync the client sends once the arena is
// unlocked (EndlessChallengeMan reads the arena's unlock), is answered in Server.Tower.cs.
// Treasure plunder: PlunderMatchOpponent gives the other kept roles holding a wanted fragment and, when asked for robots,
// the role made from the shipped heroes; a plunder DungeonEnter (GPlunderDungeonRequest) gets the opponent's troop, and
// its won DungeonOver gives the role one of the fragment (taken from no one: no probability, no protection time) and
// keeps the plunder as the plundered role's loss record (the time, the fragment, the winner's name), which its
// PlunderLoseRecordsGet lists (the robot's are kept too; no one is told at once: no PlunderTreasureLoseNotify); TreasureCompose takes one of each fragment of the
// treasure (the data folder's itemtreasures.xml) and gives the treasure (one that doesn't stack, pile_limit 1, as a new item
// at strengthen level 1); TreasureQuickCompose does that for each treasure
// asked, as many times as asked. A new role holds one fragment 501.
// Tournament: TournamentSync gives the data folder's first season (tournamentseasons.xml) and first rank
// (tournamentranks.xml) at 0 stars and 0 credit, and tournamentconst's free_challenge_count as the chances left;
// TournamentOpponentFind gives another kept role, or the role made from the shipped heroes, at that rank; a tournament
// DungeonEnter fights that opponent's troop, and its DungeonOver gives the role's rank back unchanged. Plain: no
// matching by rank, no stars or credit, no messages (TournamentMessageGet lists none), no tournament
// ranking (TopTableSelfGet: unranked), the standard time is the reply's time. A mission's (TournamentTaskAwardGet)
// or a rank's award (TournamentDanAwardGet) gives the items of its row's awards (tournamentmissions.xml,
// tournamentranks.xml) once: the claim is kept (the sync lists it, a second one is refused; no day is kept), nothing
// checks the mission's count or the rank reached. The sync gives the
// role's tournament fights and wins counted so far as both the day's and the season's (no day is kept).
// TopTableSelfGet ranks the kept roles in the tables the stand-in keeps: the tower (floors won), the endless challenge
// (floors passed), the level, fight power and captains' tables (RankValue, as TopTableList: Server.Social.cs).
// Team rooms (kept in memory): RoomCreate makes a room of the asked type and extra data (the team dungeon); RoomEnter
// puts the role in it, out of any other (its first member is the master), and tells the other members (RoomNotify MemberEnter, with the
// role's troop); RoomQuickEnterId gives a room of that type and team dungeon which the role is not in (0: none);
// RoomLeave takes the role out and tells the others (MemberLeave; ChangeMaster, the new master too, when the master left),
// and an empty room is dropped. The master's RoomOperate Expel takes the member out, tells it and the others (RoomNotify
// Expel) and is echoed. A member's attack war troop switch (HeroWarTroopsSwitch, Server.HeroTroop.cs) is told to the others
// (RoomNotify ChangeTroop: its troop, each hero's troops_index its place there). A new role has teamdungeonconst's play_times
// as its team dungeon times of the day. Plain: no places limit, no counts kept, no invitations.
// RoomOperate Convene (the room's recruiting line) is echoed (no chat is relayed); ChangeDuplicate sets the room's team
// dungeon, tells the other members (RoomNotify ChangeDuplicate) and is echoed.
// Team fight: a member's RoomOperate StartDungeon is echoed, and each member is told the
// battle (MultiBattleDungeonInfoSync: the team dungeon's dungeon of teamdungeons.xml, kind TeamCoopBattle, every member's
// troop with the attributes of heroattributebases' first row, one monster of each normal monster of the dungeon's first
// stage in stages.xml); once every member has sent MultiBattleDungeonRoleReady, all are told MultiBattleDungeonStart; the
// members' MultiBattleDungeonRoleDamage takes the monsters' HP (TeamMonsterHp each), and when none is left all are told
// MultiBattleDungeonResult won; a member's MultiBattleDungeonRoleStatus is told to all (MultiBattleDungeonRoleStatusNotify),
// and once every member's hero is told at HP 0 all are told MultiBattleDungeonResult lost (result 1).
// A won team dungeon is kept in each member's team_dungeon_has_pass (told by TeamDungeonNewPassNotify the first time);
// TeamDungeonObtainFirstPassReward of a passed team dungeon not yet claimed gives the cash of its row's
// first_pass_drop_items and keeps it in team_dungeon_has_obatin_first_pass_reward.
// A task's room (RoomType TaskMultiBattle, GRoomExtraTaskMultiBattleData) fights the dungeon of its task's room dungeon
// condition (tasks.xml) as kind TaskTripleDungeon; its won result gives each member a flop award (hint Flop: the first
// bonus of teamdungeonflopawards' first unit, into the main bag) and lists every member's as the teammates' awards;
// RoomTeamDungeonFlop is told to every member of the room (RoomTeamDungeonFlopNotify), RoomMemberChangingTroopStatus to the
// other members (RoomNotify ChangeTroopStatus). The console line "task <role> <id>" gives a role an accepted task.
// Plain: no other awards, costs or counts, no relay of the members' skills or damage.
using System;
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
		private readonly List<GRoleData> arena = new List<GRoleData>();
		private readonly Dictionary<long, List<GBattleRecord>> arenaRecords = new Dictionary<long, List<GBattleRecord>>();
		private readonly Dictionary<long, GBattleRecord> arenaFights = new Dictionary<long, GBattleRecord>();
		private readonly Dictionary<long, int> plunderFights = new Dictionary<long, int>();
		private GRoleData robot;
		private readonly Dictionary<long, GRoleData> tournamentOpponents = new Dictionary<long, GRoleData>();
		private readonly Dictionary<long, int[]> tournamentCounts = new Dictionary<long, int[]>();
		/// <summary>
		/// The tournament awards taken, per role and table (tournamentranks, tournamentmissions): their ids.
		/// </summary>
		private readonly Dictionary<(long, string), List<int>> tournamentAwards = new Dictionary<(long, string), List<int>>();
		private readonly Dictionary<long, TeamRoom> teamRooms = new Dictionary<long, TeamRoom>();
		private readonly Dictionary<long, TeamBattle> teamBattleOfRole = new Dictionary<long, TeamBattle>();

		/// <summary>
		/// The HP the client gives a monster without monsterattribute rows (CharacterAttributeMan's default), as the shipped monsters are.
		/// </summary>
		private const long TeamMonsterHp = 100;

		private class TeamBattle
		{
			public int dungeon;
			public int teamDungeon;
			public CALTAVIA.DungeonPlayType playType;
			public List<GRoleData> members;
			public readonly HashSet<GRoleData> ready = new HashSet<GRoleData>();
			public readonly Dictionary<long, long> monsterHp = new Dictionary<long, long>();
			public readonly Dictionary<long, long> heroHp = new Dictionary<long, long>();
		}

		private class TeamRoom
		{
			public long id;
			public byte type;
			public LANRAREL.Common.MarshalData extra;
			public readonly List<GRoleData> members = new List<GRoleData>();
		}

		private int ArenaRank(GRoleData role)
		{
			if (!arena.Contains(role))
				arena.Add(role);
			return arena.IndexOf(role) + 1;
		}

		private Protocol OnArenaMatchOpponent(GRoleData role)
		{
			var re = new ArenaMatchOpponent_Re();
			lock (mutex)
			{
				re.rank = ArenaRank(role);
				foreach (GRoleData other in roleOfUser.Values)
					if (other != role)
						ArenaRank(other);
				if (arena.Count == 1)
					ArenaRank(ShippedHeroesRole());
				string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "arenaconst.xml");
				int perGroup = Math.Max(1, (int?)XDocument.Load(file).Root.Element("enemy_count_pre_group") ?? 1);
				List<GRoleData> others = arena.Where(r => r != role).ToList();
				for (int group = 0; (group + 1) * perGroup <= others.Count; group++)
					re.opponents.Add(group, others.Skip(group * perGroup).Take(perGroup).Select(r => new GSimpleArenaOpponent { info = SimpleInfo(r), rank = ArenaRank(r) }).ToList());
			}
			return re;
		}

		/// <summary>
		/// A role made from the shipped heroes (heroes.xml: main hero 100 of career 1), kept for the arena.
		/// </summary>
		private GRoleData ShippedHeroesRole()
		{
			if (robot != null)
				return robot;
			var role = robot = new GRoleData();
			role.rolebase.roleid = ++nextId;
			role.rolebase.rolename = "Robot";
			role.rolestatus.level = 1;
			role.rolestatus.career = 1;
			role.rolesurface.hair_id = 1;
			role.rolesurface.face_id = 1;
			role.hero = new GHero { uuid = ++nextId, heroid = MainHero, level = 1 };
			role.hero_troops.Add(role.hero.uuid);
			return role;
		}

		/// <summary>
		/// TopTableList.ranktype of the arena's table (TopRankingListMan.ConvertGlobalRankTypeAtServer).
		/// </summary>
		public const byte RankArena = 0;

		/// <summary>
		/// The arena's table: the arena list in its order (value1 the fight power), up to max rows (all for 0), and the
		/// role's own row when it stands in the list.
		/// </summary>
		private Protocol ArenaTable(GRoleData role, TopTableList p)
		{
			var re = new TopTableList_Re();
			lock (mutex)
			{
				for (int i = 0; i < arena.Count; ++i)
				{
					var rank = new GRank { id = arena[i].rolebase.roleid, name = arena[i].rolebase.rolename, level = arena[i].rolestatus.level, rank = i + 1, value1 = arena[i].rolestatus.fightpower };
					if (p.max <= 0 || i < p.max)
						re.rank_list.Add(rank);
					if (arena[i] == role)
						re.my = rank;
				}
			}
			return re;
		}

		private static GSimpleRoleInfo SimpleInfo(GRoleData role)
		{
			var info = new GSimpleRoleInfo { roleid = role.rolebase.roleid, rolename = role.rolebase.rolename, level = role.rolestatus.level, career = role.rolestatus.career, hair_id = role.rolesurface.hair_id, haircolor = role.rolesurface.haircolor_id, face_id = role.rolesurface.face_id, fightpower = role.rolestatus.fightpower };
			foreach (GHero hero in Troop(role))
				info.heros.Add(new GSimpleHero { uuid = hero.uuid, heroid = hero.heroid, level = hero.level, main_partner = hero == role.hero, troops_index = role.hero_troops.IndexOf(hero.uuid) + 1 });
			return info;
		}

		private static IEnumerable<GHero> Troop(GRoleData role)
		{
			return role.hero_troops.Select(uuid => role.hero.uuid == uuid ? role.hero : role.partners.Find(h => h.uuid == uuid)).Where(h => h != null);
		}

		/// <summary>
		/// The troop of a kept role, as a fight's opponent or a team fight's member: each hero with the attributes of HeroAttributes.
		/// </summary>
		private GRoleInfo FightInfo(GRoleData role)
		{
			var info = new GRoleInfo { roleid = role.rolebase.roleid, rolename = role.rolebase.rolename, level = role.rolestatus.level, career = role.rolestatus.career, hair_id = role.rolesurface.hair_id, haircolor = role.rolesurface.haircolor_id, face_id = role.rolesurface.face_id, fightpower = role.rolestatus.fightpower };
			foreach (GHero hero in Troop(role))
				info.heros.Add(new GBattleHero { uuid = hero.uuid, heroid = hero.heroid, level = hero.level, grade = hero.grade, main_partner = hero == role.hero, troops_index = role.hero_troops.IndexOf(hero.uuid) + 1, attributes = HeroAttributes() });
			return info;
		}

		/// <summary>
		/// The DungeonEnter answer of a fight against another role: an arena enter gets the opponent's troop
		/// and rank, and the fight is remembered for its DungeonOver.
		/// </summary>
		private Protocol FightModeEnter(GRoleData role, DungeonEnter p, Protocol reply)
		{
			var re = reply as DungeonEnter_Re;
			var arenaRequest = p.extraData as GArenaDungeonRequest;
			var plunderRequest = p.extraData as GPlunderDungeonRequest;
			if (re != null && plunderRequest != null)
				lock (mutex)
				{
					GRoleData target = plunderRequest.opponentId == ShippedHeroesRole().rolebase.roleid ? robot : roleOfUser.Values.FirstOrDefault(r => r.rolebase.roleid == plunderRequest.opponentId);
					if (target == null)
						return new ErrorInfo { retcode = RetcodeNoRole, msg = "no plunder role " + plunderRequest.opponentId };
					re.opponent = FightInfo(target);
					plunderFights[role.rolebase.roleid] = plunderRequest.treasureId;
					plunderTargets[role.rolebase.roleid] = target.rolebase.roleid;
					return re;
				}
			if (re != null && p.playType == (int)CALTAVIA.DungeonPlayType.Tournament)
				lock (mutex)
				{
					GRoleData found;
					if (!tournamentOpponents.TryGetValue(role.rolebase.roleid, out found))
						return new ErrorInfo { retcode = RetcodeNoRole, msg = "no tournament opponent found" };
					re.opponent = FightInfo(found);
					re.extraData = new GTournamentDungeonResponse { dan = FirstRow("tournamentranks.xml") };
					return re;
				}
			if (re == null || arenaRequest == null)
				return reply;
			lock (mutex)
			{
				GRoleData opponent = arena.Find(r => r.rolebase.roleid == arenaRequest.opponentId);
				if (opponent == null)
					return new ErrorInfo { retcode = RetcodeNoRole, msg = "no arena role " + arenaRequest.opponentId };
				re.opponent = FightInfo(opponent);
				re.extraData = new GArenaDungeonResponse { opponentRank = ArenaRank(opponent) };
				arenaFights[role.rolebase.roleid] = new GBattleRecord { level = opponent.rolestatus.level, pre_rank = ArenaRank(role), rank = ArenaRank(role), battle_start_time = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), opponent = SimpleInfo(opponent) };
			}
			return re;
		}

		/// <summary>
		/// The DungeonOver of a fight that FightModeEnter began: the arena's battle record.
		/// </summary>
		private Protocol FightModeOver(GRoleData role, DungeonOver p, Protocol reply)
		{
			lock (mutex)
			{
				int fragment;
				var re = reply as DungeonOver_Re;
				if (plunderFights.TryGetValue(role.rolebase.roleid, out fragment))
				{
					plunderFights.Remove(role.rolebase.roleid);
					if (re != null && p.status == 0)
					{
						re.bonuses.Add(new GCostOrBonusResult { bags = { GiveItem(role, CALTAVIA.BagType.MAIN_PACK, fragment, 1) } });
						Kept(plunderLoses, plunderTargets[role.rolebase.roleid]).Add(new GPlunderLoseRecord { uuid = ++nextId, battle_end_time = Clock(), itemid = fragment, opponent_name = role.rolebase.rolename });
					}
				}
				if (re != null && tournamentOpponents.Remove(role.rolebase.roleid))
				{
					re.extraData = new GTournamentDungeonResponse { dan = FirstRow("tournamentranks.xml") };
					int[] counts;
					if (!tournamentCounts.TryGetValue(role.rolebase.roleid, out counts))
						tournamentCounts.Add(role.rolebase.roleid, counts = new int[2]);
					counts[0]++;
					if (p.status == 0)
						counts[1]++;
				}
				GBattleRecord record;
				if (arenaFights.TryGetValue(role.rolebase.roleid, out record))
				{
					arenaFights.Remove(role.rolebase.roleid);
					record.battle_end_time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					record.battle_win = p.status == 0;
					if (!arenaRecords.ContainsKey(role.rolebase.roleid))
						arenaRecords.Add(role.rolebase.roleid, new List<GBattleRecord>());
					arenaRecords[role.rolebase.roleid].Add(record);
				}
			}
			return reply;
		}

		private Protocol OnArenaBattleRecordList(GRoleData role)
		{
			var re = new ArenaBattleRecordList_Re();
			lock (mutex)
			{
				List<GBattleRecord> records;
				if (arenaRecords.TryGetValue(role.rolebase.roleid, out records))
					re.arena_battle_records.AddRange(records);
			}
			return re;
		}

		/// <summary>
		/// Adds count (may be negative) of an item to a bag of the role; the bag's change as the client takes it.
		/// </summary>
		private GRoleBagItemChange GiveItem(GRoleData role, CALTAVIA.BagType type, int itemid, int count)
		{
			GRoleBag bag = role.rolebags.Find(b => b.type == (int)type);
			if (bag == null)
				role.rolebags.Add(bag = new GRoleBag { type = (int)type });
			GItem item = bag.gItems.Find(i => i.itemid == itemid);
			if (item == null)
				bag.gItems.Add(item = new GItem { uuid = ++nextId, itemid = itemid });
			item.count += count;
			if (item.count == 0)
				bag.gItems.Remove(item);
			return new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = item.uuid, itemid = itemid, count = item.count } } };
		}

		private static int Count(GRoleData role, int itemid)
		{
			return role.rolebags.SelectMany(b => b.gItems).Where(i => i.itemid == itemid).Sum(i => i.count);
		}

		/// <summary>
		/// Per role: the role its plunder fights (by id), and the plunders won of it, its loss records.
		/// </summary>
		private readonly Dictionary<long, long> plunderTargets = new Dictionary<long, long>();
		private readonly Dictionary<long, List<GPlunderLoseRecord>> plunderLoses = new Dictionary<long, List<GPlunderLoseRecord>>();

		private Protocol OnPlunderLoseRecordsGet(GRoleData role)
		{
			lock (mutex)
				return new PlunderLoseRecordsGet_Re { plunder_lose_record = new List<GPlunderLoseRecord>(Kept(plunderLoses, role.rolebase.roleid)) };
		}

		/// <summary>
		/// A new role's fragment of the plunder's treasure (itemtreasurefragments 501).
		/// </summary>
		private void GivePlunderFragment(GRoleData role)
		{
			GiveItem(role, CALTAVIA.BagType.MAIN_PACK, 501, 1);
		}

		private Protocol OnPlunderMatchOpponent(GRoleData role, PlunderMatchOpponent p)
		{
			var re = new PlunderMatchOpponent_Re();
			lock (mutex)
			{
				foreach (GRoleData other in roleOfUser.Values)
				{
					var plunders = p.treasure_ids.Where(id => Count(other, id) > 0).ToDictionary(id => id, id => Count(other, id));
					if (other != role && plunders.Count > 0)
						re.roles.Add(new GSimplePlunderOpponent { info = SimpleInfo(other), plunders = plunders });
				}
				if (p.receive_robots)
					re.robots.Add(SimpleInfo(ShippedHeroesRole()));
			}
			return re;
		}

		private Protocol OnTreasureCompose(GRoleData role, TreasureCompose p)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "itemtreasures.xml");
			XElement row = File.Exists(file) ? XDocument.Load(file).Root.Elements().FirstOrDefault(r => (int)r.Element("id") == p.treasure_id) : null;
			if (row == null)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no treasure " + p.treasure_id };
			int[] fragments = row.Element("compose_fragments").Elements().Select(e => (int)e).ToArray();
			var re = new TreasureCompose_Re();
			lock (mutex)
			{
				if (fragments.Any(id => Count(role, id) < 1))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "fragments missing for treasure " + p.treasure_id };
				foreach (int id in fragments)
					re.result.bags.Add(GiveItem(role, CALTAVIA.BagType.MAIN_PACK, id, -1));
				if ((int?)row.Element("pile_limit") != 1)
					re.result.bags.Add(GiveItem(role, CALTAVIA.BagType.TREASURE_PACK, p.treasure_id, 1));
				else
				{
					// a treasure that doesn't stack: a new one with its own uuid and data (level 1, as the client counts it)
					var treasure = new GItem { type = (int)CALTAVIA.ItemType.TREASURE, uuid = ++nextId, itemid = p.treasure_id, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } };
					Bag(role, CALTAVIA.BagType.TREASURE_PACK).gItems.Add(treasure);
					re.result.bags.Add(new GRoleBagItemChange { type = (int)CALTAVIA.BagType.TREASURE_PACK, gItems = { treasure } });
				}
			}
			return re;
		}

		/// <summary>
		/// The quick compose: each treasure asked, as many times as asked, composed as TreasureCompose does.
		/// </summary>
		private Protocol OnTreasureQuickCompose(GRoleData role, TreasureQuickCompose p)
		{
			var re = new TreasureQuickCompose_Re();
			foreach (var asked in p.treasure_list)
				for (int i = 0; i < asked.Value; i++)
				{
					Protocol one = OnTreasureCompose(role, new TreasureCompose { treasure_id = asked.Key });
					if (!(one is TreasureCompose_Re))
						return one;
					re.result.bags.AddRange(((TreasureCompose_Re)one).result.bags);
				}
			return re;
		}

		/// <summary>
		/// The id of the first row of a table of the data folder (0 when it has none).
		/// </summary>
		private int FirstRow(string table)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table);
			XElement row = File.Exists(file) ? XDocument.Load(file).Root.Elements().FirstOrDefault() : null;
			return row == null ? 0 : (int)row.Element("id");
		}

		private Protocol OnTournamentSync(GRoleData role)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "tournamentconst.xml");
			int chances = File.Exists(file) ? (int?)XDocument.Load(file).Root.Element("free_challenge_count") ?? 0 : 0;
			int rank = FirstRow("tournamentranks.xml");
			int[] counts;
			List<int> ranks, missions;
			lock (mutex)
			{
				if (!tournamentCounts.TryGetValue(role.rolebase.roleid, out counts))
					counts = new int[2];
				ranks = new List<int>(TournamentAwards(role, "tournamentranks"));
				missions = new List<int>(TournamentAwards(role, "tournamentmissions"));
			}
			return new TournamentSync_Re { seasonId = FirstRow("tournamentseasons.xml"), dan = rank, highestDan = rank, battleChance = chances,
				todayBattleCount = counts[0], seasonBattleCount = counts[0], todayWinCount = counts[1], seasonWinCount = counts[1], danAwardIds = ranks, finishTaskAwardIds = missions };
		}

		private List<int> TournamentAwards(GRoleData role, string table)
		{
			List<int> taken;
			if (!tournamentAwards.TryGetValue((role.rolebase.roleid, table), out taken))
				tournamentAwards[(role.rolebase.roleid, table)] = taken = new List<int>();
			return taken;
		}

		/// <summary>
		/// A tournament mission's or rank's award: the items of its row's awards, once; the id is kept taken (the sync lists it).
		/// </summary>
		private Protocol OnTournamentAward<T>(GRoleData role, string table, int id, T re, Func<T, GCostOrBonusResult> result) where T : Protocol
		{
			lock (mutex)
			{
				if (TournamentAwards(role, table).Contains(id))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "award " + id + " taken" };
				Protocol given = GiveAwards(role, ConfigRow(table, id), re, result);
				if (given == (Protocol)re)
					TournamentAwards(role, table).Add(id);
				return given;
			}
		}

		private Protocol OnTournamentOpponentFind(GRoleData role)
		{
			lock (mutex)
			{
				GRoleData found = roleOfUser.Values.FirstOrDefault(r => r != role) ?? ShippedHeroesRole();
				tournamentOpponents[role.rolebase.roleid] = found;
				return new TournamentOpponentFind_Re { opponent = new GTournamentOpponent { info = FightInfo(found), dan = FirstRow("tournamentranks.xml") } };
			}
		}

		/// <summary>
		/// The items of the row's awards (a tournament mission's or rank's), put in the main bag.
		/// </summary>
		private Protocol GiveAwards<T>(GRoleData role, XElement row, T re, Func<T, GCostOrBonusResult> result, string awards = "awards") where T : Protocol
		{
			if (row == null)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no award row" };
			lock (mutex)
			{
				foreach (XElement bonus in row.Elements(awards).Elements())
					if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
						result(re).bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
			}
			return re;
		}

		/// <summary>
		/// TopTableSelfGet.ranktype of the tower and of the endless challenge (TopRankingListMan.ConvertGlobalRankTypeAtServer).
		/// </summary>
		public const byte RankTower = 1, RankEndlessChallenge = 21;

		/// <summary>
		/// The asked role's place among the roles kept, by what the table ranks as the stand-in keeps it (RankValue, Server.Social.cs,
		/// as its TopTableList); ties by id. Unranked (0) in a table the stand-in keeps none of, or for an id of no kept role.
		/// </summary>
		private Protocol OnTopTableSelfGet(GRoleData role, TopTableSelfGet p)
		{
			lock (mutex)
			{
				Func<GRoleData, long> value = RankValue(p.ranktype);
				var re = new TopTableSelfGet_Re { my = new GRank { id = role.rolebase.roleid, name = role.rolebase.rolename, level = role.rolestatus.level } };
				if (value == null)
					return re;
				List<GRoleData> ranked = roleOfUser.Values.OrderByDescending(value).ThenBy(r => r.rolebase.roleid).ToList();
				int i = ranked.FindIndex(r => r.rolebase.roleid == p.roleid);
				if (i >= 0)
					re.my = new GRank { id = ranked[i].rolebase.roleid, name = ranked[i].rolebase.rolename, level = ranked[i].rolestatus.level, rank = i + 1, value = value(ranked[i]) };
				return re;
			}
		}

		private void GiveTeamDungeonTimes(GRoleData role)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "teamdungeonconst.xml");
			if (File.Exists(file)) // a data folder without the team dungeon's table (a test's) gives none
				role.team_dungeon_total_time = (int?)XDocument.Load(file).Root.Element("play_times") ?? 0;
		}

		private Protocol OnRoomCreate(RoomCreate p)
		{
			lock (mutex)
			{
				var room = new TeamRoom { id = ++nextId, type = p.roomType, extra = p.roomExtraData };
				teamRooms.Add(room.id, room);
				return new RoomCreate_Re { roomType = room.type, roomId = room.id, roomExtraData = room.extra };
			}
		}

		private static int TeamDungeonOf(LANRAREL.Common.MarshalData data)
		{
			var extra = data as LANRAREL.Realm.GRoomExtraTeamDungeonData;
			var quick = data as LANRAREL.Realm.GRoomQuickEnterTeamDungeonData;
			return extra != null ? extra.dungeonId : quick != null ? quick.index : 0;
		}

		private Protocol OnRoomQuickEnterId(GRoleData role, RoomQuickEnterId p)
		{
			lock (mutex)
			{
				TeamRoom room = teamRooms.Values.FirstOrDefault(r => r.type == p.roomType && TeamDungeonOf(r.extra) == TeamDungeonOf(p.quickData) && !r.members.Contains(role));
				return new RoomQuickEnterId_Re { roomId = room != null ? room.id : 0 };
			}
		}

		/// <summary>
		/// A room member's troop, its heroes in the places of its attack war troop when it keeps one (troops_index: the place).
		/// </summary>
		private GRoleInfo RoomMemberInfo(GRoleData role)
		{
			GRoleInfo info = FightInfo(role);
			info.serverId = 1;
			List<int> places;
			if (role.hero_war_troops.TryGetValue((int)CALTAVIA.BattlePositionType.Attack, out places))
				foreach (GBattleHero hero in info.heros)
					hero.troops_index = places.IndexOf(hero.troops_index) + 1;
			return info;
		}

		/// <summary>
		/// Tells the room's members but one (the role the change is about unless another is named) of a change about a role.
		/// </summary>
		private void RoomNotifyOthers(TeamRoom room, CALTAVIA.RoomNotifyType type, GRoleData about, GRoleData except = null)
		{
			var notify = new RoomNotify { notifyType = (byte)type, parameter1 = about.rolebase.roleid, parameter1ServerId = 1, roleInfo = RoomMemberInfo(about) };
			notify.members.AddRange(room.members.Select(r => new GServerRoleId { roleId = r.rolebase.roleid, serverId = 1 }));
			foreach (GRoleData other in room.members)
				if (other != (except ?? about))
					Push(other.rolebase.roleid, notify);
		}

		private Protocol OnRoomEnter(GRoleData role, RoomEnter p)
		{
			lock (mutex)
			{
				TeamRoom room;
				if (!teamRooms.TryGetValue(p.roomId, out room))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no room " + p.roomId };
				foreach (TeamRoom other in teamRooms.Values.Where(r => r != room && r.members.Contains(role)).ToList())
					OnRoomLeave(role, new RoomLeave { roomId = other.id }); // a role is in one room (it left the room of its last login)
				if (!room.members.Contains(role))
					room.members.Add(role);
				RoomNotifyOthers(room, CALTAVIA.RoomNotifyType.MemberEnter, role);
				var re = new RoomEnter_Re { roomId = room.id, roomType = room.type, roomExtraData = room.extra };
				re.roomMembers.AddRange(room.members.Select(r => new GRoomMemberDetail { roomManager = r == room.members[0], roleInfo = RoomMemberInfo(r) }));
				return re;
			}
		}

		private Protocol OnRoomLeave(GRoleData role, RoomLeave p)
		{
			lock (mutex)
			{
				TeamRoom room;
				if (teamRooms.TryGetValue(p.roomId, out room) && room.members.Contains(role))
				{
					bool master = room.members[0] == role;
					room.members.Remove(role);
					if (room.members.Count == 0)
						teamRooms.Remove(room.id);
					RoomNotifyOthers(room, CALTAVIA.RoomNotifyType.MemberLeave, role);
					if (master && room.members.Count > 0)
						RoomNotifyOthers(room, CALTAVIA.RoomNotifyType.ChangeMaster, room.members[0], role); // the new master is told too
				}
				return new RoomLeave_Re { roomId = p.roomId };
			}
		}

		private Protocol OnRoomOperate(GRoleData role, RoomOperate p)
		{
			lock (mutex)
			{
				TeamRoom room = teamRooms.Values.FirstOrDefault(r => r.members.Contains(role));
				if (room != null && p.operate == (byte)CALTAVIA.RoomOperateType.Convene)
					return new RoomOperate_Re { operate = p.operate, parameter1 = p.parameter1, parameter2 = p.parameter2 };
				if (room != null && p.operate == (byte)CALTAVIA.RoomOperateType.ChangeDuplicate)
				{
					room.extra = new GRoomExtraTeamDungeonData { dungeonId = (int)p.parameter1 };
					foreach (GRoleData other in room.members.Where(m => m != role))
						Push(other.rolebase.roleid, new RoomNotify { notifyType = (byte)CALTAVIA.RoomNotifyType.ChangeDuplicate, parameter1 = p.parameter1 });
					return new RoomOperate_Re { operate = p.operate, parameter1 = p.parameter1, parameter2 = p.parameter2 };
				}
				GRoleData expelled = room == null ? null : room.members.Find(m => m.rolebase.roleid == p.parameter1 && m != role);
				if (p.operate == (byte)CALTAVIA.RoomOperateType.Expel && expelled != null && room.members[0] == role)
				{
					RoomNotifyOthers(room, CALTAVIA.RoomNotifyType.Expel, expelled, role); // the expelled member too
					room.members.Remove(expelled);
					return new RoomOperate_Re { operate = p.operate, parameter1 = p.parameter1, parameter2 = p.parameter2 };
				}
				if (room == null || p.operate != (byte)CALTAVIA.RoomOperateType.StartDungeon)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "room operate " + p.operate + " is not served by the server stand-in" };
				string config = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config");
				var battle = new TeamBattle { playType = CALTAVIA.DungeonPlayType.TeamCoopBattle, members = room.members.ToList() };
				var taskRoom = room.extra as GRoomExtraTaskMultiBattleData;
				if (room.type == (byte)CALTAVIA.RoomType.TaskMultiBattle && taskRoom != null)
				{
					// a task's room fights the dungeon of its task's room dungeon condition (ThreeTeamRoomAdapter.GetDungeonID)
					XElement condition = ConfigRow("tasks", taskRoom.taskId).Element("finish_conditions").Elements()
						.First(c => (string)c.Element("condition_type") == "OBJECTIVE_CONDITION_LOCAL_FINISH_ROOM_DUNGEON");
					battle.dungeon = (int)condition.Element("key");
					battle.playType = CALTAVIA.DungeonPlayType.TaskTripleDungeon;
				}
				else
				{
					XElement teamDungeon = XDocument.Load(Path.Combine(config, "teamdungeons.xml")).Root.Elements().First(e => (int)e.Element("id") == TeamDungeonOf(room.extra));
					battle.dungeon = (int)teamDungeon.Element("dungeon_id");
					battle.teamDungeon = (int)teamDungeon.Element("id");
				}
				XElement dungeon = XDocument.Load(Path.Combine(config, "dungeons.xml")).Root.Elements().First(e => (int)e.Element("id") == battle.dungeon);
				int stage = (int)dungeon.Element("stages").Elements().First();
				XElement stageRow = XDocument.Load(Path.Combine(config, "stages.xml")).Root.Elements().First(e => (int)e.Element("id") == stage);
				var sync = new MultiBattleDungeonInfoSync { battleId = ++nextId, dungeonid = battle.dungeon, dungeonPlayType = (byte)battle.playType };
				sync.dungeonInfo.dungeonid = battle.dungeon;
				foreach (XElement monster in stageRow.Elements("normalMonsterDatas").Elements())
				{
					var one = new GBattleMonster { uuid = ++nextId, stageid = stage, spawnid = (int)monster.Element("id"), monsterid = (int)monster.Element("monsterTemplateID") };
					sync.dungeonInfo.monsters.Add(one);
					battle.monsterHp.Add(one.uuid, TeamMonsterHp);
				}
				sync.roleInfos.AddRange(battle.members.Select(RoomMemberInfo));
				foreach (GRoleData member in battle.members)
				{
					teamBattleOfRole[member.rolebase.roleid] = battle;
					Push(member.rolebase.roleid, sync);
				}
				return new RoomOperate_Re { operate = p.operate, parameter1 = p.parameter1, parameter2 = p.parameter2 };
			}
		}

		/// <summary>
		/// The attributes of another role's hero, which the client takes from the server (RemotePlayerDataHero): those of heroattributebases'
		/// first row (X or X_ABS as REAL_X, the fight move speed as REAL_MOVE_SPEED), in the server's fixed point (x 10000).
		/// </summary>
		private Dictionary<int, long> HeroAttributes()
		{
			var attributes = new Dictionary<int, long>();
			XElement row = FirstConfigRow("heroattributebases");
			foreach (XElement attribute in row.Element("attributes").Elements())
			{
				string type = attribute.Element("attribute_type").Value;
				type = type == "MOVE_SPEED_FIGHT_ABS" ? "MOVE_SPEED" : type.EndsWith("_ABS") ? type.Substring(0, type.Length - 4) : type;
				CALTAVIA.RealAttributeType real;
				if (Enum.TryParse("REAL_" + type, out real))
					attributes[(int)real] = (long)((double)attribute.Element("value") * 10000);
			}
			return attributes;
		}

		private Protocol OnTeamBattleReady(GRoleData role)
		{
			lock (mutex)
			{
				TeamBattle battle;
				if (teamBattleOfRole.TryGetValue(role.rolebase.roleid, out battle) && battle.ready.Add(role) && battle.ready.Count == battle.members.Count)
				{
					var start = new MultiBattleDungeonStart { dungeonid = battle.dungeon };
					start.roles.AddRange(battle.members.Select(r => r.rolebase.roleid));
					foreach (GRoleData member in battle.members)
						Push(member.rolebase.roleid, start);
				}
				return null;
			}
		}

		/// <summary>
		/// A member's hero status, told to every member of its battle (the client counts a battle without news as a lost link).
		/// </summary>
		private Protocol OnTeamBattleStatus(GRoleData role, MultiBattleDungeonRoleStatus p)
		{
			lock (mutex)
			{
				TeamBattle battle;
				if (!teamBattleOfRole.TryGetValue(role.rolebase.roleid, out battle))
					return null;
				var notify = new MultiBattleDungeonRoleStatusNotify { serverId = 1, roleId = role.rolebase.roleid };
				notify.status.AddRange(p.status.OfType<MultiBattleDungeonRoleStatusData>());
				foreach (GRoleData member in battle.members)
					Push(member.rolebase.roleid, notify);
				foreach (MultiBattleDungeonRoleStatusData status in notify.status)
					battle.heroHp[status.heroUid] = status.hp;
				if (battle.heroHp.Count == battle.members.Sum(m => Troop(m).Count()) && battle.heroHp.Values.All(hp => hp <= 0))
				{
					// every member's heroes dead: the battle is lost
					battle.monsterHp.Clear();
					foreach (GRoleData member in battle.members)
					{
						teamBattleOfRole.Remove(member.rolebase.roleid);
						Push(member.rolebase.roleid, new MultiBattleDungeonResult { dungeonId = battle.dungeon, result = 1 });
					}
				}
				return null;
			}
		}

		private Protocol OnTeamBattleDamage(GRoleData role, MultiBattleDungeonRoleDamage p)
		{
			lock (mutex)
			{
				TeamBattle battle;
				if (!teamBattleOfRole.TryGetValue(role.rolebase.roleid, out battle) || battle.monsterHp.Count == 0)
					return null;
				foreach (MultiBattleDungeonRoleDamageData damage in p.damgeDetail)
					if (battle.monsterHp.ContainsKey(damage.targetId))
						battle.monsterHp[damage.targetId] -= damage.damage;
				if (battle.monsterHp.Values.All(hp => hp <= 0))
				{
					battle.monsterHp.Clear();
					var result = new MultiBattleDungeonResult { dungeonId = battle.dungeon, result = 0 };
					Dictionary<GRoleData, GCostOrBonusResult> flops = battle.playType == CALTAVIA.DungeonPlayType.TaskTripleDungeon ? TeamFlopAwards(battle, result) : null;
					foreach (GRoleData member in battle.members)
					{
						teamBattleOfRole.Remove(member.rolebase.roleid);
						result.dungeon_over_award.Clear();
						if (flops != null)
							result.dungeon_over_award.Add(flops[member]);
						Push(member.rolebase.roleid, result);
						if (battle.teamDungeon != 0 && !member.team_dungeon_has_pass.Contains(battle.teamDungeon))
						{
							member.team_dungeon_has_pass.Add(battle.teamDungeon);
							Push(member.rolebase.roleid, new TeamDungeonNewPassNotify { team_dungeon_new_pass = battle.teamDungeon });
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// A task room's won battle: each member's flop award (hint Flop), the bonus of the first unit of teamdungeonflopawards'
		/// first row (its randomdropawards row's first bonus, an item, into the main bag), listed for all as the teammates' awards.
		/// </summary>
		private Dictionary<GRoleData, GCostOrBonusResult> TeamFlopAwards(TeamBattle battle, MultiBattleDungeonResult result)
		{
			int award = (int)FirstConfigRow("teamdungeonflopawards").Element("units").Elements().First().Element("award");
			XElement bonus = ConfigRow("randomdropawards", award).Element("awards").Elements().First().Element("bonus");
			int item = (int)bonus.Element("bonus_id"), count = (int)bonus.Element("bonus_count");
			var flops = new Dictionary<GRoleData, GCostOrBonusResult>();
			foreach (GRoleData member in battle.members)
			{
				flops[member] = new GCostOrBonusResult { hint_type = (int)CALTAVIA.DungeonFinishAwardType.Flop, bags = { AddToMainBag(member, item, count) } };
				result.teammate_over_award.Add(new GMultiBattleDungeonTeamMateAward { serverId = 1, roleId = member.rolebase.roleid,
					bonusType = (int)CALTAVIA.EGoodsType.GOODS_ITEM, bonusId = item, bonusCount = count });
			}
			return flops;
		}

		/// <summary>
		/// A room member's flop of a card (its index) is told to every member of its room (RoomTeamDungeonFlopNotify), itself too.
		/// </summary>
		private Protocol OnTeamDungeonFlop(GRoleData role, RoomTeamDungeonFlop p)
		{
			lock (mutex)
			{
				TeamRoom room = teamRooms.Values.FirstOrDefault(r => r.members.Contains(role));
				if (room != null)
					foreach (GRoleData member in room.members)
						Push(member.rolebase.roleid, new RoomTeamDungeonFlopNotify { serverId = 1, floper = role.rolebase.roleid, index = p.index });
				return null;
			}
		}

		/// <summary>
		/// A member opening or closing its troop change is told to the room's other members (RoomNotify ChangeTroopStatus,
		/// parameter2 1 while open).
		/// </summary>
		private Protocol OnRoomTroopStatus(GRoleData role, RoomMemberChangingTroopStatus p)
		{
			lock (mutex)
			{
				TeamRoom room = teamRooms.Values.FirstOrDefault(r => r.members.Contains(role));
				if (room != null)
					foreach (GRoleData other in room.members.Where(m => m != role))
						Push(other.rolebase.roleid, new RoomNotify { notifyType = (byte)CALTAVIA.RoomNotifyType.ChangeTroopStatus, parameter1 = role.rolebase.roleid,
							parameter1ServerId = 1, parameter2 = p.show ? 1 : 0 });
				return null;
			}
		}

		/// <summary>
		/// The first-pass award of a team dungeon the role passed and has not claimed: the cash of its row's first_pass_drop_items.
		/// </summary>
		private Protocol OnTeamDungeonFirstPassReward(GRoleData role, TeamDungeonObtainFirstPassReward p)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "teamdungeons.xml");
			XElement row = XDocument.Load(file).Root.Elements().FirstOrDefault(e => (int)e.Element("id") == p.dungeon_id);
			lock (mutex)
			{
				if (row == null || !role.team_dungeon_has_pass.Contains(p.dungeon_id) || role.team_dungeon_has_obatin_first_pass_reward.Contains(p.dungeon_id))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "team dungeon " + p.dungeon_id + " has no first-pass award to claim" };
				role.team_dungeon_has_obatin_first_pass_reward.Add(p.dungeon_id);
				var re = new TeamDungeonObtainFirstPassReward_Re { dungeon_id = p.dungeon_id };
				foreach (XElement bonus in row.Elements("first_pass_drop_items").Elements().Where(b => (string)b.Element("bonus_type") == "GOODS_CASH"))
				{
					role.rolebase.cash += (int)bonus.Element("bonus_count");
					re.dungeon_first_pass_award.cash += (int)bonus.Element("bonus_count");
				}
				return re;
			}
		}

		/// <summary>
		/// Lines typed on the stand-in's console: "level &lt;role name&gt; &lt;level&gt;", "task &lt;role name&gt; &lt;task id&gt;" (the role has
		/// that task accepted from its next login), "costmail" (Server.Social.cs); "crossserver &lt;faction name&gt;" (Server.War.cs); "announce &lt;id&gt;"
		/// hands every role on line the roll announcement of that roleeventbroadcastmessages row; "routine", "diamondpacket" (Server.FactionRoutine.cs).
		/// </summary>
		public void ReadTypedLines(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null)
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 1 && words[0] == "midnight")
					MoveClockBeforeMidnight();
				if (words.Length == 2 && words[0] == "routine")
					BeatRoutineChapter(words[1]);
				if (words.Length == 2 && words[0] == "diamondpacket")
					GiveDiamondPacket(words[1]);
				int confId;
				if (words.Length == 2 && words[0] == "announce" && int.TryParse(words[1], out confId))
					lock (mutex)
						foreach (long online in onlineRoles.Keys.ToList())
							Push(online, new RollAnnouncementNotify { confId = confId, messageSendTime = Clock() });
				if (words.Length == 2 && words[0] == "crossserver")
					MarkCrossServer(words[1]);
				if (words.Length == 2 && words[0] == "critical")
					lock (mutex)
						foreach (GRoleData critical in roleOfUser.Values.Where(r => r.rolebase.rolename == words[1]))
							Console.WriteLine("role {0}: the next gem compose is critical ({1})", words[1], criticalCompose.Add(critical.rolebase.roleid));
				int taskId;
				if (words.Length == 3 && words[0] == "task" && int.TryParse(words[2], out taskId))
					lock (mutex)
						foreach (GRoleData tasked in roleOfUser.Values.Where(r => r.rolebase.rolename == words[1] && !r.task_info.tasks.Any(t => t.task_id == taskId)))
						{
							tasked.task_info.tasks.Add(new GTask { task_id = taskId, task_status = TaskAccepted, create_time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
							Console.WriteLine("role {0}: task {1} accepted", words[1], taskId);
						}
				int costItem, costCount;
				if (words.Length == 4 && words[0] == "costmail" && int.TryParse(words[2], out costItem) && int.TryParse(words[3], out costCount))
					GiveCostMail(words[1], costItem, costCount);
				int level;
				if (words.Length != 3 || words[0] != "level" || !int.TryParse(words[2], out level))
					continue;
				lock (mutex)
				{
					GRoleData role = roleOfUser.Values.FirstOrDefault(r => r.rolebase.rolename == words[1]);
					if (role == null)
						continue;
					role.rolestatus.level = level;
					role.hero.level = level;
				}
				Console.WriteLine("role {0} at level {1}", words[1], level);
			}
		}
	}
}
