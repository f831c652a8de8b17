/*
 * Binds CALTAVIA.Unity.GUIView for Lua as FF.Unity.GUIView, with UnityEngine.MonoBehaviour as the
 * base type. It exposes two animation-playing methods, a read-only CacheTransform field, Lua
 * equality and a class-type query, and its New only raises an error. Method callbacks take the
 * view from stack slot 1 with GetUnityObjectSelf, then convert the remaining slots in order before
 * calling the C# method and pushing its WindowAnimation.
 */
using System;
using LuaInterface;

public class EvdeDor_GUIViewWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PlayUIAnimation", PlayUIAnimation),
			new LuaMethod("PlayUIAnimationExtension", PlayUIAnimationExtension),
			new LuaMethod("New", _CreateEvdeDor_GUIView),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Passing null as the setter makes CacheTransform read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("CacheTransform", get_CacheTransform, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.GUIView", typeof(CALTAVIA.Unity.GUIView), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GUIView(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.GUIView class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CacheTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIView obj = (CALTAVIA.Unity.GUIView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CacheTransform");
		LuaScriptMgr.Push(L, obj.CacheTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayUIAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.GUIView obj = (CALTAVIA.Unity.GUIView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIView");
		// Lua numbers arrive as doubles, and the (int) cast truncates toward zero before the enum
		// cast, so 2.9 selects value 2; C# accepts any int here, even one with no named member.
		CALTAVIA.Unity.AnimationPlayCondition arg0 = (CALTAVIA.Unity.AnimationPlayCondition)(int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Unity.AnimationEventListener arg2 = (CALTAVIA.Unity.AnimationEventListener)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.Unity.AnimationEventListener));
		CALTAVIA.Unity.WindowAnimation o = obj.PlayUIAnimation(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayUIAnimationExtension(IntPtr L)
	{
		// Five slots are required: the view plus the same three arguments as PlayUIAnimation, and
		// the GameObject list in slot 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Unity.GUIView obj = (CALTAVIA.Unity.GUIView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIView");
		CALTAVIA.Unity.AnimationPlayCondition arg0 = (CALTAVIA.Unity.AnimationPlayCondition)(int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Unity.AnimationEventListener arg2 = (CALTAVIA.Unity.AnimationEventListener)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.Unity.AnimationEventListener));
		// GetNetObject is asked for a List<GameObject> and its result is cast directly, so slot 5
		// must hold that .NET type or null, or the cast throws.
		System.Collections.Generic.List<UnityEngine.GameObject> arg3 = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
		CALTAVIA.Unity.WindowAnimation o = obj.PlayUIAnimationExtension(arg0, arg1, arg2, arg3);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Set once when the wrapper type is initialized, and GetClassType pushes this same Type on
	/// every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.GUIView);
}
