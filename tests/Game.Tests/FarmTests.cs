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
		public void Farm_TheAreaIsUnconqueredTillItsUnlockFightIsWon_ThenAnAssistantIsBought_ACropStartsWithTheChosenHeroAndFarms_AndItsHarvestFreesTheArea()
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

			// the farm start's buy of the level assistant (FarmAssistantBuy): its answer marks the assistant bought on the area
			var assistant = farm.GetFarmAreaData(1).Conf.GetAssistant(1);
			Assert.False(farm.GetFarmAreaData(1).IsSkillBought(assistant));
			farm.CommitBuyFarmAssistant(1, 1);
			JobTests.Answer<TaskFarmAssistantBuy>(new FarmAssistantBuy_Re());
			Assert.True(farm.GetFarmAreaData(1).IsSkillBought(assistant));

			farm.CommitStartFarming(1, 101, 3600);
			long now = Bean<TimeMan>.Instance.Now;
			JobTests.Answer<TaskStartFarming>(new FarmStart_Re { isSuccess = true, farmingHistoryStatus = new GFarmingHistoryStatus { farmAreaId = 1, heroId = 101, farmingStartedTime = now, farmingDuration = 3600 } });
			Assert.Equal(DataFarmRun.FarmState.FS_FARMING, farm.GetFarmAreaData(1).State);
			Assert.True(farm.IsHeroFarming(101));

			// the ripe area's tap harvests it (FarmAwards with the area): the answer's award lands in the bag, the area is free
			int potions = Bean<ItemMan>.Instance.GetItemCountByID(300);
			farm.CommitGetHarvests(new List<int> { 1 });
			JobTests.Answer<TaskGetFarmAwards>(new FarmAwards_Re { successIds = { 1 }, awardInfo = { { 1, new GFarmAward { award = { bags = { JobTests.MainBag(7, 300, potions + 1) } } } } } });
			Assert.Equal(potions + 1, Bean<ItemMan>.Instance.GetItemCountByID(300));
			Assert.Equal(DataFarmRun.FarmState.FS_READY, farm.GetFarmAreaData(1).State);
			Assert.False(farm.IsHeroFarming(101));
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

		[Fact]
		public void FarmScreen_RefreshedBeforeTheAreasDataCame_ShowsTheAreaLockedOnTheMap()
		{
			JobTests.LogIn(JobTests.Shipped("farmareas", "farmconst"));
			Bean<FarmMan>.Instance.FarmData.Clear(); // no FarmStatusSync answer yet
			var screen = ((UnityEngine.GameObject)UnityEngine.Resources.Load("GUIFarmMain")).GetComponent<CALTAVIA.Game.GUIFarmMain>();
			screen.areas = new[] { ((UnityEngine.GameObject)UnityEngine.Resources.Load("GUIFarmArea")).GetComponent<CALTAVIA.Game.GUIFarmArea>() };
			var map = ((UnityEngine.GameObject)UnityEngine.Resources.Load("FarmMap3D")).GetComponent<CALTAVIA.Game.FarmMap3D>();
			map.farmAreas = new[] { new UnityEngine.GameObject("area1") };
			CALTAVIA.Game.FarmMap3D.Instance = map;
			try
			{
				typeof(CALTAVIA.Game.GUIFarmMain).GetMethod("RefreshAllArea", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(screen, null);
				Assert.False(map.farmAreas[0].activeSelf);
			}
			finally
			{
				CALTAVIA.Game.FarmMap3D.Instance = null;
			}
		}

		[Fact]
		public void Cards_AFriendsShelvedCardIsExchangedForOneOfItsGroup_ThenTheFriendsShelfIsAskedAgain()
		{
			JobTests.LogIn(JobTests.Shipped("itemcards", "cardbonuses", "cardschedules", "cardexchangegroups", "cardconst", "chatconst"));
			var cards = Bean<TradeCardMan>.Instance;
			if (cards.CardData == null)
				cards.OnInit(); // as Game.Init initialises it
			Bean<ItemMan>.Instance.SynGCostOrBonusResultData(new GCostOrBonusResult { bags = { JobTests.MainBag(9, 5001, 1) } });
			PlayerId friend = NetDataUtil.ToPlayerId(5, 0);

			// the exchange screen's friend tab asks the friends' shelves; a shelved card's exchange takes a card of its group
			cards.CommitFriendCardShowInfo(new List<PlayerId> { friend }, TradeCardMan.CardExchangeContentType.FRIEND);
			JobTests.Answer<TaskCardShowInfo>(new CardShowInfo_Re { infoList = { new GCardInfo { roleId = 5, serverId = friend.serverId, infoMap = { { 0, 302 } } } } });
			Assert.Equal(302, cards.CardData.GetFriendCardData(friend)[0]);
			using (var candidates = cards.GetCardFriendChangeCandidates(302))
				Assert.Equal(new[] { 5001 }, candidates.ToArray());

			// the select screen's confirm: the cards change hands, the day's exchanges are the server's count
			cards.CommitCardFriendExchange(cards.GetActivedCardScheduleByItemId(5001).id, 9, friend, 0, 302, cards.GetExchangeGroupId(5001, 302), cards.GetActivedCardScheduleByItemId(302).id);
			JobTests.Answer<TaskCardFriendExchange>(new CardFriendExchange_Re { card = { bags = { JobTests.MainBag(9, 5001, 0), JobTests.MainBag(10, 302, 1) } }, card_exchange_count = 1 });
			Assert.Equal(1, Bean<RoleMan>.Instance.CardExchangeCount);
			Assert.Equal(0, Bean<ItemMan>.Instance.GetItemCountByID(5001));
			Assert.Equal(1, Bean<ItemMan>.Instance.GetItemCountByID(302));

			// the friend's shelf is asked again and shows the slot emptied
			JobTests.Answer<TaskCardShowInfo>(new CardShowInfo_Re { infoList = { new GCardInfo { roleId = 5, serverId = friend.serverId } } });
			Assert.Equal(0, cards.CardData.GetFriendCardData(friend)[0]);
		}
	}
}
