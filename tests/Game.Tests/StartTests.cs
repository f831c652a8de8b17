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

		// On the player: the first start taps Login, goes through the role creation
		// (next, next, confirm), is refused an empty name in the name window and takes a name, fights the
		// prologue dungeon to its win and goes back to the town; a second start with the same identity (the
		// device's code) logs straight into the town, whose window shows the role's name; its menu's
		// unfolded bottom row opens the hero list on the role's heroes, whose back button brings the town
		// back, and then the bag on the role's items. Both starts on one server stand-in.
		[Fact]
		public void Player_CreatesAndNamesARole_FightsThePrologue_ThenDungeon1FromTheTown_AndASecondStartLogsIntoTheTown_WhoseMenuOpensTheHeroesAndBackAndThenTheBag()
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
					bool town = false;
					int towns = 0;
					string first = Session(player, data, line =>
						line == "Refresh serverlist success!" ? new[] { "tap btnLogin" } :
						line == "GUIWindow Show WinCreateRoleNavigator" || line == "GUIWindow Show WinCreateRoleAppearance" ? new[] { "tap btnNext" } :
						line == "GUIWindow Show WinCreateRoleConfirm" ? new[] { "tap btnConfirm" } :
						line == "GUIWindow Show WinCreateRoleName" ? Typed(2000, "type inputName ", "tap btnOK", "type inputName Named", "tap btnOK") :
						line == "GUIWindow Show WinFightTutorialTip" ? Typed(2000, "tap lockBackCollider") :
						line == "GUIWindow Show WinFightMain" ? new[] { "show" } :
						line == "GUIWindow Show WinFightWin" ? Typed(2000, "tap btnExit") :
						// back in the town after the prologue: the dungeon list's first dungeon (the second fight of the run); after it, the town again
						line.Contains("MainCityState ShowUI time") ? (++towns == 1 ? Typed(2000, "show", "tap bottomBtnToggle") : new[] { "show" }) :
						line == "UINode Hide CmdMainTownPublicChatSimple" && towns == 1 ? Typed(1000, "tap 副本") :
						line == "GUIWindow Show WinDungeonList" ? Typed(1000, "tap city1") :
						line == "GUIWindow Show WinDungeon" ? Typed(1000, "tap btnEnter") : null,
						line => (town = town || towns == 2 && line == "window WinMainTown") && !line.StartsWith("  ") && line != "window WinMainTown");
					Assert.Contains("{RoleCreate:{type:10003,", first);
					Assert.Contains("GameRoleLoginState -> GameRoleRenameState", first);
					Assert.DoesNotContain("role_name:\"\"", first);
					Assert.Contains("RoleRename_Re:{type:10027,", first);
					Assert.Contains("GameRoleRenameState -> GameBattleLoadingState", first);
					// the prologue dungeon's fight is won, and the win window's exit goes back to the town
					Assert.Matches(@"\{DungeonOver:\{type:10602,serial:\d+,dungeonId:1,status:0,", first);
					Assert.Contains("GameDyingState -> GameBattleResultState", first);
					Assert.Contains("GameBattleResultState -> GameBattleUnloadState, e : InterruptBattle", first);
					Assert.Contains("window WinMainTown" + Environment.NewLine + "  roleName: Named", first);
					// then dungeon 1 from the town's dungeon list, with the fight's HUD: won, and back to the town
					string again = first.Substring(first.IndexOf("GameMainCityState -> GameBattleLoadingState, e : EnterBattle"));
					Assert.Matches(@"\{DungeonEnter:\{type:10600,serial:\d+,dungeonId:1,", first.Substring(first.IndexOf("window WinMainTown")));
					Assert.Contains("window WinFightMain", again);
					Assert.Matches(@"\{DungeonOver:\{type:10602,serial:\d+,dungeonId:1,status:0,", again);
					Assert.Contains("GameBattleResultState -> GameBattleUnloadState, e : InterruptBattle", again);
					Assert.Contains("window WinMainTown" + Environment.NewLine + "  roleName: Named", again);
					Assert.DoesNotContain("Exception", first);

					// the town's menu and two module screens from it: the heroes, closed back to the town, then the bag
					bool heroes = false, bag = false, toggled = false;
					string second = Session(player, data, line =>
						line == "Refresh serverlist success!" ? new[] { "tap btnLogin" } :
						line.Contains("MainCityState ShowUI time") && (toggled = true) ? Typed(2000, "tap bottomBtnToggle") :
						// the first start left the bottom row unfolded (the town keeps it so): the tap folds it, the next one unfolds it
						toggled && line == "UINode Show CmdMainTownPublicChatSimple" ? Typed(1000, "tap bottomBtnToggle") :
						// the bottom row unfolds (its animation's start takes the simple chat down) a frame later
						line == "UINode Hide CmdMainTownPublicChatSimple" ? Typed(1000, "show", "tap 武将") :
						line == "GUIWindow Show WinHeroList" ? Typed(1000, "show", "tap btnBack") :
						(heroes = heroes || line == "window WinHeroList") && line == "GUIWindow Show WinMainTown" ? Typed(1000, "show", "tap 背包") :
						line == "GUIWindow Show WinMainPackage" ? Typed(1000, "show") : null,
						line => (bag = bag || line == "window WinMainPackage") && !line.StartsWith("  ") && line != "window WinMainPackage");
					Assert.Contains("GameRoleRenameState -> GameMainCityLoadingState, e : BackToMainCity", second);
					Assert.Contains("GameStagePreEnterState -> GameMainCityState", second);
					Assert.Contains("window WinMainTown" + Environment.NewLine + "  roleName: Named", second);
					Assert.Contains("window WinMainTownMenu", second);
					Assert.Contains("btnNameLabel: 武将", second);
					// the hero list: the role (level 2, its role's level) and its partner (level 1)
					string heroScreen = second.Substring(second.IndexOf("window WinHeroList"));
					Assert.Contains("  name: [FFFFFFFF]Named[-]" + Environment.NewLine + "  level: 2", heroScreen);
					Assert.Contains("  name: [FFFFFFFF]伙伴[-]" + Environment.NewLine + "  level: 1", heroScreen);
					// its back button: the town again, then the bag with the role's one potion and its expired change card
					string back = heroScreen.Substring(heroScreen.IndexOf("UINode Hide CmdHeroListFacade"));
					Assert.Contains("window WinMainTown" + Environment.NewLine + "  roleName: Named", back);
					Assert.DoesNotContain("window WinHeroList", back);
					string bagScreen = back.Substring(back.IndexOf("window WinMainPackage"));
					Assert.Contains("countLabel: 2/100", bagScreen);
					Assert.Contains("name: [FFFFFFFF]药水[-]" + Environment.NewLine + "  count: 1", bagScreen);
					Assert.DoesNotContain("Exception", second);
				}
				finally
				{
					server.Kill();
				}
			}
		}

		// Lines typed after a while (real time; the frames go on): the rename animation opens the name
		// window and then pauses, and the name must come after the pause, as a user's typing does.
		static string[] Typed(int milliseconds, params string[] lines)
		{
			System.Threading.Thread.Sleep(milliseconds);
			return lines;
		}

		// A start of the player that types the lines each log line asks for, until the stop line (or
		// five minutes), then ends it: its output.
		static string Session(string player, string data, Func<string, string[]> typed, Func<string, bool> stop)
		{
			using (var process = Process.Start(Dotnet(player, "100000000", data)))
			{
				var error = process.StandardError.ReadToEndAsync();
				var output = new StringBuilder();
				var clock = Stopwatch.StartNew();
				string line;
				while (clock.Elapsed.TotalMinutes < 5 && (line = process.StandardOutput.ReadLine()) != null)
				{
					output.AppendLine(line);
					foreach (string input in typed(line) ?? new string[0])
						process.StandardInput.WriteLine(input);
					if (stop(line))
						break;
				}
				process.Kill();
				process.WaitForExit();
				return output.ToString() + error.Result;
			}
		}
	}
}
