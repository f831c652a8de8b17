using System.IO;
using CALTAVIA;
using CALTAVIA.Game;
using LuaInterface;
using Xunit;

namespace Game.Tests
{
	[Collection("lua")]
	public class LuaManTests
	{
		[Fact]
		public void ALuaLookupBindsTheWrapper_ItsMethodAnswers_AndAWrongArgumentCountIsTheWrappersError()
		{
			// As App.Init and the launcher's steps do; the game's scripts are not there, so LoadLua
			// takes its missing-file path and leaves the fresh script state.
			Singleton<BeanMan>.Instance.RegisterBean(Bean<LuaMan>.CreateInstance());
			Singleton<BeanMan>.Instance.InitAllBeans();
			AppMan.InitAppPath();
			Bean<LuaMan>.Instance.LoadLua(null);
			// What a script's FF.Game.LuaGameAPI.RegisterNamespace('FF.Game') does.
			Bean<LuaMan>.Instance.RegisterNamespace("FF.Game");

			Bean<LuaMan>.Instance.DoLuaString("sum = FF.Game.LuaGameAPI.CSharpStringFormat('{0}+{1}={2}', 2, 3, 2 + 3)");
			Assert.Equal("2+3=5", LuaScriptMgr.Instance.lua["sum"]);

			var e = Assert.Throws<LuaScriptException>(() => Bean<LuaMan>.Instance.DoLuaString("FF.Game.LuaGameAPI.RegisterNamespace()"));
			Assert.Contains("invalid arguments to method: FF.Game.LuaGameAPI.RegisterNamespace", e.Message);
			Bean<LuaMan>.Instance.OnApplicationQuit();
		}

		[Fact]
		public void ALookupInEachKindOfNamespace_BindsThatTypesWrapper_AgainAfterAReload()
		{
			Singleton<BeanMan>.Instance.RegisterBean(Bean<LuaMan>.CreateInstance());
			AppMan.InitAppPath();
			for (int load = 0; load < 2; load++)
			{
				Bean<LuaMan>.Instance.LoadLua(null);
				foreach (string ns in new[] { "FF.Unity", "Client.Character", "UnityEngine", "NoNamespace" })
					Bean<LuaMan>.Instance.RegisterNamespace(ns);

				Bean<LuaMan>.Instance.DoLuaString("kinds = type(FF.Unity.UIMan.SetRoot) .. type(Client.Character.Hero.SetHeroData) .. type(UnityEngine.GameObject.GetClassType) .. type(NoNamespace.UILabel.GetClassType)");
				Assert.Equal("functionfunctionfunctionfunction", LuaScriptMgr.Instance.lua["kinds"]);
			}
			Bean<LuaMan>.Instance.OnApplicationQuit();
		}

		[Fact]
		public void TheShippedLuaBin_LoadsThroughLuaMan_AndGameLoadConfigsCallsTheDelegateItIsHanded()
		{
			// The player's folders (AppMan.InitAppPath run from <gamedata>/player): the data folder is
			// gamedata/com.lorderex.ff, whose Android/lua/lua.bin the launcher's LoadLua reads.
			string folder = Path.Combine(ProtocolTests.Root, "gamedata", "com.lorderex.ff");
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(folder, folder, null, "save", "", "", AppConfig.editor_debug.GetDistrict());
			Singleton<BeanMan>.Instance.RegisterBean(Bean<LuaMan>.CreateInstance());
			int loaded = 0;

			// Entry runs, then Game.LoadConfigs gets the loaded callbacks as a C# delegate and calls it.
			try
			{
				Bean<LuaMan>.Instance.LoadLua(() => loaded++);
			}
			finally
			{
				// LuaMan put the script's protocol list (empty) in place of the table the protocol tests load.
				LANRAREL.ProtocolTable.Load(Path.Combine(ProtocolTests.Root, "gamedata", "protocols.xml"));
			}

			Assert.Equal(1, loaded);
			Assert.IsType<LuaFunction>(LuaScriptMgr.Instance.lua["Game.Tick"]);
			// The state stays open: the next LoadLua closes it after Game.Destroy, as a reload does
			// (after OnApplicationQuit, which keeps the Game table of the closed state, it could not).
		}
	}
}
