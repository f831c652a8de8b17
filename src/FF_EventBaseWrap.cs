/*
 * Exposes CALTAVIA.EventBase to Lua as the library "FF.EventBase", with a Dispatch method, a
 * GetClassType query and four read-only fields. Every callback follows the same pattern: read its
 * operands from the Lua stack, call into the .NET object, push any result and return how many
 * values it pushed. Lua scripts cannot construct an EventBase, because New only raises an error.
 * Register has to run against a Lua state before scripts in that state can reach FF.EventBase.
 */
using System;
using LuaInterface;

public class FF_EventBaseWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispatch", new LuaCSFunction(Dispatch)),
			new LuaMethod("New", new LuaCSFunction(_CreateFF_EventBase)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
		};

		// Every field passes null as its setter, so all four fields can be read from Lua but not
		// assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("name", new LuaCSFunction(get_name), null),
			new LuaField("BoolenParam", new LuaCSFunction(get_BoolenParam), null),
			new LuaField("ObjectParam", new LuaCSFunction(get_ObjectParam), null),
			new LuaField("Int32Param", new LuaCSFunction(get_Int32Param), null)
		};

		// The type is registered with object as its base type.
		LuaScriptMgr.RegisterLib(L, "FF.EventBase", typeof(CALTAVIA.EventBase), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_EventBase(IntPtr L)
	{
		// luaL_error raises the Lua error, so the return after it is not reached in normal use.
		LuaDLL.luaL_error(L, "FF.EventBase class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		// Slot 1 holds the EventBase being indexed, and the cast gives null when slot 1 maps to no
		// object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EventBase obj = (CALTAVIA.EventBase)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BoolenParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EventBase obj = (CALTAVIA.EventBase)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "BoolenParam");

		LuaScriptMgr.Push(L, obj.BoolenParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ObjectParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EventBase obj = (CALTAVIA.EventBase)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ObjectParam");

		// Unlike the other getters, this one pushes with PushVarObject instead of Push.
		LuaScriptMgr.PushVarObject(L, obj.ObjectParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Int32Param(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EventBase obj = (CALTAVIA.EventBase)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Int32Param");

		LuaScriptMgr.Push(L, obj.Int32Param);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispatch(IntPtr L)
	{
		// Exactly two arguments are required: the EventBase receiver and the listener.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EventBase obj = (CALTAVIA.EventBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EventBase");
		CALTAVIA.IEventListener arg0 = (CALTAVIA.IEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.IEventListener));
		obj.Dispatch(arg0);
		// Dispatch returns nothing to Lua, so the count of pushed values is 0.
		return 0;
	}

	static Type classType = typeof(CALTAVIA.EventBase);
}
