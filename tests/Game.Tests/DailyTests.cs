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
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate); // as the start banner does
			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToList(); // of another test's fight
			for (int i = 0; i < 1800 && !Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).Any(); i++) JobTests.Frame(game);

			Assert.NotEmpty(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier));
			var over = JobTests.Answer<TaskDungeonOver>(new DungeonOver_Re { dungeonId = daily.dungeon_id, status = 0, star = 7 });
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
	}
}
