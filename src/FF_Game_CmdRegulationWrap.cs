/*
 * Exposes CALTAVIA.Game.CmdRegulation to Lua as FF.Game.CmdRegulation, with titleLocale and
 * scrollVec readable and writable and CALTAVIA.Unity.CmdBase given as its base type. Lua cannot
 * create instances, because New always raises an error. Scripts can only work with objects handed
 * to them from C#, including CmdRegulationSpecial objects, whose wrapper names this type as its
 * base.
 */
using LuaInterface;

public class FF_Game_CmdRegulationWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_CmdRegulation),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("titleLocale", get_titleLocale, set_titleLocale),
			new LuaField("scrollVec", get_scrollVec, set_scrollVec),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.CmdRegulation", typeof(CALTAVIA.Game.CmdRegulation), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_CmdRegulation(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.CmdRegulation class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleLocale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulation obj = (CALTAVIA.Game.CmdRegulation)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "titleLocale");

		// titleLocale goes to Lua as a string and is read back in set_titleLocale through
		// GetString from stack index 3.
		LuaScriptMgr.Push(L, obj.titleLocale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollVec(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulation obj = (CALTAVIA.Game.CmdRegulation)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "scrollVec");

		// scrollVec is pushed as a whole Vector3 and written back through GetVector3, so a script
		// replaces the full vector, not one component.
		LuaScriptMgr.Push(L, obj.scrollVec);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleLocale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulation obj = (CALTAVIA.Game.CmdRegulation)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "titleLocale");

		obj.titleLocale = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollVec(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulation obj = (CALTAVIA.Game.CmdRegulation)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "scrollVec");

		// Index 1 is the target object and index 3 the assigned vector.
		obj.scrollVec = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.Game.CmdRegulation);
}
