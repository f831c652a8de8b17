/*
 * Exposes the static GameObject utility class to Lua as "FF.Unity.GameObjectUtil", with no base
 * type. Register lists the method callbacks and a single static field. Each callback checks its
 * argument count, reads typed values from the Lua stack, forwards them to the static C# method and
 * pushes any result. No instance is involved, so "New" only raises an error. ChangeLayer is
 * reachable three ways: a dispatcher that picks an overload from the argument types, and two
 * suffixed names that force one overload directly.
 */
using System;
using LuaInterface;

public class EvdeDor_GameObjectUtilWrap
{
	/// <summary>
	/// Returned by GetClassType so scripts can get the wrapped System.Type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.GameObjectUtil);

	public static void Register(IntPtr L)
	{
		// ChangeLayer appears three times: the plain name dispatches at run time, while the
		// __GameObject_String and __GameObject_Int32 names each bind one overload without any type
		// test.
		LuaMethod[] regs = new LuaMethod[]
		{
            new LuaMethod("Destroy", Destroy),
			new LuaMethod("DestroySceneObject", DestroySceneObject),
			new LuaMethod("ChangeLayer", ChangeLayer),
			new LuaMethod("ClearAllChild", ClearAllChild),
			new LuaMethod("GetRelativePos", GetRelativePos),
			new LuaMethod("CloneAt", CloneAt),
			new LuaMethod("SetParent", SetParent),
			new LuaMethod("FindDescendantTransform", FindDescendantTransform),
			new LuaMethod("RemoveFromParent", RemoveFromParent),
			new LuaMethod("ShowKeyInfo", ShowKeyInfo),
			new LuaMethod("GetTrasformPath", GetTrasformPath),
			new LuaMethod("TransformBounds", TransformBounds),
			new LuaMethod("ChangeLayer__GameObject_String", ChangeLayer__GameObject_String),
			new LuaMethod("ChangeLayer__GameObject_Int32", ChangeLayer__GameObject_Int32),
			new LuaMethod("New", _CreateEvdeDor_GameObjectUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The only field is static, so its getter and setter never read an instance from slot 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Debug_DestroyAsDestroyImmediate", get_Debug_DestroyAsDestroyImmediate, set_Debug_DestroyAsDestroyImmediate),
		};

		// A null base type registers the class with no inheritance.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GameObjectUtil", typeof(CALTAVIA.Unity.GameObjectUtil), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GameObjectUtil(IntPtr L)
	{
		// Calling New from Lua always fails here; scripts use the class only through its static
		// members.
		LuaDLL.luaL_error(L, "FF.Unity.GameObjectUtil class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Debug_DestroyAsDestroyImmediate(IntPtr L)
	{
		// Pushes the current value of the static flag as a boolean.
		LuaScriptMgr.Push(L, CALTAVIA.Unity.GameObjectUtil.Debug_DestroyAsDestroyImmediate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Debug_DestroyAsDestroyImmediate(IntPtr L)
	{
		// The new value sits in slot 3, after the table and the key.
		CALTAVIA.Unity.GameObjectUtil.Debug_DestroyAsDestroyImmediate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Destroy takes any UnityEngine.Object, not just a GameObject, so components and assets
		// can be passed too.
		UnityEngine.Object arg0 = LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
		CALTAVIA.Unity.GameObjectUtil.Destroy(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroySceneObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.GameObjectUtil.DestroySceneObject(arg0);
		return 0;
	}

	/// <summary>
	/// Forces the string overload; GetLuaString reads slot 2 as the layer name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeLayer__GameObject_String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Unity.GameObjectUtil.ChangeLayer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeLayer(IntPtr L)
	{
		// The int overload is tested before the string one, so a call that satisfies the int check
		// goes to ChangeLayer(GameObject, int).
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(int)))
		{
			// CheckTypes has already validated both slots, so the raw GetLuaObject and
			// lua_tonumber reads are used here instead of the checked getters.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.Unity.GameObjectUtil.ChangeLayer(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			CALTAVIA.Unity.GameObjectUtil.ChangeLayer(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or for a second argument that passes neither type
			// check.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.GameObjectUtil.ChangeLayer");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeLayer__GameObject_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The layer number is truncated by the int cast, so 5.9 becomes layer 5.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.GameObjectUtil.ChangeLayer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.GameObjectUtil.ClearAllChild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRelativePos(IntPtr L)
	{
		// Takes two Transforms and a Vector3, passes them through unchanged, and pushes the
		// Vector3 result back as one value.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Vector3 o = CALTAVIA.Unity.GameObjectUtil.GetRelativePos(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		// The third argument is read as a bool and forwarded to CloneAt as is; the cloned
		// GameObject is pushed back.
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		UnityEngine.GameObject o = CALTAVIA.Unity.GameObjectUtil.CloneAt(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Unity.GameObjectUtil.SetParent(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindDescendantTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// The found Transform is pushed as the single result.
		UnityEngine.Transform o = CALTAVIA.Unity.GameObjectUtil.FindDescendantTransform(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveFromParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.GameObjectUtil.RemoveFromParent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowKeyInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.GameObjectUtil.ShowKeyInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTrasformPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		// Pushes the string that GetTrasformPath builds for the given Transform.
		string o = CALTAVIA.Unity.GameObjectUtil.GetTrasformPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TransformBounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The Bounds value comes from slot 1; the two Camera arguments follow in slots 2 and 3,
		// and the resulting Bounds is pushed back.
		UnityEngine.Bounds arg0 = LuaScriptMgr.GetBounds(L, 1);
		UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Camera));
		UnityEngine.Camera arg2 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		UnityEngine.Bounds o = CALTAVIA.Unity.GameObjectUtil.TransformBounds(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
