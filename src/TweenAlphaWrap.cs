/*
 * Exposes the TweenAlpha component to Lua scripts as a table named TweenAlpha, backed by static
 * callbacks. Register lists the methods and the from, to and value field accessors, then hands
 * them to LuaScriptMgr.RegisterLib with UITweener as the parent type. Each callback reads its
 * arguments from the Lua stack L, calls the matching TweenAlpha member, pushes any result and
 * returns the count of values it pushed.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class TweenAlphaWrap
{
	public static void Register(IntPtr L)
	{
		// Each Lua name maps to a callback. 'New' points at a function that only raises a Lua
		// error, so scripts work with instances from Begin or ones already held, and '__eq' makes
		// Lua equality compare Unity objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Begin", Begin),
			new LuaMethod("SetStartToCurrentValue", SetStartToCurrentValue),
			new LuaMethod("SetEndToCurrentValue", SetEndToCurrentValue),
			new LuaMethod("New", _CreateTweenAlpha),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("from", get_from, set_from),
			new LuaField("to", get_to, set_to),
			new LuaField("value", get_value, set_value),
		};

		LuaScriptMgr.RegisterLib(L, "TweenAlpha", typeof(TweenAlpha), regs, fields, typeof(UITweener));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTweenAlpha(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TweenAlpha class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(TweenAlpha);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_from(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenAlpha obj = (TweenAlpha)o;

		// Getters take the object from stack slot 1. A value there that is not a TweenAlpha makes
		// the cast above throw InvalidCastException before this null check runs.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "from");
		LuaScriptMgr.Push(L, obj.from);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_to(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenAlpha obj = (TweenAlpha)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "to");
		LuaScriptMgr.Push(L, obj.to);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenAlpha obj = (TweenAlpha)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_from(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenAlpha obj = (TweenAlpha)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "from");
		// The new value is read from slot 3, so the call is expected as (object, key, value) with
		// slot 2 holding the key. The Lua number arrives as a double and is narrowed to float.
		obj.from = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_to(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenAlpha obj = (TweenAlpha)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "to");
		obj.to = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenAlpha obj = (TweenAlpha)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
		obj.value = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Begin(IntPtr L)
	{
		// This static call needs exactly three arguments: a GameObject followed by two numbers
		// narrowed to float. The TweenAlpha returned by TweenAlpha.Begin is pushed as the single
		// result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		TweenAlpha o = TweenAlpha.Begin(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStartToCurrentValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TweenAlpha obj = (TweenAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenAlpha");
		obj.SetStartToCurrentValue();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEndToCurrentValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TweenAlpha obj = (TweenAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenAlpha");
		obj.SetEndToCurrentValue();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The 'as' casts turn any non-Unity value into null, so two such values compare equal.
		// Unity's overloaded == also treats a destroyed object as equal to null.
		Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as Object;
		Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
