/*
 * Binds CALTAVIA.Unity.UIUniversalLayoutViewItem into Lua as FF.Unity.UIUniversalLayoutViewItem,
 * on top of the UILayoutViewItem binding, and exposes its resources and LuaInstance members as
 * fields that can be read and written. Each field callback takes the target object from stack slot
 * 1, and setters take the new value from slot 3. Register must run before any of these callbacks
 * can be reached, and New always ends in a Lua error.
 */
using LuaInterface;

public class EvdeDor_UIUniversalLayoutViewItemWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("New", _CreateEvdeDor_UIUniversalLayoutViewItem),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]{
		new LuaField("resources", get_resources, set_resources),
		new LuaField("LuaInstance", get_LuaInstance, set_LuaInstance),
		};
		
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIUniversalLayoutViewItem", typeof(CALTAVIA.Unity.UIUniversalLayoutViewItem), regs, fields, typeof(CALTAVIA.Unity.UILayoutViewItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIUniversalLayoutViewItem(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.UIUniversalLayoutViewItem class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Unity.UIUniversalLayoutViewItem);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resources(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIUniversalLayoutViewItem obj = (CALTAVIA.Unity.UIUniversalLayoutViewItem)o;
		// A null object casts to null without throwing, so a missing target reaches this check,
		// and NilTargetError is given the field name.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resources");
		LuaScriptMgr.PushObject(L, obj.resources);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaInstance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIUniversalLayoutViewItem obj = (CALTAVIA.Unity.UIUniversalLayoutViewItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LuaInstance");
		// LuaInstance uses the Var push and get calls, which take whatever value is stored, while
		// resources goes through the typed object calls.
		LuaScriptMgr.PushVarObject(L, obj.LuaInstance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resources(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIUniversalLayoutViewItem obj = (CALTAVIA.Unity.UIUniversalLayoutViewItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resources");
		// GetNetObject reads slot 3 as a UIResource, and the result is stored on the item after
		// the explicit cast.
		obj.resources = (CALTAVIA.Unity.UIResource)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIResource));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LuaInstance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIUniversalLayoutViewItem obj = (CALTAVIA.Unity.UIUniversalLayoutViewItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LuaInstance");
		// No type check happens here: whatever GetVarObject returns for slot 3 is stored as it is.
		obj.LuaInstance = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		// Two non-Unity arguments both become null and therefore compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
