/*
 * Binds CALTAVIA.Bean<CALTAVIA.TopArenaMan> into a Lua state as the global FF_Bean_FF_TopArenaMan.
 * Register builds the name-to-callback tables and passes them to LuaScriptMgr.RegisterLib. From
 * then on, Lua calls land in the static callbacks below. Each callback checks its argument count,
 * works on the stack, and returns the number of pushed results.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_TopArenaManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.TopArenaMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_TopArenaMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_TopArenaMan", typeof(CALTAVIA.Bean<CALTAVIA.TopArenaMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_TopArenaMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.TopArenaMan> class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.TopArenaMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.TopArenaMan o = CALTAVIA.Bean<CALTAVIA.TopArenaMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// Exactly one argument, the bean itself, is required. bean:OnInit() supplies it through
		// the colon, while a dot call with no argument fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.TopArenaMan> obj = (CALTAVIA.Bean<CALTAVIA.TopArenaMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.TopArenaMan>");
		obj.OnInit();
		return 0;
	}
}
