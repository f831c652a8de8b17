/*
 * Exposes CALTAVIA.Bean<CALTAVIA.TopRankingListMan> to Lua as the global
 * FF_Bean_FF_TopRankingListMan, once Register has run against the state. The shared Instance is
 * read through a field getter. CreateInstance and OnInit forward to the bean type, and New is
 * wired to fail. Each static callback returns how many values it pushed onto the Lua stack.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_TopRankingListManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.TopRankingListMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_TopRankingListMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_TopRankingListMan", typeof(CALTAVIA.Bean<CALTAVIA.TopRankingListMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_TopRankingListMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.TopRankingListMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.TopRankingListMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The static CreateInstance on the bean type yields a CALTAVIA.TopRankingListMan. That
		// object is pushed as the single result.
		CALTAVIA.TopRankingListMan o = CALTAVIA.Bean<CALTAVIA.TopRankingListMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.TopRankingListMan> obj = (CALTAVIA.Bean<CALTAVIA.TopRankingListMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.TopRankingListMan>");
		obj.OnInit();
		return 0;
	}
}
