using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Net;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The daily-play modes through their managers, as the daily screens call them, with the shipped rows of gamedata/.
	/// </summary>
	[Collection("jobs")]
	public class DailyTests
	{
		// The entered dungeon's fight, from its loading to the DungeonOver the won stage sends, which is answered won.
		static TaskDungeonOver FightToTheOver(CALTAVIA.Game.Game game, int dungeon)
		{
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate); // as the start banner does
			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToList(); // of another test's fight
			for (int i = 0; i < 1800 && !Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).Any(); i++) JobTests.Frame(game);
			Assert.NotEmpty(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier));
			return JobTests.Answer<TaskDungeonOver>(new DungeonOver_Re { dungeonId = dungeon, status = 0, star = 7 });
		}

		/// <summary>
		/// A daily dungeon (DAILY_A … DAILY_E share the path): the detail screen's enter (DungeonMan.CommitDungeonEnter
		/// with the ConfDailyDungeon) sends its daily dungeon, the fight core's auto fight wins the stage and DungeonOver
		/// carries it too; the won fight counts one of the day's plays and gives the dungeon its stars, which the wipe asks
		/// for; the wipe (DailyDungeonCleanoutController, as the screen's cleanout button makes it) shows one run and counts
		/// another play.
		/// </summary>
		[Fact]
		public void DailyDungeon_EnterAndOverCarryTheDailyDungeon_TheWonFightCountsAPlay_AndOnlyThenTheWipeShowsOneRun()
		{
			var game = JobTests.FightGame(JobTests.Shipped("dailyplays", "dailydungeons"));
			Bean<DailyPlayMan>.Instance.OnInit();
			Singleton<DataRun>.Instance.dailyPlay.SetData(new DataDailyPlayRun { playTimesDict = new Dictionary<int, int>() }); // none played today, as DailyPlayMan takes the role's counts at the login
			var daily = Config.Get<ConfDailyDungeon>(101); // DAILY_A's dungeon
			var play = Config.Get<ConfDailyPlay>(daily.daily_play_id);
			string prompt;
			Assert.False(Bean<DungeonMan>.Instance.CheckDungeonCleanoutCondition(daily.dungeon_id, out prompt)); // not cleared: no wipe yet

			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.DailyDungeon, daily.dungeon_id, 0, 0, daily);
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = daily.dungeon_id }, opponent = null, hiree = null });
			Assert.Equal(101, ((GDailyDungeonRequest)enter.request).dailyDungeonId);
			var over = FightToTheOver(game, daily.dungeon_id);
			Assert.Equal(101, ((GDailyDungeonRequest)over.request).dailyDungeonId);
			Assert.Equal(play.play_times - 1, Bean<DailyPlayMan>.Instance.GetRemainPlayTimes(play));

			Assert.True(Bean<DungeonMan>.Instance.CheckDungeonCleanoutCondition(daily.dungeon_id, out prompt)); // three stars now
			var wipe = new DailyDungeonCleanoutController(daily, 1);
			bool shown = false;
			wipe.FetchData(1, () => shown = true);
			JobTests.Answer<TaskDungeonWipe>(new DungeonWipe_Re { costs = { new GCostOrBonusResult() }, bonuses = { new List<GCostOrBonusResult>() } });
			Assert.True(shown);
			wipe.RequestToDisplay(1); // as the result window's refresh does
			Assert.Single(wipe.DataList);
			Assert.True(wipe.IsCleanoutFinished());
			Assert.Equal(play.play_times - 2, Bean<DailyPlayMan>.Instance.GetRemainPlayTimes(play));
		}

		/// <summary>
		/// A task counting the super weapon money spent (the shipped task 9400 made one, taken at the login) counts what
		/// is spent of that money, and nothing of the stock fund spent.
		/// </summary>
		[Fact]
		public void Tasks_ASuperWeaponMoneySpentTask_CountsThatMoneySpent_AndNotTheStockFundSpent()
		{
			string[] shipped = JobTests.Shipped("tasks", "taskconst", "roleconst", "chatconst", "chatchannels");
			int at = shipped[0].IndexOf("<condition_type>", shipped[0].IndexOf("<id>9400</id>"));
			shipped[0] = shipped[0].Substring(0, at) + "<condition_type>OBJECTIVE_CONDITION_LOCAL_CURRENCY_SUPERWEAPON_MONEY</condition_type>" + shipped[0].Substring(shipped[0].IndexOf("</condition_type>", at) + "</condition_type>".Length);
			JobTests.LogIn(new LANRAREL.Common.Octets(), new long[0], role => role.task_info.tasks.Add(new GTask { task_id = 9400 }), shipped);
			typeof(TaskMan).GetMethod("OnConfigLoadOrReload", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(TaskMan.Instance, new object[] { false });
			TaskMan.Instance.BigRefreshUnhandled(null);
			var task = TaskMan.Instance.GetAcceptedTaskItem(9400);

			RoleMan.Instance.AddMoney(MoneyType.STOCK_FUND, -2);
			Assert.Equal(0, task.FinishSituations[0].now_value);
			RoleMan.Instance.AddMoney(MoneyType.SUPER_WEAPON_MONEY, -2);
			Assert.Equal(2, task.FinishSituations[0].now_value);
		}

		/// <summary>
		/// MODULE_NAME_NPC_BATTLE: JumpTool.OpenModule with a dungeon id enters that task dungeon (DungeonEnter of play type
		/// TaskDungeon), whose fight is won and then counts as finished; without an id nothing is entered.
		/// </summary>
		[Fact]
		public void NpcBattle_OpenModuleWithADungeonIdEntersItsTaskDungeon_WhoseWonFightFinishesIt()
		{
			var game = JobTests.FightGame();
			var enters = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonEnter>().Count();
			Assert.True(CALTAVIA.Game.JumpTool.OpenModule(ModuleName.MODULE_NAME_NPC_BATTLE, 0));
			Assert.Equal(enters, Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonEnter>().Count());

			Assert.True(CALTAVIA.Game.JumpTool.OpenModule(ModuleName.MODULE_NAME_NPC_BATTLE, 12));
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = 12 }, opponent = null, hiree = null });
			Assert.Equal(12, enter.dungeonId);
			Assert.Equal(12, Bean<DungeonMan>.Instance.GetDungeonProxy(DungeonPlayType.TaskDungeon).dungeonId); // entered as a task dungeon
			Assert.False(Bean<DungeonMan>.Instance.IsFinished(12));
			FightToTheOver(game, 12);
			Assert.True(Bean<DungeonMan>.Instance.IsFinished(12));
		}
	}
}
