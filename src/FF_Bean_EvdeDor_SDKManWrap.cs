/*
 * Makes CALTAVIA.Bean<CALTAVIA.Unity.SDKMan> reachable from Lua once Register has run on a state.
 * Scripts then have a global table that holds CreateInstance, OnInit, New, GetClassType and a read
 * accessor for Instance. Each entry is a static callback that reads the Lua stack and reports its
 * result count back to Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes FF.Bean&lt;FF.Unity.SDKMan&gt; to Lua as FF_Bean_EvdeDor_SDKMan. Each callback returns
/// the number of values it left on the Lua stack.
/// </summary>
public class FF_Bean_EvdeDor_SDKManWrap
{
	/// <summary>
	/// Evaluated once and kept, so every GetClassType call pushes this same Type object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Unity.SDKMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_EvdeDor_SDKMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_EvdeDor_SDKMan", typeof(CALTAVIA.Bean<CALTAVIA.Unity.SDKMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_EvdeDor_SDKMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.Unity.SDKMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Unity.SDKMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		// Zero arguments are accepted, so Lua must call this with a dot. A colon call passes the
		// table as an argument and fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Unity.SDKMan o = CALTAVIA.Bean<CALTAVIA.Unity.SDKMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.Unity.SDKMan> obj = (CALTAVIA.Bean<CALTAVIA.Unity.SDKMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Unity.SDKMan>");
		obj.OnInit();
		return 0;
	}
}
