/*
 * Registers CALTAVIA.Bean<CALTAVIA.VIPMan> with a Lua state as the global FF_Bean_FF_VIPMan.
 * Register has to run before scripts use the table. Lua then calls into the static callbacks
 * below, which read the stack, forward to the bean type, and return how many results they pushed.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_VIPManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.VIPMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_VIPMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_VIPMan", typeof(CALTAVIA.Bean<CALTAVIA.VIPMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_VIPMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.VIPMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.VIPMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.VIPMan o = CALTAVIA.Bean<CALTAVIA.VIPMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.VIPMan> obj = (CALTAVIA.Bean<CALTAVIA.VIPMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.VIPMan>");
		obj.OnInit();
		return 0;
	}
}
