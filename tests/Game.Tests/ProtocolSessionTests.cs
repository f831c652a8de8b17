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
				System.Threading.Thread.Sleep(1);
			}
		}

		[Fact]
		public void UserLogin_ConnectsThroughSyncLayer_AndTheRoleCreateAndLoginRepliesReachTheTask()
		{
			if (Config.clientconst == null)
				Config.clientconst = new ConfClientConst();
			// as Game.Init: the beans are all made before any initialises
			Bean<NetworkMan>.CreateInstance();
			Bean<TimeMan>.CreateInstance();
			Bean<UserMan>.CreateInstance();
			Bean<ServerMan>.CreateInstance();
			Bean<NetworkMan>.Instance.OnInit();
			Bean<UserMan>.Instance.OnInit();
			Bean<ServerMan>.Instance.OnInit();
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
			}
			finally
			{
				Bean<NetworkMan>.Instance.OnApplicationQuit();
				server.Stop();
				// the tests that run later find the network beans as they are before the game's start
				foreach (var bean in new[] { typeof(Bean<NetworkMan>), typeof(Bean<SyncLayer>), typeof(Bean<TaskLayer>) })
					bean.GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			}
		}
	}
}
