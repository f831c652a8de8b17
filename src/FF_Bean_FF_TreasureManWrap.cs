/*
 * Binds CALTAVIA.Bean<CALTAVIA.TreasureMan> into Lua as the global FF_Bean_FF_TreasureMan once
 * Register has run on a state. Scripts can fetch the shared Instance, create a
 * CALTAVIA.TreasureMan through CreateInstance, run OnInit on a bean, or ask for the bound Type.
 * Each static callback reports how many values it pushed.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_TreasureManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.TreasureMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_TreasureMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_TreasureMan", typeof(CALTAVIA.Bean<CALTAVIA.TreasureMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_TreasureMan(IntPtr L)
	{
		// Lua's New ends here and raises a Lua error with this message instead of building an
		// object. The error can be caught from script with pcall.
		LuaDLL.luaL_error(L, "FF.Bean<FF.TreasureMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.TreasureMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.TreasureMan o = CALTAVIA.Bean<CALTAVIA.TreasureMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.TreasureMan> obj = (CALTAVIA.Bean<CALTAVIA.TreasureMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.TreasureMan>");
		obj.OnInit();
		return 0;
	}
}
