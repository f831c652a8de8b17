using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests
{
	// The client's start as player/ runs it, in a process of its own (the start sets the engine's scene,
	// the working folder and every bean of the game once per process): the first scene's objects from
	// their prefabs, then frames.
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

		[Fact]
		public void Player_RunsTheLauncherIntoInitLoadingWithTheBootConfigRead()
		{
			string root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "gamedata", "StreamingAssets")))
				root = Path.GetDirectoryName(root);
			// tests/Game.Tests/bin/<configuration>/<framework>/: the player of the same build
			var build = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			string player = Path.Combine(root, "player", "bin", build.Parent.Name, build.Name, "Player.dll");

			var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
			foreach (string arg in new[] { player, "60", CopyOfGameData(root) })
				start.ArgumentList.Add(arg);
			using (var process = Process.Start(start))
			{
				var error = process.StandardError.ReadToEndAsync();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();

				// The furthest state the start reaches on the stand-ins: the main bundles have no content.
				Assert.Contains("game -> InitLoading", output);
				Assert.Contains("locale: zhcn", output);
				Assert.Equal(0, process.ExitCode);
			}
		}
	}
}
