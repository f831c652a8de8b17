/*
 * Exposes the ranking-list window type to Lua. Register installs a method table and a field table
 * under the name FF.Game.GUIInnerTopRankingList, with GUIWindow as the base type, so scripts reach
 * the window's UI references through field access. Each getter reads the target object from stack
 * slot 1, pushes one value and returns 1. Each setter reads the target from slot 1 and the new
 * value from slot 3, assigns it and returns 0. Scripts cannot create instances through New, but
 * they can compare two of them with ==.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA;
public class FF_Game_GUIInnerTopRankingListWrap
{
	public static void Register(IntPtr L)
	{
		// New is bound but always raises an error, GetClassType returns the wrapped type, and __eq
		// backs the Lua == operator for instances.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIInnerTopRankingList),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Each entry pairs a field name with its getter and setter; Command has a null setter, so
		// Lua can read it but has no setter bound to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("title", get_title, set_title),
			new LuaField("closetBtn", get_closetBtn, set_closetBtn),
			new LuaField("fieldNames", get_fieldNames, set_fieldNames),
			new LuaField("tipDesc", get_tipDesc, set_tipDesc),
			new LuaField("topTipDesc", get_topTipDesc, set_topTipDesc),
			new LuaField("myRankDesc", get_myRankDesc, set_myRankDesc),
			new LuaField("rankingListView", get_rankingListView, set_rankingListView),
			new LuaField("tabs", get_tabs, set_tabs),
			new LuaField("rankDesc", get_rankDesc, set_rankDesc),
			new LuaField("Command", get_Command, null),
		};

		// RegisterLib receives the Lua name, the wrapped type, both tables and GUIWindow as the
		// base type; scripts can use this name only after Register has run.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIInnerTopRankingList", typeof(CALTAVIA.Game.GUIInnerTopRankingList), regs, fields, typeof(CALTAVIA.Unity.GUIWindow));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIInnerTopRankingList(IntPtr L)
	{
		// Every call to New from Lua ends here with an error, so this wrapper never builds an
		// instance for Lua.
		LuaDLL.luaL_error(L, "FF.Game.GUIInnerTopRankingList class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// GetClassType pushes this stored Type, the same type passed to RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIInnerTopRankingList);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_title(IntPtr L)
	{
		// Slot 1 holds the indexed object; the direct cast throws InvalidCastException if Lua
		// passes an object of another type, and a nil target is reported through NilTargetError
		// with the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "title");
													
		// The cast to UnityEngine.Object picks the Push overload for Unity objects, so the label
		// reaches Lua as a Unity object reference.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.title);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closetBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "closetBtn");
													
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.closetBtn);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fieldNames(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "fieldNames");
													
		// fieldNames is an array, so PushArray is used instead of Push; tabs below takes the same
		// path.
		LuaScriptMgr.PushArray(L, obj.fieldNames);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tipDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "tipDesc");
													
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.tipDesc);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_topTipDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "topTipDesc");
													
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.topTipDesc);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_myRankDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "myRankDesc");
													
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.myRankDesc);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rankingListView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "rankingListView");
													
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.rankingListView);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tabs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "tabs");
													
		LuaScriptMgr.PushArray(L, obj.tabs);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rankDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "rankDesc");
													
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.rankDesc);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Command(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "Command");
													
		// Command is pushed with PushObject as a plain object rather than through the Unity-object
		// overload, and it has no matching setter.
		LuaScriptMgr.PushObject(L, obj.Command);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_title(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "title");
													// Slot 3 holds the assigned value because a field
													// assignment arrives as target, key, value;
													// GetUnityObject fetches it as a UILabel, and the
													// cast stores it.
													obj.title = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closetBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "closetBtn");
													// closetBtn is a Collider rather than a label, so
													// the value is fetched with the Collider type.
													obj.closetBtn = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fieldNames(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "fieldNames");
													// GetArrayObject converts the Lua value into a
													// UILabel array that replaces the whole field, not
													// individual elements.
													obj.fieldNames = LuaScriptMgr.GetArrayObject<UILabel>(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tipDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "tipDesc");
													obj.tipDesc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_topTipDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "topTipDesc");
													obj.topTipDesc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_myRankDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "myRankDesc");
													obj.myRankDesc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rankingListView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "rankingListView");
													// The list view is fetched with its own component
													// type, GUITopRankingListView.
													obj.rankingListView = (CALTAVIA.Game.GUITopRankingListView)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUITopRankingListView));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tabs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "tabs");
													// tabs converts to a Collider array, the same
													// element type as closetBtn.
													obj.tabs = LuaScriptMgr.GetArrayObject<UnityEngine.Collider>(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rankDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList obj = (CALTAVIA.Game.GUIInnerTopRankingList)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "rankDesc");
													obj.rankDesc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// CheckArgsCount requires exactly two operands before either is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any operand that is not a Unity object into null, so two such operands
		// compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == operator is used, which also treats a destroyed object as equal
		// to null, so a destroyed window compared with nil gives true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
