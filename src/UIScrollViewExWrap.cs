/*
 * Makes a UIScrollViewEx component reachable from Lua under the name UIScrollViewEx, with
 * UIScrollView given as the base type in the registration. Only three members are exposed: two
 * float offsets that Lua may write but not read, and bounds, which Lua may read but not assign.
 * Like the other wrapper, New only raises a Lua error and __eq compares the two operands as Unity
 * objects.
 */
using System;
using LuaInterface;

public class UIScrollViewExWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUIScrollViewEx),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("OffsetToLeftOrTop", null, set_OffsetToLeftOrTop),
			new LuaField("OffsetToRightOrBottom", null, set_OffsetToRightOrBottom),
			new LuaField("bounds", get_bounds, null),
		};

		LuaScriptMgr.RegisterLib(L, "UIScrollViewEx", typeof(UIScrollViewEx), regs, fields, typeof(UIScrollView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIScrollViewEx(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIScrollViewEx class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bounds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollViewEx obj = (UIScrollViewEx)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bounds");
		// bounds goes back through the Push overload that matches its declared type.
		LuaScriptMgr.Push(L, obj.bounds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OffsetToLeftOrTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollViewEx obj = (UIScrollViewEx)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OffsetToLeftOrTop");
		// The double from Lua is narrowed to a float before it is stored.
		obj.OffsetToLeftOrTop = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OffsetToRightOrBottom(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollViewEx obj = (UIScrollViewEx)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OffsetToRightOrBottom");
		obj.OffsetToRightOrBottom = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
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

	static System.Type classType = typeof(UIScrollViewEx);
}
