using System.Collections.Generic;
using LANRAREL.Realm;
using CALTAVIA;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The grow advice and pet lottery and the equipment and gem lotteries, through their
	/// managers (as JobTests joins them): a request goes out as the manager's task and the server's
	/// answer lands in the role's bags.
	/// </summary>
	[Collection("jobs")]
	public class EidolonTests
	{
		static bool beansReady;

		// A role logs in (JobTests) with the shipped tables given, after LotteryMan and GrowAdviceMan,
		// which read the role at its login, are initialised (after ItemMan, as Game.Init does).
		static void LogIn(long[] troop, params string[] tables)
		{
			if (!beansReady)
			{
				JobTests.LogIn(tables);
				Bean<LotteryMan>.Instance.OnInit();
				Bean<GrowAdviceMan>.Instance.OnInit();
				beansReady = true;
			}
			JobTests.LogIn(new LANRAREL.Common.Octets(), troop, tables);
		}

		// The three lotteries of GUICommonLottery3D: a new role's first draw is free; the draw's item
		// lands in its bag and reaches the result, and the server's free-draw time makes the next draw
		// the half-price one.
		[Fact]
		public void Lotteries_AFreeDraw_GivesTheItemOfTheServersAnswer_AndTheNextDrawIsHalfPrice()
		{
			LogIn(new long[0], JobTests.Shipped("equipmentlotteryconst", "gemlotteryconst", "petlotteryconst", "itemequipments", "itemgems", "itemaddvalues", "bagconst", "chatconst"));
			var draws = new (LotteryMan.LotteryType type, System.Action<Dictionary<int, long>, GRoleBagItemChange> answer)[]
			{
				(LotteryMan.LotteryType.Equipment, (times, bag) => { JobTests.Answer<TaskEquipmentLottery>(new EquipmentLottery_Re { lottery_results = { new GCostOrBonusResult { bags = { bag } } }, lastFreeLotteryTimeMap = times }); }),
				(LotteryMan.LotteryType.Gem, (times, bag) => { JobTests.Answer<TaskGemLottery>(new GemLottery_Re { lottery_result = { bags = { bag } }, lastFreeLotteryTimeMap = times }); }),
				(LotteryMan.LotteryType.Pet, (times, bag) => { JobTests.Answer<TaskPetLottery>(new PetLottery_Re { lottery_results = { new GCostOrBonusResult { bags = { bag } } }, lastFreeLotteryTimeMap = times }); }),
			};
			var items = new Dictionary<LotteryMan.LotteryType, GRoleBagItemChange>
			{
				[LotteryMan.LotteryType.Equipment] = new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK, gItems = { new GItem { type = (int)ItemType.EQUIPMENT, uuid = 20, itemid = 310, count = 1, data = new GItemDataEquipment() } } },
				[LotteryMan.LotteryType.Gem] = new GRoleBagItemChange { type = (int)BagType.GEM_PACK, gItems = { new GItem { type = (int)ItemType.GEM, uuid = 21, itemid = 600, count = 1, data = new GItemDataGem() } } },
				[LotteryMan.LotteryType.Pet] = JobTests.MainBag(7, 300, 6),
			};
			foreach (var draw in draws)
			{
				SubLotteryController controller = Bean<LotteryMan>.Instance.GetSubController(draw.type);
				Assert.Equal(LotteryMode.X1Free, controller.GetCurrentOnceLotteryMode());
				LotteryRetState result = null;
				FFAction<LotteryRetState> listener = state => result = state;
				Bean<LotteryMan>.Instance.LotteryEvent += listener;

				Assert.True(CommonLotteryToolInstance.Get(controller).TryLotteryOnce(false));
				draw.answer(new Dictionary<int, long> { [1] = Bean<TimeMan>.Instance.Now }, items[draw.type]);
				Bean<LotteryMan>.Instance.LotteryEvent -= listener;

				Assert.True(result.isAccept);
				GItem drawn = items[draw.type].gItems[0];
				Assert.Equal(drawn.itemid, result.items[0].id);
				Assert.Equal(drawn.itemid, Bean<ItemMan>.Instance.GetItemByUuid(drawn.uuid).id);
				Assert.Equal(LotteryMode.X1Half, controller.GetCurrentOnceLotteryMode());
			}
		}

		// The ten-draw (btnTenth): the lottery's ten-draw cost is checked and the draw goes out as the
		// ten-draw mode; the answer's ten draws of one piece each reach the result as a ten-draw, each
		// icon's count that of its own draw.
		[Fact]
		public void Lotteries_ATenDraw_GivesTheTenItemsOfTheServersAnswer_AsATenDraw_EachOfOne()
		{
			LogIn(new long[0], JobTests.Shipped("equipmentlotteryconst", "itemequipments", "itemaddvalues", "bagconst", "chatconst"));
			SubLotteryController controller = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Equipment);
			LotteryRetState result = null;
			FFAction<LotteryRetState> listener = state => result = state;
			Bean<LotteryMan>.Instance.LotteryEvent += listener;

			Assert.True(CommonLotteryToolInstance.Get(controller).TryLotteryTenth(false));
			var ten = new EquipmentLottery_Re();
			for (int i = 0; i < 10; i++)
				ten.lottery_results.Add(new GCostOrBonusResult { bags = { new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK, gItems = { new GItem { type = (int)ItemType.EQUIPMENT, uuid = 50 + i, itemid = 310, count = 1, data = new GItemDataEquipment() } } } } });
			JobTests.Answer<TaskEquipmentLottery>(ten);
			Bean<LotteryMan>.Instance.LotteryEvent -= listener;

			Assert.True(result.isAccept);
			Assert.True(result.isTenth);
			Assert.Equal(10, result.items.Length);
			Assert.All(result.items, item => Assert.Equal(1, item.count));
			Assert.Equal(310, Bean<ItemMan>.Instance.GetItemByUuid(59).id);
		}

		// A ten-draw that would fill the equipment bag (90 pieces held, 10 to come, the server's 100) sends nothing
		// and opens the full bag's warning under the root, with the resolve shortcut.
		[Fact]
		public void Lotteries_ATenDrawIntoANearlyFullBag_SendsNothing_AndOpensThePackageWarning()
		{
			LogIn(new long[0], JobTests.Shipped("equipmentlotteryconst", "itemequipments", "itemaddvalues", "bagconst", "chatconst", "cmds", "windows"));
			// the UI's cmd tree as the boot and the login's config load make it (in a tree of this test's own: the other tests run without one)
			UIArchitectureMan kept = Bean<UIMan>.Instance.architectureMan;
			Bean<UIMan>.Instance.architectureMan = new UIArchitectureMan();
			try
			{
				Bean<UIMan>.Instance.InitWithBootConfig(null);
				Bean<UIMan>.Instance.Init();
				var full = new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK };
				for (int i = 0; i < 90; i++)
					full.gItems.Add(new GItem { type = (int)ItemType.EQUIPMENT, uuid = 100 + i, itemid = 310, count = 1, data = new GItemDataEquipment() });
				Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { full });
				int tasks = Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks().Count;

				Assert.True(CommonLotteryToolInstance.Get(Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Equipment)).TryLotteryTenth(false));
				Assert.Equal(tasks, Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks().Count);
				Assert.True(Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdDialogPackageWarning));
				var warning = Bean<UIMan>.Instance.GetCmd<GUIDialogPackageWarning.Cmd>(CmdID.CmdDialogPackageWarning);
				Assert.Equal(Locale.L("ui.package.is.full.equipment.title"), warning.title);
				Assert.NotNull(warning.actionLeft);
			}
			finally
			{
				Bean<UIMan>.Instance.architectureMan = kept;
			}
		}

		// The grow advice: the shipped level's one system is complete for the role (the level of the
		// partner in its troop), so the award can be claimed; the claim's bonus lands in the bag and
		// every level is then claimed.
		[Fact]
		public void GrowAdvice_TheAwardOfACompleteLevel_LandsInTheBag_AndNoLevelIsLeft()
		{
			LogIn(new long[] { 100, 101 }, JobTests.Shipped("growadvices", "growadvicetargets", "itemexpmedicines", "chatconst"));
			GrowAdviceMan advice = Bean<GrowAdviceMan>.Instance;
			Assert.Equal(1, advice.CurFightPowerLevel);
			Assert.True(advice.CanGetAwards());

			advice.CommitGetFightPowerLevelAward();
			var award = JobTests.Answer<TaskFightPowerLevelAward>(new FightPowerLevelAward_Re { result = { bags = { JobTests.MainBag(30, 301, 1) } } });

			Assert.True(award.IsAccpeted);
			Assert.Equal(301, Bean<ItemMan>.Instance.GetItemByUuid(30).id);
			Assert.True(advice.completeAllFightLevels);
			Assert.False(advice.CanGetAwards());
		}

		// The claims the server keeps come back claimed: the grow advice's awarded level in the next login's role
		// status (fightPower_level) leaves no level to claim, and a tournament sync that lists the rank's and the
		// mission's awards shows both taken.
		[Fact]
		public void Claims_TheLoginsAwardedGrowLevel_AndTheSyncsTakenTournamentAwards_AreNotOfferedAgain()
		{
			string[] tables = JobTests.Shipped("growadvices", "growadvicetargets", "itemexpmedicines", "chatconst");
			LogIn(new long[] { 100, 101 }, tables);
			GrowAdviceMan advice = Bean<GrowAdviceMan>.Instance;
			Assert.True(advice.CanGetAwards());

			JobTests.LogIn(new LANRAREL.Common.Octets(), new long[] { 100, 101 }, role => role.rolestatus.fightPower_level = 1, tables);
			Assert.True(advice.completeAllFightLevels);
			Assert.False(advice.CanGetAwards());

			ArenaTests.Ready("tournamentconst", "tournamentseasons", "tournamentranks", "tournamentmissions", "dungeonclassify", "pvpfightpowersuppress");
			var tournament = Bean<TournamentMan>.Instance;
			tournament.TryCommitSync();
			JobTests.Answer<TaskTournamentSync>(new TournamentSync_Re { seasonId = 4300, dan = 4300, highestDan = 4300, battleChance = 5, todayBattleCount = 1, todayWinCount = 1, danAwardIds = { 4300 }, finishTaskAwardIds = { 4300 } });
			Assert.Equal(AwardStatus.Empty, tournament.GetRankAwardStatus(4300));
			Assert.Equal(AwardStatus.Empty, tournament.GetMissionStatus(Assert.Single(tournament.GetMissionList())));
			Assert.False(tournament.HasRankAward() || tournament.HasMissionAward());
		}

		static bool eidolonReady;

		// A role logs in with the shipped eidolon tables, EidolonMan initialised as Game.Init does and
		// the tables' load handed on as Config.BroadcastLoaded does (which itself needs the boot
		// config's locales); the role's login hands the manager the role's eidolons (all of the
		// table, none unlocked, no couple activated). Then the server hands over the eidolons asked
		// for as goods, with one coin each.
		static EidolonMan LogInWithEidolons(params int[] given)
		{
			string[] tables = JobTests.Shipped("eidolons", "eidolonlevels", "eidolonconst", "eidoloncouples", "attributesets", "chatconst");
			LogIn(new long[0], tables);
			EidolonMan eidolons = Bean<EidolonMan>.Instance;
			if (!eidolonReady)
			{
				eidolons.OnInit();
				eidolonReady = true;
			}
			typeof(EidolonMan).GetMethod("OnConfigLoadOrReload", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(eidolons, new object[] { false });
			JobTests.LogIn(new LANRAREL.Common.Octets(), new long[0], tables);
			Assert.False(Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_NAME_EIDOLON));
			var goods = new GCostOrBonusResult();
			foreach (int id in given)
			{
				goods.eidolons.Add(new GEidolon { uuid = id - 4460, eidolon_id = id, level = 1 });
				goods.bonuses.Add(new GSpecificalBonus { type = (int)EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN, count = 1 });
			}
			Bean<ItemMan>.Instance.SynGCostOrBonusResultData(goods);
			return eidolons;
		}

		// The eidolon: the module shows once the role has an eidolon (an eidolon as goods, as the
		// server hands one over); an upgrade paid with the level row's coin adds a star.
		[Fact]
		public void Eidolon_TheRolesEidolonShowsTheModule_AndAnUpgradeAddsAStarForTheLevelsCoin()
		{
			EidolonMan eidolons = LogInWithEidolons(4501);
			DataEidolon eidolon = eidolons.GetEidolonById(4501);
			Assert.True(Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_NAME_EIDOLON));
			Assert.True(eidolon.HasResourcesToUpgrade);

			eidolons.Upgrade(eidolon);
			var upgrade = JobTests.Answer<TaskEidolonUpgrade>(new EidolonUpgrade_Re { star = 1, level = 1, result = { bonuses = { new GSpecificalBonus { type = (int)EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN, count = -1 } } } });

			Assert.True(upgrade.IsAccpeted);
			Assert.Equal(1, eidolon.StarStep);
			Assert.Equal(0, Bean<RoleMan>.Instance.EidolonActivationCoin);
			Assert.False(eidolon.HasResourcesToUpgrade);
		}

		// The summon: the second eidolon is locked and unlocked by the first one's level (its row's
		// unlocks_eidolon_id and unlock_next_level); the wake the manager sends unlocks the eidolon of
		// the server's answer, and the couple of the two can then be activated.
		[Fact]
		public void EidolonSummon_TheFirstsLevelUnlocksTheSecond_AndTheWakesAnswerUnlocksIt()
		{
			EidolonMan eidolons = LogInWithEidolons(4501);
			DataEidolon second = eidolons.GetEidolonById(4502);
			Assert.False(second.Unlocked);
			Assert.True(second.CanUnlock);
			Assert.False(eidolons.DefaultCouple.CanActivate);

			Assert.IsType<TaskEidolonSummon>(eidolons.Summon(second));
			var wake = JobTests.Answer<TaskEidolonSummon>(new EidolonWake_Re { result = { eidolons = { new GEidolon { uuid = 42, eidolon_id = 4502, level = 1 } } } });

			Assert.True(wake.IsAccpeted);
			Assert.Equal(42, second.Uuid);
			Assert.Equal(2, eidolons.EidolonCount);
			Assert.True(eidolons.DefaultCouple.CanActivate);
		}

		// The summon by conditions: the third eidolon's unlock condition (the role's level 1) is met,
		// so the summon asks for it by its id (EidolonObtain), and the obtain's answer unlocks it.
		[Fact]
		public void EidolonObtain_AMetUnlockCondition_SummonsByTheEidolonsId_AndTheObtainsAnswerUnlocksIt()
		{
			EidolonMan eidolons = LogInWithEidolons(4501);
			DataEidolon third = eidolons.GetEidolonById(4503);
			Assert.True(third.CanUnlock);

			var summon = Assert.IsType<TaskEidolonSummon>(eidolons.Summon(third));
			var request = typeof(TaskEidolonSummon).GetField("p", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(summon);
			Assert.Equal(4503, Assert.IsType<EidolonObtain>(request).id);
			var obtain = JobTests.Answer<TaskEidolonSummon>(new EidolonObtain_Re { result = { eidolons = { new GEidolon { uuid = 43, eidolon_id = 4503, level = 1 } } } });

			Assert.True(obtain.IsAccpeted);
			Assert.Equal(43, third.Uuid);
			Assert.Equal(2, eidolons.EidolonCount);
		}

		// The couple of the two eidolons: the activation (awaken) the screen sends, then its level-up,
		// whose condition (the eidolons' level sum) both eidolons at level 1 meet and whose cost is
		// the level row's coin.
		[Fact]
		public void EidolonCouple_AnActivatedCoupleLevelsUpForItsLevelsCoin_ToItsLastLevel()
		{
			EidolonMan eidolons = LogInWithEidolons(4501, 4502);
			DataEidolonCouple couple = eidolons.DefaultCouple;
			Assert.Equal(4501, couple.ID);
			Assert.True(couple.CanActivate);

			eidolons.ActivateCouple(couple.ID);
			JobTests.Answer<TaskEidolonCoupleAwaken>(new EidolonCoupleAwaken_Re { eidolon_couple = { couple_id = 4501 } });
			Assert.True(couple.Activated);
			Assert.True(couple.CanLevelup);
			Assert.True(Bean<ItemMan>.Instance.CheckCostEnough(couple.ActionCosts, 1));

			eidolons.LevelupCouple(couple.ID);
			var levelUp = JobTests.Answer<TaskEidolonCoupleLevelUp>(new EidolonCoupleLevelUp_Re { eidolon_couple = { couple_id = 4501, level = 1 }, result = { bonuses = { new GSpecificalBonus { type = (int)EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN, count = -1 } } } });

			Assert.True(levelUp.IsAccpeted);
			Assert.Equal(1, couple.Level);
			Assert.True(couple.IsMaxLevel);
			Assert.Equal(1, Bean<RoleMan>.Instance.EidolonActivationCoin);
		}
	}
}
