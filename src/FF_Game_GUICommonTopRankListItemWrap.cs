/*
 * Exposes the GUICommonTopRankListItem component to Lua as FF.Game.GUICommonTopRankListItem, with
 * UIListItem as its registered base type. Lua cannot construct it, because New only raises an
 * error, so scripts work with instances created on the C# side. Its two sprite arrays and two
 * label fields can be read and written. IsRightItemForData and OnItemDataUpdated forward to the
 * component, and __eq gives Lua an equality test based on UnityEngine.Object comparison.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_Game_GUICommonTopRankListItemWrap
{
	public static void Register(IntPtr L)
	{
		// Besides New and GetClassType, the table adds two instance methods and the __eq
		// metamethod used by Lua's == operator.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsRightItemForData", IsRightItemForData),
			new LuaMethod("OnItemDataUpdated", OnItemDataUpdated),
			new LuaMethod("New", _CreateFF_Game_GUICommonTopRankListItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("rankMedal", get_rankMedal, set_rankMedal),
			new LuaField("itemBGs", get_itemBGs, set_itemBGs),
			new LuaField("field1", get_field1, set_field1),
			new LuaField("field2", get_field2, set_field2),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUICommonTopRankListItem", typeof(CALTAVIA.Game.GUICommonTopRankListItem), regs, fields, typeof(CALTAVIA.Unity.UIListItem));
	}

	static Type classType = typeof(CALTAVIA.Game.GUICommonTopRankListItem);
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUICommonTopRankListItem(IntPtr L)
	{
		// Raised on every call, whatever the arguments.
		LuaDLL.luaL_error(L, "FF.Game.GUICommonTopRankListItem class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rankMedal(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "rankMedal");
		// rankMedal and itemBGs are UISprite arrays. Their setters below rebuild them from the Lua
		// value at index 3 with GetArrayObject<UISprite>.
		LuaScriptMgr.PushArray(L, o.rankMedal);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_itemBGs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "itemBGs");
		LuaScriptMgr.PushArray(L, o.itemBGs);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_field1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "field1");
		LuaScriptMgr.Push(L, o.field1);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_field2(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "field2");
		LuaScriptMgr.Push(L, o.field2);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rankMedal(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "rankMedal");
		o.rankMedal = LuaScriptMgr.GetArrayObject<UISprite>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_itemBGs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "itemBGs");
		o.itemBGs = LuaScriptMgr.GetArrayObject<UISprite>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_field1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "field1");
		// The value at index 3 is read as a Unity object of type UILabel, here for field1 and
		// below for field2.
		o.field1 = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_field2(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonTopRankListItem o = (CALTAVIA.Game.GUICommonTopRankListItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "field2");
		o.field2 = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsRightItemForData(IntPtr L)
	{
		// Expects exactly two values: the item itself and the data to test.
		LuaScriptMgr.CheckArgsCount(L, 2);

		// Unlike the field accessors, this fetches the instance with GetUnityObjectSelf, which
		// takes the Lua class name as well as the index.
		CALTAVIA.Game.GUICommonTopRankListItem obj = (CALTAVIA.Game.GUICommonTopRankListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICommonTopRankListItem");
		// The data may be any Lua value and is passed to the component as object.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.IsRightItemForData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnItemDataUpdated(IntPtr L)
	{
		// Expects three values: the item, an index and the data.
		LuaScriptMgr.CheckArgsCount(L, 3);

		CALTAVIA.Game.GUICommonTopRankListItem obj = (CALTAVIA.Game.GUICommonTopRankListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICommonTopRankListItem");
		// The index arrives as a Lua number and is truncated to Int32, so 4.0 and 4.9 both give 4.
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.OnItemDataUpdated(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);

		// Both operands are cast with as, so any value that is not a UnityEngine.Object becomes
		// null, and two such values compare equal. Unity's overloaded == decides the rest; under
		// it, a destroyed object also equals null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
