/*
 * Exposes the AppResourceVersion type to Lua under the name FF.AppResourceVersion. Register builds
 * a table of callable methods and a table of field accessors, then hands both to
 * LuaScriptMgr.RegisterLib with Singleton<AppResourceVersion> as the base type. Each callback
 * reads its arguments from the Lua stack and forwards them to the C# object. It then pushes any
 * result back and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class FF_AppResourceVersionWrap
{
	/// <summary>
	/// GetClassType pushes this so Lua code can obtain the wrapped C# Type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.AppResourceVersion);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("RemoveExternalVerFile", RemoveExternalVerFile),
			new LuaMethod("ResourceVersionMatch", ResourceVersionMatch),
			new LuaMethod("New", _CreateFF_AppResourceVersion),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter. isAndroidNeedToUnzip has a null setter, so Lua
		// can read it but is given no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("resVersionInternal", get_resVersionInternal, set_resVersionInternal),
			new LuaField("resVersionExternal", get_resVersionExternal, set_resVersionExternal),
			new LuaField("isAndroidNeedToUnzip", get_isAndroidNeedToUnzip, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.AppResourceVersion", typeof(CALTAVIA.AppResourceVersion), regs, fields, typeof(CALTAVIA.Singleton<CALTAVIA.AppResourceVersion>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_AppResourceVersion(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments is accepted, and it builds and pushes a new instance on
		// every call. Any other argument count ends in a Lua error.
		if (count == 0)
		{
			CALTAVIA.AppResourceVersion obj = new CALTAVIA.AppResourceVersion();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AppResourceVersion.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resVersionInternal(IntPtr L)
	{
		// Stack slot 1 holds the target object. A null target is reported through NilTargetError
		// under the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resVersionInternal");
		LuaScriptMgr.Push(L, obj.resVersionInternal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resVersionExternal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resVersionExternal");
		LuaScriptMgr.Push(L, obj.resVersionExternal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isAndroidNeedToUnzip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isAndroidNeedToUnzip");
		LuaScriptMgr.Push(L, obj.isAndroidNeedToUnzip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resVersionInternal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resVersionInternal");
		// The assigned value is read from slot 3, past the object in slot 1. The cast truncates
		// toward zero, so 3.7 from Lua stores 3 and -1.5 stores -1.
		obj.resVersionInternal = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resVersionExternal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resVersionExternal");
		obj.resVersionExternal = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Exactly one argument is required: the object itself, as in a Lua call written
		// obj:Init(). GetNetObjectSelf is passed the Lua type name along with that slot.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.AppResourceVersion");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveExternalVerFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.AppResourceVersion");
		obj.RemoveExternalVerFile();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceVersionMatch(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.AppResourceVersion obj = (CALTAVIA.AppResourceVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.AppResourceVersion");
		// The bool result is pushed as the single return value.
		bool o = obj.ResourceVersionMatch();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
