/// <summary>
/// Exposes GUIUniversalListItem to Lua as "FF.Unity.GUIUniversalListItem", with UIListItem as its
/// base. It follows the same stack-slot pattern as the other wrappers: Register lists the methods
/// and the LuaInstance field, and each callback reads its arguments, calls the item and pushes the
/// result. Construction from Lua is rejected.
/// </summary>
public class EvdeDor_GUIUniversalListItemWrap
{
	public static void Register(global::System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("GetResources", new global::LuaInterface.LuaCSFunction(GetResources)),
			new LuaMethod("OnItemDataUpdated", new global::LuaInterface.LuaCSFunction(OnItemDataUpdated)),
			new LuaMethod("New", new global::LuaInterface.LuaCSFunction(_CreateEvdeDor_GUIUniversalListItem)),
			new LuaMethod("GetClassType", new global::LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new global::LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("LuaInstance", new global::LuaInterface.LuaCSFunction(get_LuaInstance), new global::LuaInterface.LuaCSFunction(set_LuaInstance)),
		};

		// UIListItem is passed as the base type when the class is registered.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GUIUniversalListItem", typeof(global::CALTAVIA.Unity.GUIUniversalListItem), methods, fields, typeof(global::CALTAVIA.Unity.UIListItem));
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int _CreateEvdeDor_GUIUniversalListItem(global::System.IntPtr L)
	{
		// Raises a Lua error, so the return statement is never reached.
		global::LuaInterface.LuaDLL.luaL_error(L, "FF.Unity.GUIUniversalListItem class does not have a constructor function");
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int GetClassType(global::System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int get_LuaInstance(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIUniversalListItem obj = (global::CALTAVIA.Unity.GUIUniversalListItem)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LuaInstance");

		// LuaInstance is pushed with PushVarObject, which takes a value of any type.
		LuaScriptMgr.PushVarObject(L, obj.LuaInstance);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int set_LuaInstance(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIUniversalListItem obj = (global::CALTAVIA.Unity.GUIUniversalListItem)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LuaInstance");

		// The new value is read from slot 3 with GetVarObject, so Lua may store a value of any
		// type here.
		obj.LuaInstance = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int GetResources(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.GUIUniversalListItem obj = (global::CALTAVIA.Unity.GUIUniversalListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIUniversalListItem");
		global::CALTAVIA.Unity.UIResource o = obj.GetResources();
		// The UIResource result is pushed as a general object.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int OnItemDataUpdated(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		global::CALTAVIA.Unity.GUIUniversalListItem obj = (global::CALTAVIA.Unity.GUIUniversalListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIUniversalListItem");
		// Slot 2 is truncated to an int, for example 3.8 becomes 3. Slot 3 is passed through as an
		// untyped object.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.OnItemDataUpdated(arg0, arg1);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int Lua_Eq(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null. Because of Unity's == overload, a
		// destroyed item compares equal to nil.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static global::System.Type classType = typeof(global::CALTAVIA.Unity.GUIUniversalListItem);
}
