/*
 * Exposes CALTAVIA.Unity.GridLayout to Lua scripts under the name FF.Unity.GridLayout. Register
 * builds a table of callable methods and a table of get/set field pairs, then hands both to
 * LuaScriptMgr.RegisterLib. The instance callbacks read the target object from Lua stack slot 1,
 * use the matching member and push any result back. Each callback returns how many values it left
 * on the stack for Lua, so getters and queries return 1 while setters and Relayout return 0.
 */
using System;
using UnityEngine;
using LuaInterface;

public class EvdeDor_GridLayoutWrap
{
	public static void Register(IntPtr L)
	{
		System.Type type = typeof(CALTAVIA.Unity.GridLayout);
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetHeight", GetHeight),
			new LuaMethod("GetWidth", GetWidth),
			new LuaMethod("Relayout", Relayout),
			new LuaMethod("New", _CreateEvdeDor_GridLayout),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter, so all four can be both read and written from
		// Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Orientation", get_Orientation, set_Orientation),
			new LuaField("Column", get_Column, set_Column),
			new LuaField("CellWidth", get_CellWidth, set_CellWidth),
			new LuaField("CellHeight", get_CellHeight, set_CellHeight),
		};

		// DataSetLayout is passed as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GridLayout", type, methods, fields, typeof(CALTAVIA.Unity.DataSetLayout));
	}

	static Type classType = typeof(CALTAVIA.Unity.GridLayout);

	/// <summary>
	/// Lua cannot construct a GridLayout; New only raises a Lua error naming the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GridLayout(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.GridLayout class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type held in classType as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters take the object from slot 1. If it is null, they pass the field name to
	/// NilTargetError before the read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Orientation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Orientation");

		// The enum is pushed as its integer value, so Lua sees a plain number rather than a name.
		LuaScriptMgr.Push(L, (int)obj.Orientation);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Column(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Column");

		LuaScriptMgr.Push(L, obj.Column);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CellWidth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CellWidth");

		LuaScriptMgr.Push(L, obj.CellWidth);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CellHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CellHeight");

		LuaScriptMgr.Push(L, obj.CellHeight);

		return 1;
	}

	/// <summary>
	/// Setters read the new value from slot 3; slot 2 is not read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Orientation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Orientation");

		// The Lua number is truncated to int before the enum cast, so 1.9 becomes 1.
		obj.Orientation = (CALTAVIA.Unity.GridLayout.LayoutOrientation)(int)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Column(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Column");

		// Truncation toward zero applies here too: 3.7 gives 3 columns and -2.5 gives -2.
		obj.Column = (int)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CellWidth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CellWidth");

		// The double from Lua is narrowed to float, so digits beyond float precision are rounded
		// away.
		obj.CellWidth = (float)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CellHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CellHeight");

		obj.CellHeight = (float)LuaScriptMgr.GetNumber(L, 3);

		return 0;
	}

	/// <summary>
	/// CheckArgsCount is given 1, the instance alone, because GetHeight takes no arguments.
	/// GetUnityObjectSelf fetches that instance from slot 1, and the Lua class name is passed with
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GridLayout");
		// The float height from GridLayout is pushed as a Lua number.
		System.Single o = obj.GetHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GridLayout");
		System.Single o = obj.GetWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Nothing is pushed, so Lua receives no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Relayout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GridLayout obj = (CALTAVIA.Unity.GridLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GridLayout");
		obj.Relayout();
		return 0;
	}

	/// <summary>
	/// Registered as the __eq metamethod, so Lua's == on two wrapped objects lands here. Both sides
	/// are taken as UnityEngine.Object and compared with Unity's overloaded ==, which treats a
	/// destroyed object as equal to null. A value that is not a UnityEngine.Object becomes null
	/// through the as cast.
	/// </summary>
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
}
