/*
 * Drives the game's player-versus-player modes end to end in one process. A test builds a
 * fight-ready game with Ready, or logs in with JobTests.LogIn, then calls a manager's commit
 * method so a task is queued on TaskLayer. It hands that task a hand-built server answer with
 * JobTests.Answer and checks what the manager then keeps in DataRun or in its own state. Fights
 * advance by stepping JobTests.Frame a bounded number of times until a new TaskDungeonOver appears
 * or damage to monster uuid 9 is queued. Managers are initialised once per process behind static
 * flags, and tasks left by earlier tests are snapshotted and excluded with Except; the "jobs"
 * collection keeps xUnit from running these tests in parallel with the rest of that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Net;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The fight modes against other roles (arena …) through their managers: the mode's request goes out as its
	/// task, the server's answer is handed to it, and its fight runs through DungeonMan.CommitDungeonEnter of
	/// that kind and the fight core to the result, as JobTests' fight does.
	/// </summary>
	[Collection("jobs")]
	public class ArenaTests
	{
		/// <summary>
		/// Static, so it spans every test in the process: the four fight-mode managers get their
		/// OnInit call the first time any test calls Ready, and never again.
		/// </summary>
		static bool modesReady;

		// JobTests' fight set-up with these shipped tables, and the fight modes' beans, started once a process as Game.Init starts them
		internal static CALTAVIA.Game.Game Ready(params string[] tables)
		{
			// The game is built on every call with the caller's tables, while the managers' set-up
			// below happens only on the first call.
			var game = JobTests.FightGame(JobTests.Shipped(tables));
			if (!modesReady)
			{
				// Only the first call gets here; the four managers are initialised in this order.
				Bean<ModuleMan>.Instance.OnInit(); Bean<TrialMan>.Instance.OnInit(); Bean<TreasurePlunderMan>.Instance.OnInit(); Bean<TournamentMan>.Instance.OnInit();
				modesReady = true;
			}
			return game;
		}

		/// <summary>
		/// Returns a new object on each call, so a test may change one copy (as the plunder test
		/// does with roleid and fightpower) without touching the others. The asserts on role id 6,
		/// the name "Bo" and hero uuid 600 depend on the values set here.
		/// </summary>
		static GSimpleRoleInfo Opponent()
		{
			return new GSimpleRoleInfo { roleid = 6, rolename = "Bo", level = 2, career = 1, face_id = 1, hair_id = 1, heros = { new GSimpleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } };
		}

		[Fact]
		public void Arena_TheMatchedOpponentsTroopIsFoughtInTheArenaDungeon_ToTheResult_AndTheRecordLists()
		{
			// The arena's const table, dungeon classes, access controls and the power-suppress
			// table are needed for both the match and the fight.
			var game = Ready("arenaconst", "dungeonclassify", "accesscontrols", "pvpfightpowersuppress");
			var arena = TrialArenaModule.Instance;
			Assert.Null(arena.CommitRequestEnemyDatas()); // the role's level 10 is below the arena's 20
			// Raising the level to 20 meets the arena's threshold, so the next request queues a
			// TaskArenaMatchOpponent.
			Singleton<DataRun>.Instance.role.level = 20;

			arena.CommitRequestEnemyDatas();
			// The answer's rank 2 becomes trials.CurRank (checked below). Its opponents map holds
			// one list under key 0, with a single opponent at rank 1.
			JobTests.Answer<TaskArenaMatchOpponent>(new ArenaMatchOpponent_Re { rank = 2, opponents = { { 0, new List<GSimpleArenaOpponent> { new GSimpleArenaOpponent { rank = 1, info = Opponent() } } } } });
			// Builds CurShowItemList from the matched opponents, which is why the name check
			// follows this call.
			arena.ChangeEnemyData();
			Assert.Equal(new[] { "Bo" }, arena.CurShowItemList.Select(e => e.playerName));
			Assert.Equal(2, Singleton<DataRun>.Instance.trials.CurRank);

			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToArray(); // another test's fight may have left its own
			arena.SetCurEnemyItemIndex(0);
			// With index 0 selected, the start queues a TaskDungeonEnter. Its answer gives dungeon
			// 21 and describes the same opponent as Opponent(), but as a GRoleInfo with a
			// GBattleHero.
			arena.ArenaStartFight();
			var info = Opponent();
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = 21 }, hiree = null,
				opponent = new GRoleInfo { roleid = info.roleid, rolename = info.rolename, level = info.level, career = info.career, face_id = 1, hair_id = 1, heros = { new GBattleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } } });
			Assert.Equal(21, enter.dungeonId);
			// Sixty frames let the game switch into the Battle state and load dungeon 21 before
			// the state checks.
			for (int i = 0; i < 60; i++) JobTests.Frame(game);

			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			Assert.Equal(21, CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID);
			var heroes = new List<Client.Character.Hero>();
			foreach (var h in Client.Character.HeroManager.Instance) heroes.Add(h.Value);
			// One hero for the role and one for the opponent's troop.
			Assert.Equal(2, heroes.Count);
			// the arena's start window counts down to the real start
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
			// Evaluated afresh on each call; tasks that existed before the fight are dropped, so
			// only this fight's TaskDungeonOver counts.
			Func<TaskDungeonOver[]> overs = () => Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).ToArray();
			// Stops as soon as a new TaskDungeonOver exists. After 3600 frames without one,
			// Assert.Single below fails on the empty array.
			for (int i = 0; i < 3600 && overs().Length == 0; i++) JobTests.Frame(game);

			var over = Assert.Single(overs());
			// The status field is not public, so it is read through reflection.
			Assert.Equal((byte)0, typeof(TaskDungeonOver).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(over)); // won
			// Exactly one hero must be at zero HP, and its owner must be role 6.
			Assert.Equal(6, Assert.Single(heroes, h => h.HPIsZero()).GetOwnerPlayerRoleID().roleId); // the opponent's hero
			// Handing over the result with status 0 leads to a fresh match request, answered on
			// the next line. That answer's rank 1 moves CurRank from 2 to 1.
			over.Process(new DungeonOver_Re { dungeonId = 21, status = 0 });
			JobTests.Answer<TaskArenaMatchOpponent>(new ArenaMatchOpponent_Re { rank = 1, opponents = { { 0, new List<GSimpleArenaOpponent> { new GSimpleArenaOpponent { rank = 2, info = Opponent() } } } } });
			Assert.Equal(1, Singleton<DataRun>.Instance.trials.CurRank);

			arena.CommitRequestArenaHistoryRecords();
			// A record with pre_rank 2 and rank 1 shows as rankOffset 1 (2 − 1), with the win flag
			// and the opponent's name carried through.
			JobTests.Answer<TaskArenaBattleRecordList>(new ArenaBattleRecordList_Re { arena_battle_records = { new GBattleRecord { pre_rank = 2, rank = 1, battle_win = true, opponent = Opponent() } } });
			var record = Assert.Single(Singleton<DataRun>.Instance.trials.fightHistoryList);
			Assert.Equal(new object[] { true, 1, "Bo" }, new object[] { record.win, record.rankOffset, record.enemyData.playerName });
		}

		/// <summary>
		/// The server refuses the match request: the refused request is sent again once, and no more.
		/// </summary>
		[Fact]
		public void Arena_TheServersRefusalOfTheMatchRequest_SendsItAgainOnce()
		{
			// Only the arena const and access control tables are loaded; no fight takes place in
			// this test.
			Ready("arenaconst", "accesscontrols");
			Singleton<DataRun>.Instance.role.level = 20;
			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskArenaMatchOpponent>().ToArray(); // another test may have left its own
			TrialArenaModule.Instance.CommitRequestEnemyDatas();
			// The first refusal answers the original request, and the manager queues it again.
			JobTests.Answer<TaskArenaMatchOpponent>(new ErrorInfo { retcode = 1 });
			// Answer picks up the resent task; a second refusal leaves it rejected.
			var refused = JobTests.Answer<TaskArenaMatchOpponent>(new ErrorInfo { retcode = 1 });
			Assert.True(refused.IsRejected);
			// No match task from this test is left unfinished, so the second refusal queued no
			// third send.
			Assert.DoesNotContain(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskArenaMatchOpponent>().Except(earlier), t => !t.IsFinished);
		}

		/// <summary>
		/// One bag change holding a single item. A count of 0 is used further down to empty a
		/// fragment's slot when the treasure is composed.
		/// </summary>
		static GRoleBagItemChange Bag(BagType bag, long uuid, int itemid, int count)
		{
			return new GRoleBagItemChange { type = (int)bag, gItems = { new GItem { uuid = uuid, itemid = itemid, count = count } } };
		}

		/// <summary>
		/// The top arena's history highest rank (a base rank) is titled with the text of its display rank, which the military
		/// rank rows give: base rank 2 shows as display rank 1.
		/// </summary>
		[Fact]
		public void TopArena_TheHistoryHighestRank_IsTitledWithItsDisplayRanksText()
		{
			// The inline table has three rows. Base ranks 1 and 2 both map to display rank 1 with
			// "rank.one", and base rank 3 maps to display rank 2 with "rank.two".
			JobTests.LogIn("<toparenamilitaryranks>" +
				"<toparenamilitaryrank><militrayRank>1</militrayRank><displayMltryRank>1</displayMltryRank><displayMltryRankDesc>rank.one</displayMltryRankDesc></toparenamilitaryrank>" +
				"<toparenamilitaryrank><militrayRank>2</militrayRank><displayMltryRank>1</displayMltryRank><displayMltryRankDesc>rank.one</displayMltryRankDesc></toparenamilitaryrank>" +
				"<toparenamilitaryrank><militrayRank>3</militrayRank><displayMltryRank>2</displayMltryRank><displayMltryRankDesc>rank.two</displayMltryRankDesc></toparenamilitaryrank></toparenamilitaryranks>");
			TopArenaMan.Instance.HistoryHighestMltryRank = 2;
			Assert.Equal("rank.one", TopArenaMan.Instance.HistoryHighestDisplayMltryRankDesc);
			// Base rank 3 checks the second display rank, so the lookup is not simply returning
			// the first row.
			TopArenaMan.Instance.HistoryHighestMltryRank = 3;
			Assert.Equal("rank.two", TopArenaMan.Instance.HistoryHighestDisplayMltryRankDesc);
		}

		[Fact]
		public void Plunder_AMatchedOpponentIsFoughtForTheMissingFragment_WhoseWinGivesIt_AndTheFragmentsComposeTheTreasure()
		{
			// The treasure, fragment and plunder const tables are added to the arena set. The chat
			// const table is loaded with them.
			var game = Ready("arenaconst", "dungeonclassify", "pvpfightpowersuppress", "treasureplunderconst", "itemtreasures", "itemtreasurefragments", "chatconst");
			Bean<ItemMan>.Instance.SynGCostOrBonusResultData(new GCostOrBonusResult { bags = { Bag(BagType.MAIN_PACK, 501, 501, 1) } }); // treasure 500's first fragment
			var treasure = Config.Get<ConfItemTreasure>(500);
			Assert.False(Bean<TreasurePlunderMan>.Instance.HasCanbeComposedTreasure()); // as the plunder screen asks
			Assert.Equal(new[] { 502 }, Bean<TreasurePlunderMan>.Instance.GetPlunderFragemtIds(treasure)); // the one missing

			var fragment = Config.Get<ConfItemTreasureFragment>(502);
			// Queues a TaskPlunderMatchOpponent for fragment 502, answered on the next line with
			// one robot built by Opponent().
			Bean<TreasurePlunderMan>.Instance.RequestPlunderOpponents(fragment, null);
			JobTests.Answer<TaskPlunderMatchOpponent>(new PlunderMatchOpponent_Re { robots = { Opponent() } });
			DataPlunderOpponentItem opponent;
			// The returned list is disposed when the using block ends, so the chosen item is
			// copied out inside it.
			using (var opponents = Bean<TreasurePlunderMan>.Instance.GetPlunderOpponents(fragment))
				opponent = opponents[0];
			Assert.Equal("Bo", opponent.info.playerName);

			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToArray();
			// Enters the plunder dungeon from the treasure plunder const table against the
			// opponent's guid. The extra argument 502 names the fragment being fought for.
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.TreasurePlunder, Config.treasureplunderconst.dungeon_id, opponent.info.playerGuid, 0, new object[] { 502 });
			// The request field is read through reflection from the newest TaskDungeonEnter. It is
			// cast to the plunder request so that its treasure and opponent ids can be checked.
			var request = (GPlunderDungeonRequest)typeof(TaskDungeonEnter).GetField("request", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonEnter>().Last());
			// The fragment id 502 passed in the extra arguments ends up as treasureId, and the
			// opponent's role id 6 as opponentId.
			Assert.Equal(new long[] { 502, 6 }, new[] { request.treasureId, request.opponentId });
			JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = 22 }, hiree = null,
				opponent = new GRoleInfo { roleid = 6, rolename = "Bo", level = 2, career = 1, face_id = 1, hair_id = 1, heros = { new GBattleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } } });
			// Sixty frames let the game load dungeon 22 before its id is checked.
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(22, CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID);
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
			Func<TaskDungeonOver[]> overs = () => Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).ToArray();
			for (int i = 0; i < 3600 && overs().Length == 0; i++) JobTests.Frame(game);

			var over = Assert.Single(overs());
			Assert.Equal((byte)0, typeof(TaskDungeonOver).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(over)); // won
			// The result's bonus adds fragment 502 to the main bag. Together with 501, this is
			// what makes treasure 500 composable on the next line.
			over.Process(new DungeonOver_Re { dungeonId = 22, status = 0, bonuses = { new GCostOrBonusResult { bags = { Bag(BagType.MAIN_PACK, 502, 502, 1) } } } });
			Assert.True(Bean<TreasurePlunderMan>.Instance.HasCanbeComposedTreasure());

			// Queues a TaskTreasureCompose for 500. Its answer sets both fragments to count 0 and
			// adds the treasure under uuid 503, so the counts read 0, 0 and 1.
			Bean<TreasurePlunderMan>.Instance.CommitComposeTreasure(500);
			JobTests.Answer<TaskTreasureCompose>(new TreasureCompose_Re { result = { bags = { Bag(BagType.MAIN_PACK, 501, 501, 0), Bag(BagType.MAIN_PACK, 502, 502, 0), Bag(BagType.MAIN_PACK, 503, 500, 1) } } }); // (the test role has the main bag only)
			Assert.Equal(new[] { 0, 0, 1 }, new[] { 501, 502, 500 }.Select(ItemMan.Instance.GetItemCountByID));
		}

		/// <summary>
		/// The opponent list with a role among the opponents (treasureplunderconst's cleanout fields): a role weaker than
		/// the role is swept, a stronger one fought; a robot is swept with VIP 0's TREASURE_PLUNDER_CLEANOUT_XN.
		/// </summary>
		[Fact]
		public void Plunder_ARoleOpponentWeakerThanTheRoleIsSwept_AStrongerOneFought_AndRobotsSweptWithVIP0()
		{
			// No fight runs in this test, so only the tables behind matching, probabilities and
			// VIP cleanout are loaded.
			Ready("treasureplunderconst", "plunderprobabilities", "itemtreasures", "itemtreasurefragments", "vips");
			var plunder = Bean<TreasurePlunderMan>.Instance;
			var fragment = Config.Get<ConfItemTreasureFragment>(502);
			plunder.HasCanbeComposedTreasure(); // as the plunder screen asks (its fragments counted)
			plunder.RequestPlunderOpponents(fragment, null);
			// The role's fight power is a non-public field, so it is set through reflection. At
			// 210, it equals the strong opponent's power below.
			var power = typeof(FightPowerMan).GetField("fightPower", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			power.SetValue(Bean<FightPowerMan>.Instance, 210L); // the role's (the test's heroes count none)
			// weak leaves fightpower unset, while strong gets roleid 7 and fightpower 210, the
			// same as the role's.
			var weak = Opponent();
			var strong = Opponent();
			strong.roleid = 7;
			strong.fightpower = 210;
			JobTests.Answer<TaskPlunderMatchOpponent>(new PlunderMatchOpponent_Re { roles = { new GSimplePlunderOpponent { info = weak, plunders = { { 502, 1 } } },
				new GSimplePlunderOpponent { info = strong, plunders = { { 502, 1 } } } }, robots = { Opponent() } });
			using (var opponents = plunder.GetPlunderOpponents(fragment))
				Assert.Equal(new[] { true, false }, opponents.Where(o => o.isRole).OrderBy(o => o.info.fightPower).Select(plunder.IsCleanoutPlayerPermitted));
			Assert.Equal(5000, plunder.GetPlunderProbability(fragment, 0, PlunderType.Role)); // the row's probabilityLabel
			Assert.Equal(Locale.L("ui.treasure.plunder.probability"), plunder.GetProbabilityLocale(5000));
			Assert.True(plunder.IsCleanoutMultiplePermitted());
			// Puts the role's fight power back to 0 so that later tests do not see 210.
			power.SetValue(Bean<FightPowerMan>.Instance, 0L);
			plunder.RecvRoleLogout(); // the opponents dropped, as a logout does (the other plunder test asks afresh)
		}

		[Fact]
		public void Tournament_TheSyncedSeasonsFoundOpponentIsFoughtInTheTournamentDungeon_ToTheResult_AndTheRecordLists_AndTheMissionAndRankAwardsAreTakenOnce()
		{
			// The tournament tables give season, rank and mission rows with id 4300, the id used
			// all through this test.
			var game = Ready("arenaconst", "tournamentconst", "tournamentseasons", "tournamentranks", "tournamentmissions", "dungeonclassify", "pvpfightpowersuppress");
			var tournament = Bean<TournamentMan>.Instance;
			// Queues a TaskTournamentSync. Its answer sets season, dan and highest dan to 4300
			// with five battle chances, which is what opens the season for the checks below.
			tournament.TryCommitSync();
			JobTests.Answer<TaskTournamentSync>(new TournamentSync_Re { seasonId = 4300, dan = 4300, highestDan = 4300, battleChance = 5 });
			Assert.True(tournament.CurrentSeasonIsOpen() && tournament.CanFight()); // the season and the day's window hold now
			Assert.Equal(4300, tournament.GetCurrentRank().id);

			FightRoleInfo found = null;
			// The callback keeps the found opponent so that its name can be checked after the
			// answer.
			tournament.OnOpponentFind = (skipable, opponent) => found = opponent;
			tournament.CommitOpponentFind();
			var info = new GRoleInfo { roleid = 6, rolename = "Bo", level = 2, career = 1, face_id = 1, hair_id = 1, heros = { new GBattleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } };
			JobTests.Answer<TaskTournamentOpponentFind>(new TournamentOpponentFind_Re { opponent = new GTournamentOpponent { info = info, dan = 4300 } });
			Assert.Equal("Bo", found.name);

			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToArray();
			// Queues a TaskDungeonEnter. Its answer gives dungeon 4300 and the same opponent, with
			// the dan in the tournament extra data.
			tournament.CommitEnterFight();
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = 4300 }, hiree = null, opponent = info, extraData = new GTournamentDungeonResponse { dan = 4300 } });
			Assert.Equal(4300, enter.dungeonId);
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(4300, CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID);
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
			Func<TaskDungeonOver[]> overs = () => Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).ToArray();
			for (int i = 0; i < 3600 && overs().Length == 0; i++) JobTests.Frame(game);

			var over = Assert.Single(overs());
			Assert.Equal((byte)0, typeof(TaskDungeonOver).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(over)); // won
			// The extra data repeats dan 4300. The result adds one battle record, checked on the
			// next line.
			over.Process(new DungeonOver_Re { dungeonId = 4300, status = 0, extraData = new GTournamentDungeonResponse { dan = 4300 } });
			Assert.Single(tournament.GetBattleRecords());

			// the won fight counts for the day's mission (one fight); its award, once taken, is kept taken; so is the rank's
			var mission = Assert.Single(tournament.GetMissionList());
			// Open before the award is taken; after the TaskTournamentGetMissionAward answer it
			// reads Empty. The rank award for 4300 goes through the same two states.
			Assert.Equal(AwardStatus.Open, tournament.GetMissionStatus(mission));
			tournament.CommitMissionAward(mission.id);
			JobTests.Answer<TaskTournamentGetMissionAward>(new TournamentTaskAwardGet_Re());
			Assert.Equal(AwardStatus.Empty, tournament.GetMissionStatus(mission));
			Assert.Equal(AwardStatus.Open, tournament.GetRankAwardStatus(4300));
			tournament.CommitRankAward(4300, null);
			JobTests.Answer<TaskTournamentGetDanAward>(new TournamentDanAwardGet_Re());
			Assert.Equal(AwardStatus.Empty, tournament.GetRankAwardStatus(4300));
		}

		/// <summary>
		/// Shared by the three room tests. The first of them to run initialises TitleMan, RoomMan
		/// and TeamDungeonMan, and the others skip that step.
		/// </summary>
		static bool roomsReady;

		[Fact]
		public void TeamRoom_ACreatedRoomIsEntered_AnotherMembersEnterAndLeaveAreShown_AndTheLeaveGoesOut()
		{
			// Uses LogIn rather than Ready, because no fight takes place in this test.
			JobTests.LogIn(JobTests.Shipped("teamdungeons", "teamdungeonconst", "accesscontrols", "chatconst", "arenaconst"));
			if (!roomsReady)
			{
				Bean<TitleMan>.Instance.OnInit(); Bean<RoomMan>.Instance.OnInit(); Bean<TeamDungeonMan>.Instance.OnInit();
				roomsReady = true;
			}
			Singleton<DataRun>.Instance.user.roleid = 5; // the user login announced the role, as UserMan records it
			var rooms = Bean<RoomMan>.Instance;
			var roomData = Singleton<DataRun>.Instance.roomData;
			// the quick enter finds no room, so one is created, which the role then enters
			rooms.CommitDuplicateRoomFastEnter(RoomType.Duplicate, 4300);
			// Room id 0 means no room was found, so the manager queues a TaskDuplicateRoomCreate
			// instead.
			JobTests.Answer<TaskDuplicateRoomFastEnter>(new RoomQuickEnterId_Re { roomId = 0 });
			// GetField with no binding flags finds a public instance field; the create task's
			// extra data carries the dungeon 4300 asked for above.
			var extra = (GRoomExtraTeamDungeonData)typeof(TaskDuplicateRoomCreate).GetField("roomExtraData").GetValue(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDuplicateRoomCreate>().Last());
			Assert.Equal(4300, extra.dungeonId);
			// The created room's id 77 leads to a TaskDuplicateRoomEnter for 77, checked on the
			// next line.
			JobTests.Answer<TaskDuplicateRoomCreate>(new RoomCreate_Re { roomType = (byte)RoomType.Duplicate, roomId = 77, roomExtraData = extra });
			Assert.Equal(77, Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDuplicateRoomEnter>().Last().roomID);
			// The only member is role 5 (matching user.roleid) and is marked as room manager,
			// which is why IsMaster holds.
			JobTests.Answer<TaskDuplicateRoomEnter>(new RoomEnter_Re { roomId = 77, roomType = (byte)RoomType.Duplicate, roomExtraData = extra,
				roomMembers = { new GRoomMemberDetail { roomManager = true, roleInfo = new GRoleInfo { roleid = 5, serverId = 1, heros = { new GBattleHero { uuid = 100, heroid = 100, level = 10, main_partner = true, troops_index = 1 } } } } } });
			Assert.Equal(77, roomData.roomID);
			Assert.True(rooms.IsMaster());
			Assert.Equal(4300, Singleton<DataRun>.Instance.teamDungeon.selectedTeamDungeon.id);

			// the stand-in tells of another member's enter and leave
			var notify = BackgroundSingletonTask<BGTaskCommonRoomNotify>.Instance;
			var bo = new GRoleInfo { roleid = 6, serverId = 1, rolename = "Bo", level = 2, heros = { new GBattleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } };
			// Member 6 enters; the members list names 5 and 6, and an item named "Bo" appears for
			// role 6.
			notify.Process(new RoomNotify { notifyType = (byte)RoomNotifyType.MemberEnter, parameter1 = 6, parameter1ServerId = 1, roleInfo = bo, members = { new GServerRoleId { roleId = 5, serverId = 1 }, new GServerRoleId { roleId = 6, serverId = 1 } } });
			Assert.Equal(new[] { "Bo" }, roomData.items.Where(item => item.playerId.roleId == 6).Select(item => item.name));
			// The leave notice's members list has only role 5 left, and the room's items shrink to
			// that one role.
			notify.Process(new RoomNotify { notifyType = (byte)RoomNotifyType.MemberLeave, parameter1 = 6, parameter1ServerId = 1, roleInfo = bo, members = { new GServerRoleId { roleId = 5, serverId = 1 } } });
			Assert.Equal(new long[] { 5 }, roomData.items.Select(item => item.playerId.roleId));

			// The room id is cleared to 0 when the leave is committed, before the server's answer
			// arrives. The queued task still carries 77.
			rooms.CommitDuplicateRoomLeave();
			Assert.Equal(77, Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDuplicateRoomLeave>().Last().roomId);
			Assert.Equal(0, roomData.roomID);
			Assert.True(JobTests.Answer<TaskDuplicateRoomLeave>(new RoomLeave_Re { roomId = 77 }).IsAccpeted);
		}

		/// <summary>
		/// Shared by the two coop-fight tests; CoopBattleMan's OnInit runs only for whichever of
		/// them runs first.
		/// </summary>
		static bool coopReady;

		[Fact]
		public void TeamFight_TheMastersStartGoesOut_TheToldBattleIsFoughtInTheTeamDungeonOnceStarted_AndItsResultWinsIt()
		{
			// Either room flag may still be unset if this test runs first, so both guards appear
			// here as well.
			var game = Ready("teamdungeons", "teamdungeonconst", "accesscontrols", "chatconst", "dungeonclassify", "coopbattleconst");
			if (!roomsReady)
			{
				Bean<TitleMan>.Instance.OnInit(); Bean<RoomMan>.Instance.OnInit(); Bean<TeamDungeonMan>.Instance.OnInit();
				roomsReady = true;
			}
			if (!coopReady)
			{
				Bean<CoopBattleMan>.Instance.OnInit();
				coopReady = true;
			}
			var rooms = Bean<RoomMan>.Instance;
			// Enters room 78 directly, with no fast enter or create beforehand.
			rooms.CommitDuplicateRoomEnter(78, RoomType.Duplicate);
			JobTests.Answer<TaskDuplicateRoomEnter>(new RoomEnter_Re { roomId = 78, roomType = (byte)RoomType.Duplicate, roomExtraData = new GRoomExtraTeamDungeonData { dungeonId = 4300 },
				roomMembers = { new GRoomMemberDetail { roomManager = true, roleInfo = new GRoleInfo { roleid = 5, serverId = 1, heros = { new GBattleHero { uuid = 100, heroid = 100, level = 10, main_partner = true, troops_index = 1 } } } } } });
			Assert.True(rooms.IsMaster());

			// the master's start, then the battle the server tells each member: both troops (with the server's attributes) and the stage's monster
			rooms.CommitDuplicateRoomStartDungeon();
			var start = JobTests.Answer<TaskDuplicateRoomOperate>(new RoomOperate_Re { operate = (byte)RoomOperateType.StartDungeon });
			Assert.Equal((byte)RoomOperateType.StartDungeon, start.operate);
			// Each member has one main hero. Its attributes are written as a whole number times
			// 10000; HP, for example, is 1000 × 10000 = 10,000,000.
			Func<long, long, GRoleInfo> member = (roleid, uuid) => new GRoleInfo { roleid = roleid, serverId = 1, level = 10, career = 1, face_id = 1, hair_id = 1,
				heros = { new GBattleHero { uuid = uuid, heroid = 100, level = 10, main_partner = true, troops_index = 1, attributes = { { (int)RealAttributeType.REAL_HP, 1000 * 10000 }, { (int)RealAttributeType.REAL_PHYSIC_ATTACK, 100 * 10000 }, { (int)RealAttributeType.REAL_MOVE_SPEED, 5 * 10000 } } } } };
			var battle = BackgroundSingletonTask<BGTaskMultiBattle>.Instance;
			// The battle uses dungeon 4301, not the room's 4300. Its single monster has uuid 9,
			// the target the damage check looks for.
			battle.Process(new MultiBattleDungeonInfoSync { battleId = 1, dungeonid = 4301, dungeonPlayType = (byte)DungeonPlayType.TeamCoopBattle,
				dungeonInfo = new GDungeon { dungeonid = 4301, monsters = { new GBattleMonster { uuid = 9, stageid = 1, spawnid = 1, monsterid = 200 } } }, roleInfos = { member(5, 100), member(6, 600) } });
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			Assert.Equal(4301, CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID);
			Assert.True(CALTAVIA.Fight.StageManager.Instance.IsTeamCoopBattle());
			// A non-public list read through reflection. It collects the protocols the battle task
			// has not sent yet.
			var waiting = (List<LANRAREL.IO.Protocol>)typeof(BGTaskMultiBattle).GetField("_protocolsWaitingToSend", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(battle);
			Assert.Contains(waiting, p => p is MultiBattleDungeonRoleReady && ((MultiBattleDungeonRoleReady)p).roleId == 5); // kept while the link is down

			// the server's start: the host's hero fights the monster, whose damage goes out for the server to count
			battle.Process(new MultiBattleDungeonStart { dungeonid = 4301, roles = { 5, 6 } });
			// True once any queued damage report hits target 9 for more than zero.
			Func<bool> hit = () => waiting.OfType<MultiBattleDungeonRoleDamage>().SelectMany(d => d.damgeDetail).Any(d => d.targetId == 9 && d.damage > 0);
			// Bounded at 3600 frames; the assert after the loop fails if no hit was reported by
			// then.
			for (int i = 0; i < 3600 && !hit(); i++) JobTests.Frame(game);
			Assert.True(hit());

			// the server's result ends the fight won
			battle.Process(new MultiBattleDungeonResult { dungeonId = 4301, result = 0 });
			Assert.True(Singleton<DataRun>.Instance.dungeons.preDungeonWin);
			Assert.Equal(4301, Singleton<DataRun>.Instance.dungeons.preDungeon.id);
			Assert.Equal(DungeonPlayType.TeamCoopBattle, Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType);
			// Ten frames are enough for the game to leave the Battle state after the result.
			for (int i = 0; i < 10; i++) JobTests.Frame(game);
			Assert.NotEqual(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			// Leaving clears roomData's room id, so the next room test does not start inside room
			// 78.
			rooms.CommitDuplicateRoomLeave();
		}

		[Fact]
		public void TaskRoom_TheTasksPathFindCreatesItsRoom_ItsBattleIsTheTasksDungeon_AndTheWonResultKeepsTheFlopAndTheTeammatesAwards()
		{
			var game = Ready("tasks", "teamdungeons", "teamdungeonconst", "accesscontrols", "chatconst", "dungeonclassify", "coopbattleconst");
			if (!roomsReady)
			{
				Bean<TitleMan>.Instance.OnInit(); Bean<RoomMan>.Instance.OnInit(); Bean<TeamDungeonMan>.Instance.OnInit();
				roomsReady = true;
			}
			if (!coopReady)
			{
				Bean<CoopBattleMan>.Instance.OnInit();
				coopReady = true;
			}
			// the shipped task's path-find creates a task room, which is then entered
			Bean<CALTAVIA.Game.UIPathFindingMan>.Instance.TryPathFinding(Config.Get<ConfTask>(9300).path_find, false, 9300);
			var create = JobTests.Answer<TaskDuplicateRoomCreate>(new RoomCreate_Re { roomType = (byte)RoomType.TaskMultiBattle, roomId = 79, roomExtraData = new GRoomExtraTaskMultiBattleData { taskId = 9300 } });
			Assert.Equal((byte)RoomType.TaskMultiBattle, create.roomType);
			Assert.Equal(9300, ((GRoomExtraTaskMultiBattleData)create.roomExtraData).taskId);
			JobTests.Answer<TaskDuplicateRoomEnter>(new RoomEnter_Re { roomId = 79, roomType = (byte)RoomType.TaskMultiBattle, roomExtraData = new GRoomExtraTaskMultiBattleData { taskId = 9300 },
				roomMembers = { new GRoomMemberDetail { roomManager = true, roleInfo = new GRoleInfo { roleid = 5, serverId = 1, heros = { new GBattleHero { uuid = 100, heroid = 100, level = 10, main_partner = true, troops_index = 1 } } } } } });
			Assert.True(Bean<RoomMan>.Instance.IsMaster());
			Assert.Equal(9301, new CALTAVIA.Game.ThreeTeamRoomAdapter(RoomType.TaskMultiBattle).GetDungeonID()); // the task's room dungeon

			// the told battle is the task's dungeon as a coop fight; its won result carries the flop and the teammates' awards
			var battle = BackgroundSingletonTask<BGTaskMultiBattle>.Instance;
			// Only role 5 is in this battle, and its play type is TaskTripleDungeon, not
			// TeamCoopBattle.
			battle.Process(new MultiBattleDungeonInfoSync { battleId = 2, dungeonid = 9301, dungeonPlayType = (byte)DungeonPlayType.TaskTripleDungeon,
				dungeonInfo = new GDungeon { dungeonid = 9301, monsters = { new GBattleMonster { uuid = 9, stageid = 1, spawnid = 1, monsterid = 200 } } },
				roleInfos = { new GRoleInfo { roleid = 5, serverId = 1, level = 10, career = 1, face_id = 1, hair_id = 1, heros = { new GBattleHero { uuid = 100, heroid = 100, level = 10, main_partner = true, troops_index = 1,
					attributes = { { (int)RealAttributeType.REAL_HP, 1000 * 10000 }, { (int)RealAttributeType.REAL_PHYSIC_ATTACK, 100 * 10000 }, { (int)RealAttributeType.REAL_MOVE_SPEED, 5 * 10000 } } } } } } });
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(9301, CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID);
			// The check here is IsCoopBattle, not IsTeamCoopBattle as in the team fight above,
			// because this battle's play type differs.
			Assert.True(CALTAVIA.Fight.StageManager.Instance.IsCoopBattle());
			battle.Process(new MultiBattleDungeonStart { dungeonid = 9301, roles = { 5 } });
			var waiting = (List<LANRAREL.IO.Protocol>)typeof(BGTaskMultiBattle).GetField("_protocolsWaitingToSend", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(battle);
			Func<bool> hit = () => waiting.OfType<MultiBattleDungeonRoleDamage>().SelectMany(d => d.damgeDetail).Any(d => d.targetId == 9 && d.damage > 0);
			for (int i = 0; i < 3600 && !hit(); i++) JobTests.Frame(game);
			Assert.True(hit());
			// The won result carries a flop award of item 300 in the main bag, plus a one-item
			// award of 300 for teammate role 5 on server 1. The two checks below read these back.
			battle.Process(new MultiBattleDungeonResult { dungeonId = 9301, result = 0,
				dungeon_over_award = { new GCostOrBonusResult { hint_type = (int)DungeonFinishAwardType.Flop, bags = { JobTests.MainBag(77, 300, 1) } } },
				teammate_over_award = { new GMultiBattleDungeonTeamMateAward { serverId = 1, roleId = 5, bonusType = (int)EGoodsType.GOODS_ITEM, bonusId = 300, bonusCount = 1 } } });
			var run = Singleton<DataRun>.Instance.dungeons;
			Assert.True(run.preDungeonWin);
			Assert.Equal(DungeonPlayType.TaskTripleDungeon, run.LastDungeonPlayType);
			Assert.Equal(300, Assert.Single(run.preDungeonRewardDic[DungeonFinishAwardType.Flop]).bonus_id);
			Assert.Equal(300, run.teammateRewards[new PlayerId(5, 1)].bonusId);
			for (int i = 0; i < 10; i++) JobTests.Frame(game);
			// Leaving the room clears roomData's room id for any later room test.
			Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
		}
	}
}
