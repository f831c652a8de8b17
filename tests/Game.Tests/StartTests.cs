using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Game.Tests
{
	// The client's start as player/ runs it, in a process of its own (the start sets the engine's scene,
	// the working folder and every bean of the game once per process): the first scene's objects from
	// their prefabs, then frames; beside it the server stand-in (game and file server) in a process of
	// its own, both on a copy of gamedata/ whose address settings name free ports of this machine.
	public class StartTests
	{
		static string CopyOfGameData(string root)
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

		static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		// The committed ports (game 29001, files 29002) in the server's setting, the client's address
		// settings and the served server list, turned into the given ones.
		static void SetPorts(string data, int game, int files)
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

		static ProcessStartInfo Dotnet(params string[] args)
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

		// One start of the player on the running server: each typed line goes in once the log shows its
		// cue (a log line containing the cue's text); the run ends at the last cue's line or after 3 minutes.
		static string Session(string player, string data, params string[] cuesAndLines)
		{
			using (var process = Process.Start(Dotnet(player, "100000000", data)))
			{
				var error = process.StandardError.ReadToEndAsync();
				var output = new StringBuilder();
				var done = new ManualResetEventSlim();
				int next = 0;
				process.OutputDataReceived += (sender, e) =>
				{
					if (e.Data == null) { done.Set(); return; }
					lock (output)
					{
						output.AppendLine(e.Data);
						while (next < cuesAndLines.Length && e.Data.Contains(cuesAndLines[next]))
						{
							foreach (string typed in cuesAndLines[next + 1].Split('\n', StringSplitOptions.RemoveEmptyEntries))
							{
								// the town's jump lock lifts some frames after its enter lock
								if (typed.StartsWith("tap ") && cuesAndLines[next] == "MainCityState ShowUI time")
									Thread.Sleep(2000);
								process.StandardInput.WriteLine(typed);
							}
							next += 2;
							if (next >= cuesAndLines.Length)
								done.Set();
						}
					}
				};
				process.BeginOutputReadLine();
				bool ended = done.Wait(TimeSpan.FromMinutes(3));
				Thread.Sleep(1000);
				process.Kill();
				process.WaitForExit();
				lock (output)
				{
					Assert.True(ended, "the session stopped before its last cue:\n" + output);
					return output.ToString();
				}
			}
		}

		// Issue 18: the town menu's screens on a new role. The first start creates and names the role (it
		// then goes into the prologue dungeon); the second start of the named role goes from the role login
		// to the town, whose menu lists the role's open modules; a tap on the mail button opens the mail screen.
		[Fact]
		public void TheTownMenu_OpensTheMailScreen_ForANamedRoleOnItsSecondStart()
		{
			string root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "gamedata", "StreamingAssets")))
				root = Path.GetDirectoryName(root);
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
					string first = Session(player, data,
						"Refresh serverlist success!", "tap btnLogin",
						"GUIWindow Show WinCreateRoleNavigator", "tap btnNext",
						"GUIWindow Show WinCreateRoleAppearance", "tap btnNext",
						"GUIWindow Show WinCreateRoleConfirm", "tap btnConfirm",
						"RoleNameObtain_Re:", "type inputName Ann\ntap btnOK",
						"GameRoleRenameState -> GameBattleLoadingState", "");
					Assert.Contains("RoleRename_Re", first);

					string town = Session(player, data,
						"Refresh serverlist success!", "tap btnLogin",
						"MainCityState ShowUI time", "show\ntap 邮件",
						"GUIWindow Show WinMailAndAnnouncement", "show",
						"window WinMailAndAnnouncement", "");
					Assert.Contains("GameStagePreEnterState -> GameMainCityState", town);
					// the town: the role's name, and the menu with the one module open at level 1 in its row
					Assert.Contains("window WinMainTownMenu", town);
					Assert.Contains("btnNameLabel: 邮件", town);
					Assert.Contains("roleName: Ann", town);
					// the mail screen on the role's (empty) mail
					int mail = town.IndexOf("window WinMailAndAnnouncement");
					Assert.Contains("capacity: 0/100", town.Substring(mail));
					Assert.Contains("title: 邮件", town.Substring(mail));
					Assert.DoesNotContain("Exception", town);
				}
				finally
				{
					server.Kill();
				}
			}
		}
	}
}
