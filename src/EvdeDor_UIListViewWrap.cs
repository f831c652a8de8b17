/*
 * Exposes a UI list-view component to Lua scripts through LuaInterface. Register builds two tables
 * and hands them to LuaScriptMgr.RegisterLib under the Lua name FF.Unity.UIListView, with
 * MonoBehaviour as the base type: one table holds callable methods and the other holds fields with
 * getter and setter callbacks. Each callback reads its arguments from the Lua stack, with the
 * target component in slot 1, calls the matching member of CALTAVIA.Unity.UIListView, pushes any
 * result and returns how many values it pushed. Overloads are reached either through a dispatcher
 * that chooses by argument count or through suffixed names that fix one signature. Enum members
 * cross the boundary as integers, and callback fields accept either a Lua function or a delegate
 * object.
 */
using System;
using LuaInterface;

public class EvdeDor_UIListViewWrap
{
	/// <summary>
	/// Must run against the Lua state before any script touches FF.Unity.UIListView. It only builds
	/// the two tables and passes them to RegisterLib.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Method table: each entry binds a Lua-visible name to a static callback below. SetData
		// and RestrictWithinBounds are the forms that dispatch on argument count. The
		// double-underscore names each expose one fixed overload, which is checked by
		// CheckArgsCount instead of going through the dispatcher. The "__eq" entry routes Lua's ==
		// operator on two wrapped objects through Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetData", SetData),
			new LuaMethod("GetData", GetData),
			new LuaMethod("GetItemAtIndex", GetItemAtIndex),
			new LuaMethod("ScrollTo", ScrollTo),
			new LuaMethod("ScrollToLast", ScrollToLast),
			new LuaMethod("RestrictWithinBoundsIfNotMoving", RestrictWithinBoundsIfNotMoving),
			new LuaMethod("RestrictWithinBounds", RestrictWithinBounds),
			new LuaMethod("DisableSpring", DisableSpring),
			new LuaMethod("UpdateScrollBars", UpdateScrollBars),
			new LuaMethod("InvalidateBounds", InvalidateBounds),
			new LuaMethod("OnScrollBar", OnScrollBar),
			new LuaMethod("MoveRelative", MoveRelative),
			new LuaMethod("MoveAbsolute", MoveAbsolute),
			new LuaMethod("Press", Press),
			new LuaMethod("Drag", Drag),
			new LuaMethod("AddEventListener", AddEventListener),
			new LuaMethod("RemoveEventListener", RemoveEventListener),
			new LuaMethod("SetData__UILayoutViewDataProvider_Boolean_Boolean", SetData__UILayoutViewDataProvider_Boolean_Boolean),
			new LuaMethod("RestrictWithinBounds__Boolean", RestrictWithinBounds__Boolean),
			new LuaMethod("RestrictWithinBounds__Boolean_Boolean_Boolean", RestrictWithinBounds__Boolean_Boolean_Boolean),
			new LuaMethod("SetData__LuaTable_UILayoutViewOption_Boolean_Boolean", SetData__LuaTable_UILayoutViewOption_Boolean_Boolean),
			new LuaMethod("New", _CreateEvdeDor_UIListView),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Field table: entries with a null setter (LayoutView, panel, isDragging, bounds and the
		// canMove and shouldMove flags) can only be read from Lua. Every other entry pairs a
		// getter with a setter, and list is the only one bound to a static member rather than to
		// an instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("list", get_list, set_list),
			new LuaField("movement", get_movement, set_movement),
			new LuaField("dragEffect", get_dragEffect, set_dragEffect),
			new LuaField("restrictWithinPanel", get_restrictWithinPanel, set_restrictWithinPanel),
			new LuaField("disableDragIfFits", get_disableDragIfFits, set_disableDragIfFits),
			new LuaField("scrollWheelFactor", get_scrollWheelFactor, set_scrollWheelFactor),
			new LuaField("momentumAmount", get_momentumAmount, set_momentumAmount),
			new LuaField("horizontalScrollBar", get_horizontalScrollBar, set_horizontalScrollBar),
			new LuaField("verticalScrollBar", get_verticalScrollBar, set_verticalScrollBar),
			new LuaField("showScrollBars", get_showScrollBars, set_showScrollBars),
			new LuaField("customMovement", get_customMovement, set_customMovement),
			new LuaField("onDragStarted", get_onDragStarted, set_onDragStarted),
			new LuaField("onDragFinished", get_onDragFinished, set_onDragFinished),
			new LuaField("onMomentumMove", get_onMomentumMove, set_onMomentumMove),
			new LuaField("onStoppedMoving", get_onStoppedMoving, set_onStoppedMoving),
			new LuaField("showDragsEnd", get_showDragsEnd, set_showDragsEnd),
			new LuaField("Scroll", get_Scroll, set_Scroll),
			new LuaField("LayoutView", get_LayoutView, null),
			new LuaField("panel", get_panel, null),
			new LuaField("isDragging", get_isDragging, null),
			new LuaField("bounds", get_bounds, null),
			new LuaField("canMoveHorizontally", get_canMoveHorizontally, null),
			new LuaField("canMoveVertically", get_canMoveVertically, null),
			new LuaField("shouldMoveHorizontally", get_shouldMoveHorizontally, null),
			new LuaField("shouldMoveVertically", get_shouldMoveVertically, null),
			new LuaField("currentMomentum", get_currentMomentum, set_currentMomentum),
		};

		// The Lua name FF.Unity.UIListView differs from the C# namespace. The same string is
		// passed to every GetUnityObjectSelf call and appears in the error messages below, so
		// renaming it means changing all of them together.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIListView", typeof(CALTAVIA.Unity.UIListView), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound to Lua's New. It always raises a Lua error and creates nothing, so scripts have to get
	/// list views from existing objects rather than construct them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIListView(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.UIListView class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached Type of the wrapped class, the same type passed to RegisterLib. GetClassType hands it
	/// back to scripts.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.UIListView);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Reads the static list, so the object it is called on is ignored. The list is pushed with
	/// PushObject as a general .NET object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_list(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.Unity.UIListView.list);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every get_ callback except get_list: slot 1 holds the wrapped component, a
	/// null target is reported through NilTargetError with the field name, and the value is pushed
	/// as one result. The enum is pushed as its integer value, so a script sees a number, and
	/// set_movement takes the same number back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_movement(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "movement");
		LuaScriptMgr.Push(L, (int)obj.movement);
		return 1;
	}

	/// <summary>
	/// dragEffect also crosses as an integer, which matches the int-to-enum cast in set_dragEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dragEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragEffect");
		LuaScriptMgr.Push(L, (int)obj.dragEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_restrictWithinPanel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "restrictWithinPanel");
		LuaScriptMgr.Push(L, obj.restrictWithinPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_disableDragIfFits(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disableDragIfFits");
		LuaScriptMgr.Push(L, obj.disableDragIfFits);
		return 1;
	}

	/// <summary>
	/// The float is pushed as a Lua number, and set_scrollWheelFactor narrows it back to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollWheelFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "scrollWheelFactor");
		LuaScriptMgr.Push(L, obj.scrollWheelFactor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_momentumAmount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "momentumAmount");
		LuaScriptMgr.Push(L, obj.momentumAmount);
		return 1;
	}

	/// <summary>
	/// Pushes the UIProgressBar reference. set_horizontalScrollBar reads it back with
	/// GetUnityObject typed as UIProgressBar.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalScrollBar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "horizontalScrollBar");
		LuaScriptMgr.Push(L, obj.horizontalScrollBar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalScrollBar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "verticalScrollBar");
		LuaScriptMgr.Push(L, obj.verticalScrollBar);
		return 1;
	}

	/// <summary>
	/// showScrollBars is the third enum member exposed as a number. Its values are those of
	/// CALTAVIA.Unity.UIListView.ShowCondition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showScrollBars(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "showScrollBars");
		LuaScriptMgr.Push(L, (int)obj.showScrollBars);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_customMovement(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "customMovement");
		LuaScriptMgr.Push(L, obj.customMovement);
		return 1;
	}

	/// <summary>
	/// Pushes the stored delegate itself. When the setter was given a Lua function, this delegate
	/// is the C# lambda that wraps it, not the original Lua function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onDragStarted(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onDragStarted");
		LuaScriptMgr.Push(L, obj.onDragStarted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onDragFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onDragFinished");
		LuaScriptMgr.Push(L, obj.onDragFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onMomentumMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onMomentumMove");
		LuaScriptMgr.Push(L, obj.onMomentumMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onStoppedMoving(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onStoppedMoving");
		LuaScriptMgr.Push(L, obj.onStoppedMoving);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showDragsEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "showDragsEnd");
		LuaScriptMgr.Push(L, obj.showDragsEnd);
		return 1;
	}

	/// <summary>
	/// Scroll is pushed as a Vector3 and written back with GetVector3 in set_Scroll, so both
	/// directions use three components.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Scroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Scroll");
		LuaScriptMgr.Push(L, obj.Scroll);
		return 1;
	}

	/// <summary>
	/// LayoutView and panel have getters only, so from Lua they can be read but never reassigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LayoutView");
		LuaScriptMgr.Push(L, obj.LayoutView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_panel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "panel");
		LuaScriptMgr.Push(L, obj.panel);
		return 1;
	}

	/// <summary>
	/// isDragging, bounds, canMoveHorizontally, canMoveVertically, shouldMoveHorizontally and
	/// shouldMoveVertically have no set_ counterpart and are registered with a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isDragging(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isDragging");
		LuaScriptMgr.Push(L, obj.isDragging);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bounds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bounds");
		LuaScriptMgr.Push(L, obj.bounds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_canMoveHorizontally(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "canMoveHorizontally");
		LuaScriptMgr.Push(L, obj.canMoveHorizontally);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_canMoveVertically(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "canMoveVertically");
		LuaScriptMgr.Push(L, obj.canMoveVertically);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shouldMoveHorizontally(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shouldMoveHorizontally");
		LuaScriptMgr.Push(L, obj.shouldMoveHorizontally);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shouldMoveVertically(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "shouldMoveVertically");
		LuaScriptMgr.Push(L, obj.shouldMoveVertically);
		return 1;
	}

	/// <summary>
	/// currentMomentum is a Vector3 and, unlike the motion flags above, can be written through
	/// set_currentMomentum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentMomentum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "currentMomentum");
		LuaScriptMgr.Push(L, obj.currentMomentum);
		return 1;
	}

	/// <summary>
	/// Writes the static list shared by all instances. The value comes from slot 3 and is cast to
	/// BetterList&lt;UIListView&gt;, and slot 1 is never inspected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_list(IntPtr L)
	{
		CALTAVIA.Unity.UIListView.list = (BetterList<CALTAVIA.Unity.UIListView>)LuaScriptMgr.GetNetObject(L, 3, typeof(BetterList<CALTAVIA.Unity.UIListView>));
		return 0;
	}

	/// <summary>
	/// Pattern for every instance setter: the target is in slot 1, the new value in slot 3, and
	/// slot 2 is not read. The number is cast to int and then to Movement. A C# double-to-int cast
	/// truncates toward zero, so 1.9 stores Movement value 1. An integer outside the enum's defined
	/// members is stored as is, with no check here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_movement(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "movement");
		obj.movement = (CALTAVIA.Unity.UIListView.Movement)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same int-to-enum conversion as set_movement, here for DragEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dragEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragEffect");
		obj.dragEffect = (CALTAVIA.Unity.UIListView.DragEffect)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_restrictWithinPanel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "restrictWithinPanel");
		obj.restrictWithinPanel = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_disableDragIfFits(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "disableDragIfFits");
		obj.disableDragIfFits = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The cast narrows the Lua number to float, so a value such as 0.1 is stored as the nearest
	/// float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollWheelFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "scrollWheelFactor");
		obj.scrollWheelFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_momentumAmount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "momentumAmount");
		obj.momentumAmount = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalScrollBar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "horizontalScrollBar");
		obj.horizontalScrollBar = (UIProgressBar)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIProgressBar));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalScrollBar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "verticalScrollBar");
		obj.verticalScrollBar = (UIProgressBar)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIProgressBar));
		return 0;
	}

	/// <summary>
	/// Same int-to-enum conversion as set_movement, for ShowCondition. The value read by
	/// get_showScrollBars round-trips unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showScrollBars(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "showScrollBars");
		obj.showScrollBars = (CALTAVIA.Unity.UIListView.ShowCondition)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// customMovement is two-dimensional and read with GetVector2, while Scroll and currentMomentum
	/// use GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_customMovement(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "customMovement");
		obj.customMovement = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	/// <summary>
	/// Accepts two kinds of value in slot 3. A Lua function becomes a LuaFunction wrapped in a
	/// parameterless lambda, so whenever onDragStarted fires the Lua function runs with no
	/// arguments and its results are discarded; the lambda holds the LuaFunction reference as long
	/// as the delegate is stored. Any other value is read by GetNetObject as an OnDragNotification
	/// delegate. Either way the assignment replaces any handler stored before.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onDragStarted(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onDragStarted");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType == LuaTypes.LUA_TFUNCTION)
		{
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);					
			 obj.onDragStarted = () =>
			 {
				func.Call();
			 };
			 return 0;
		} 
		else
		 	 obj.onDragStarted = (CALTAVIA.Unity.UIListView.OnDragNotification)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIListView.OnDragNotification));

		return 0;
	}

	/// <summary>
	/// Same two-way handling as set_onDragStarted, for the drag-finished notification.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onDragFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onDragFinished");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType == LuaTypes.LUA_TFUNCTION)
		{
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);					
			 obj.onDragFinished = () =>
			 {
				func.Call();
			 };
			 return 0;
		} 
		else
		 	 obj.onDragFinished = (CALTAVIA.Unity.UIListView.OnDragNotification)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIListView.OnDragNotification));

		return 0;
	}

	/// <summary>
	/// Same two-way handling. onMomentumMove shares the OnDragNotification delegate type, so it is
	/// also called with no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onMomentumMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onMomentumMove");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType == LuaTypes.LUA_TFUNCTION)
		{
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);					
			 obj.onMomentumMove = () =>
			 {
				func.Call();
			 };
			 return 0;
		} 
		else
		 	 obj.onMomentumMove = (CALTAVIA.Unity.UIListView.OnDragNotification)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIListView.OnDragNotification));

		return 0;
	}

	/// <summary>
	/// Same two-way handling for onStoppedMoving. Assigning replaces the previous handler instead
	/// of adding to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onStoppedMoving(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onStoppedMoving");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType == LuaTypes.LUA_TFUNCTION)
		{
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);					
			 obj.onStoppedMoving = () =>
			 {
				func.Call();
			 };
			 return 0;
		} 
		else
		 	 obj.onStoppedMoving = (CALTAVIA.Unity.UIListView.OnDragNotification)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIListView.OnDragNotification));

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showDragsEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "showDragsEnd");
		obj.showDragsEnd = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The Vector3 is read from slot 3 and assigned as a whole, so all three components are
	/// replaced at once.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Scroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Scroll");
		obj.Scroll = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentMomentum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "currentMomentum");
		obj.currentMomentum = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Fixed-arity form of SetData that takes a data provider and two flags. CheckArgsCount
	/// requires exactly four stack values including the target, matching the four-value branch of
	/// SetData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData__UILayoutViewDataProvider_Boolean_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		CALTAVIA.Unity.UILayoutViewDataProvider arg0 = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UILayoutViewDataProvider));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.SetData(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Dispatches on the stack size, which includes the target in slot 1. Four values select
	/// SetData(provider, bool, bool); for example list:SetData(p, true, false) puts list, p, true
	/// and false on the stack, giving a count of 4. Five values select SetData(table, option, bool,
	/// bool), with the option number cast through int to UILayoutViewOption. Any other count raises
	/// a Lua error naming the method. Only the count decides the branch, not the types of the
	/// arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
			CALTAVIA.Unity.UILayoutViewDataProvider arg0 = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UILayoutViewDataProvider));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.SetData(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
			LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
			CALTAVIA.Unity.UILayoutViewOption arg1 = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			obj.SetData(arg0, arg1, arg2, arg3);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIListView.SetData");
		return 0;
	}

	/// <summary>
	/// Takes only the target and pushes the current data provider with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		CALTAVIA.Unity.UILayoutViewDataProvider o = obj.GetData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The index is a Lua number truncated to int, so 2.5 asks for item 2. No shift between Lua's
	/// one-based convention and C# indexing is applied here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemAtIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UILayoutViewItem o = obj.GetItemAtIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Uses the same truncation as GetItemAtIndex with no index shift, and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ScrollTo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollToLast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		obj.ScrollToLast();
		return 0;
	}

	/// <summary>
	/// Passes one flag through and pushes the bool result, so scripts get exactly one return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestrictWithinBoundsIfNotMoving(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.RestrictWithinBoundsIfNotMoving(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed-arity form equal to the two-value branch of RestrictWithinBounds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestrictWithinBounds__Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.RestrictWithinBounds(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Counting the target, two values call the one-flag overload and four values call the
	/// three-flag overload. Three values, or any other count, raise a Lua error. Both branches push
	/// the overload's bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestrictWithinBounds(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			bool o = obj.RestrictWithinBounds(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			bool o = obj.RestrictWithinBounds(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIListView.RestrictWithinBounds");
		return 0;
	}

	/// <summary>
	/// Fixed-arity form equal to the four-value branch of RestrictWithinBounds. The flags are
	/// passed in stack order, slots 2 to 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestrictWithinBounds__Boolean_Boolean_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool o = obj.RestrictWithinBounds(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This binding and the next three (UpdateScrollBars, InvalidateBounds, OnScrollBar) take only
	/// the target and push nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableSpring(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		obj.DisableSpring();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateScrollBars(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		obj.UpdateScrollBars();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InvalidateBounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		obj.InvalidateBounds();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnScrollBar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		obj.OnScrollBar();
		return 0;
	}

	/// <summary>
	/// Takes one Vector3 from slot 2 as the argument; CheckArgsCount(2) counts the target too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveRelative(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.MoveRelative(arg0);
		return 0;
	}

	/// <summary>
	/// Takes two Vector3 values from slots 2 and 3 and passes them in that order. CheckArgsCount(3)
	/// counts the target as well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveAbsolute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.MoveAbsolute(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards a single bool from slot 2 and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Press(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Press(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Drag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		obj.Drag();
		return 0;
	}

	/// <summary>
	/// Fixed-arity form equal to the five-value branch of SetData. The option arrives as a number
	/// and is cast through int, truncating as elsewhere.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData__LuaTable_UILayoutViewOption_Boolean_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		CALTAVIA.Unity.UILayoutViewOption arg1 = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.SetData(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// Reads slot 2 through GetNetObject as a ListEventListener and registers it on the target.
	/// Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		CALTAVIA.Unity.ListEventListener arg0 = (CALTAVIA.Unity.ListEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.ListEventListener));
		obj.AddEventListener(arg0);
		return 0;
	}

	/// <summary>
	/// Mirror of AddEventListener: the listener is read from slot 2 the same way and passed to
	/// RemoveEventListener.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListView obj = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListView");
		CALTAVIA.Unity.ListEventListener arg0 = (CALTAVIA.Unity.ListEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.ListEventListener));
		obj.RemoveEventListener(arg0);
		return 0;
	}

	/// <summary>
	/// Backs the __eq entry. Both operands are read from slots 1 and 2 and cast with as to
	/// UnityEngine.Object, so any value that is not a Unity object becomes null. The comparison
	/// then uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as equal
	/// to null. Two non-Unity operands therefore compare equal, since both end up null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		System.Boolean o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
