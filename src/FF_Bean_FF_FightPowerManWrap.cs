/*
 * Wires Bean<FightPowerMan> into Lua as the library FF_Bean_FF_FightPowerMan, so scripts can read
 * its Instance, call CreateInstance and OnInit, and fetch the Type through GetClassType. Register
 * must be called with the target Lua state before scripts can use these names.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_FightPowerManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.FightPowerMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_FightPowerMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The setter is null, so Instance is read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_FightPowerMan", typeof(CALTAVIA.Bean<CALTAVIA.FightPowerMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_FightPowerMan(IntPtr L)
	{
		// No constructor is exposed; New raises a Lua error naming the type.
		LuaDLL.luaL_error(L, "FF.Bean<FF.FightPowerMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.FightPowerMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		// CheckArgsCount with 0 rejects any argument passed to CreateInstance.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.FightPowerMan o = CALTAVIA.Bean<CALTAVIA.FightPowerMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.FightPowerMan> obj = (CALTAVIA.Bean<CALTAVIA.FightPowerMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.FightPowerMan>");
		obj.OnInit();
		return 0;
	}
}
