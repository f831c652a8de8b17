/*
 * Exposes the dialog control base component to Lua as FF.Game.GUIDialogControl, with GUIView named
 * as its base type. Methods go into the regs table and properties go into the fields table, and
 * RegisterLib binds both together. Method callbacks read self from slot 1 with a type check
 * against the Lua class name. The property accessors fetch the target from slot 1 with a plain
 * cast, and the setters take the new value from slot 3. Each callback returns the number of values
 * it pushed: 1 for queries and getters, 0 for actions and setters.
 */
using LuaInterface;
using System;
using UnityEngine;

public class FF_Game_GUIDialogControlWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CanInterpreteContent", CanInterpreteContent),
			new LuaMethod("InterpreteContent", InterpreteContent),
			new LuaMethod("Clear", Clear),
			new LuaMethod("OnShow", OnShow),
			new LuaMethod("OnHide", OnHide),
			new LuaMethod("New", _CreateFF_Game_GUIDialogControl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each LuaField pairs a getter with a setter, so both CustomName and Window are readable
		// and writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("CustomName", get_CustomName, set_CustomName),
			new LuaField("Window", get_Window, set_Window),
		};


		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIDialogControl", typeof(CALTAVIA.Game.GUIDialogControl), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIDialogControl(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.GUIDialogControl class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Game.GUIDialogControl);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CustomName(IntPtr L)
	{
		// The accessors use GetLuaObject and a direct cast instead of GetUnityObjectSelf. A nil
		// target is reported through NilTargetError with the property name. A target of another
		// type fails at the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CustomName");
		LuaScriptMgr.Push(L, obj.CustomName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Window(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Window");
		LuaScriptMgr.Push(L, obj.Window);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CustomName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CustomName");
		// Slot 3 holds the assigned value because a Lua assignment obj.CustomName = v arrives as
		// (object, key, value).
		obj.CustomName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Window(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Window");
		// Window accepts only a GUISembleDialog, fetched as a Unity object from the assigned value
		// in slot 3.
		obj.Window = (CALTAVIA.Game.GUISembleDialog)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUISembleDialog));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanInterpreteContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Two values are expected: the control at slot 1 and the DialogContent to test at slot 2.
		// The boolean answer is pushed back as the single result.
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogControl");
		CALTAVIA.Game.DialogContent arg0 = (CALTAVIA.Game.DialogContent)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.DialogContent));
		bool o = obj.CanInterpreteContent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InterpreteContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogControl");
		CALTAVIA.Game.DialogContent arg0 = (CALTAVIA.Game.DialogContent)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.DialogContent));
		obj.InterpreteContent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogControl");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShow(IntPtr L)
	{
		// OnShow, OnHide and Clear each take only self and push nothing, so Lua receives no return
		// value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogControl");
		obj.OnShow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnHide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIDialogControl obj = (CALTAVIA.Game.GUIDialogControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIDialogControl");
		obj.OnHide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Equality compares only as UnityEngine.Object. Unity's overloaded == reports a destroyed
		// object as equal to null, so a destroyed control equals nil-like values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = (obj1 == obj2);
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
