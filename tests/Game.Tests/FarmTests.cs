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
	/// The farm through its manager, as JobTests joins the jobs: a role logs in, the farm's areas are set from the
	/// login sync's answer, a request goes out as its task and the server's answer is handed to that task.
	/// </summary>
	[Collection("jobs")]
	public class FarmTests
	{
		[Fact]
		public void Farm_TheAreaIsUnconqueredTillItsUnlockFightIsWon_ThenACropStartsWithTheChosenHeroAndFarms()
		{
			var game = JobTests.FightGame(JobTests.Shipped("farmareas", "farmconst"));
			var farm = Bean<FarmMan>.Instance;
			farm.FarmData.SetData(new List<GFarmingHistoryStatus>()); // the login sync's answer for a role that farms nothing
			Assert.Equal(DataFarmRun.FarmState.FS_UNCONQUER, farm.GetFarmAreaData(1).State);

			// the attack prepare window's start enters the area's dungeon so; the fight runs to its result
			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToArray();
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.FarmUnlock, 5000, 0, 0, 1);
			var request = (GFarmDungeonRequest)typeof(TaskDungeonEnter).GetField("request", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonEnter>().Last());
			Assert.Equal(1, request.farmAreaId);
			JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = 5000 }, opponent = null, hiree = null });
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
			Func<TaskDungeonOver[]> overs = () => Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).ToArray();
			for (int i = 0; i < 1800 && overs().Length == 0; i++) JobTests.Frame(game);
			Assert.Single(overs());
			JobTests.Answer<TaskDungeonOver>(new DungeonOver_Re { dungeonId = 5000, status = 0, star = 7 });
			Assert.True(farm.lastResult); // the town then shows the unlock window for this area
			Assert.Equal(1, farm.lastUnlockAreaId);
			farm.ResetAllLocalState(); // as the farm screen does on each refresh
			Assert.Equal(DataFarmRun.FarmState.FS_READY, farm.GetFarmAreaData(1).State);

			farm.CommitStartFarming(1, 101, 3600);
			long now = Bean<TimeMan>.Instance.Now;
			JobTests.Answer<TaskStartFarming>(new FarmStart_Re { isSuccess = true, farmingHistoryStatus = new GFarmingHistoryStatus { farmAreaId = 1, heroId = 101, farmingStartedTime = now, farmingDuration = 3600 } });
			Assert.Equal(DataFarmRun.FarmState.FS_FARMING, farm.GetFarmAreaData(1).State);
			Assert.True(farm.IsHeroFarming(101));
		}

		[Fact]
		public void Farm_AFriendsDueWormIsKilled_TheVisitNoLongerAsksForHelp_AndTheAnswerReachesTheArea()
		{
			JobTests.LogIn(JobTests.Shipped("farmareas", "farmconst"));
			var farm = Bean<FarmMan>.Instance;
			var ann = new PlayerId(6, 1);
			long now = Bean<TimeMan>.Instance.Now;
			// the friend's farm as FarmFriendStatus_Re gives it: area 1 farming, its worm due
			farm.FarmData.OnRecvFarmFriendDetailFarmInfo(ann, "Ann", new List<int> { 1 }, new List<GFarmingFriendHistoryStatus> {
				new GFarmingFriendHistoryStatus { farmAreaId = 1, heroId = 101, farmingStartedTime = now, farmingDuration = 3600, wormProductTimes = { now } } }, null);
			Assert.True(farm.IsFriendNeedHelp(ann, 1));

			int helpedArea = 0;
			farm.CommitHelpFriendWorm(ann, 1, (area, award) => helpedArea = area);
			farm.ClearFriendAreaWormCachedData(ann, 1); // as the area's tap does once the request is out
			Assert.False(farm.IsFriendNeedHelp(ann, 1));
			JobTests.Answer<TaskFarmHelpFriend>(new FarmWormKill_Re());
			Assert.Equal(1, helpedArea);
		}
	}
}
