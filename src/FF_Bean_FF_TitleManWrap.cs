/*
 * Makes CALTAVIA.Bean<CALTAVIA.TitleMan> usable from Lua under the global FF_Bean_FF_TitleMan once
 * Register has run on a state. Scripts can read the shared Instance, call CreateInstance for a
 * CALTAVIA.TitleMan, or pass a bean back to OnInit. Each static callback takes its inputs from the
 * Lua stack and returns how many values it left there.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_TitleManWrap
{
	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.TitleMan>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_TitleMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		// RegisterLib receives the method table, the field table, the bound type and System.Object
		// as the base-type argument in one call.
		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_TitleMan", typeof(CALTAVIA.Bean<CALTAVIA.TitleMan>), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_TitleMan(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Bean<FF.TitleMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.TitleMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.TitleMan o = CALTAVIA.Bean<CALTAVIA.TitleMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.TitleMan> obj = (CALTAVIA.Bean<CALTAVIA.TitleMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.TitleMan>");
		obj.OnInit();
		return 0;
	}
}
