/*
 * Exposes CALTAVIA.Bean<CALTAVIA.VersionSyncMan> to Lua under the global name
 * FF_Bean_FF_VersionSyncMan. Register must run on a Lua state before scripts can use that name. It
 * binds the static callbacks below as table methods and adds a read-only Instance field. Each
 * callback reads its arguments from the Lua stack at L and returns the count of values it pushed
 * back.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_VersionSyncManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateInstance", CreateInstance),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("New", _CreateFF_Bean_FF_VersionSyncMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_VersionSyncMan", typeof(CALTAVIA.Bean<CALTAVIA.VersionSyncMan>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Bean_FF_VersionSyncMan(IntPtr L)
	{
		// Lua scripts cannot construct this type with New; they go through CreateInstance or the
		// Instance field.
		LuaDLL.luaL_error(L, "FF.Bean<FF.VersionSyncMan> class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.VersionSyncMan>.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no Lua arguments and pushes the object returned by the static CreateInstance as
		// its one result.
		CALTAVIA.VersionSyncMan o = CALTAVIA.Bean<CALTAVIA.VersionSyncMan>.CreateInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Bean<CALTAVIA.VersionSyncMan> obj = (CALTAVIA.Bean<CALTAVIA.VersionSyncMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.VersionSyncMan>");
		obj.OnInit();
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.VersionSyncMan>);
}
