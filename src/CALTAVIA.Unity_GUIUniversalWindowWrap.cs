/*
 * Exposes CALTAVIA.Unity.GUIUniversalWindow to Lua under the name FF.Unity.GUIUniversalWindow.
 * Register gathers the callable functions and the field accessors into two tables and hands both
 * to LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack, calls the C#
 * member and returns the number of values it pushed.
 */
using System;
using LuaInterface;

public class EvdeDor_GUIUniversalWindowWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("HideCurrentSceneLight", HideCurrentSceneLight),
			new LuaMethod("New", _CreateEvdeDor_GUIUniversalWindow),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("resources", get_resources, set_resources),
		};

		// GUIFlyAttrWnd is passed as the last argument, the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GUIUniversalWindow", typeof(CALTAVIA.Unity.GUIUniversalWindow), regs, fields, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GUIUniversalWindow(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so calling New from Lua
		// always fails and the return below is never reached.
		LuaDLL.luaL_error(L, "FF.Unity.GUIUniversalWindow class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resources(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIUniversalWindow obj = (CALTAVIA.Unity.GUIUniversalWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resources");
		LuaScriptMgr.PushObject(L, obj.resources);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resources(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIUniversalWindow obj = (CALTAVIA.Unity.GUIUniversalWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resources");
		// The new value is read from slot 3, matching the object, key, value layout of a Lua field
		// assignment; slot 2 is not read.
		obj.resources = (CALTAVIA.Unity.UIResource)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIResource));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideCurrentSceneLight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIUniversalWindow obj = (CALTAVIA.Unity.GUIUniversalWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIUniversalWindow");
		bool o = obj.HideCurrentSceneLight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Values that are not UnityEngine.Object become null through as, and UnityEngine.Object's
		// overloaded == treats a destroyed object as null, so such pairs compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Unity.GUIUniversalWindow);
}
