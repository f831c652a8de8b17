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
		static bool beansReady;

		// Config tables as the config reader reads them: one XML file per table, root = field name.
		static void ReadConfig(params string[] tables)
		{
			var root = AppContext.BaseDirectory;
			// the shipped data folder (a test run under the default data root leaves a gamedata/ of saves next to the test binaries)
			while (!Directory.Exists(Path.Combine(root, "gamedata", "StreamingAssets"))) root = Path.GetDirectoryName(root);
			UnityEngine.Application.DataRoot = Path.Combine(root, "gamedata");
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
		/// A role with main hero 100 (cfg 1), partner 101 (cfg 2) and 5 of item 300 in the main bag
		/// logs in on server 1.
		/// </summary>
		static void LogIn(params string[] tables)
		{
			ReadConfig(new[] {
				"<heroes><hero><id>1</id></hero><hero><id>2</id></hero></heroes>",
				"<shoprefreshtimes><auto_refresh_shops /></shoprefreshtimes>",
				"<vips><vip><level>0</level><privileges /></vip></vips>",
				"<shopitems><shopitem><id>900</id><type>SHOP_TYPE_ARENA</type></shopitem></shopitems>",
				"<rolefightpowerparamconst><settings><FightPowerSetting><base_type>REAL_PHYSIC_ATTACK</base_type><param>10000</param></FightPowerSetting></settings></rolefightpowerparamconst>",
			}.Concat(tables).ToArray());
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
			role.rolestatus.level = 10; role.rolestatus.money = 1000;
			role.hero = new GHero { uuid = 100, heroid = 1, level = 10 };
			role.partners.Add(new GHero { uuid = 101, heroid = 2, level = 3 });
			role.rolebags.Add(new GRoleBag { type = (int)BagType.MAIN_PACK, gItems = { new GItem { uuid = 7, itemid = 300, count = 5 } } });
			role.shops.Add(new GShop { type = (int)ConfShopConst.ShopType.SHOP_TYPE_ARENA, items = { new GShopItem { shop_item_id = 900, shop_item_count = 1, item_count_limit = true } } });
			role.task_info.finish_task_list.Add(77);
			var login = Bean<UserMan>.Instance.CommitRoleLogin();
			// the role data lands on the basic login; the login itself then waits for the syncs the managers registered
			login.Process(new Login_Re { roleid = 5, roledata = role });
		}

		// The server's answer to the last running task of type T.
		static T Answer<T>(Protocol reply) where T : NetworkTask
		{
			var task = Bean<TaskLayer>.Instance.GetTasks().OfType<T>().Last(t => !t.IsFinished);
			task.Process(reply);
			return task;
		}

		static GRoleBagItemChange MainBag(long uuid, int itemid, int count)
		{
			return new GRoleBagItemChange { type = (int)BagType.MAIN_PACK, gItems = { new GItem { uuid = uuid, itemid = itemid, count = count } } };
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
	}
}
