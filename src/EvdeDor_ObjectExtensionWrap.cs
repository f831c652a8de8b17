/*
 * Gives Lua the static helper IsNullOrDestroied from CALTAVIA.Unity.ObjectExtension under
 * FF.Unity.ObjectExtension. It is registered as a plain library of functions, with no base type or
 * field table.
 */
using System;
using UnityEngine;
using LuaInterface;

public class EvdeDor_ObjectExtensionWrap
{
	public static void Register(IntPtr L)
	{
		System.Type type = typeof(CALTAVIA.Unity.ObjectExtension);
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("IsNullOrDestroied", IsNullOrDestroied),
			new LuaMethod("New", _CreateEvdeDor_ObjectExtension),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.ObjectExtension", methods);
	}

	static Type classType = typeof(CALTAVIA.Unity.ObjectExtension);

	/// <summary>
	/// New only raises a Lua error naming the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_ObjectExtension(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.ObjectExtension class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNullOrDestroied(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument is fetched as a UnityEngine.Object, and the helper's boolean result
		// is pushed back to Lua.
		UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));

		bool o = CALTAVIA.Unity.ObjectExtension.IsNullOrDestroied(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
