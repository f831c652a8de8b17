using System.Linq;
using CALTAVIA;
using CALTAVIA.Net;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The trial part of the daily play (bounty missions …) through its managers, as its screens call them, with the
	/// shipped rows of gamedata/; the fights run through DungeonMan.CommitDungeonEnter and the fight core as JobTests' fight.
	/// </summary>
	[Collection("jobs")]
	public class TrialTests
	{
		// DungeonMan's chapter lists as a config reload leaves them (ReadConfig swaps the tables without the reload's event)
		static void ChaptersReloaded()
		{
			typeof(DungeonMan).GetMethod("OnConfigLoadOrReload", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Bean<DungeonMan>.Instance, new object[] { false });
		}

		// The entered dungeon's fight, from its loading to the DungeonOver the won stage sends, which gets the reply.
		static TaskDungeonOver FightToTheOver(CALTAVIA.Game.Game game, DungeonOver_Re reply)
		{
			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToList(); // of another test's fight
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate); // as the start banner does
			for (int i = 0; i < 1800 && !Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).Any(); i++) JobTests.Frame(game);
			var over = Assert.Single(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier));
			over.Process(reply);
			Bean<TaskLayer>.Instance.Update(1); // NetworkMan.Update's tick, which drops the finished tasks
			Bean<CALTAVIA.Fight.UnityFightMan>.Instance.EndFight(); // as the battle's unload ends it (the fight record's switch is free again)
			return over;
		}

		/// <summary>
		/// MODULE_NAME_BOUNTYMISSION: the screen's refresh (BountyMissionRefresh) takes the answer's missions, the go
		/// button's DoGoTo enters the mission's dungeon with the mission's slot, the won fight's DungeonOver carries it
		/// too, and its answer marks the mission passed, counts a play and adds the mission's stars.
		/// </summary>
		[Fact]
		public void BountyMission_TheRefreshedMissionIsFoughtInItsDungeon_WhoseWonOverPassesItAndCountsAPlay()
		{
			var game = ArenaTests.Ready("roleconst", "bountymissions", "bountymissionconst");
			var bounty = (TrialBountyMissionModule)Bean<TrialMan>.Instance.BountyMission;
			var trials = Singleton<DataRun>.Instance.trials;
			trials.hasPlayCount = 0;
			bounty.DoRefreshen();
			JobTests.Answer<TaskBountyMissionRefresh>(new BountyMissionRefresh_Re { bounty_missions = { new GBountyMission { id = 4201, idx = 1 } }, free_refresh_bounty_mission_count = 1 });
			Assert.Equal(4201, Assert.Single(bounty.BountyMissionDataArray).bountyMissionId);
			Assert.False(bounty.CanRefreshFree()); // roleconst gives one free refresh
			int plays = bounty.CanPlayedCount, stars = trials.totalBountyMissionStarCount;

			var mission = Config.Get<ConfBountyMissionMainData>(4201);
			bounty.DoGoTo(1, mission.dungeon_id);
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = mission.dungeon_id }, opponent = null, hiree = null });
			Assert.Equal(1, ((GBountyMissionDungeonRequest)enter.request).missionIdx);
			var over = FightToTheOver(game, new DungeonOver_Re { dungeonId = mission.dungeon_id, status = 0, star = 7,
				extraData = new GBountyMissionDungeonResponse { bountyMissionCount = 1, bountyMissions = { new GBountyMission { id = 4201, idx = 1, status = 1 } } } });
			Assert.Equal(1, ((GBountyMissionDungeonRequest)over.request).missionIdx);

			Assert.True(bounty.BountyMissionDataArray[0].hasPassed);
			Assert.Equal(plays - 1, bounty.CanPlayedCount);
			Assert.Equal(stars + mission.startLevel, trials.totalBountyMissionStarCount);
		}

		/// <summary>
		/// The bounty mission's sweep: VIP 0's BOUNTY_MISSION_CLEANOUT (the shipped vips) opens it, so the mission's button
		/// sweeps (BountyMissionCleanoutController, one run with the mission's slot), and the wipe's answer passes the
		/// mission and counts a play, as its won fight's.
		/// </summary>
		[Fact]
		public void BountyMission_VIP0sSweepIsOpen_AndTheWipesAnswerPassesTheMissionAndCountsAPlay()
		{
			ArenaTests.Ready("roleconst", "bountymissions", "bountymissionconst", "vips");
			var bounty = (TrialBountyMissionModule)Bean<TrialMan>.Instance.BountyMission;
			Singleton<DataRun>.Instance.trials.hasPlayCount = 0;
			Singleton<DataRun>.Instance.trials.SetMissionItem(new[] { new GBountyMission { id = 4201, idx = 1 } }.ToList().ToTrialBountyMissionItemArray());
			int plays = bounty.CanPlayedCount;
			var mission = Config.Get<ConfBountyMissionMainData>(4201);
			Assert.Equal(TrialBountyMissionModule.CleanoutContionReason.CanCleanout, bounty.CheckCleanoutContitions(mission.cleanout_conditions));

			new BountyMissionCleanoutController(1, mission.dungeon_id, 1).Request();
			var wipe = JobTests.Answer<TaskDungeonWipe>(new DungeonWipe_Re { costs = { new GCostOrBonusResult() }, bonuses = { new() },
				extraData = new GBountyMissionDungeonResponse { bountyMissionCount = 1, bountyMissions = { new GBountyMission { id = 4201, idx = 1, status = 1 } } } });
			Assert.Equal(1, ((GBountyMissionDungeonRequest)((TaskDungeonWipe.Result)wipe.GetResult()).request).missionIdx);
			Assert.True(bounty.BountyMissionDataArray[0].hasPassed);
			Assert.Equal(plays - 1, bounty.CanPlayedCount);
		}

		/// <summary>
		/// The hard chapter's day: dungeon 4203's count_limit used up asks the reset (DungeonTool.CheckDungeonNeedReset,
		/// one left: VIP 0's DUNGEON_EXTRA_RESET_COUNT, dungeonconst's one cost), whose BuySomething answer gives the plays back.
		/// </summary>
		[Fact]
		public void HardChapter_TheDaysPlaysUsedUpAskTheReset_WhoseAnswerGivesThemBack()
		{
			ArenaTests.Ready("dungeonconst", "vips");
			var dungeons = Bean<DungeonMan>.Instance;
			var conf = Config.Get<ConfDungeon>(4203);
			dungeons.RefreshStatus(4203, conf.count_limit, 7); // the day's plays won
			Assert.Equal(conf.count_limit, dungeons.GetTotayChallengeCount(4203));
			Assert.Equal(1, dungeons.GetLeftResetCount(4203)); // CheckDungeonNeedReset then opens the reset dialog

			dungeons.CommitResetDungeon(4203);
			var buy = JobTests.Answer<TaskBuySomething>(new BuySomething_Re { what = 1, dungeonhistory = new GDungeonHistory { dungeonid = 4203, star_status = 7, count = 3, today_count = 0, today_cash_count = 1 } });
			Assert.Equal(4203, buy.dungeonId);
			Assert.False(CALTAVIA.Game.DungeonTool.CheckDungeonNeedReset(conf));
			Assert.Equal(0, dungeons.GetLeftResetCount(4203));
		}

		/// <summary>
		/// MODULE_HARD_DUNGEON and MODULE_NIGHTMARE_DUNGEON (the dungeon list's chapter tabs share the path): each kind is
		/// open with its module and first chapter, the list opens its last opened chapter, and that chapter's dungeon is
		/// entered as a Standard dungeon, whose won fight finishes it.
		/// </summary>
		[Fact]
		public void HardAndNightmareChapters_AreOpenWithTheirModules_AndTheHardChaptersDungeonIsFoughtToItsFinish()
		{
			var game = ArenaTests.Ready("dungeonchapters", "accesscontrols");
			ChaptersReloaded();
			try
			{
			var dungeons = Bean<DungeonMan>.Instance;
			Assert.True(dungeons.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_HARD));
			Assert.True(dungeons.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE));
			Assert.Equal(4202, dungeons.GetLastOpenedChapterId(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE));
			int chapter = dungeons.GetLastOpenedChapterId(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
			int dungeon = dungeons.GetNewestDungeonId(chapter);
			Assert.Equal(4203, dungeon);
			Assert.True(dungeons.IsHardDungeon(dungeon));

			dungeons.CommitDungeonEnter(DungeonPlayType.Standard, dungeon);
			JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = dungeon }, opponent = null, hiree = null });
			Assert.False(dungeons.IsFinished(dungeon));
			FightToTheOver(game, new DungeonOver_Re { dungeonId = dungeon, status = 0, star = 7 });
			Assert.True(dungeons.IsFinished(dungeon));
			}
			finally { ChaptersReloaded(); } // the other tests' tables have no chapters of these kinds
		}

		/// <summary>
		/// MODULE_NAME_ENEMY_INVASION: the role login's sync asks for the invaders (InvadersGet, an emergence time of
		/// invasionconst has passed; called as the login calls it, the manager's sync kept off the other tests' logins), the list's invader button (EnemyInvasionTool.FightInvader) enters the invasion
		/// dungeon against the invader, and the won fight takes the invader off the list.
		/// </summary>
		[Fact]
		public void EnemyInvasion_TheLoginsInvaderIsFoughtInTheInvasionDungeon_WhoseWinTakesItOff()
		{
			var game = ArenaTests.Ready("accesscontrols", "invasionconst", "invasions", "bagconst");
			var invasion = Bean<EnemyInvasionMan>.Instance;
			Assert.NotNull(typeof(EnemyInvasionMan).GetMethod("TryCommitGetInvaders", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(invasion, null));
			JobTests.Answer<TaskInvadersGet>(new InvadersGet_Re { invaders = { new GInvader { opponent_id = 0, invasion_id = 4201, career = 1 } } });
			Assert.True(invasion.HasInvasions);
			Assert.Equal(4201, invasion.GetInvaderId(0));

			CALTAVIA.Game.EnemyInvasionTool.FightInvader(0);
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = Config.invasionconst.dungeon_id }, opponent = null, hiree = null });
			Assert.Equal(4205, enter.dungeonId);
			Assert.IsType<GInvasionDungeonRequest>(enter.request);
			FightToTheOver(game, new DungeonOver_Re { dungeonId = 4205, status = 0, star = 7 });
			Assert.False(invasion.HasInvasions);
		}

		// The hero trial as the role login leaves it (with the shipped rows read by the caller's Ready)
		static HeroTrialMan HeroTrialLoggedIn()
		{
			Config.BeforeBinaryExport(); // the dungeon-to-level map that ConfigGen builds into the binary config
			var trial = Bean<HeroTrialMan>.Instance;
			typeof(HeroTrialMan).GetField("data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(trial, Singleton<DataRun>.Instance.heroTrialData); // as OnInit takes it (OnInit's login handler is kept off the other tests' logins)
			trial.OnConfigLoad();
			var login = (NetRoleData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(NetRoleData)); // the role login's data: only its hero trial part is read
			login.heroTrial = new DataHeroTrialRun();
			typeof(HeroTrialMan).GetMethod("RecvRoleBasicLoginSuccess", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(trial, new object[] { login }); // as the role login calls it
			foreach (int level in trial.GetDungeonIdsByChapterId(1)) Bean<DungeonMan>.Instance.ClearDungeonStatus(level); // as a new round leaves them (another test may have fought one)
			return trial;
		}

		/// <summary>
		/// HeroTrialWipe: the main screen's sweep (btnCleaount, HeroTrialCleanoutController) asks for the chapter's levels
		/// that herotrialconst lets it sweep, less the finished ones; the answer's runs are the result window's rows (titled
		/// by chapter and level) and each swept level counts one of today's challenges, but is not finished by it. Three
		/// use up the current level's challenges; the buy (BuySomething, the cost dialog's yes) asks for that level, and
		/// its answer's purchase leaves one challenge (max_level_challenge_reset_count less today's, plus the purchases).
		/// </summary>
		[Fact]
		public void HeroTrialWipe_SweepsTheChaptersUnfinishedLevels_WhoseRunsAreShownAndCountTodaysChallenges_UntilABuyGivesOneBack()
		{
			ArenaTests.Ready("accesscontrols", "herotrialconst", "herotrialchapters", "herotriallevels");
			var trial = HeroTrialLoggedIn();
			var dungeons = Bean<DungeonMan>.Instance;
			dungeons.RefreshStatus(4206, 1); // the first level won, as its DungeonOver records it
			Assert.True(trial.HasWipeDungeon()); // the screen shows btnCleaount

			var sweep = new HeroTrialCleanoutController();
			bool shown = false;
			sweep.FetchData(0, () => shown = true);
			var wipe = JobTests.Answer<TaskHeroTrialWipe>(new HeroTrialWipe_Re { bonuses = { new(), new(), new(), new() }, critical = { false, false, false, false } });
			Assert.True(shown); // the result window opens
			Assert.Equal(new[] { 4207, 4208, 4209, 4210 }, ((TaskHeroTrialWipe.Result)wipe.GetResult()).dungeonIdList);
			Assert.Equal(4, sweep.TargetCount); // the result window shows a row a run
			Assert.Equal(Locale.L("ui.herotrial.cleanout.title", 1, 2), sweep.CleanoutOrderLocale(0));
			Assert.Equal(1, dungeons.Data.status[4207].todayCount);
			Assert.False(dungeons.IsFinished(4207));

			dungeons.RefreshHeroTrialStatue(4207); dungeons.RefreshHeroTrialStatue(4207); // two sweeps more
			Assert.Equal(0, trial.RefreshRemainingChallengeCount());
			Assert.True(trial.IsLackOfChallengeCount()); // the level panel's start opens the buy
			trial.CommitBuyChallengeCount();
			var buy = JobTests.Answer<TaskBuySomething>(new BuySomething_Re { what = 2, dungeonhistory = new GDungeonHistory { dungeonid = 4207, today_count = 3, today_cash_count = 1 } });
			Assert.Equal(4207, buy.dungeonId);
			Assert.Equal(1, trial.RemainingChallengeCount);
			Assert.False(trial.IsLackOfChallengeCount());
		}

		/// <summary>
		/// HeroTrialChapterAward: once the chapter's five levels are won its chest claims the first-pass award
		/// (TaskHeroTrialChapterAwards, the award dialog's button), and the answer keeps the chapter as awarded.
		/// </summary>
		[Fact]
		public void HeroTrialChapterAward_TheDoneChaptersChestIsClaimed_AndTheChapterIsKeptAsAwarded()
		{
			ArenaTests.Ready("accesscontrols", "herotrialconst", "herotrialchapters", "herotriallevels");
			var trial = HeroTrialLoggedIn();
			Assert.False(trial.IsChapterDone(1));
			foreach (int level in trial.GetDungeonIdsByChapterId(1)) Bean<DungeonMan>.Instance.RefreshStatus(level, 1); // each won
			Assert.True(trial.IsChapterDone(1));
			Assert.False(trial.HasChapterAwarded(1));
			trial.CommintGetChapterFirstPassAwards(1);
			var award = JobTests.Answer<TaskHeroTrialChapterAwards>(new HeroTrialChapterAward_Re());
			Assert.Equal(1, award.chapterid);
			Assert.True(trial.HasChapterAwarded(1));
		}

		/// <summary>
		/// HeroTrialRound: TimeMan's across-day check (as its Update runs it for the online user) sees the server's clock
		/// pass 10 s after midnight, asks TimeIsFlying, and on an answer of the new day runs the hero trial's action, which
		/// asks the round; on herotrialconst's beginDayOfWeek (7, a Sunday) the answer starts the round: the finished
		/// level is cleared.
		/// </summary>
		[Fact]
		public void HeroTrialRound_IsAskedAtTheDayChangeThatTimeIsFlyingConfirms_AndOnTheRoundsWeekdayClearsTheFinishedLevels()
		{
			ArenaTests.Ready("accesscontrols", "herotrialconst", "herotrialchapters", "herotriallevels");
			var trial = HeroTrialLoggedIn();
			Bean<DungeonMan>.Instance.RefreshStatus(4206, 1); // the first level won
			var time = Bean<TimeMan>.Instance;
			var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			long offset = (long)typeof(TimeMan).GetField("server_time_offset", flags).GetValue(time), zone = (long)typeof(TimeMan).GetField("server_timezone_offset", flags).GetValue(time);
			var check = typeof(TimeMan).GetMethod("UpdateAcrossDayRefreshAction", flags);
			long sunday = new System.DateTimeOffset(2026, 12, 20, 0, 0, 5, System.TimeSpan.Zero).ToUnixTimeSeconds();
			try
			{
				time.SetTimeCalibrate(sunday - (long)time.LocalMachineTimeDoubleFloatingPoint(), 0); // the clock 5 s after midnight, as KeepAlive sets it
				check.Invoke(time, new object[] { time.Now, 1f });
				time.SetTimeCalibrate(sunday + 10 - (long)time.LocalMachineTimeDoubleFloatingPoint(), 0);
				check.Invoke(time, new object[] { time.Now, 1f }); // past the first 10 s: the day changed
				check.Invoke(time, new object[] { time.Now, 1f });
				JobTests.Answer<TaskTimeIsFlying>(new TimeIsFlying { t = time.Now });
				check.Invoke(time, new object[] { time.Now, 1f });
				JobTests.Answer<TaskHeroTrialGetRound>(new HeroTrialRound_Re { round = 1 });
				Assert.True(trial.IsCrossingDay);
				Assert.False(Bean<DungeonMan>.Instance.IsFinished(4206));
			}
			finally { time.SetTimeCalibrate(offset, zone); }
		}

		/// <summary>
		/// HeroTrialAssistPartner: the main screen's show asks it for a faction member (CommitAssistPartner); the answer's
		/// partner is kept and the screen's handler is told, and the next ask, answered without one, leaves none.
		/// </summary>
		[Fact]
		public void HeroTrialAssistPartner_TheAnswersPartnerIsKept_AndAnAskAnsweredWithoutOneLeavesNone()
		{
			ArenaTests.Ready("accesscontrols", "herotrialconst", "herotrialchapters", "herotriallevels");
			var trial = HeroTrialLoggedIn();
			int told = 0;
			FFAction screen = () => told++;
			trial.ActPartnerRevSucceed += screen;
			try
			{
				trial.CommitAssistPartner();
				JobTests.Answer<TaskHeroTrialAssistPartner>(new HeroTrialAssistPartner_Re { role_uuid = 7, level_id = 4202 });
				Assert.True(trial.HasPartner());
				Assert.Equal(7, trial.PartnerAssistData.uuid);
				Assert.Equal(4202, trial.PartnerAssistData.levelId);

				trial.CommitAssistPartner();
				JobTests.Answer<TaskHeroTrialAssistPartner>(new HeroTrialAssistPartner_Re());
				Assert.False(trial.HasPartner());
				Assert.Equal(2, told);
			}
			finally { trial.ActPartnerRevSucceed -= screen; }
		}

		/// <summary>
		/// MODULE_NAME_HERO_TRIAL: on herotrialconst's open day (7, a Sunday) with the role login's data the hub's row is open
		/// (on the Monday after it is closed), the round's first chapter holds a level for each of the select-level screen's
		/// five checkpoints, the first one's dungeon is the one its start enters (CommitDungeonEnter of a HeroTrial dungeon),
		/// and the won fight finishes it, which moves the chapter on to its second level.
		/// </summary>
		[Fact]
		public void HeroTrial_TheOpenChaptersFirstLevelIsFoughtInItsDungeon_WhoseWinMovesTheChapterToTheNextLevel()
		{
			var game = ArenaTests.Ready("accesscontrols", "herotrialconst", "herotrialchapters", "herotriallevels");
			var trial = HeroTrialLoggedIn();
			var time = Bean<TimeMan>.Instance;
			var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			long offset = (long)typeof(TimeMan).GetField("server_time_offset", flags).GetValue(time), zone = (long)typeof(TimeMan).GetField("server_timezone_offset", flags).GetValue(time);
			long sunday = new System.DateTimeOffset(2026, 12, 13, 12, 0, 0, System.TimeSpan.Zero).ToUnixTimeSeconds();
			try
			{
				time.SetTimeCalibrate(sunday - (long)time.LocalMachineTimeDoubleFloatingPoint(), 0); // herotrialconst's week day: 7, a Sunday
				Assert.True(trial.IsDailyPlayOpenninig());
				time.SetTimeCalibrate(sunday + 86400 - (long)time.LocalMachineTimeDoubleFloatingPoint(), 0); // the Monday after
				Assert.False(trial.IsDailyPlayOpenninig()); // the hub's row is closed
			}
			finally { time.SetTimeCalibrate(offset, zone); }
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, trial.GetCurrRoundConfChaptersByCount().ConvertAll(c => c.chapter_count)); // the code's five chapters
			trial.CalculateCurrentChapAndLevel();
			for (int level = 0; level < 5; level++)
				Assert.NotNull(trial.GetConfLevelByIndex(1, level)); // the select-level screen builds its five checkpoints from them
			int dungeon = trial.GetCurrentDungeonId();
			Assert.Equal(4206, dungeon);

			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.HeroTrial, dungeon, 0L, 0L, new object[0]);
			JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = dungeon }, opponent = null, hiree = null });
			FightToTheOver(game, new DungeonOver_Re { dungeonId = dungeon, status = 0, star = 7, extraData = new GHeroTrialDungeonOverResponse() });
			trial.CalculateCurrentChapAndLevel(); // as the select-level screen's OnShow does
			Assert.Equal(1, trial.CurrentLevelIndex);
			Assert.Equal(4207, trial.GetCurrentDungeonId());
			Assert.False(trial.IsChapterDone(1));
			Assert.Equal(dungeon, trial.LastPlayedLevelAnimationDungeonId);
		}
	}
}
