/*
 * Registers CALTAVIA.Bean<CALTAVIA.TournamentMan> with a Lua state so scripts can reach it through
 * the global FF_Bean_FF_TournamentMan. Register must be called first. It maps each script-visible
 * name to a static callback here and hands the tables to LuaScriptMgr.RegisterLib. The callbacks
 * read from and push to the Lua stack, returning their result counts.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_TournamentManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.TournamentMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_TournamentMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only a getter is supplied for Instance. The setter slot is null, so no write accessor is
		// registered for Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_TournamentMan", typeof(CALTAVIA.Bean<CALTAVIA.TournamentMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_TournamentMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.TournamentMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.TournamentMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.TournamentMan o = CALTAVIA.Bean<CALTAVIA.TournamentMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.TournamentMan> obj = (CALTAVIA.Bean<CALTAVIA.TournamentMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.TournamentMan>");
		obj.OnInit();
		return 0;
	}
}
