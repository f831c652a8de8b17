/*
 * Exposes a Unity flow-layout component to Lua scripts by handing the Lua runtime a table of
 * native callbacks, each of which reads its arguments off the Lua stack, acts on the component and
 * pushes any results back. Register must run against a Lua state before scripts can reach the
 * type; after that, Lua field reads and writes land in the paired get_ and set_ methods, and
 * method calls land in Relayout, ScrollToIndex, GetClassType, New and the equality hook. Each
 * callback returns the number of values it pushed, so getters return 1 and setters return 0.
 */
using System;
using LuaInterface;

public class EvdeDor_UIFlowLayoutWrap
{
	public static void Register(IntPtr L)
	{
		// Method entries map Lua names to callbacks; "__eq" is a metamethod name, so Lua's ==
		// operator on two wrapped objects calls Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Relayout", Relayout),
			new LuaMethod("ScrollToIndex", ScrollToIndex),
			new LuaMethod("New", _CreateEvdeDor_UIFlowLayout),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter, so all seven properties are both readable and
		// writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("columns", get_columns, set_columns),
			new LuaField("horizontal", get_horizontal, set_horizontal),
			new LuaField("rows", get_rows, set_rows),
			new LuaField("padding", get_padding, set_padding),
			new LuaField("columnSpace", get_columnSpace, set_columnSpace),
			new LuaField("rowSpace", get_rowSpace, set_rowSpace),
			new LuaField("horizontalAlign", get_horizontalAlign, set_horizontalAlign),
		};

		// The Lua-visible name differs from the C# namespace, and UILayout is passed as the parent
		// type alongside the field and method tables.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIFlowLayout", typeof(global::CALTAVIA.Unity.UIFlowLayout), regs, fields, typeof(global::CALTAVIA.Unity.UILayout));
	}

	/// <summary>
	/// Cached so GetClassType can push the same Type object on every call.
	/// </summary>
	static Type classType = typeof(global::CALTAVIA.Unity.UIFlowLayout);

	/// <summary>
	/// Wired to "New" so that Lua code calling New gets an error instead of an instance; scripts
	/// must work with components obtained some other way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIFlowLayout(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.UIFlowLayout class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters read the target from stack slot 1, the object being indexed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_columns(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columns");
		LuaScriptMgr.Push(L, obj.columns);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "horizontal");
		LuaScriptMgr.Push(L, obj.horizontal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rows(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rows");
		LuaScriptMgr.Push(L, obj.rows);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_padding(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "padding");
		// Margin is pushed with PushObject rather than the Push overloads used for the plain
		// values above.
		LuaScriptMgr.PushObject(L, obj.padding);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_columnSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columnSpace");
		LuaScriptMgr.Push(L, obj.columnSpace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rowSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rowSpace");
		LuaScriptMgr.Push(L, obj.rowSpace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalAlign(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "horizontalAlign");
		// The enum crosses into Lua as its integer value, so scripts compare against numbers, not
		// names.
		LuaScriptMgr.Push(L, (int)obj.horizontalAlign);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_columns(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columns");
		// Setters take the new value from slot 3, after the object and the field key; the number
		// is truncated toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
		obj.columns = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "horizontal");
		obj.horizontal = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rows(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rows");
		obj.rows = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_padding(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "padding");
		// Slot 3 must hold a .NET Margin object, fetched with GetNetObject against that type.
		obj.padding = (global::CALTAVIA.Unity.Margin)LuaScriptMgr.GetNetObject(L, 3, typeof(global::CALTAVIA.Unity.Margin));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_columnSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columnSpace");
		obj.columnSpace = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rowSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rowSpace");
		obj.rowSpace = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalAlign(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "horizontalAlign");
		// Takes the same integer form that get_horizontalAlign pushes: the number is truncated to
		// int and then cast to the enum.
		obj.horizontalAlign = (global::CALTAVIA.Unity.UIFlowLayout.HorizontalAlign)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Relayout(IntPtr L)
	{
		// A count of 1 means only the object itself, as in obj:Relayout() with no arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIFlowLayout");
		obj.Relayout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollToIndex(IntPtr L)
	{
		// Two slots: the object from a colon call plus the index.
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIFlowLayout obj = (global::CALTAVIA.Unity.UIFlowLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIFlowLayout");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ScrollToIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" casts turn anything that is not a UnityEngine.Object into null before
		// comparing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as equal
		// to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
