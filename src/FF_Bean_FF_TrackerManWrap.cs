/*
 * Gives Lua access to CALTAVIA.Bean<CALTAVIA.TrackerMan> through the global FF_Bean_FF_TrackerMan,
 * set up when Register is run on a state. Scripts read Instance, call CreateInstance to receive a
 * CALTAVIA.TrackerMan, or pass a bean to OnInit. Every callback uses the Lua stack for input and
 * output and returns its push count.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_TrackerManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.TrackerMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_TrackerMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_TrackerMan", typeof(CALTAVIA.Bean<CALTAVIA.TrackerMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_TrackerMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.TrackerMan> class does not have a constructor function");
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
		// Reads the static Instance each time Lua accesses the field. Scripts therefore see
		// whatever the property holds at that moment, not a value captured at registration.
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.TrackerMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.TrackerMan o = CALTAVIA.Bean<CALTAVIA.TrackerMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.TrackerMan> obj = (CALTAVIA.Bean<CALTAVIA.TrackerMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.TrackerMan>");
		obj.OnInit();
		return 0;
	}
}
