/*
 * Exposes a Unity flow-view component to Lua, so scripts can read and set its padding, grid
 * counts, spacing and orientation, read three computed sizes, set per-line pivots and ask for a
 * constrain offset. Register must be called on a Lua state first. It installs the method and field
 * tables under a Lua name and gives UILayoutView as the parent type. After that, every Lua access
 * is routed to one of the static callbacks below. Each callback takes the target object from stack
 * slot 1 and returns how many values it pushed back to Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class EvdeDor_UIFlowViewWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetLinePivot", SetLinePivot),
			new LuaMethod("CalculateConstrainOffset", CalculateConstrainOffset),
			new LuaMethod("New", _CreateEvdeDor_UIFlowView),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Nine fields have both a getter and a setter. ScrollRange, LayoutSize and ViewSize are
		// registered with a null setter, so Lua can read them but has no handler for assigning
		// them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("paddingTop", get_paddingTop, set_paddingTop),
			new LuaField("paddingBottom", get_paddingBottom, set_paddingBottom),
			new LuaField("paddingLeft", get_paddingLeft, set_paddingLeft),
			new LuaField("paddingRight", get_paddingRight, set_paddingRight),
			new LuaField("columns", get_columns, set_columns),
			new LuaField("rows", get_rows, set_rows),
			new LuaField("columnSpace", get_columnSpace, set_columnSpace),
			new LuaField("rowSpace", get_rowSpace, set_rowSpace),
			new LuaField("horizontal", get_horizontal, set_horizontal),
			new LuaField("ScrollRange", get_ScrollRange, null),
			new LuaField("LayoutSize", get_LayoutSize, null),
			new LuaField("ViewSize", get_ViewSize, null),
		};

		// The Lua name used here must match the one that SetLinePivot and CalculateConstrainOffset
		// pass to GetUnityObjectSelf.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIFlowView", typeof(global::CALTAVIA.Unity.UIFlowView), regs, fields, typeof(global::CALTAVIA.Unity.UILayoutView));
	}

	/// <summary>
	/// Pushed unchanged by GetClassType so Lua code can get at the wrapped C# Type.
	/// </summary>
	static Type classType = typeof(global::CALTAVIA.Unity.UIFlowView);

	/// <summary>
	/// Mapped to "New" so that construction from Lua raises an error; instances have to come from
	/// components obtained some other way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIFlowView(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.UIFlowView class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getters share one pattern: fetch the target from slot 1, cast it, report a nil
	/// target through NilTargetError, then push the value and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_paddingTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingTop");
		LuaScriptMgr.Push(L, obj.paddingTop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_paddingBottom(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingBottom");
		LuaScriptMgr.Push(L, obj.paddingBottom);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_paddingLeft(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingLeft");
		LuaScriptMgr.Push(L, obj.paddingLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_paddingRight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingRight");
		LuaScriptMgr.Push(L, obj.paddingRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_columns(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columns");
		LuaScriptMgr.Push(L, obj.columns);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rows(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rows");
		LuaScriptMgr.Push(L, obj.rows);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_columnSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columnSpace");
		LuaScriptMgr.Push(L, obj.columnSpace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rowSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rowSpace");
		LuaScriptMgr.Push(L, obj.rowSpace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "horizontal");
		LuaScriptMgr.Push(L, obj.horizontal);
		return 1;
	}

	/// <summary>
	/// ScrollRange, LayoutSize and ViewSize are read here on each access, so Lua sees whatever the
	/// component reports at that moment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollRange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "ScrollRange");
		LuaScriptMgr.Push(L, obj.ScrollRange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "LayoutSize");
		LuaScriptMgr.Push(L, obj.LayoutSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ViewSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "ViewSize");
		LuaScriptMgr.Push(L, obj.ViewSize);
		return 1;
	}

	/// <summary>
	/// Padding setters read the value from slot 3, after the object and the field key. The cast
	/// truncates fractions toward zero, so setting paddingTop to 4.8 stores 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_paddingTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingTop");
		obj.paddingTop = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_paddingBottom(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingBottom");
		obj.paddingBottom = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_paddingLeft(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingLeft");
		obj.paddingLeft = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_paddingRight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "paddingRight");
		obj.paddingRight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_columns(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columns");
		// As with padding, a Lua value of 2.5 becomes 2 columns.
		obj.columns = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rows(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rows");
		obj.rows = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_columnSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "columnSpace");
		obj.columnSpace = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rowSpace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "rowSpace");
		obj.rowSpace = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "horizontal");
		// The new value is read as a boolean from slot 3, the same slot the numeric setters use.
		obj.horizontal = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLinePivot(IntPtr L)
	{
		// Expects the object from a colon call plus one argument, for a total of 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIFlowView");
		// The argument is fetched with GetNetObject as a .NET List of UIWidget.Pivot, so Lua must
		// pass an instance of that list type.
		System.Collections.Generic.List<UIWidget.Pivot> arg0 = (System.Collections.Generic.List<UIWidget.Pivot>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<UIWidget.Pivot>));
		obj.SetLinePivot(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalculateConstrainOffset(IntPtr L)
	{
		// Only the object itself is expected, as in view:CalculateConstrainOffset().
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.UIFlowView obj = (global::CALTAVIA.Unity.UIFlowView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIFlowView");
		// The Vector2 result is pushed as the single return value, matching the return 1 below.
		UnityEngine.Vector2 o = obj.CalculateConstrainOffset();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values become null through the "as" casts.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Compared with UnityEngine.Object's == operator, which also counts a destroyed object as
		// equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
