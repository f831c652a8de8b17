/*
 * Exposes static helpers of CALTAVIA.Game.ColorPaletteTool to Lua under FF.Game.ColorPaletteTool.
 * They cover colors looked up by string or by quality number, the HTML string form of a color, and
 * an Init call. Registration uses the overload with no fields and no base type, and New always
 * fails, so the Lua table holds functions only.
 */
using LuaInterface;

public class FF_Game_ColorPaletteToolWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetColor", GetColor),
			new LuaMethod("GetColorHtmlString", GetColorHtmlString),
			new LuaMethod("Init", Init),
			new LuaMethod("GetColorFromQuality", GetColorFromQuality),
			new LuaMethod("New", _CreateFF_Game_ColorPaletteTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.ColorPaletteTool", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ColorPaletteTool(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.ColorPaletteTool class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String str = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Color o = CALTAVIA.Game.ColorPaletteTool.GetColor(str);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColorHtmlString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String str = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = CALTAVIA.Game.ColorPaletteTool.GetColorHtmlString(str);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		// Init takes nothing from Lua and pushes nothing back, hence the 0 result.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.ColorPaletteTool.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColorFromQuality(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is cut to int here, so a quality of 3.5 is looked up as 3.
		int quality = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Color o = CALTAVIA.Game.ColorPaletteTool.GetColorFromQuality(quality);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushed by GetClassType, so Lua can obtain the Type without an instance.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.ColorPaletteTool);
}
