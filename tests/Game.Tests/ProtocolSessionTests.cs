using System;
using System.Diagnostics;
using CALTAVIA;
using CALTAVIA.Net;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The protocol tests share the protocol table, the link (GameLinker, its poll thread) and the
	/// net beans; they run on their own, after the parallel collections, so no other test's load or
	/// reset of Config.clientconst (which ActiveIO reads) reaches the link.
	/// </summary>
	[CollectionDefinition("protocol", DisableParallelization = true)]
	public class ProtocolCollection
	{
	}

	[Collection("protocol")]
	public class ProtocolSessionTests
	{
		static ProtocolSessionTests()
		{
			ProtocolTests.LoadTable();
		}

		/// <summary>
		/// Drives the net as the game loop does (NetworkMan.Update each frame) until the condition
		/// holds: the link's own events, no fixed wait.
		/// </summary>
		private static void UpdateUntil(Func<bool> done, string what)
		{
			var clock = Stopwatch.StartNew();
			while (!done())
			{
				if (clock.ElapsedMilliseconds > 20000)
					throw new TimeoutException(what + ": SyncLayer " + Bean<SyncLayer>.Instance.GetInfo());
				Bean<NetworkMan>.Instance.Update();
				// a frame's time: the link's answer timeouts count the frames' time (Time.deltaTime)
				System.Threading.Thread.Sleep(1 + (int)(UnityEngine.Time.deltaTime * 1000));
			}
		}

		private static System.Collections.Generic.IEnumerable<Type> Beans()
		{
			foreach (var type in typeof(UserMan).Assembly.GetTypes())
				if (!type.IsAbstract && !type.ContainsGenericParameters && type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Bean<>))
					yield return type.BaseType;
		}

		private static void ResetBeans()
		{
			foreach (Type bean in Beans())
				bean.GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		}

		[Fact]
		public void UserLogin_ConnectsThroughSyncLayer_AndTheRoleCreateAndLoginRepliesReachTheTask()
		{
			// the shipped tables the role's data is read with (heroes, grades, consts)
			ConfigSerializer.ResetStaticFields(typeof(Config));
			ConfigSerializer.ReadStaticFields(typeof(Config), System.IO.Path.Combine(ProtocolTests.Root, "gamedata", "com.lorderex.ff", "config_override", "common", "config"), FFDataFormat.DATA_FORMAT_XML);
			// vips is keyed by level, which the XML reader's default key (id) does not take: the row goes in as SetDictField puts one
			ConfigSerializer.SetDictField(typeof(Config).GetField("vips"), 0, new ConfVIP { privileges = new ConfVIP.Privilege[0] });
			if (Config.clientconst == null)
				Config.clientconst = new ConfClientConst();
			// as Game.Init: the beans are all made before any initialises; the ones the role's data reaches, in its order
			ResetBeans();
			foreach (Type bean in Beans())
				bean.GetMethod("CreateInstance").Invoke(null, null);
			BackgroundSingletonTask<BGTaskVersionsSync>.CreateInstance();
			// the saved settings the role login records its server in, in a folder of the test's own
			string saves = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "session-saves-" + Guid.NewGuid().ToString("N"));
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(saves, saves, "zhcn", "save", "", "", "cn");
			Bean<SettingsMan>.Instance.OnInit(); Bean<SettingsMan>.Instance.ReadGlobal(); Bean<ServerMan>.Instance.OnInit(); Bean<NetworkMan>.Instance.OnInit(); Bean<TaskLayer>.Instance.OnInit(); Bean<UserMan>.Instance.OnInit(); Bean<RoleMan>.Instance.OnInit();
			Bean<VIPMan>.Instance.OnInit(); Bean<ItemMan>.Instance.OnInit(); Bean<HeroMan>.Instance.OnInit(); Bean<FriendMan>.Instance.OnInit(); Bean<ShopMan>.Instance.OnInit(); Bean<TaskMan>.Instance.OnInit();
			var address = GameServer.Program.ReadAddress(System.IO.Path.Combine(ProtocolTests.Root, "gamedata", "gameserver.xml"));
			var server = new GameServer.Server();
			server.Start(0);
			var sync = Bean<SyncLayer>.Instance;
			try
			{
				Bean<ServerMan>.Instance.SelectServer(new ConfServerMultipleLanguage { addresses = new[] { new ConfRandomServer { ip = address.ip, port = server.Port } } });
				Bean<ServerMan>.Instance.UserLogin("client-1", new SDKInfo());
				UpdateUntil(() => sync.IsUserOnline, "no login");
				Assert.Equal(0, Bean<ServerMan>.Instance.GetConnectedServer().roleid);

				var create = Bean<NetworkMan>.Instance.SyncCommit(new TaskRoleCreate("Tester", "", 1, 1, 2, 3, 4, 5));
				UpdateUntil(() => create.IsFinished, "no RoleCreate_Re");
				long roleid = ((TaskRoleCreate.Result)create.GetResult()).roleid;
				Assert.NotEqual(0, roleid);

				sync.UserLogout();
				Bean<ServerMan>.Instance.UserLogin("client-1", new SDKInfo());
				UpdateUntil(() => sync.IsUserOnline, "no second login");
				Assert.Equal(roleid, Bean<ServerMan>.Instance.GetConnectedServer().roleid);

				// the user has a role: the server refuses (ErrorInfo 10012), the task logs in instead
				var again = Bean<NetworkMan>.Instance.SyncCommit(new TaskRoleCreate("Other", "", 1, 1, 2, 3, 4, 5));
				UpdateUntil(() => again.IsFinished, "no Login_Re");
				Assert.Equal(roleid, ((TaskRoleCreate.Result)again.GetResult()).roleid);

				// the role login (with the syncs the managers registered) turns the server's role into
				// the client's data: its main hero, partner and the furnace's spare hero
				var login = Bean<UserMan>.Instance.CommitRoleLogin();
				UpdateUntil(() => login.IsFinished, "no role login");
				Assert.True(login.IsAccpeted);
				Assert.Equal(100, Bean<HeroMan>.Instance.GetMain().cfgId);
				Assert.Equal(3, Bean<HeroMan>.Instance.GetTotalHeroCount());
				// and the call up's statistics, one per currency mode (the town's indicator asks the cash and money ones every second)
				Assert.Equal(LotteryCurrencyMode.CASH_LOTTERY, Bean<RoleMan>.Instance.GetHeroLotteryStatistics(LotteryCurrencyMode.CASH_LOTTERY).Mode);
				Assert.Equal(LotteryCurrencyMode.MONEY_LOTTERY, Bean<RoleMan>.Instance.GetHeroLotteryStatistics(LotteryCurrencyMode.MONEY_LOTTERY).Mode);

				// the name step: a name is taken
				var rename = Bean<UserMan>.Instance.CommitRoleRename("Named");
				UpdateUntil(() => rename.IsFinished, "no RoleRename_Re");
				Assert.Equal("Named", Bean<RoleMan>.Instance.GetRole().name);
				Assert.True(Bean<RoleMan>.Instance.HasRoleName());
			}
			finally
			{
				Bean<NetworkMan>.Instance.OnApplicationQuit();
				server.Stop();
				// the tests that run later find the beans and the run data as they are before the game's start
				ResetBeans();
				typeof(Singleton<DataRun>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
				ConfigSerializer.ResetStaticFields(typeof(Config));
			}
		}
	}
}
