/// <summary>
/// Exposes GUIUniversalView to Lua as "FF.Unity.GUIUniversalView", with GUIView as its base.
/// Besides the usual New, GetClassType and __eq entries, it offers only the resources field, which
/// Lua can read and write.
/// </summary>
public class EvdeDor_GUIUniversalViewWrap
{
	public static void Register(global::System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("New", new global::LuaInterface.LuaCSFunction(_CreateEvdeDor_GUIUniversalView)),
			new LuaMethod("GetClassType", new global::LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new global::LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("resources", new global::LuaInterface.LuaCSFunction(get_resources), new global::LuaInterface.LuaCSFunction(set_resources)),
		};

		// GUIView is passed as the base type when the class is registered.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GUIUniversalView", typeof(global::CALTAVIA.Unity.GUIUniversalView), methods, fields, typeof(global::CALTAVIA.Unity.GUIView));
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int _CreateEvdeDor_GUIUniversalView(global::System.IntPtr L)
	{
		// Raises a Lua error, so no instance can be created from Lua.
		global::LuaInterface.LuaDLL.luaL_error(L, "FF.Unity.GUIUniversalView class does not have a constructor function");
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int GetClassType(global::System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int get_resources(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIUniversalView obj = (global::CALTAVIA.Unity.GUIUniversalView)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "resources");

		// resources is pushed as a general object, not as a Unity object.
		LuaScriptMgr.PushObject(L, obj.resources);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int set_resources(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIUniversalView obj = (global::CALTAVIA.Unity.GUIUniversalView)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "resources");

		// The value in slot 3 must convert to UIResource; slot 2 is not read.
		obj.resources = (global::CALTAVIA.Unity.UIResource)LuaScriptMgr.GetNetObject(L, 3, typeof(global::CALTAVIA.Unity.UIResource));
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int Lua_Eq(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The same as-cast applies here, so two values that are not Unity objects compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static global::System.Type classType = typeof(global::CALTAVIA.Unity.GUIUniversalView);
}
