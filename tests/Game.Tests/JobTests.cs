using System;
using System.IO;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Net;
using LANRAREL.IO;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The job tests set Config tables, the app's paths and the managers' shared state that the
	/// config and lua tests also touch: they run alone.
	/// </summary>
	[CollectionDefinition("jobs", DisableParallelization = true)]
	public class JobsCollection { }

	/// <summary>
	/// The client's jobs (heroes, items, shop …) through their managers as Game.Init joins them: a
	/// role logs in with the role data the server sends, a job's request goes out as its task, and the
	/// server's answer is handed to that task as the task layer hands it one.
	/// </summary>
	[Collection("jobs")]
	public class JobTests
	{
		static bool beansReady, fightBeansReady;

		// the shipped data folder (a test run under the default data root leaves a gamedata/ of saves next to the test binaries)
		internal static string DataRoot()
		{
			var root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "gamedata", "StreamingAssets"))) root = Path.GetDirectoryName(root);
			return Path.Combine(root, "gamedata");
		}

		// Config tables as the config reader reads them: one XML file per table, root = field name.
		static void ReadConfig(params string[] tables)
		{
			UnityEngine.Application.DataRoot = DataRoot();
			// PlatformInfo keeps the streaming assets folder of its first read; a test run before this one may have read it under another data root
			typeof(PlatformInfo).GetField("_streamingAssetsPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			var folder = Path.Combine(Path.GetTempPath(), "job-config-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(folder, folder, "zhcn", "save", "", "", "cn");
			InternalConfig.LoadInternalConfig();
			foreach (var t in tables)
				File.WriteAllText(Path.Combine(folder, t.Substring(1, t.IndexOf('>') - 1) + ".xml"), t);
			ConfigSerializer.ResetStaticFields(typeof(Config));
			ConfigSerializer.ReadStaticFields(typeof(Config), folder, FFDataFormat.DATA_FORMAT_XML);
		}

		/// <summary>
		/// A role with main hero 100 (cfg 100), partner 101 (cfg 101), 5 of item 300 in the main bag and
		/// an empty equipment bag logs in on server 1.
		/// </summary>
		internal static void LogIn(params string[] tables)
		{
			LogIn(new LANRAREL.Common.Octets(), new long[0], tables);
		}

		internal static void LogIn(LANRAREL.Common.Octets tutorials, long[] troop, params string[] tables)
		{
			LogIn(tutorials, troop, null, tables);
		}

		// kept: what the server keeps of the role beside (its claims …), set on the role data of the login
		internal static void LogIn(LANRAREL.Common.Octets tutorials, long[] troop, Action<GRoleData> kept, params string[] tables)
		{
			ReadConfig(new[] {
				"<heroes><hero><id>100</id></hero><hero><id>101</id></hero></heroes>",
				"<heroconst><hero_count_per_troop>2</hero_count_per_troop><hero_assist_count_per_troop>1</hero_assist_count_per_troop></heroconst>", // as shipped (DataHeroRun sizes its lists by it; a login of another test may have filled them)
				"<shoprefreshtimes><auto_refresh_shops /></shoprefreshtimes>",
				"<vips><vip><level>0</level><privileges /></vip></vips>",
				"<shopitems><shopitem><id>900</id><type>SHOP_TYPE_ARENA</type></shopitem></shopitems>",
				"<rolefightpowerparamconst><settings><FightPowerSetting><base_type>REAL_PHYSIC_ATTACK</base_type><param>10000</param></FightPowerSetting></settings></rolefightpowerparamconst>",
			}.Concat(Shipped("arenaconst")).Concat(tables).ToArray()); // arenaconst: the arena's login handler reads it once a test has started TrialMan
			if (!beansReady)
			{
				// every bean exists, as Game.Init creates them all before any initialises
				foreach (var type in typeof(HeroMan).Assembly.GetTypes())
					if (!type.IsAbstract && !type.ContainsGenericParameters && type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Bean<>))
						type.BaseType.GetMethod("CreateInstance").Invoke(null, null);
				// the version sync task FriendMan and CityMan listen to (NetworkMan.OnInit starts it in the game)
				BackgroundSingletonTask<BGTaskVersionsSync>.CreateInstance();
				// the ones these jobs reach, in the order Game.Init registers them
				Bean<SettingsMan>.Instance.OnInit(); Bean<ServerMan>.Instance.OnInit(); Bean<UserMan>.Instance.OnInit(); Bean<RoleMan>.Instance.OnInit();
				Bean<VIPMan>.Instance.OnInit(); Bean<ItemMan>.Instance.OnInit(); Bean<HeroMan>.Instance.OnInit(); Bean<FriendMan>.Instance.OnInit(); Bean<ShopMan>.Instance.OnInit(); Bean<TaskMan>.Instance.OnInit();
				beansReady = true;
			}
			Bean<SettingsMan>.Instance.ReadGlobal(); // as the launcher reads it
			Bean<ServerMan>.Instance.SelectServer(new ConfServerMultipleLanguage { serverid = 1 });
			Singleton<DataRun>.Instance.server.connected = new DataServer { serverid = 1 }; // the session is open, as ServerMan records it

			var role = new GRoleData();
			role.rolebase.roleid = 5;
			role.rolestatus.level = 10; role.rolestatus.money = 1000; role.rolestatus.career = 1; role.rolestatus.tutorial = tutorials;
			role.rolesurface.face_id = 1; role.rolesurface.hair_id = 1;
			role.hero = new GHero { uuid = 100, heroid = 100, level = 10 };
			role.hero_troops.AddRange(troop);
			role.hero_assist_troops.AddRange(new long[Config.heroconst.hero_assist_count_per_troop]); // one empty slot each, as the server sends them
			role.partners.Add(new GHero { uuid = 101, heroid = 101, level = 3 });
			role.rolebags.Add(new GRoleBag { type = (int)BagType.MAIN_PACK, gItems = { new GItem { uuid = 7, itemid = 300, count = 5 } } });
			// and the other bags, empty, as the server sends one of each type
			foreach (BagType bag in Enum.GetValues(typeof(BagType)))
				if (bag != BagType.MAIN_PACK)
					role.rolebags.Add(new GRoleBag { type = (int)bag });
			role.shops.Add(new GShop { type = (int)ConfShopConst.ShopType.SHOP_TYPE_ARENA, items = { new GShopItem { shop_item_id = 900, shop_item_count = 1, item_count_limit = true } } });
			role.task_info.finish_task_list.Add(77);
			kept?.Invoke(role);
			var login = Bean<UserMan>.Instance.CommitRoleLogin();
			// the role data lands on the basic login; the login itself then waits for the syncs the managers registered
			login.Process(new Login_Re { roleid = 5, roledata = role });
		}

		// Tables as shipped in gamedata/ (the data the player reads too), without the XML declaration (ReadConfig names a table by its root element).
		internal static string[] Shipped(params string[] tables)
		{
			return tables.Select(t => System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(Path.Combine(DataRoot(), "com.lorderex.ff", "config_override", "common", "config", t + ".xml")), @"^<\?xml[^>]*>\s*", "")).ToArray();
		}

		// The server's answer to the last running task of type T.
		internal static T Answer<T>(Protocol reply) where T : NetworkTask
		{
			var task = Bean<TaskLayer>.Instance.GetTasks().OfType<T>().Last(t => !t.IsFinished);
			task.Process(reply);
			return task;
		}

		internal static GRoleBagItemChange MainBag(long uuid, int itemid, int count)
		{
			return new GRoleBagItemChange { type = (int)BagType.MAIN_PACK, gItems = { new GItem { uuid = uuid, itemid = itemid, count = count } } };
		}

		// The phone SDK's login callback to the first scene's App: on a channel of 1001 or above a fifth
		// part is the third-party pay flag, which the SDK sends as "1" or "0".
		[Fact]
		public void SdkLogin_TheCallbackWithThePayFlag1_LogsTheUserIn()
		{
			LogIn(); // the beans as the game creates them
			var sdk = Bean<CALTAVIA.Unity.SDKMan>.Instance;
			var logged = typeof(CALTAVIA.Unity.SDKMan).GetField("loginsuccessed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			int channel = sdk.SdkInfo.channel;
			string uid = sdk.SdkInfo.uid, token = sdk.SdkInfo.token;
			try
			{
				sdk.SdkInfo.channel = 1001;
				sdk.SdkInfo.uid = sdk.SdkInfo.token = null;
				new App().LoginSuccess("u9,t9,p9,acct,1");
				Assert.True(sdk.LoginSuccessed);
				Assert.Equal("u9", sdk.SdkInfo.uid);
			}
			finally
			{
				sdk.SdkInfo.channel = channel;
				sdk.SdkInfo.uid = uid;
				sdk.SdkInfo.token = token;
				logged.SetValue(sdk, false);
			}
		}

		[Fact]
		public void Heroes_LevelUp_TakesLevelExpMoneyAndBagFromTheServersAnswer()
		{
			LogIn();
			Assert.Equal(2, HeroMan.Instance.GetTotalHeroCount());
			Assert.Equal(100, HeroMan.Instance.GetMainUUID());

			var up = HeroMan.Instance.CommitHeroLevelUp(101);
			up.Process(new HeroLevelUp_Re { level = 4, exp = 20, money = -100, bags = { MainBag(7, 300, 3) } });

			var hero = HeroMan.Instance.GetHeroFromUUID(101);
			Assert.Equal(new[] { 4L, 20L }, new[] { hero.level, hero.exp });
			Assert.Equal(900, Bean<RoleMan>.Instance.Money);
			Assert.Equal(3, ItemMan.Instance.GetItemCountByID(300));
		}

		// The plan the level-up tab checks before it sends HeroLevelUp: exp items for the next level's exp,
		// the smallest first, and exp_spend_money a point.
		static int[] LevelUpCosts(out ConfCost money)
		{
			TempList<ConfCost> costs;
			bool valid = HeroMan.Instance.GetHeroLevelUpCosts(HeroMan.Instance.GetHeroFromUUID(101), out costs, out money);
			var counts = costs.Select(c => c.cost_count).ToArray();
			costs.Dispose();
			return valid ? counts : null;
		}

		[Fact]
		public void Heroes_LevelUpCosts_SpendTheSmallestExpItemsFirst_NoneWhenTheBagFallsShort_AndNothingAtTheRolesLevel()
		{
			LogIn( // partner 101 (quality 1) at level 3 of the role's 10, five of item 300
				"<heroqualityrules><heroqualityrule><quality>1</quality><req_exps><int>100</int><int>100</int><int>200</int><int>400</int></req_exps></heroqualityrule></heroqualityrules>",
				"<itemexpmedicines><itemexpmedicine><id>301</id><type>ITEM_TYPE_EXP_MEDICINE</type><value>100</value></itemexpmedicine><itemexpmedicine><id>300</id><type>ITEM_TYPE_EXP_MEDICINE</type><value>50</value></itemexpmedicine></itemexpmedicines>",
				"<heroconst><hero_count_per_troop>2</hero_count_per_troop><hero_assist_count_per_troop>1</hero_assist_count_per_troop><exp_spend_money>2</exp_spend_money></heroconst>");
			ConfCost money;

			Assert.Equal(new[] { 4 }, LevelUpCosts(out money)); // 200 exp: four of item 300 (worth 50), none of 301 asked
			Assert.Equal(400, money.cost_count);

			HeroMan.Instance.CommitHeroLevelUp(101).Process(new HeroLevelUp_Re { level = 4 });
			Assert.Null(LevelUpCosts(out money)); // 400 exp: the five of 300 give 250, no 301 for the rest
			Assert.Null(money);

			HeroMan.Instance.CommitHeroLevelUp(101).Process(new HeroLevelUp_Re { level = 10 });
			Assert.Empty(LevelUpCosts(out money)); // at the role's level: no exp, nothing spent
			Assert.Equal(0, money.cost_count);
		}

		[Fact]
		public void Items_UseByConfigId_SendsTheStacksAndTakesTheServersBagChange()
		{
			LogIn();
			Assert.Equal(5, ItemMan.Instance.GetItemCountByID(300));
			Assert.False(ItemMan.Instance.TryUseItemsById(300, 6));

			Assert.True(ItemMan.Instance.TryUseItemsById(300, 2));
			var use = Answer<TaskItemUse>(new ItemUse_Re { item_bonus = { bags = { MainBag(7, 300, 3) } } });

			Assert.True(use.IsAccpeted);
			Assert.Equal(3, ItemMan.Instance.GetItemCountByID(300));
		}
	
		[Fact]
		public void Shop_BuyByShopItemId_CountsThePurchaseAndTakesTheBoughtItems()
		{
			LogIn();
			Assert.Equal(1, ShopMan.Instance.GetShopItemHasBuyCount(900));

			ShopMan.Instance.BuyItemWithShopId(900, 2);
			var buy = Answer<TaskBuyShopItem>(new BuyShopItem_Re { item_bonus = { bags = { MainBag(8, 301, 2) } } });

			Assert.Equal(new[] { (int)ConfShopConst.ShopType.SHOP_TYPE_ARENA, 900, 2 }, new[] { buy.shop_type, buy.id, buy.count });
			Assert.Equal(3, ShopMan.Instance.GetShopItemHasBuyCount(900));
			Assert.Equal(2, ItemMan.Instance.GetItemCountByID(301));
		}
	
		[Fact]
		public void Shop_PromotionBuys_AddTheirChargePointsUpToTheTarget_WhichAsksTheChargeInfo()
		{
			LogIn("<shoppromotions><shoppromotion><id>950</id><type>SHOP_TYPE_PROMOTION</type><charge_value>6</charge_value></shoppromotion></shoppromotions>",
				"<chargepromotionconst><charge_promotion_target>10</charge_promotion_target></chargepromotionconst>");
			int promotion = (int)ConfShopConst.ShopType.SHOP_TYPE_PROMOTION;

			ShopMan.Instance.BuyShopItem(promotion, 950, 1);
			Answer<TaskBuyShopItem>(new BuyShopItem_Re());
			Assert.Equal(6, Bean<RoleMan>.Instance.ChargePoint);
			Assert.DoesNotContain(Bean<TaskLayer>.Instance.GetTasks(), t => t is TaskShopChargeInfo && !t.IsFinished);

			ShopMan.Instance.BuyShopItem(promotion, 950, 1);
			Answer<TaskBuyShopItem>(new BuyShopItem_Re());
			Assert.Equal(10, Bean<RoleMan>.Instance.ChargePoint); // no more than the target
			Answer<TaskShopChargeInfo>(new ShopChargeInfo_Re { charge_id = 4800, charge_point = 10 });
			Assert.Equal(4800, Bean<RoleMan>.Instance.ChargeId);
		}

		[Fact]
		public void Town_MainCityStage_FollowsTheFinishedTasksThenTheSavedTown()
		{
			LogIn("<city><default_stage_id>10</default_stage_id><city_change_conditions>" +
				"<ConfCityChangeCondition><finished_task_id>78</finished_task_id><stage_id>30</stage_id></ConfCityChangeCondition>" +
				"<ConfCityChangeCondition><finished_task_id>77</finished_task_id><stage_id>20</stage_id></ConfCityChangeCondition>" +
				"</city_change_conditions></city>");
			Assert.Equal(20, Bean<CityMan>.Instance.GetMainCityStageID());

			Bean<CityMan>.Instance.SetMainTownSaveData(12, UnityEngine.Vector3.zero);
			Assert.Equal(12, Bean<CityMan>.Instance.GetMainCityStageID());
		}

		/// <summary>
		/// The mini map (GUIMiniMap) opened on city 2 while the player stands in stage 1 places its markers and turns its
		/// taps into world points with city 2's scene's mini map (its corners' centre), not with the player's scene's.
		/// </summary>
		[Fact]
		public void MiniMap_AnotherCitysMap_TakesItsOwnScenesMapping()
		{
			LogIn(Shipped("fight", "stages").Concat(new[] {
				"<scenes><SceneDataTemplate><id>1</id><mini_map>1</mini_map></SceneDataTemplate><SceneDataTemplate><id>2</id><mini_map>2</mini_map></SceneDataTemplate></scenes>",
				"<minimaps><MiniMapTemplate><id>1</id><mapping_bottom_left><x>0</x><y>0</y><z>0</z></mapping_bottom_left><mapping_top_right><x>100</x><y>0</y><z>100</z></mapping_top_right></MiniMapTemplate>" +
				"<MiniMapTemplate><id>2</id><mapping_bottom_left><x>200</x><y>0</y><z>200</z></mapping_bottom_left><mapping_top_right><x>400</x><y>0</y><z>400</z></mapping_top_right></MiniMapTemplate></minimaps>" }).ToArray());
			var bindings = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			var window = new UnityEngine.GameObject("minimap").AddComponent<CALTAVIA.Game.GUIMiniMap>();
			window.spCurrentMap = window.gameObject.AddComponent<UITexture>();
			window.spCurrentMap.width = window.spCurrentMap.height = 100;
			typeof(CALTAVIA.Unity.GUIWindow).GetMethod("SetNode", bindings).Invoke(window, new object[] { new CALTAVIA.Unity.UINode(new CALTAVIA.Game.GUIMiniMap.Cmd(2)) });
			var stages = CALTAVIA.Fight.StageManager.Instance;
			var before = stages.CurrentStage;
			stages.CurrentStage = new CALTAVIA.Fight.Stage(Config.Get<Metadata.StageTemplate>(1));
			try
			{
				typeof(CALTAVIA.Game.GUIMiniMap).GetMethod("_ResetTemplate", bindings).Invoke(window, null); // as the window's show does
			}
			finally
			{
				stages.CurrentStage = before;
				UnityEngine.Object.DestroyImmediate(window.gameObject);
			}
			Assert.Equal(new UnityEngine.Vector3(300, 0, 300), (UnityEngine.Vector3)typeof(CALTAVIA.Game.GUIMiniMap).GetField("_MapCenter", bindings).GetValue(window));
		}

		/// <summary>
		/// The fight's set-up for a test of a dungeon enter: the role logs in with hero 100 in the troop and the auto fight's
		/// tutorial done, with the shipped fight tables and the given ones; the fight's beans, databases and the game's state
		/// machine (in the role login state, which takes the battle) start as Game.Init and the launcher start them.
		/// </summary>
		internal static CALTAVIA.Game.Game FightGame(params string[] tables)
		{
			var game = CALTAVIA.Game.Game.Instance;
			var tutorials = new DataTutorialHistory();
			tutorials.AddTutorial(1); // the tutorial that unlocks the auto fight (tutorialconst.auto_fight)
			LogIn(tutorials.ToOctets(), new long[] { 100 }, Shipped("fight", "dungeons", "stages", "scenes", "stageachievements", "ai", "skills", "damageformulaconst", "monsters", "monsterlogics", "monsterpresents", "talkingnpcs", "talknpcpresents", "characterviews", "models", "modelconst", "tutorialconst",
				"heroes", "heroconst", "herogrades", "herostars", "heroattributebases", "heroattributeupgrades", "heroattributedefaultconst", "rolecareers", "rolefaces", "rolehairs", "rolevoices")
				.Append("<rolecreateprocess><long_process /><short_process /></rolecreateprocess>").Concat(tables).ToArray());
			Singleton<DataRun>.Instance.user.roleid = 5; // the user login announced the role, as UserMan records it
			Client.Character.PlayerManager.Instance.Init(); // as GameRoleLoginState does on the role's login
			// the fight's beans in the order Game.Init registers them, its start-up (_InitOnStart) and what the boot adds (InitAfterBoot), once a process as in the game
			if (!fightBeansReady)
			{
			Bean<CALTAVIA.Unity.UIMan>.Instance.OnInit(); Bean<DungeonMan>.Instance.OnInit(); Bean<Client.GameStageManager>.Instance.OnInit(); Bean<CALTAVIA.Game.LuaMan>.Instance.OnInit();
			Bean<CaptainMan>.Instance.OnInit(); Bean<CALTAVIA.Unity.EmoticonSymbolMan>.Instance.OnInit(); Bean<CALTAVIA.Fight.UnityFightMan>.Instance.OnInit(); Bean<FightPowerMan>.Instance.OnInit(); Bean<TournamentMan>.Instance.OnInit();
			// EidolonMan keeps the role's eidolons (no active one) as its OnInit takes them; its login handler, which needs the eidolon tables, stays off
			typeof(EidolonMan).GetField("data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Bean<EidolonMan>.Instance, Singleton<DataRun>.Instance.eidolons);
			Singleton<VirtualUIMan>.Instance.Init(new GameVirtualUI());
			// the fight databases (bin/*.fight) are read from the desktop player's ../com.lorderex.ff (AppPathInit.ExternalFolder): the shipped ones
			Directory.SetCurrentDirectory(Path.Combine(DataRoot(), "com.lorderex.ff"));
			Bean<CALTAVIA.Fight.UnityFightMan>.Instance.InitOnStart();
			Bean<CALTAVIA.Fight.UnityFightMan>.Instance.LoadFightConfig(); // as the launcher's boot loads them
			game.InitAfterBoot();
			fightBeansReady = true;
			}
			Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.Init(1);
			// the game's state machine (Game.Init makes it last), in the role login state, which takes the battle
			typeof(CALTAVIA.Game.Game).GetField("fsm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(game, new CALTAVIA.Game.GameFSM(game));
			game.FSM.EnterStateConstructor = () => new CALTAVIA.Game.GameRoleLoginState(game);
			game.StartFSM();
			return game;
		}

		// a frame as App.Update runs it once the launcher is done
		internal static void Frame(CALTAVIA.Game.Game game)
		{
			UnityEngine.EngineLoop.RunFrame();
			CALTAVIA.Unity.ResourceManAsync.Instance.Update();
			game.Tick(UnityEngine.Time.deltaTime);
			game.LateTick(UnityEngine.Time.deltaTime);
		}

		/// <summary>
		/// The fight's set-up (FightGame), the record switch on, and the dungeon's enter answered; 60 frames (as
		/// App.Update runs them) load the battle. Returns the frame.
		/// </summary>
		internal static Action EnterDungeon(int dungeon)
		{
			var game = FightGame();
			Singleton<CALTAVIA.Fight.FightRecordMan>.Instance.Recording = true; // the debug console's fight record switch
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.Standard, dungeon);
			var enter = Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = dungeon }, opponent = null, hiree = null });
			Assert.Equal(dungeon, enter.dungeonId);
			Assert.Equal(CALTAVIA.Game.GameFSMStateType.LoadingBattle, game.GetFSMState());
			Action frame = () => Frame(game);
			for (int i = 0; i < 60; i++) frame();
			return frame;
		}

		/// <summary>
		/// A dungeon entered through DungeonMan.CommitDungeonEnter: the server's DungeonEnter_Re goes to the
		/// task, the game's state machine loads the stage (LoadingBattle, PreEnterStage) and the fight
		/// core runs it (Battle) with the shipped data of gamedata/: hero 100 with its attribute tables
		/// and the stage AI's monster 200, which the hero's auto fight kills with skill 400, so the stage
		/// is won and DungeonOver goes out; the fight's record (FightRecordMan) passes the validation,
		/// and with a damage value changed fails it.
		/// </summary>
		[Fact]
		public void Fight_DungeonEnter_TheAutoFightWinsTheStage_DungeonOverGoesOutWon_AndItsRecordValidates()
		{
			var game = CALTAVIA.Game.Game.Instance;
			Action frame = EnterDungeon(1);

			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			Assert.Equal(1, CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID);
			var leader = Client.Character.HeroManager.Instance.GetHostLeader();
			Assert.Equal(1000, leader.GetCharacterBaseData().Hp.Value); // heroattributebases row 1
			var monsters = new System.Collections.Generic.List<Client.Character.NPC>();
			Client.Character.NPCManager.Instance.GetNPCByTemplateID(200, monsters);
			var monster = Assert.Single(monsters);
			Assert.Equal(3f, monster.Position.z); // its birth point in stage 1

			// the start banner (GUIFightStart) fires the real start as it ends; the hero then fights by the stage's forced auto fight
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
			for (int i = 0; i < 1800 && !Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Any(); i++) frame();

			var over = Assert.Single(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>());
			Assert.Equal((byte)0, typeof(TaskDungeonOver).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(over)); // win
			Assert.True(monster.HPIsZero());
			Assert.True(Unique.StageUnits.StageUnitManager.Instance.IsDeadMonster(1)); // stage 1's monster unit

			// the fight's record passes the validation; with one damage value changed it fails at that record
			var record = Singleton<CALTAVIA.Fight.FightRecordMan>.Instance.GetCore();
			var core = Validate(record);
			Assert.Equal(FFFightServer.FightValidationCore.State.Waiting, core.validateState);
			Assert.Null(core.failedRecord);
			core = Validate(record, damage => damage.GetType().GetField("ClientValue").SetValue(damage, (long)damage.GetType().GetField("ClientValue").GetValue(damage) + 1));
			Assert.Equal(FFFightServer.FightValidationCore.State.Failed, core.validateState);
			Assert.Equal(FFFightServer.FightRecordType.DamageVerify, core.failedRecord.RecordType);
		}

		// The record the game writes (FightRecordMan.WriteBinary), read back by the validator.
		// change, if given, alters the first damage record read back.
		static FFFightServer.FightValidationCore Validate(CALTAVIA.Fight.FightRecordCore record, Action<FFFightServer.FightRecord> change = null)
		{
			var file = Path.Combine(Path.GetTempPath(), "fight-record-" + Guid.NewGuid().ToString("N"));
			record.WriteBinary(file);
			var core = CALTAVIA.Fight.FightValidationMan.Instance.GetCore();
			core.ReadBinary(File.ReadAllBytes(file));
			if (change != null)
			{
				var records = (System.Collections.Generic.List<FFFightServer.FightRecord>)typeof(FFFightServer.FightValidationCore).GetField("records", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(core);
				change(records.First(r => r.RecordType == FFFightServer.FightRecordType.DamageVerify));
			}
			core.Validate();
			return core;
		}

		[Fact]
		public void FightValidation_ABuffValueWithoutSkillData_FailsAtItsRecord_ReadAsWritten()
		{
			var status = Singleton<CALTAVIA.Fight.FightCommonStatus>.Instance;
			status.SetSeed(CALTAVIA.Fight.RandomStatus.Record, 77);
			var record = new CALTAVIA.Fight.FightRecordCore();
			// a buff value of a skill the validator has no data for; the end record after it is still read in step
			record.StartFight();
			record.ValidateBuff(1, 2, 1, 401, 1, 1, 12.5);
			record.EndFight(status.GetSeed(CALTAVIA.Fight.RandomStatus.Record), true, true);
			var core = Validate(record);
			Assert.Equal(FFFightServer.FightValidationCore.State.Failed, core.validateState);
			Assert.Equal(FFFightServer.FightRecordType.BuffVerify, core.failedRecord.RecordType);
			Assert.Equal(12.5, core.failedRecord.GetType().GetField("ClientValue").GetValue(core.failedRecord)); // read as it was written
		}

		[Fact]
		public void FightValidation_ABuffAddedInTheFight_IsReadAsWritten_AndTheFightPasses()
		{
			var status = Singleton<CALTAVIA.Fight.FightCommonStatus>.Instance;
			status.SetSeed(CALTAVIA.Fight.RandomStatus.Record, 77);
			var record = new CALTAVIA.Fight.FightRecordCore();
			record.StartFight();
			record.AddBuff(1, 5, 12.5);
			record.EndFight(status.GetSeed(CALTAVIA.Fight.RandomStatus.Record), true, true);
			var core = Validate(record);
			Assert.Equal(FFFightServer.FightValidationCore.State.Waiting, core.validateState);
			Assert.Null(core.failedRecord);
		}
	}
}
