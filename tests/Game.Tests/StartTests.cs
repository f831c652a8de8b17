using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The start sets the engine's scene and clock, the working folder, Application.DataRoot and the
	// config statics (AppConfig, InternalConfig) at once: it runs alone, after the parallel collections.
	[CollectionDefinition("start", DisableParallelization = true)]
	public class StartCollection
	{
	}

	// The client's start as player/ runs it: the first scene's objects from their prefabs, then frames.
	[Collection("start")]
	public class StartTests
	{
		static string CopyOfGameData()
		{
			string dir = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "gamedata")))
				dir = Path.GetDirectoryName(dir);
			string to = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(Path.Combine(dir, "gamedata"), "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(to, Path.GetRelativePath(Path.Combine(dir, "gamedata"), file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			return to;
		}

		[Fact]
		public void App_StartedAsTheFirstSceneDoes_RunsTheLauncherIntoInitLoadingWithTheBootConfigRead()
		{
			EngineLoop.Reset();
			Application.DataRoot = CopyOfGameData();
			Directory.CreateDirectory(Path.Combine(Application.DataRoot, "player"));
			Directory.SetCurrentDirectory(Path.Combine(Application.DataRoot, "player"));
			UnityEngine.Object.Instantiate(Resources.Load("ConsoleHost"));
			UnityEngine.Object.Instantiate(Resources.Load("App"));

			EngineLoop.RunFrames(60);

			// The furthest state the start reaches on the stand-ins: the main bundles have no content.
			Assert.Equal(GameFSMStateType.InitLoading, Singleton<CALTAVIA.Game.Game>.Instance.GetFSMState());
			Assert.Equal("zhcn", AppConfig.path_context.locale);
		}
	}
}
