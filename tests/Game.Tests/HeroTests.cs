using LANRAREL.Realm;
using CALTAVIA;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The hero growth screens' jobs through their managers (as JobTests joins them): a
	/// request goes out as HeroMan's task and the server's answer lands on the hero.
	/// </summary>
	[Collection("jobs")]
	public class HeroTests
	{
		static bool beansReady;

		// A role logs in (JobTests) with the shipped tables given; CaptainMan, which a hero's arrival
		// in a server's answer reaches, EquipmentMan and HeroLotteryMan are initialised too (after
		// HeroMan, as Game.Init does).
		static void LogIn(params string[] tables)
		{
			JobTests.LogIn(tables);
			if (!beansReady)
			{
				Bean<CaptainMan>.Instance.OnInit();
				Bean<EquipmentMan>.Instance.OnInit();
				Bean<HeroLotteryMan>.Instance.OnInit();
			}
			beansReady = true;
		}

		// The hero info's tabs: a skill level up (skill tab), an evolve (evolve tab), a star up (star-up tab).
		[Fact]
		public void HeroInfoTabs_SkillLevelUpEvolveAndStarUp_TakeTheLevelGradeAndStarOfTheServersAnswer()
		{
			LogIn(JobTests.Shipped("heroes", "herostars", "herogrades", "chatconst"));
			var hero = HeroMan.Instance.GetHeroFromUUID(101);
			hero.SkillSlotLevels = new[] { 1, 1 }; // the skill slots the server gives a hero

			HeroMan.Instance.CommitSkillLevelUp(101, 1).Process(new HeroSkillLevelUp_Re { result_level = { 2 } });
			Assert.Equal(new[] { 1, 2 }, hero.SkillSlotLevels);

			HeroMan.Instance.CommitHeroEvolve(101, 1).Process(new HeroUpgrade_Re());
			Assert.Equal(1, hero.grade);

			Assert.NotNull(hero.NextConfHeroStar);
			HeroMan.Instance.CommitHeroStarUp(101);
			var up = JobTests.Answer<TaskHeroStarUp>(new HeroStarUp_Re { result = { heros = { new GHero { uuid = 101, heroid = 101, level = 3, grade = 1, upstar = 1 } } } });
			Assert.True(up.IsAccpeted);
			Assert.Equal(2, HeroMan.Instance.GetHeroFromUUID(101).Star);
			Assert.Null(HeroMan.Instance.GetHeroFromUUID(101).NextConfHeroStar);
		}
	
		// The hero troop's equipment list: a piece of the equipment bag put on the troop's first slot.
		[Fact]
		public void HeroTroop_EquipmentPutOn_PutsThePieceInTheSlotOfTheServersAnswer()
		{
			LogIn(JobTests.Shipped("equipconst", "itemequipments", "chatconst"));
			Bean<ItemMan>.Instance.ProcessBagChanges(new System.Collections.Generic.List<GRoleBagItemChange> { new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK,
				gItems = { new GItem { type = (int)ItemType.EQUIPMENT, uuid = 9, itemid = 310, count = 1, data = new GItemDataEquipment() } } } });
			Assert.False(Bean<EquipmentMan>.Instance.IsEquippedOnPos(1));

			Bean<EquipmentMan>.Instance.CommitPutOnEquipment(9, 1);
			JobTests.Answer<TaskEquipmentPutOn>(new EquipmentPutOn_Re { pos = 1 });

			Assert.Equal(9, Bean<EquipmentMan>.Instance.GetEquipmentOfPos(1));
		}
	
		// The hero call up: a money draw, whose answer's hero joins the role's heroes.
		[Fact]
		public void HeroCallUp_ADraw_AddsTheHeroOfTheServersAnswerToTheRolesHeroes()
		{
			LogIn(JobTests.Shipped("heroes", "herolotterycosts", "chatconst"));
			Assert.Equal(2, HeroMan.Instance.GetTotalHeroCount());

			Bean<HeroLotteryMan>.Instance.CommitHeroLotteryOnce(LotteryCurrencyMode.MONEY_LOTTERY, false);
			var draw = JobTests.Answer<TaskHeroLottery>(new HeroLottery_Re { lottery_result = { heros = { new GHero { uuid = 102, heroid = 101, level = 1, is_new = true } } } });

			Assert.Equal(TaskHeroLottery.LotteryMode.X1, draw.mode);
			Assert.Equal(3, HeroMan.Instance.GetTotalHeroCount());
			Assert.Equal(101, HeroMan.Instance.GetHeroFromUUID(102).cfgId);
		}

		// A faction boss damage rate a source gives the hero: its real stats take it (as DataHero.ProcessAttributeMessage passes them on).
		[Fact]
		public void HeroAttributes_AFactionBossDamageRate_ReachesTheHerosRealStats()
		{
			var baseData = new DataHeroBaseData();
			var realData = new DataHeroRealData();
			baseData.ProcessAttributeMessage(TitleAttributeMessage.New(), new System.Collections.Generic.Dictionary<AttributeType, double> {
				{ AttributeType.FACTIONBOSS_DAMAGE_Add_RATE, 0.25 }, { AttributeType.FACTIONBOSS_DAMAGE_REDUCE_RATE, 0.5 } });

			realData.ProcessBaseAttributeChange(new System.Collections.Generic.HashSet<RealAttributeType>(), baseData.AttributeCollection.ChangeList, baseData);

			Assert.Equal(0.25, realData.GetValue(RealAttributeType.REAL_FACTIONBOSS_DAMAGE_ADD_RATE));
			Assert.Equal(0.5, realData.GetValue(RealAttributeType.REAL_FACTIONBOSS_DAMAGE_REDUCE_RATE));
		}

		// The match screen's enemy: a copy keeps its main hero and its server beside its heroes.
		[Fact]
		public void MatchEnemy_ACopy_KeepsItsMainHeroAndServer()
		{
			var enemy = new DataEnemyItem { playerName = "Ann", mainHeroId = 100, serverId = 2, showTexts = new System.Collections.Generic.List<string> { "10" },
				heroDatas = new System.Collections.Generic.List<DataSimpleHeroInfo> { new DataSimpleHeroInfo { heroId = 100, isMainHero = true } } };

			var copy = new DataEnemyItem(enemy);

			Assert.Equal(new[] { 100, 2 }, new[] { copy.mainHeroId, copy.serverId });
			Assert.Equal(100, Assert.Single(copy.heroDatas).heroId);
		}

		// The call up's troop recommend: a claimed reward is kept as claimed, under the id of the server's answer.
		[Fact]
		public void HeroCallUp_ATroopRecommendsReward_IsKeptClaimedUnderTheIdOfTheServersAnswer()
		{
			LogIn(JobTests.Shipped("heroes", "trooprecommends", "chatconst"));
			Assert.False(HeroMan.Instance.HasTroopRecommemdRewardObatind(1));

			HeroMan.Instance.CommitHeroTroopRecommendGetReward(1);
			JobTests.Answer<TaskHeroTroopRecommendGetReward>(new HeroRecommendGroupObtainReward_Re { recommendId = 1, reward = new GCostOrBonusResult() });

			Assert.True(HeroMan.Instance.HasTroopRecommemdRewardObatind(1));
			Assert.False(HeroMan.Instance.HasTroopRecommemdRewardObatind(2));
		}

		// A hero's scene skin without player info (as Hero.ChangeSkin asks it for a hero whose owner has none), outside a
		// battle: it is made, with the LOD another player's hero has there.
		[Fact]
		public void SceneSkin_AHeroWithoutPlayerInfo_OutsideABattle_TakesItsOwnLookWithLod()
		{
			JobTests.FightGame();
			Singleton<DataRun>.Instance.dungeons.DoDungeonUnload(); // an earlier test's fight left as the battle's unload leaves it
			Bean<CALTAVIA.Fight.UnityFightMan>.Instance.EndFight();
			Assert.False(CALTAVIA.Fight.StageManager.Instance.IsBattleStage());

			var skin = Client.Character.CharacterSkinManager.Instance.SetSkinForScene(null, HeroMan.Instance.GetHeroFromUUID(101));

			Assert.True(skin.model.useLod);
		}

		// A fight hero's rebuild (as its creation runs it) with an extra skill that has skill data (401, added as the debug
		// console's test heroes add their skills): the hero has that skill after the rebuild.
		[Fact]
		public void HeroRebuild_AnExtraSkillWithSkillData_IsKeptByTheHero()
		{
			JobTests.EnterDungeon(2);
			var leader = Client.Character.HeroManager.Instance.GetHostLeader();
			leader.Data.isDebug = true;
			leader.Data.debug_skills = new[] { 401 };
			try
			{
				leader.RebuildCharacterData(true);
				leader.TickCharacterData(0);
				Assert.True(leader.GetSkillProcessor().HasSkill(401));
			}
			finally
			{
				leader.Data.isDebug = false;
				leader.Data.debug_skills = null;
			}
		}

		// A story animation's skin of the main hero (as FFAnimResourceFactory asks it with the host's info) whose player wears
		// a feature for its career's hero (100): the feature is put on, its sex the skin's.
		[Fact]
		public void AnimSkin_TheMainHerosPlayerFeature_IsPutOn()
		{
			JobTests.FightGame("<features><ConfFeature><id>9</id><features><FeatureBag><targetId>100</targetId></FeatureBag></features><sex>female</sex></ConfFeature></features>");
			var info = new Client.PlayerInfo(Config.Get<ConfRoleCareer>(1));
			info.features.Add(9);

			var skin = Client.Character.CharacterSkinManager.Instance.SetSkinForAnim(info, HeroMan.Instance.GetHeroFromUUID(100), true, null);

			Assert.Equal("female", skin.sex);
		}
	}
}
