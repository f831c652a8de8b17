/*
 * Exposes a TableLayout component to Lua scripts under the name "FF.Unity.TableLayout", with
 * DataSetLayout's type given as the last registration argument. Register collects the method
 * callbacks and property getter/setter pairs and passes both to LuaScriptMgr.RegisterLib, so it
 * must run before any Lua code uses that name. Each callback reads its arguments from the Lua
 * stack at L, acts on the component, pushes any result and returns how many values it pushed.
 */
using UnityEngine;
using System;
using LuaInterface;

public class EvdeDor_TableLayoutWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetHeight", GetHeight),
			new LuaMethod("Relayout", Relayout),
			new LuaMethod("New", _CreateEvdeDor_TableLayout),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Orientation", get_Orientation, set_Orientation),
			new LuaField("CellHeight", get_CellHeight, set_CellHeight),
			new LuaField("VerticalPadding", get_VerticalPadding, set_VerticalPadding),
			new LuaField("FixedCellHeight", get_FixedCellHeight, set_FixedCellHeight),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.TableLayout", typeof(CALTAVIA.Unity.TableLayout), regs, fields, typeof(CALTAVIA.Unity.DataSetLayout));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateEvdeDor_TableLayout(IntPtr L)
    {
		// Lua's "New" raises an error instead of building an instance; luaL_error does not return
		// normally, so the return 0 only satisfies the compiler.
		LuaDLL.luaL_error(L, "FF.Unity.TableLayout class does not have a constructor function");
		return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the shared classType field declared at the end of the class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Orientation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast throws if slot 1 holds some other type; the null check below only catches a nil
		// or missing target.
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "Orientation");
		// The enum is pushed as its integer value, so Lua sees Orientation as a number, matching
		// what set_Orientation expects.
		LuaScriptMgr.Push(L, (int)obj.Orientation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CellHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "CellHeight");
		LuaScriptMgr.Push(L, obj.CellHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VerticalPadding(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "VerticalPadding");
		LuaScriptMgr.Push(L, obj.VerticalPadding);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FixedCellHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "FixedCellHeight");
		LuaScriptMgr.Push(L, obj.FixedCellHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Orientation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "Orientation");
		// Setters skip slot 2 and read the new value from slot 3. The Lua number is truncated by
		// the int cast, so 1.7 becomes 1, and the result is cast to LayoutOrientation without a
		// range check.
		obj.Orientation = (CALTAVIA.Unity.TableLayout.LayoutOrientation)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CellHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "CellHeight");
		// Lua numbers arrive as double and are narrowed to float here.
		obj.CellHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VerticalPadding(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "VerticalPadding");
		obj.VerticalPadding = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FixedCellHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "FixedCellHeight");
		// FixedCellHeight is the only boolean property.
		obj.FixedCellHeight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetHeight(IntPtr L)
    {
		// Exactly one argument, the self object, is required; GetUnityObjectSelf then fetches it
		// checked against the Lua class name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.TableLayout");
        // The height is pushed back to Lua as a single number.
        float o = obj.GetHeight();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Relayout(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.TableLayout obj = (CALTAVIA.Unity.TableLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.TableLayout");
        obj.Relayout();
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's == operator, so a destroyed component compares equal to nil.
		// Values that are not Unity objects become null through as, so any two such values compare
		// equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.TableLayout);
}
