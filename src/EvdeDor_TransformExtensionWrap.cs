using System;
using LuaInterface;

public class EvdeDor_TransformExtensionWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetParentEx", SetParentEx),
			new LuaMethod("SetParentExAndResetLocal", SetParentExAndResetLocal),
			new LuaMethod("SetLocalPositionEx", SetLocalPositionEx),
			new LuaMethod("SetXEx", SetXEx),
			new LuaMethod("SetYEx", SetYEx),
			new LuaMethod("SetZEx", SetZEx),
			new LuaMethod("ListDirectChildrenEx", ListDirectChildrenEx),
			new LuaMethod("ResetLocalEx", ResetLocalEx),
			new LuaMethod("SetParentExAndResetLocal__Transform_Transform", SetParentExAndResetLocal__Transform_Transform),
			new LuaMethod("SetParentExAndResetLocal__Transform_GameObject", SetParentExAndResetLocal__Transform_GameObject),
			new LuaMethod("SetParentExAndResetLocal__GameObject_Transform", SetParentExAndResetLocal__GameObject_Transform),
			new LuaMethod("SetParentExAndResetLocal__GameObject_GameObject", SetParentExAndResetLocal__GameObject_GameObject),
			new LuaMethod("ResetLocalEx__GameObject", ResetLocalEx__GameObject),
			new LuaMethod("ResetLocalEx__Transform", ResetLocalEx__Transform),
			new LuaMethod("New", _CreateEvdeDor_TransformExtension),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.TransformExtension", regs);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_TransformExtension(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.TransformExtension class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Unity.TransformExtension);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetParentEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Unity.TransformExtension.SetParentEx(arg0, arg1, arg2);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetParentExAndResetLocal__Transform_Transform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetParentExAndResetLocal(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.Transform)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(UnityEngine.Transform)))
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(UnityEngine.GameObject)))
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.TransformExtension.SetParentExAndResetLocal");
		}

		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetParentExAndResetLocal__Transform_GameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetParentExAndResetLocal__GameObject_Transform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetParentExAndResetLocal__GameObject_GameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.TransformExtension.SetParentExAndResetLocal(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetLocalPositionEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		CALTAVIA.Unity.TransformExtension.SetLocalPositionEx(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetXEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.TransformExtension.SetXEx(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetYEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.TransformExtension.SetYEx(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetZEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.TransformExtension.SetZEx(arg0, arg1);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int ListDirectChildrenEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		System.Collections.Generic.IEnumerable<UnityEngine.Transform> o = CALTAVIA.Unity.TransformExtension.ListDirectChildrenEx(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int ResetLocalEx__GameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.TransformExtension.ResetLocalEx(arg0);
		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int ResetLocalEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform)))
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.TransformExtension.ResetLocalEx(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.TransformExtension.ResetLocalEx(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.TransformExtension.ResetLocalEx");
		}

		return 0;
	}
#if UNITY_IOS && !UNITY_EDITOR
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int ResetLocalEx__Transform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		CALTAVIA.Unity.TransformExtension.ResetLocalEx(arg0);
		return 0;
	}
}
