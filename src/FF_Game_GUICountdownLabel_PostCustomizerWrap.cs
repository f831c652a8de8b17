/*
 * Binds the PostCustomizer type to Lua with object as its registered base and no fields, exposing
 * Customize and GetClassType. New always raises a Lua error, so scripts only reach instances that
 * already exist, for example through GUICountdownLabel's Customizer getter.
 */
using System;
using LuaInterface;

public class FF_Game_GUICountdownLabel_PostCustomizerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Customize", Customize),
			new LuaMethod("New", _CreateFF_Game_GUICountdownLabel_PostCustomizer),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUICountdownLabel.PostCustomizer", typeof(CALTAVIA.Game.GUICountdownLabel.PostCustomizer), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_GUICountdownLabel_PostCustomizer(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.GUICountdownLabel.PostCustomizer class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.GUICountdownLabel.PostCustomizer);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Customize(IntPtr L)
	{
		// Customize takes self, a string and a TimeSpan, and pushes the returned string as its one
		// result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUICountdownLabel.PostCustomizer obj = (CALTAVIA.Game.GUICountdownLabel.PostCustomizer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUICountdownLabel.PostCustomizer");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.TimeSpan arg1 = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 3, typeof(System.TimeSpan));
		System.String o = obj.Customize(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
