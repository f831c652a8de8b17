/*
 * Binds CALTAVIA.Bean<CALTAVIA.WearablesGradingMan> into Lua as the table
 * FF_Bean_FF_WearablesGradingMan, with object as its registered base type. After Register has run
 * on a Lua state, scripts reach the shared object through the getter-only Instance field or
 * through CreateInstance. OnInit is called on an object Lua already holds. Each callback's return
 * value tells Lua how many results it left on the stack.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_WearablesGradingManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_WearablesGradingMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The setter slot is null, so Instance is registered with a getter only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_WearablesGradingMan", typeof(CALTAVIA.Bean<CALTAVIA.WearablesGradingMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_WearablesGradingMan(IntPtr L)
	{
		// New is bound only to report that there is no constructor.
		LuaDLL.luaL_error(L, "FF.Bean<FF.WearablesGradingMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.WearablesGradingMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.WearablesGradingMan o = CALTAVIA.Bean<CALTAVIA.WearablesGradingMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// The one expected argument is the object itself at index 1, as in obj:OnInit(). OnInit
		// pushes nothing, so it returns 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.WearablesGradingMan> obj = (CALTAVIA.Bean<CALTAVIA.WearablesGradingMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.WearablesGradingMan>");
		obj.OnInit();
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.WearablesGradingMan>);
}
