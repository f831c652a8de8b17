/*
 * Binds CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan> into a Lua state so scripts can use it. Scripts
 * can read the shared Instance, get a CALTAVIA.Unity.ReplaykitMan from CreateInstance, and run
 * OnInit on a bean object. Register must run on the state first. It pairs each Lua-visible name
 * with a static callback and gives both tables to LuaScriptMgr.RegisterLib under one global table.
 * Each callback reads its arguments from the Lua stack at L. CreateInstance, GetClassType and
 * Instance each push one value, and OnInit pushes none.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes FF.Bean&lt;FF.Unity.ReplaykitMan&gt; to Lua as FF_Bean_EvdeDor_ReplaykitMan. The global
/// name replaces the dots with underscores. Callbacks return how many values they pushed.
/// </summary>
public class FF_Bean_EvdeDor_ReplaykitManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_EvdeDor_ReplaykitMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_EvdeDor_ReplaykitMan", typeof(CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_EvdeDor_ReplaykitMan(IntPtr L)
	{
		// New is mapped here so that constructing from script raises a Lua error naming the type
		// instead of creating an object. A script can trap this error with pcall.
		LuaDLL.luaL_error(L, "FF.Bean<FF.Unity.ReplaykitMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Unity.ReplaykitMan o = CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan> obj = (CALTAVIA.Bean<CALTAVIA.Unity.ReplaykitMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Unity.ReplaykitMan>");
		obj.OnInit();
		return 0;
	}
}
