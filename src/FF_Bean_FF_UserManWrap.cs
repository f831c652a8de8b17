/*
 * Exposes CALTAVIA.Bean<CALTAVIA.UserMan> to Lua under the global FF_Bean_FF_UserMan after
 * Register has run on the state. The Instance field, CreateInstance, OnInit and GetClassType
 * forward to the bean type, and New raises an error. Each static callback returns how many values
 * it pushed for Lua.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_UserManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.UserMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_UserMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_UserMan", typeof(CALTAVIA.Bean<CALTAVIA.UserMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_UserMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.UserMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.UserMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.UserMan o = CALTAVIA.Bean<CALTAVIA.UserMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf returns an object, so the explicit cast to the bean type is needed
		// before OnInit can be called. An object of another type makes the cast throw
		// InvalidCastException.
		CALTAVIA.Bean<CALTAVIA.UserMan> obj = (CALTAVIA.Bean<CALTAVIA.UserMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.UserMan>");
		obj.OnInit();
		return 0;
	}
}
