using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using CALTAVIA;
using CALTAVIA.Net;
using Xunit;

namespace Game.Tests
{
	// The client's start as player/ runs it, in a process of its own (the start sets the engine's scene,
	// the working folder and every bean of the game once per process): the first scene's objects from
	// their prefabs, then frames; beside it the server stand-in (game and file server) in a process of
	// its own, both on a copy of gamedata/ whose address settings name free ports of this machine.
	public class StartTests
	{
		internal static string CopyOfGameData(string root)
		{
			string to = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(Path.Combine(root, "gamedata"), "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(to, Path.GetRelativePath(Path.Combine(root, "gamedata"), file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			return to;
		}

		internal static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		// The committed ports (game 29001, files 29002) in the server's setting, the client's address
		// settings and the served server list, turned into the given ones.
		internal static void SetPorts(string data, int game, int files)
		{
			var settings = new[] { "gameserver.xml", "com.lorderex.ff/bootconfig/update_url.xml", "com.lorderex.ff/bootconfig/announcementpath.xml" };
			foreach (string name in settings)
			{
				string file = Path.Combine(data, name);
				File.WriteAllText(file, File.ReadAllText(file).Replace(">29001<", ">" + game + "<").Replace(">29002<", ">" + files + "<").Replace("127.0.0.1:29002", "127.0.0.1:" + files));
			}
			foreach (string file in Directory.GetFiles(Path.Combine(data, "fileserver", "serverlist")))
				File.WriteAllText(file, File.ReadAllText(file).Replace("\"port\":29001", "\"port\":" + game));
		}

		internal static ProcessStartInfo Dotnet(params string[] args)
		{
			var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
			foreach (string arg in args)
				start.ArgumentList.Add(arg);
			return start;
		}

		[Fact]
		public void Player_GoesFromTheLauncherToTheEnterWindow_WithTheServerListOfTheStandIn()
		{
			string root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "gamedata", "StreamingAssets")))
				root = Path.GetDirectoryName(root);
			// tests/Game.Tests/bin/<configuration>/<framework>/: the player and server of the same build
			var build = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			string player = Path.Combine(root, "player", "bin", build.Parent.Name, build.Name, "Player.dll");
			string gameServer = Path.Combine(root, "stubs", "GameServer", "bin", build.Parent.Name, build.Name, "GameServer.dll");
			string data = CopyOfGameData(root);
			SetPorts(data, FreePort(), FreePort());

			using (var server = Process.Start(Dotnet(gameServer, data)))
			{
				try
				{
					Assert.StartsWith("game server stand-in on", server.StandardOutput.ReadLine());
					Assert.StartsWith("file server stand-in on", server.StandardOutput.ReadLine());
					using (var process = Process.Start(Dotnet(player, "6000", data)))
					{
						var error = process.StandardError.ReadToEndAsync();
						var output = new StringBuilder();
						string line;
						while ((line = process.StandardOutput.ReadLine()) != null)
						{
							output.AppendLine(line);
							// The enter window has the downloaded list: what it shows now.
							if (line == "Refresh serverlist success!")
								process.StandardInput.WriteLine("show");
						}
						process.WaitForExit();
						string log = output.ToString();

						Assert.Contains("GameBootState -> GameUserLoginState", log);
						Assert.Contains("GUIWindow Show WinEnter", log);
						Assert.Contains("window WinEnter", log);
						// The selected server: the one entry of the stand-in's list (fileserver/serverlist/list).
						Assert.Contains("serverName: local", log);
						Assert.DoesNotContain("Exception", log + error.Result);
						Assert.Equal(0, process.ExitCode);
					}
				}
				finally
				{
					server.Kill();
				}
			}
		}
	}

	// Issue 14's session, as far as the merged parts run on the player: a role the user has created
	// and named (here through the client's own tasks, TaskRoleCreate and RoleRename, on the server
	// stand-in's process), then a start of the player with the same identity (the device's code),
	// which logs straight into the town. Collection "protocol": the tasks use the net beans.
	[Collection("protocol")]
	public class TownSessionTests
	{
		[Fact]
		public void Player_SecondStartOfANamedRole_LogsStraightIntoTheTown_WithTheTownWindowAndTheRoleName()
		{
			string root = ProtocolTests.Root;
			var build = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			string player = Path.Combine(root, "player", "bin", build.Parent.Name, build.Name, "Player.dll");
			string gameServer = Path.Combine(root, "stubs", "GameServer", "bin", build.Parent.Name, build.Name, "GameServer.dll");
			string data = StartTests.CopyOfGameData(root);
			int port = StartTests.FreePort();
			StartTests.SetPorts(data, port, StartTests.FreePort());

			using (var server = Process.Start(StartTests.Dotnet(gameServer, data)))
			{
				try
				{
					Assert.StartsWith("game server stand-in on", server.StandardOutput.ReadLine());
					Assert.StartsWith("file server stand-in on", server.StandardOutput.ReadLine());
					CreateAndName(port, "Named");

					using (var process = Process.Start(StartTests.Dotnet(player, "100000000", data)))
					{
						var error = process.StandardError.ReadToEndAsync();
						var output = new StringBuilder();
						var shown = false;
						var clock = Stopwatch.StartNew();
						string line;
						while (clock.Elapsed.TotalMinutes < 5 && (line = process.StandardOutput.ReadLine()) != null)
						{
							output.AppendLine(line);
							if (line == "Refresh serverlist success!")
								process.StandardInput.WriteLine("tap btnLogin");
							if (line.Contains("GUIWindow Show WinMainTown"))
								process.StandardInput.WriteLine("show");
							// the town window's labels are the show's last lines
							if (line == "window WinMainTown")
								shown = true;
							else if (shown && !line.StartsWith("  "))
								break;
						}
						process.Kill();
						process.WaitForExit();
						string log = output.ToString();

						Assert.Contains("GameRoleLoginState -> GameRoleRenameState", log);
						Assert.Contains("GameRoleRenameState -> GameMainCityLoadingState, e : BackToMainCity", log);
						Assert.Contains("GameStagePreEnterState -> GameMainCityState", log);
						Assert.Contains("window WinMainTown" + Environment.NewLine + "  roleName: Named", log);
						Assert.DoesNotContain("Exception", log + error.Result);
					}
				}
				finally
				{
					server.Kill();
				}
			}
		}

		// The first start's role: made and named by the client's tasks on the stand-in, under the
		// identity the player logs in with.
		static void CreateAndName(int port, string name)
		{
			ConfigSerializer.ResetStaticFields(typeof(Config));
			ConfigSerializer.ReadStaticFields(typeof(Config), Path.Combine(ProtocolTests.Root, "gamedata", "com.lorderex.ff", "config_override", "common", "config"), FFDataFormat.DATA_FORMAT_XML);
			if (Config.clientconst == null)
				Config.clientconst = new ConfClientConst();
			ProtocolSessionTests.ResetBeans();
			foreach (Type bean in ProtocolSessionTests.Beans())
				bean.GetMethod("CreateInstance").Invoke(null, null);
			BackgroundSingletonTask<BGTaskVersionsSync>.CreateInstance();
			string saves = Path.Combine(Path.GetTempPath(), "town-saves-" + Guid.NewGuid().ToString("N"));
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(saves, saves, "zhcn", "save", "", "", "cn");
			Bean<SettingsMan>.Instance.OnInit(); Bean<SettingsMan>.Instance.ReadGlobal(); Bean<ServerMan>.Instance.OnInit(); Bean<NetworkMan>.Instance.OnInit(); Bean<UserMan>.Instance.OnInit(); Bean<RoleMan>.Instance.OnInit();
			try
			{
				Bean<ServerMan>.Instance.SelectServer(new ConfServerMultipleLanguage { addresses = new[] { new ConfRandomServer { ip = "127.0.0.1", port = port } } });
				Bean<ServerMan>.Instance.UserLogin(IdentityMan.ClientIdentity, new SDKInfo());
				ProtocolSessionTests.UpdateUntil(() => Bean<SyncLayer>.Instance.IsUserOnline, "no login");
				var create = Bean<NetworkMan>.Instance.SyncCommit(new TaskRoleCreate("", "", 1, 1, 1, 0, 1, 1));
				ProtocolSessionTests.UpdateUntil(() => create.IsFinished, "no RoleCreate_Re");
				// an empty name first: refused, as the name window's rename is
				var unnamed = Bean<NetworkMan>.Instance.SyncCommit(new TaskRoleRename(""));
				ProtocolSessionTests.UpdateUntil(() => unnamed.IsFinished, "no answer to an empty name");
				Assert.False(unnamed.IsAccpeted);
				var rename = Bean<NetworkMan>.Instance.SyncCommit(new TaskRoleRename(name));
				ProtocolSessionTests.UpdateUntil(() => rename.IsFinished, "no RoleRename_Re");
				Assert.True(rename.IsAccpeted);
			}
			finally
			{
				Bean<NetworkMan>.Instance.OnApplicationQuit();
				ProtocolSessionTests.ResetBeans();
				ConfigSerializer.ResetStaticFields(typeof(Config));
			}
		}
	}
}
