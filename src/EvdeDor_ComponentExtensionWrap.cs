/*
 * Exposes the static helpers of ComponentExtension to Lua as "FF.Unity.ComponentExtension".
 * SetActiveEx and SetDarkenEx accept a GameObject, UIWidget or Component as the first argument and
 * choose the C# overload by testing types in a fixed order. The names ending in a type suffix each
 * bind exactly one overload, with an argument-count check and typed reads instead of dispatch. The
 * remaining helpers take a UIWidget plus a bool, Color or number. The setters push nothing and
 * return 0, so Lua receives no results.
 */
using System;
using CALTAVIA;
using CALTAVIA.Unity;
using LuaInterface;
public class EvdeDor_ComponentExtensionWrap
{
	public static void Register(IntPtr L)
	{
		// SetActiveEx and SetDarkenEx dispatch by runtime type, while their suffixed twins let a
		// script name the overload it wants.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetActiveEx", SetActiveEx),
			new LuaMethod("SetNameEx", SetNameEx),
			new LuaMethod("SetDarkenEx", SetDarkenEx),
			new LuaMethod("SetDarkenColorEx", SetDarkenColorEx),
			new LuaMethod("SetColorEx", SetColorEx),
			new LuaMethod("SetColorIncludeAplhaEx", SetColorIncludeAplhaEx),
			new LuaMethod("SetAlphaEx", SetAlphaEx),
			new LuaMethod("SetActiveEx__Component_Boolean", SetActiveEx__Component_Boolean),
			new LuaMethod("SetActiveEx__UIWidget_Boolean", SetActiveEx__UIWidget_Boolean),
			new LuaMethod("SetActiveEx__GameObject_Boolean", SetActiveEx__GameObject_Boolean),
			new LuaMethod("SetDarkenEx__UIWidget_Boolean", SetDarkenEx__UIWidget_Boolean),
			new LuaMethod("SetDarkenEx__GameObject_Boolean", SetDarkenEx__GameObject_Boolean),
			new LuaMethod("SetDarkenEx__Component_Boolean", SetDarkenEx__Component_Boolean),
			new LuaMethod("New", _CreateEvdeDor_ComponentExtension),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No class type, base type or field table is passed here, so the library holds only these
		// static functions.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.ComponentExtension", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_ComponentExtension(IntPtr L)
	{
		// The class is exposed only for its static helpers, so New always raises an error instead
		// of creating an instance.
		LuaDLL.luaL_error(L, "FF.Unity.ComponentExtension class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetActiveEx__Component_Boolean(IntPtr L)
    {
        // The suffixed variants read with GetUnityObject and an explicit type plus GetBoolean,
        // unlike the dispatching version, which relies on CheckTypes and then reads untyped.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetActiveEx(arg0, arg1);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActiveEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// GameObject is tested first, then UIWidget before Component, so a widget reaches its own
		// overload rather than the general Component one.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(bool)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			// CheckTypes has already confirmed a boolean in slot 2, so lua_toboolean only reads
			// its value here.
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.ComponentExtension.SetActiveEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIWidget), typeof(bool)))
		{
			UIWidget arg0 = (UIWidget)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.ComponentExtension.SetActiveEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(bool)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.ComponentExtension.SetActiveEx(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ComponentExtension.SetActiveEx");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetActiveEx__UIWidget_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetActiveEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetActiveEx__GameObject_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetActiveEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetNameEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // SetNameEx has a single GameObject overload, so there is no type dispatch, only the
        // argument-count check.
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetNameEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDarkenEx__UIWidget_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetDarkenEx(arg0, arg1);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDarkenEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The order here differs from SetActiveEx. UIWidget is tested first, so a UIWidget
		// argument matches this branch and calls the UIWidget overload, not the Component one.
		// SetDarkenEx__UIWidget_Boolean also reaches that overload.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIWidget), typeof(bool)))
		{
			UIWidget arg0 = (UIWidget)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.ComponentExtension.SetDarkenEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(bool)))
		{
			// A GameObject is not a Component in Unity, so placing this branch before or after the
			// Component test does not change which overload runs.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.ComponentExtension.SetDarkenEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(bool)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.ComponentExtension.SetDarkenEx(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ComponentExtension.SetDarkenEx");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDarkenColorEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // SetDarkenColorEx exists only for UIWidget, so GameObject or Component arguments have no
        // path here and no dispatching variant.
        UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetDarkenColorEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDarkenEx__GameObject_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetDarkenEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDarkenEx__Component_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetDarkenEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetColorEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
        // The Lua value at index 2 is read as a UnityEngine.Color; SetColorEx and
        // SetColorIncludeAplhaEx read it identically and differ only in the ComponentExtension
        // method they call.
        UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetColorEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetColorIncludeAplhaEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
        UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetColorIncludeAplhaEx(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetAlphaEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
        // The Lua number arrives as a double and is narrowed to float, so precision beyond float
        // is rounded off; 0.25 passes through exactly.
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Unity.ComponentExtension.SetAlphaEx(arg0, arg1);
        return 0;
    }

	/// <summary>
	/// Cached Type returned by GetClassType, letting Lua obtain the ComponentExtension type even
	/// though no instance can be created.
	/// </summary>
	static Type classType = typeof(ComponentExtension);
}
