using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The faction and the card trade through their managers, as JobTests joins the jobs: a role logs in,
	/// the job's request goes out as its task and the server's answer is handed to that task.
	/// </summary>
	[Collection("jobs")]
	public class FactionTests
	{
		static bool factionReady, gamblingReady, routineReady;

		static GFactionMember Member(long roleid, string name, FactionMemberHierarchy hierarchy)
		{
			return new GFactionMember { roleid = roleid, hierarchy = (int)hierarchy, info = new GSimpleRoleInfo { roleid = roleid, rolename = name, level = 2 } };
		}

		[Fact]
		public void Faction_FoundInTheJoinList_IsJoinedAtOnce_AndTheMemberThenAsksForItsMembers()
		{
			JobTests.LogIn(JobTests.Shipped("factionlevels", "factionfacilities", "factionmemberauthorities"));
			if (!factionReady)
			{
				// as Game.Init initialises them
				Bean<FactionMan>.Instance.OnInit();
				Bean<LocalUserFactionMan>.Instance.OnInit();
				factionReady = true;
			}
			var local = Bean<LocalUserFactionMan>.Instance;
			local.MyFaction = null;
			var listed = new List<DataFaction>();
			FFAction<object, FactionListEventArgs> onList = (s, e) => listed.AddRange(e.Factions);
			Bean<FactionMan>.Instance.JoinListDataUpdate += onList;
			int gained = 0;
			FFAction onGained = () => gained++;
			local.GainedMembership += onGained;
			try
			{
				// the join list's search: all factions, one with automatic approval and room
				Bean<FactionMan>.Instance.CommitSearch(string.Empty, 0);
				JobTests.Answer<TaskFactionFind>(new FactionFind_Re { infos = { new GSimpleFaction { factionid = 9, factionname = "Dragons", alias = 1, level = 1, president_id = 6, president_name = "Ann", member_count = 1, apply_operation_conditions = 1 } } });
				DataFaction dragons = listed.Single();
				Assert.Equal("Ann", dragons.Master.Name);
				Assert.False(dragons.IsFullHouse);
				Assert.False(dragons.RecruitConditions.RequiresManualApproval);

				// the row's join: taken at once, the role is a member and asks for the members
				local.ApplyFor(dragons.Uuid);
				JobTests.Answer<TaskFactionMemberApply>(new FactionMemberApply_Re { info = new GFaction { factionid = 9, factionname = "Dragons", level = 1, president_id = 6, president_name = "Ann", facilities = { 1, 1, 1, 1, 1 } } });
				Assert.Equal(1, gained);
				Assert.Equal(9, local.FactionId);
				JobTests.Answer<TaskFactionMembersGet>(new FactionMembersGet_Re { members = { Member(6, "Ann", FactionMemberHierarchy.Master), Member(5, "Bob", FactionMemberHierarchy.Regular) } });
				Assert.Equal(2, local.MyFaction.Members.Count);
				Assert.True(local.IsRegular);
				Assert.False(local.IsMaster);
			}
			finally
			{
				Bean<FactionMan>.Instance.JoinListDataUpdate -= onList;
				local.GainedMembership -= onGained;
			}
		}

		[Fact]
		public void Donation_TheAnswerSetsTheDaysProgressAndFunds_MarksTheRoleDonated_AndOpensTheRewardItReaches()
		{
			JobTests.LogIn(JobTests.Shipped("factionlevels", "factionfacilities", "factionmemberauthorities", "factiondonations"));
			if (!factionReady)
			{
				// as Game.Init initialises them
				Bean<FactionMan>.Instance.OnInit();
				Bean<LocalUserFactionMan>.Instance.OnInit();
				factionReady = true;
			}
			var local = Bean<LocalUserFactionMan>.Instance;
			local.MyFaction = null;
			local.ApplyFor(9);
			JobTests.Answer<TaskFactionMemberApply>(new FactionMemberApply_Re { info = new GFaction { factionid = 9, factionname = "Dragons", level = 1, president_id = 5, president_name = "Bob", facilities = { 1, 1, 1, 1, 1 } } });
			JobTests.Answer<TaskFactionMembersGet>(new FactionMembersGet_Re { members = { Member(5, "Bob", FactionMemberHierarchy.Master) } });
			Assert.False(local.HasDonatedToday);
			Assert.False(local.IsDonationRewardAvailable(FactionDonationRewardBitmask.First));

			// a plan's donate: the day's progress, donors and funds are the server's; the role has donated today
			local.Donate(FactionDonationLevel.Standard);
			JobTests.Answer<TaskFactionDonate>(new FactionMemberDonate_Re { total_donate_value = 10, total_donator_count = 1, fund = 10 });
			Assert.Equal(10, local.MyFaction.DonationProgressToday);
			Assert.Equal(1, local.MyFaction.DonorCountToday);
			Assert.Equal(10, local.MyFaction.Funds);
			Assert.True(local.HasDonatedToday);
			// factionlevels level 1's first reward needs 10 points of the day
			Assert.Equal(10, local.Rewards.Single().qualification_value);
			Assert.Equal(FactionDonationRewardBitmask.First, local.Rewards.Single().order);
			Assert.True(local.IsDonationRewardAvailable(FactionDonationRewardBitmask.First));
			Assert.Equal(300, local.GetReward(FactionDonationRewardBitmask.First).Single().bonus_id);
		}

		[Fact]
		public void Cards_SystemExchange_TakesTheCardsAndCountsTheSchedulesExchanges()
		{
			JobTests.LogIn(JobTests.Shipped("itemcards", "cardbonuses", "cardschedules"));
			ConfCardSchedule schedule = Config.cardschedules[1];
			var cards = Bean<TradeCardMan>.Instance;
			Assert.Equal(1, cards.GetScheduleSysExchangeCountLeft(schedule));

			cards.CommitCardExchange(schedule.id);
			JobTests.Answer<TaskCardSystemExchange>(new CardSystemExchange_Re { exchangeCount = 1, bonus = { bags = { JobTests.MainBag(8, 302, 0), JobTests.MainBag(7, 300, 6) } } });

			Assert.Equal(0, cards.GetScheduleSysExchangeCountLeft(schedule));
			Assert.Equal(6, Bean<ItemMan>.Instance.GetItemCountByID(300));
		}
	
		[Fact]
		public void Gambling_ASentPacketIsListed_AndOpeningItTurnsToTheServersSector_ThenGivesItsAwardAndMarksItOpened()
		{
			JobTests.LogIn(JobTests.Shipped("factiongamblingawardqualitys", "factiongamblingawardweightings", "factiondiamondgamblingconst"));
			if (!gamblingReady)
			{
				Bean<FactionGamblingMan>.Instance.OnInit(); // as Game.Init initialises it
				gamblingReady = true;
			}
			var gambling = Bean<FactionGamblingMan>.Instance;
			gambling.Data.Clear();
			string free;
			Assert.True(gambling.CanFreeSendPacket(out free));

			// the send screen's send: the packet of the role's quality (VIP 0: quality 1) goes into the list
			gambling.CommitFactionGamblingPacketSend(gambling.GetCurrentAwardQuality());
			long now = Bean<TimeMan>.Instance.Now;
			JobTests.Answer<TaskFactionGamblingPacketSend>(new FactionGamblingPacketSend_Re { today_normal_send_count = 1, packet = new GFactionGamblingPacket { id = 40, roleId = 5, roleName = "Ann", cashRemained = 100, deadTime = now + 86400, qualityId = 1 } });
			Assert.False(gambling.CanFreeSendPacket(out free));
			DataFactionGamblingPacket packet = gambling.Data.GamblingPackets.Single();
			Assert.Equal(FactionGamblingPacketState.CanGet, packet.packetState);

			// the info pane's open: the wheel's sector is the server's; the award lands when the wheel stops
			gambling.CurrentPacket = packet;
			gambling.SendGetPacket();
			JobTests.Answer<TaskFactionGamblingPacketGet>(new FactionGamblingPacketGet_Re { awardType = (int)FactionGamblingAwardType.Bonus, sectorId = 1, quality = 1, cash = 110, cashIncrement = 10, itemAward = { bags = { JobTests.MainBag(7, 300, 6) } }, record = new GFactionGamblingPacketHistory { packetId = 40, time = now * 1000, awardRoleName = "Ann", sectorId = 1, cashRemained = 110 } });
			Assert.Equal(1, gambling.GetCacheResultSector());
			Assert.Equal(5, Bean<ItemMan>.Instance.GetItemCountByID(300));
			gambling.ExcuteGetPacket();
			Assert.True(packet.opened);
			Assert.False(gambling.PacketGeting);
			Assert.Equal(6, Bean<ItemMan>.Instance.GetItemCountByID(300));
		}
	
		[Fact]
		public void Restaurant_TheReadyFeastIsEaten_TheAnswersSpiritIsSet_AndTheRoleHasEatenToday()
		{
			JobTests.LogIn(JobTests.Shipped("factionrestaurantconst", "factionrestauranteffects"));
			var restaurant = Bean<FactionRestaurantMan>.Instance;
			// the full table's push: the feast of the restaurant level's spirit
			restaurant.RefreshFeastState(10);
			Assert.True(Singleton<DataRun>.Instance.factionRestaurant.HasFeast);
			Assert.False(Singleton<DataRun>.Instance.factionRestaurant.HasEatenFeastToday);

			// the reward's eat: the answer's spirit set, the feast gone, the meal stamped today
			restaurant.Eat();
			JobTests.Answer<TaskEat>(new FactionRestaurantEat_Re { reward = { new GCostOrBonusResult { currentValues = { new GCurrentValue { type = (int)EGoodsType.GOODS_SPIRIT, value = 60, time = Bean<TimeMan>.Instance.Now } } } } });
			Assert.Equal(60, Bean<RoleMan>.Instance.GetRole().spirit);
			Assert.False(Singleton<DataRun>.Instance.factionRestaurant.HasFeast);
			Assert.True(Singleton<DataRun>.Instance.factionRestaurant.HasEatenFeastToday);
		}

		[Fact]
		public void RoutineDungeon_OnJoining_TheServersChapterIsSet_AndItsDungeonsListed_AndOnceBeatenItsPointAndFirstClearRewardsAreMarkedTaken()
		{
			JobTests.LogIn(JobTests.Shipped("factionlevels", "factionfacilities", "factionmemberauthorities", "factionroutinedungeonchapters", "factionroutinedungeonconst",
				"factionroutinedungeonrewardcountdistributions"));
			if (!factionReady)
			{
				Bean<FactionMan>.Instance.OnInit();
				Bean<LocalUserFactionMan>.Instance.OnInit();
				factionReady = true;
			}
			if (!routineReady)
			{
				Bean<FactionRoutineDungeonMan>.Instance.OnInit(); // as Game.Init initialises it
				routineReady = true;
			}
			var local = Bean<LocalUserFactionMan>.Instance;
			local.MyFaction = null;
			local.ApplyFor(9);
			JobTests.Answer<TaskFactionMemberApply>(new FactionMemberApply_Re { info = new GFaction { factionid = 9, factionname = "Dragons", level = 1, president_id = 6, president_name = "Ann", facilities = { 1, 1, 1, 1, 1 } } });

			// the member's routine dungeon asks its chapter, dungeons and rewards; the chapter is set once all three are in
			JobTests.Answer<TaskFactionRoutineDungeonChaptersGet>(new FactionRoutineChapterGet_Re { max_chapter = 1, current_chapter = 1, today_start_chapter = 1 });
			// the faction has beaten the chapter's one dungeon (10 points, the shipped stage's threshold)
			JobTests.Answer<TaskFactionRoutineDungeonGet>(new FactionRoutineDungeonGet_Re { dungeonhistories = { new GFactionRoutineDungeonHistory { chapter_id = 1, dungeon_id = 1, progress = 0 } } });
			JobTests.Answer<TaskFactionRoutineDungeonRewardsGet>(new FactionRoutineDungeonRewardGet_Re());
			var routine = Bean<FactionRoutineDungeonMan>.Instance;
			Assert.Equal(1, routine.CurrentChapterId);
			Assert.True(routine.IsChapterOpenToday(1));
			using (var dungeons = routine.CurrentChapter.Dungeons)
				Assert.Equal(1, dungeons.Single().DungeonId);
			DataFactionRoutineDungeonChapter chapter = routine.CurrentChapter;
			Assert.True(chapter.Finished);
			Assert.True(chapter.IsPointRewardAvailable(0));
			Assert.False(chapter.HasAcquiredPointReward(0));

			// the stage's first slot taken: the stage is the role's, and the chapter counts one reward taken
			routine.AcquireShareOfPointReward(1, 0, 1);
			JobTests.Answer<TaskAcquireShareOfPointReward>(new FactionRoutineDungeonQualityRewardGet_Re { chest = new GFactionBossCampaignReward { chapter_id = 1, index = 0 } });
			Assert.True(chapter.HasAcquiredPointReward(0));
			Assert.Equal(1, chapter.AcquiredRewardCount);

			// the chapter's first clear reward taken: marked received
			Assert.False(chapter.ReceivedFirstTimeClearBonuses);
			routine.AcquireFirstTimeClearReward(1);
			JobTests.Answer<TaskFactionRoutineDungeonFirstClearRewardGet>(new FactionRoutineDungeonFirstClearRewardGet_Re { chapterid = 1 });
			Assert.True(chapter.ReceivedFirstTimeClearBonuses);
		}

		[Fact]
		public void RoutineDungeon_TheRewardsSyncedOnDemand_AreAskedAgainWhenTheirWindowOpens_OnceTheFactionsVersionPassesFrom9To10()
		{
			JobTests.LogIn(JobTests.Shipped("factionlevels", "factionfacilities", "factionmemberauthorities", "factionroutinedungeonchapters", "factionroutinedungeonconst",
				"factionroutinedungeonrewardcountdistributions"));
			if (!factionReady)
			{
				Bean<FactionMan>.Instance.OnInit();
				Bean<LocalUserFactionMan>.Instance.OnInit();
				factionReady = true;
			}
			if (!routineReady)
			{
				Bean<FactionRoutineDungeonMan>.Instance.OnInit(); // as Game.Init initialises it
				routineReady = true;
			}
			var local = Bean<LocalUserFactionMan>.Instance;
			local.MyFaction = null;
			local.ApplyFor(9);
			JobTests.Answer<TaskFactionMemberApply>(new FactionMemberApply_Re { info = new GFaction { factionid = 9, factionname = "Dragons", level = 1, president_id = 6, president_name = "Ann", facilities = { 1, 1, 1, 1, 1 } } });
			JobTests.Answer<TaskFactionRoutineDungeonChaptersGet>(new FactionRoutineChapterGet_Re { max_chapter = 1, current_chapter = 1, today_start_chapter = 1 });
			JobTests.Answer<TaskFactionRoutineDungeonGet>(new FactionRoutineDungeonGet_Re());
			JobTests.Answer<TaskFactionRoutineDungeonRewardsGet>(new FactionRoutineDungeonRewardGet_Re());

			// the user's versions, as the user login hands them to UserMan (the job logins here have none)
			var user = Singleton<DataRun>.Instance.user;
			var versions = user.version;
			user.version = new DataUserVersion { version = new Dictionary<string, string>() };
			try
			{
				// the role holds the rewards of version 9; the faction pushes version 10, which waits for the rewards window
				var sync = Bean<VersionSyncMan>.Instance;
				Bean<UserMan>.Instance.SetSyncVersion("FactionRoutineDungeonRewards", "9");
				sync.UpdateIfNecessary(new VersionSyncParams { Identifier = "FactionRoutineDungeonRewards", LatestVersion = "10" });
				System.Func<int> asking = () => Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks().OfType<TaskFactionRoutineDungeonRewardsGet>().Count(t => !t.IsFinished);
				Assert.Equal(0, asking());

				// the window opens (GUIFactionRoutineDungeonRewards): the newer rewards are asked for
				sync.SetSyncPolicy("FactionRoutineDungeonRewards", true);
				Assert.Equal(1, asking());
				JobTests.Answer<TaskFactionRoutineDungeonRewardsGet>(new FactionRoutineDungeonRewardGet_Re());
				sync.SetSyncPolicy("FactionRoutineDungeonRewards", false);
			}
			finally
			{
				user.version = versions;
			}
		}
	
		[Fact]
		public void War_TheEnrollScreensApply_MarksTheFactionAppliedForTheSeason()
		{
			JobTests.LogIn(JobTests.Shipped("factionlevels", "factionfacilities", "factionmemberauthorities", "factionwarconst"));
			if (!factionReady)
			{
				Bean<FactionMan>.Instance.OnInit();
				Bean<LocalUserFactionMan>.Instance.OnInit();
				factionReady = true;
			}
			var local = Bean<LocalUserFactionMan>.Instance;
			local.MyFaction = null;
			local.ApplyFor(9);
			JobTests.Answer<TaskFactionMemberApply>(new FactionMemberApply_Re { info = new GFaction { factionid = 9, factionname = "Dragons", level = 1, president_id = 6, president_name = "Ann", facilities = { 1, 1, 1, 1, 1 } } });
			var war = Bean<FactionWarMan>.Instance;
			local.AppliedWarSeasonRound = war.CurFactionWarSeasonRound - 1;
			Assert.False(war.AppliedCurSeason);

			// the enroll screen listens for the reports while shown; its enroll button applies
			FFAction<List<FactionWarMan.WarGroupReportsInfo>> onReports = reports => { };
			war.OnGetReports += onReports;
			try
			{
				war.CommitEnroll();
				JobTests.Answer<TaskFactionBattleApply>(new FactionBattleApply_Re());
				Assert.True(war.AppliedCurSeason);
			}
			finally
			{
				war.OnGetReports -= onReports;
			}
		}

		[Fact]
		public void CrystalTransport_TheWindowsOpen_MarksItWorking_RefreshesTheShips_AndTakesTheLastRedShip()
		{
			JobTests.LogIn(JobTests.Shipped("crystaltransportconst"));
			var crystal = Bean<CrystalTransportMan>.Instance;
			crystal.isWorking = false;
			int refreshed = 0;
			FFAction onRefresh = () => refreshed++;
			crystal.OnCarrierRefresh += onRefresh;
			try
			{
				crystal.CommitCrystalTransportWindowOpen();
				JobTests.Answer<TaskCrystalTransportWindowOpen>(new FactionCrystalTransportWindowOpen_Re { last_special_color_carrier_rolename = "Ann", last_special_color_carrier_departure_time = 5 });
				Assert.True(crystal.isWorking);
				Assert.Equal(1, refreshed);
				Assert.Equal("Ann", crystal.newestRedShipOwner);
			}
			finally
			{
				crystal.OnCarrierRefresh -= onRefresh;
			}
		}

		[Fact]
		public void CrystalTransport_ARolledShipEntersATeamRoom_WhoseSailLeavesTheRoomWithTheShipSailing_AndItsArrivalNamesItsColour()
		{
			JobTests.LogIn(JobTests.Shipped("crystaltransportconst", "rooms"));
			// as Game.Init initialises them (once: another test may have)
			foreach (var (bean, cache) in new (object, string)[] { (Bean<TitleMan>.Instance, "cachedData"), (Bean<RoomMan>.Instance, "runCache"), (Bean<CrystalTransportMan>.Instance, "runCache") })
				if (bean.GetType().GetField(cache, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bean) == null)
					((IBeanType)bean).OnInit();
			Singleton<DataRun>.Instance.user.roleid = 5;
			var run = Singleton<DataRun>.Instance.crystalTransportData;
			var roomData = Singleton<DataRun>.Instance.roomData;
			roomData.ClearRoomData();
			// the roll's result, as the wheel's stop applies it: a white ship at the left
			run.crystalColor = RaffleColorType.White;
			run.crystalTransportPosition = CrystalTransportPosition.LEFT;
			run.selfCarrierID = new PlayerId(0, 0);
			bool? entered = null;
			FFAction<bool> onEnter = ok => entered = ok;
			string arrived = null;
			FFAction<string> onArrive = text => arrived = text;
			Bean<RoomMan>.Instance.OnRoomEnter += onEnter;
			try
			{
				// the setout's team button: a new team room, the role its owner
				Bean<RoomMan>.Instance.CommitCrystalTransportRoomEnter(0, 0);
				var team = new GFactionCrystalTransportTeam { team_id = 40, owner_id = 5, faction_id = 9, faction_name = "Dragons", faction_level = 1, members = { new GFactionCrystalTransportTeamMember { cargo_color = (int)RaffleColorType.White, info = new GSimpleRoleInfo { roleid = 5, rolename = "Ann", level = 2 } } } };
				JobTests.Answer<TaskCrystalTransportRoomEnter>(new FactionCrystalTransportTeamEnter_Re { info = team });
				Assert.True(entered);
				Assert.Equal(RoomType.CrystalTransport, roomData.roomType);
				Assert.Equal(40, roomData.roomID);
				Assert.True(Bean<RoomMan>.Instance.IsMaster());

				// the room's start (the adapter's begin): the team sails, the room is left, the ship is the role's
				Bean<CrystalTransportMan>.Instance.CommitCrystalTransportGo(roomData.roomID);
				JobTests.Answer<TaskCrystalTransportWindowGo>(new FactionCrystalTransportSail_Re { info = new GFactionCrystalTransportCarrier { carrier_id = 40, departure_time = Bean<TimeMan>.Instance.Now, team = team }, faction_transport_sail_count = 1 });
				Assert.Equal(0, roomData.roomID);
				Assert.Equal(40, run.selfCarrierID.roleId);
				Assert.Equal(1, run.crystalTransportSetoutCount);

				// its arrival, told by the server: the line (the shipped zhcn texts) names the colour rolled, white
				LocaleReader.AddLocaleFromFile(System.IO.Path.Combine(JobTests.DataRoot(), "com.lorderex.ff", "locale", "zhcn", "dictionary", "ui.txt"));
				Bean<CrystalTransportMan>.Instance.OnArrive += onArrive;
				BackgroundSingletonTask<BGTaskCrystalTransportFinish>.Instance.Process(new FactionCrystalTransportFinish { info = new GFactionCrystalTransportCarrier { carrier_id = 40, team = team } });
				Assert.StartsWith("你的白色魔晶船已到达", arrived);
			}
			finally
			{
				Bean<RoomMan>.Instance.OnRoomEnter -= onEnter;
				Bean<CrystalTransportMan>.Instance.OnArrive -= onArrive;
			}
		}

		/// <summary>
		/// The war's main panel data (FactionWarMan.CommitMainPanelData, as the main window's show asks): its request goes
		/// out when its task is committed, not when the task is made, and the answer's self info reaches the panel.
		/// </summary>
		[Fact]
		public void War_TheMainPanelsRequestGoesOutWhenItsTaskIsCommitted_AndItsAnswerReachesThePanel()
		{
			JobTests.LogIn(JobTests.Shipped("factionwarconst", "factionwarareas", "factionwarmaps"));
			var war = Bean<FactionWarMan>.Instance;
			var serial = typeof(NetworkTask).GetField("serial", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static); // the serial each request sent takes
			int sent = (int)serial.GetValue(null);
			new TaskFactionBattleGetMainPanelData();
			Assert.Equal(sent, (int)serial.GetValue(null));
			DataFactionWarSelfInfo self = null;
			FFAction<object, FactionWarMainPanelEventArgs> onMain = (s, e) => self = e.selfInfo;
			war.OnUpdateMainPanel += onMain;
			try
			{
				war.CommitMainPanelData();
				Assert.NotEqual(sent, (int)serial.GetValue(null));
				JobTests.Answer<TaskFactionBattleGetMainPanelData>(new FactionBattleGetMainPanelData_Re { dataMap = {
					{ (byte)FactionWarNetDataType.SelfInfo, new GFactionBattleDataNotifySelfInfo { fortLimit = 1, rank = 3 } } } });
				Assert.Equal(3, self.myRank);
			}
			finally
			{
				war.OnUpdateMainPanel -= onMain;
			}
		}

		[Fact]
		public void War_TheAreaAndMapPanels_ShowTheServersScoreRegionAndForts_AndAFullSlotTakesNoOtherFortTillOneIsDropped()
		{
			JobTests.LogIn(JobTests.Shipped("factionwarconst", "factionwarareas", "factionwarmaps"));
			var war = Bean<FactionWarMan>.Instance;
			DataFactionWarSelfInfo self = null;
			int maps = -1, forts = -1;
			List<DataFactionWarResrcPtPosition> held = null;
			FFAction<object, FactionWarAreaPanelEventArgs> onArea = (s, e) => { self = e.selfInfo; maps = e.areaBrief.maps.Count; };
			FFAction<object, FactionWarMapPanelEventArgs> onMap = (s, e) => { forts = e.map.occupiedResrcPt.Count; held = e.selfInfo == null ? null : e.selfInfo.occupiedResrcPts; };
			war.OnUpdateAreaPanel += onArea;
			war.OnUpdateMapPanel += onMap;
			try
			{
				// the area window's show: its panel data, the role's score and the region's maps
				war.CommitAreaPanelData(FactionWarAreaType.Dragon);
				JobTests.Answer<TaskFactionBattleGetRegionPanelData>(new FactionBattleGetRegionPanelData_Re { regionIndex = 1, dataMap = {
					{ (byte)FactionWarNetDataType.SelfInfo, new GFactionBattleDataNotifySelfInfo { fortLimit = 1, rank = 1 } },
					{ (byte)FactionWarNetDataType.RegionBrief, new GFactionBattleDataNotifyRegionBrief { regionIndex = 1, mapBriefInfo = { new GFactionBattleDataOccupyCityInfo { mapIndex = 1 } } } } } });
				Assert.Equal(1, self.resourcePtLimit);
				Assert.Equal(1, self.myRank);
				Assert.Equal(1, maps);

				// a map cube's tap: that map's panel data, its forts
				war.CommitMapPanelData(FactionWarAreaType.Dragon, 1);
				JobTests.Answer<TaskFactionBattleGetMapPanelData>(new FactionBattleGetMapPanelData_Re { regionIndex = 1, mapIndex = 1, dataMap = {
					{ (byte)FactionWarNetDataType.MapInfo, new GFactionBattleDataNotifyMapInfo { regionIndex = 1, mapIndex = 1, fortsInfo = { new GFactionBattleDataFortBriefInfo { fortIndex = 1 } } } } } });
				Assert.Equal(1, war.CurMapIndex);
				Assert.Equal(1, forts);

				// the role holds fort 1, its one slot (initialOpenResrcPt): the map's self info, which its view hands the manager
				war.CommitMapPanelData(FactionWarAreaType.Dragon, 1);
				JobTests.Answer<TaskFactionBattleGetMapPanelData>(new FactionBattleGetMapPanelData_Re { regionIndex = 1, mapIndex = 1, dataMap = {
					{ (byte)FactionWarNetDataType.SelfInfo, new GFactionBattleDataNotifySelfInfo { fortLimit = 1, occupyForts = { new GFactionBattleDataFortPosition { regionIndex = 1, mapIndex = 1, fortIndex = 1 } } } },
					{ (byte)FactionWarNetDataType.MapInfo, new GFactionBattleDataNotifyMapInfo { regionIndex = 1, mapIndex = 1, fortsInfo = { new GFactionBattleDataFortBriefInfo { fortIndex = 1, occupyRoleId = 5 }, new GFactionBattleDataFortBriefInfo { fortIndex = 2 } } } } } });
				war.SetCurOccupiedResrcPts(held);
				// so the empty fort 2 is not taken (its point opens the drop window instead) till fort 1 is dropped
				war.AttackingResrcPtPosition = new DataFactionWarResrcPtPosition((int)FactionWarAreaType.Dragon, 1, 2);
				System.Func<int> takes = () => Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks().OfType<TaskFactionWarOccupyEmptyResrcPt>().Count(t => !t.IsFinished);
				int before = takes();
				Assert.False(war.TryOccupyResrcPt(FactionWarMan.ResrcPtSituation.Empty));
				Assert.Equal(before, takes());
				war.CommitDropResrcPt(FactionWarAreaType.Dragon, 1, 1);
				Assert.True(JobTests.Answer<TaskFactionWarDropResrcPt>(new FactionBattleQuitFort_Re { regionIndex = 1, mapIndex = 1, fortIndex = 1 }).IsAccpeted);
				war.SetCurOccupiedResrcPts(new List<DataFactionWarResrcPtPosition>());
				Assert.True(war.TryOccupyResrcPt(FactionWarMan.ResrcPtSituation.Empty));
				Assert.Equal(before + 1, takes());
			}
			finally
			{
				war.OnUpdateAreaPanel -= onArea;
				war.OnUpdateMapPanel -= onMap;
			}
		}

		[Fact]
		public void War_AFortAnotherFactionsMemberHolds_IsFoughtForInTheWarDungeon_AndTheWonFightCommitsItsOver()
		{
			var game = JobTests.FightGame(JobTests.Shipped("factionwarconst", "factionwarareas", "factionwarmaps", "dungeonclassify", "pvpfightpowersuppress"));
			// TrialMan keeps the fight's two sides in the role's PVP data as its OnInit takes it; its login handlers, which need the arena's tables, stay off
			typeof(TrialMan).GetField("cachedPVPData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Bean<TrialMan>.Instance, Singleton<DataRun>.Instance.pvp);
			var war = Bean<FactionWarMan>.Instance;
			war.UsedBattleCount = 0;
			var bob = new GRoleInfo { roleid = 6, rolename = "Bob", level = 2, career = 1, face_id = 1, hair_id = 1, heros = { new GBattleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } };
			DataFactionWarResrcPtDetail detail = null;
			FFAction<object, FactionResrcDetailPanelEventArgs> onDetail = (s, e) => detail = e.resrcPtDetail;
			war.OnUpdateResrcDetailPanel += onDetail;
			var earlier = Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToArray();
			try
			{
				// the fort's panel (GUIFactionWarResrcPt's show): its holder, of another faction, and the holder's troop
				war.CommitResrcPtDetailPanelData(FactionWarAreaType.Dragon, 1, 1);
				JobTests.Answer<TaskFactionBattleGetFortPanelData>(new FactionBattleGetFortPanelData_Re { regionIndex = 1, mapIndex = 1, fortIndex = 1, dataMap = {
					{ (byte)FactionWarNetDataType.ResrcPtDetail, new GFactionBattleDataNotifyFortDetail { briefInfo = new GFactionBattleDataFortBriefInfo { fortIndex = 1, occupyRoleId = 6, occupyRoleName = "Bob", occupyServerId = 1, occupyFactionId = 9 }, roleInfo = bob } } } });
				Assert.Equal("Bob", detail.occupiedResrcPtBrief.occupyRoleName);
				Assert.Equal(600, Assert.Single(detail.roleInfo.heros).uuid);

				// its beginBattle: the war's dungeon against the holder
				Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.FactionBattle, Config.factionwarconst.PVEBattleId, 0, 0, FactionWarAreaType.Dragon, 1, 1, 1);
				JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = Config.factionwarconst.PVEBattleId }, hiree = null, opponent = bob, extraData = new GFactionBattleDungeonResponse { fortLimit = 1 } });
				Assert.Equal(1, war.UsedBattleCount);
				Assert.Equal(1, war.AttackingResrcPtPosition.resrcPtIndex);
				for (int i = 0; i < 60; i++) JobTests.Frame(game);
				Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
				Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
				System.Func<TaskDungeonOver[]> overs = () => Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).ToArray();
				for (int i = 0; i < 3600 && overs().Length == 0; i++) JobTests.Frame(game);

				// won, the fort is taken through the fight's over (TryOccupyResrcPt), not left as full
				var over = Assert.Single(overs());
				Assert.Equal((byte)0, typeof(TaskDungeonOver).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(over));
				Assert.False(war.TryConquerOccupiedButFull);
			}
			finally
			{
				war.OnUpdateResrcDetailPanel -= onDetail;
			}
		}
	}
}
