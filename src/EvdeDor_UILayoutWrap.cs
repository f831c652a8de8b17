/*
 * Exposes a UI layout component to Lua scripts through LuaInterface bindings. Register collects
 * static callbacks and one get/set pair, then registers them under a Lua library name with
 * UIWidget given as the parent type. Each callback reads its arguments from the Lua stack, turns
 * the first one into the layout instance, forwards the call to the instance method of the same
 * name, and pushes any result back. Each callback returns how many values it pushed. Most
 * callbacks first check the exact argument count, which counts the instance itself as the first
 * argument.
 */
using System;
using LuaInterface;

public class EvdeDor_UILayoutWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback, so renaming an entry changes what
		// scripts must call.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetList", SetList),
			new LuaMethod("SetData", SetData),
			new LuaMethod("GetData", GetData),
			new LuaMethod("ItemRect", ItemRect),
			new LuaMethod("ItemAt", ItemAt),
			new LuaMethod("Relayout", Relayout),
			new LuaMethod("UpdateListSize", UpdateListSize),
			new LuaMethod("UpdateScrollView", UpdateScrollView),
			new LuaMethod("RestrictListPosition", RestrictListPosition),
			new LuaMethod("New", _CreateEvdeDor_UILayout),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("drag", get_drag, set_drag),
		};

		// The Lua name and the C# type are bound here together, and the last argument names
		// UIWidget as the parent type.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UILayout", typeof(CALTAVIA.Unity.UILayout), regs, fields, typeof(UIWidget));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UILayout(IntPtr L)
	{
		// Scripts cannot construct this type, so New only raises a Lua error, and the return value
		// just satisfies the callback signature.
		LuaDLL.luaL_error(L, "FF.Unity.UILayout class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// The pushed Type is the static classType field at the end of the class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_drag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)o;
		// A nil or non-layout target is reported as an error naming the field.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "drag");
		LuaScriptMgr.Push(L, obj.drag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_drag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "drag");
		// A property assignment reaches the setter with object, key and value on the stack, so the
		// new value is read from index 3, not 2.
		obj.drag = (UIDragScrollView)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIDragScrollView));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		CALTAVIA.Unity.UIList arg0 = (CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.UIList));
		obj.SetList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		// The data provider is read as a plain .NET object rather than a Unity object, since it is
		// an interface.
		CALTAVIA.Unity.IDataProvider arg0 = (CALTAVIA.Unity.IDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IDataProvider));
		obj.SetData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		CALTAVIA.Unity.IDataProvider o = obj.GetData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ItemRect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		// The Lua number is truncated by the cast, so passing 2.7 asks for index 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Rect o = obj.ItemRect(arg0);
		// The Rect result goes back through PushValue, unlike the object results pushed elsewhere.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ItemAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIListItem o = obj.ItemAt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Relayout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		obj.Relayout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateListSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		obj.UpdateListSize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateScrollView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.UpdateScrollView(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestrictListPosition(IntPtr L)
	{
		// The count of three covers the instance plus the two Vector2 arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayout obj = (CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayout");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		UnityEngine.Vector2 o = obj.RestrictListPosition(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns anything that is not a Unity object into null, so two such values
		// compare equal. The == operator is UnityEngine.Object's overloaded equality, so a
		// destroyed object also equals null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Unity.UILayout);
}
