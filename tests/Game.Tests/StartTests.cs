using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The client's start as player/ runs it: the first scene's objects from their prefabs, then frames.
	[Collection("Engine")]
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
		public void App_StartedAsTheFirstSceneDoes_RunsTheLauncherToTheLoginState()
		{
			EngineLoop.Reset();
			Application.DataRoot = CopyOfGameData();
			Directory.CreateDirectory(Path.Combine(Application.DataRoot, "player"));
			Directory.SetCurrentDirectory(Path.Combine(Application.DataRoot, "player"));
			UnityEngine.Object.Instantiate(Resources.Load("ConsoleHost"));
			UnityEngine.Object.Instantiate(Resources.Load("App"));

			for (int i = 0; i < 600 && Singleton<CALTAVIA.Game.Game>.Instance.GetFSMState() != GameFSMStateType.UserLogin; ++i)
				EngineLoop.RunFrame();

			Assert.Equal(GameFSMStateType.UserLogin, Singleton<CALTAVIA.Game.Game>.Instance.GetFSMState());
		}
	}
}
