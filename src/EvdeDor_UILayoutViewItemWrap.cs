/*
 * Exposes the UILayoutViewItem component to Lua scripts under the name FF.Unity.UILayoutViewItem.
 * Register builds one table of method callbacks and one of field accessors, then hands both to
 * LuaScriptMgr.RegisterLib together with the item type and its GUIView base type. Each callback
 * takes its target and arguments off the Lua stack, forwards the call to the component, and
 * returns the number of results it pushed back. Lua cannot create instances, so scripts can only
 * work with items that already exist.
 */
using System;
using LuaInterface;

public class EvdeDor_UILayoutViewItemWrap
{
	public static void Register(IntPtr L)
	{
		// The Lua-visible names map one to one onto the static callbacks below. The __eq entry
		// installs Lua_Eq as the equality metamethod, so == in Lua compares the underlying Unity
		// objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("UIWidgetUpdateAnchors", UIWidgetUpdateAnchors),
			new LuaMethod("ClickItem", ClickItem),
			new LuaMethod("SetLayoutView", SetLayoutView),
			new LuaMethod("Refresh", Refresh),
			new LuaMethod("UpdateItemData", UpdateItemData),
			new LuaMethod("AllocItem", AllocItem),
			new LuaMethod("DeallocItem", DeallocItem),
			new LuaMethod("ChangeSelect", ChangeSelect),
			new LuaMethod("IsRightItemForData", IsRightItemForData),
			new LuaMethod("AddDefaultDeleteAnimation", AddDefaultDeleteAnimation),
			new LuaMethod("AddDefaultFinishAnimation", AddDefaultFinishAnimation),
			new LuaMethod("New", _CreateEvdeDor_UILayoutViewItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Data is given a null setter, so Lua can read it but not assign it, while selectMark and
		// isPressing are read-write.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("selectMark", get_selectMark, set_selectMark),
			new LuaField("isPressing", get_isPressing, set_isPressing),
			new LuaField("Data", get_Data, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.UILayoutViewItem", typeof(CALTAVIA.Unity.UILayoutViewItem), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UILayoutViewItem(IntPtr L)
	{
		// A Lua call to New raises this error instead of building an instance.
		LuaDLL.luaL_error(L, "FF.Unity.UILayoutViewItem class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_selectMark(IntPtr L)
	{
		// Each getter reads its target from stack slot 1 and pushes exactly one value, which is
		// why it returns 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutViewItem v = (CALTAVIA.Unity.UILayoutViewItem)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "selectMark");
		LuaScriptMgr.Push(L, v.selectMark);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isPressing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutViewItem v = (CALTAVIA.Unity.UILayoutViewItem)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "isPressing");
		LuaScriptMgr.Push(L, v.isPressing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutViewItem v = (CALTAVIA.Unity.UILayoutViewItem)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "Data");
		// PushVarObject is used here because Data is typed as object and may hold a value of any
		// kind.
		LuaScriptMgr.PushVarObject(L, v.Data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_selectMark(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutViewItem v = (CALTAVIA.Unity.UILayoutViewItem)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "selectMark");
		// The new value is read from slot 3, following Lua's object, key, value order for field
		// assignment, and must be a GameObject.
		v.selectMark = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isPressing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutViewItem v = (CALTAVIA.Unity.UILayoutViewItem)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "isPressing");
		// Like the other setter, this reads the value from slot 3 and pushes nothing back, so it
		// returns 0.
		v.isPressing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWidgetUpdateAnchors(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 holds the item itself, so Lua callers write item:UIWidgetUpdateAnchors(), and the
		// count of 1 covers only that item.
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		obj.UIWidgetUpdateAnchors();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClickItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		obj.ClickItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayoutView(IntPtr L)
	{
		// Takes two slots: the item and the UILayoutView it is attached to.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		CALTAVIA.Unity.UILayoutView arg0 = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.UILayoutView));
		obj.SetLayoutView(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Refresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		obj.Refresh();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateItemData(IntPtr L)
	{
		// Takes four slots: the item, an integer, a data value of any type and a second integer,
		// passed to UpdateItemData in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		// The cast to int drops any fraction, so 2.9 becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.UpdateItemData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AllocItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		obj.AllocItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeallocItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		obj.DeallocItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeSelect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		// The flag is the only argument after the item and is passed straight to ChangeSelect.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ChangeSelect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRightItemForData(IntPtr L)
	{
		// Takes the item, a data value and an integer, and pushes the bool answer back as the
		// single result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsRightItemForData(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDefaultDeleteAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		obj.AddDefaultDeleteAnimation();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDefaultFinishAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewItem obj = (CALTAVIA.Unity.UILayoutViewItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutViewItem");
		obj.AddDefaultFinishAnimation();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Because of the as casts, any value that is not a Unity object becomes null, so two such
		// values compare equal. UnityEngine.Object's == operator also treats a destroyed object as
		// equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This type is pushed to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.UILayoutViewItem);
}
