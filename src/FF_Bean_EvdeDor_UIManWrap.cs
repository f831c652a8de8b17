/*
 * Registers CALTAVIA.Bean<CALTAVIA.Unity.UIMan> with a Lua state as one global table of static
 * callbacks. Register has to run before any script touches the table. After that, scripts read
 * Instance, create an object through CreateInstance, or hand a bean back to OnInit. New only
 * raises an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes FF.Bean&lt;FF.Unity.UIMan&gt; to Lua as FF_Bean_EvdeDor_UIMan. Each callback returns
/// how many results it pushed for Lua.
/// </summary>
public class FF_Bean_EvdeDor_UIManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Unity.UIMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_EvdeDor_UIMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Instance gets a getter and a null setter, so Lua is given a read accessor and no write
		// accessor.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_EvdeDor_UIMan", typeof(CALTAVIA.Bean<CALTAVIA.Unity.UIMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_EvdeDor_UIMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.Unity.UIMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Unity.UIMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Unity.UIMan o = CALTAVIA.Bean<CALTAVIA.Unity.UIMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads stack slot 1, which holds the self that a colon call such as
		// bean:OnInit() passes. It is given a display name of the expected type along with the
		// slot.
		CALTAVIA.Bean<CALTAVIA.Unity.UIMan> obj = (CALTAVIA.Bean<CALTAVIA.Unity.UIMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Unity.UIMan>");
		obj.OnInit();
		return 0;
	}
}
