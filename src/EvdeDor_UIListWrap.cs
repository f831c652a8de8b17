/*
 * Exposes the UIList component to Lua scripts through LuaScriptMgr. Register builds a table of
 * method callbacks and a table of property accessors and publishes them under the Lua name
 * "FF.Unity.UIList", passing UIScrollView as the parent type. Every callback follows the same
 * stack protocol: the target object sits in slot 1 and arguments follow in later slots. The
 * callback converts them, calls the matching UIList member, pushes any results and returns how
 * many it pushed. The two delegate properties accept either a Lua function, which is wrapped in a
 * C# closure that calls back into Lua, or an existing .NET delegate.
 */
using System;
using LuaInterface;

public class EvdeDor_UIListWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script touches the UIList table. Each LuaMethod
	/// pairs a Lua-visible name with a static callback, and each LuaField pairs a name with a
	/// getter and a setter.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// FindItemForData appears three times. The plain name chooses an overload from the
		// argument count. The two suffixed names each fix one overload and enforce an exact count.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetData", SetData),
			new LuaMethod("UpdateCurrentItems", UpdateCurrentItems),
			new LuaMethod("GetData", GetData),
			new LuaMethod("FindItemForData", FindItemForData),
			new LuaMethod("Dealloc", Dealloc),
			new LuaMethod("Alloc", Alloc),
			new LuaMethod("UpdateScrollbars", UpdateScrollbars),
			new LuaMethod("ScrollTo", ScrollTo),
			new LuaMethod("ScrollToIndex", ScrollToIndex),
			new LuaMethod("RestrictWithinBounds", RestrictWithinBounds),
			new LuaMethod("ClearRestrictBounds", ClearRestrictBounds),
			new LuaMethod("AddEventListener", AddEventListener),
			new LuaMethod("RemoveEventListener", RemoveEventListener),
			new LuaMethod("OnItemClick", OnItemClick),
			new LuaMethod("ItemRect", ItemRect),
			new LuaMethod("ItemAt", ItemAt),
			new LuaMethod("ScrollToLast", ScrollToLast),
			new LuaMethod("HasScrollToLast", HasScrollToLast),
			new LuaMethod("AfterAlloc", AfterAlloc),
			new LuaMethod("BeforeDealloc", BeforeDealloc),
			new LuaMethod("FindItemForData__Object", FindItemForData__Object),
			new LuaMethod("FindItemForData__Object_Int32", FindItemForData__Object_Int32),
			new LuaMethod("New", _CreateEvdeDor_UIList),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null accessor removes that direction: NoDataTipText can only be written, while Count
		// and ScrollPosition can only be read.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("itemProtos", get_itemProtos, set_itemProtos),
			new LuaField("container", get_container, set_container),
			new LuaField("renderMode", get_renderMode, set_renderMode),
			new LuaField("canvas", get_canvas, set_canvas),
			new LuaField("noDataTip", get_noDataTip, set_noDataTip),
			new LuaField("NoDataTipText", null, set_NoDataTipText),
			new LuaField("Count", get_Count, null),
			new LuaField("ScrollPosition", get_ScrollPosition, null),
			new LuaField("AllocLuaItemInstance", get_AllocLuaItemInstance, set_AllocLuaItemInstance),
			new LuaField("DeallocLuaItemInstance", get_DeallocLuaItemInstance, set_DeallocLuaItemInstance),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIList", typeof(global::CALTAVIA.Unity.UIList), regs, fields, typeof(UIScrollView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIList(IntPtr L)
	{
		// In the Lua C API luaL_error raises an error and does not return normally, so scripts
		// cannot create a UIList through New. The return value only satisfies the delegate
		// signature.
		LuaDLL.luaL_error(L, "FF.Unity.UIList class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemProtos(IntPtr L)
	{
		// Getter pattern shared by every accessor below: the object in slot 1 is cast directly, so
		// a value of another type throws InvalidCastException. A nil target is reported through
		// NilTargetError before the member is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemProtos");
		// PushArray hands the whole prototype array to Lua as one value.
		LuaScriptMgr.PushArray(L, obj.itemProtos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_container(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "container");
		LuaScriptMgr.Push(L, obj.container);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "renderMode");
		// The enum crosses to Lua as a plain int, and set_renderMode casts it back, so a
		// RenderMode whose underlying value is 1 appears in Lua as 1.
		LuaScriptMgr.Push(L, (int)obj.renderMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_canvas(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "canvas");
		LuaScriptMgr.Push(L, obj.canvas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_noDataTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "noDataTip");
		LuaScriptMgr.Push(L, obj.noDataTip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Count");
		// Count has no setter in the field table, so scripts can only read it.
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ScrollPosition");
		LuaScriptMgr.Push(L, obj.ScrollPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllocLuaItemInstance");
		// Returns whatever delegate is stored, whether set_AllocLuaItemInstance wrapped a Lua
		// function or stored a .NET Func directly.
		LuaScriptMgr.Push(L, obj.AllocLuaItemInstance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeallocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DeallocLuaItemInstance");
		LuaScriptMgr.Push(L, obj.DeallocLuaItemInstance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemProtos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemProtos");
		// Setters read the target from slot 1 and the new value from slot 3; slot 2 is never read
		// by any setter here.
		obj.itemProtos = LuaScriptMgr.GetArrayObject<global::CALTAVIA.Unity.UIListItem>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_container(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "container");
		obj.container = (global::CALTAVIA.Unity.UILayout)LuaScriptMgr.GetUnityObject(L, 3, typeof(global::CALTAVIA.Unity.UILayout));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_renderMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "renderMode");
		// GetNumber yields a double. The int cast truncates toward zero, so 2.7 becomes 2. Enum
		// casts are unchecked, so a number with no named RenderMode member is still stored.
		obj.renderMode = (global::CALTAVIA.Unity.UIList.RenderMode)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_canvas(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "canvas");
		obj.canvas = (global::CALTAVIA.Unity.UICanvas)LuaScriptMgr.GetUnityObject(L, 3, typeof(global::CALTAVIA.Unity.UICanvas));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_noDataTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "noDataTip");
		// GetUnityObject is given the expected type, GameObject, and its result is cast to it.
		obj.noDataTip = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NoDataTipText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NoDataTipText");
		// NoDataTipText has no getter registered, so this is the only way scripts reach it.
		obj.NoDataTipText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllocLuaItemInstance");
		// The stored value is chosen by its Lua type. A Lua function is wrapped in a closure; any
		// other value is taken as an existing Func<object, object>.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);
		if (funcType == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures func and L. Each call saves the stack top, pushes param0 as the
			// only argument, runs the protected call, collects results above oldTop and restores
			// the stack in EndPCall. Without that, repeated calls would leave values on the stack.
			obj.AllocLuaItemInstance = (object param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(oldTop, 1);
				object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
				// Only the first value the Lua function returns is kept. A function returning
				// (item, extra) yields just item to UIList.
				return objs[0];
			};
		}
		else
		{
			obj.AllocLuaItemInstance = (System.Func<object, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<object, object>));
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeallocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DeallocLuaItemInstance");
		// Same two-way choice as set_AllocLuaItemInstance, but the target type is Action<object>,
		// since nothing is returned.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);
		if (funcType == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Unlike the alloc wrapper, no PopValues call is made; EndPCall(oldTop) alone restores
			// the stack, dropping anything the Lua function returned.
			obj.DeallocLuaItemInstance = (object param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(oldTop, 1);
				func.EndPCall(oldTop);
			};
		}
		else
		{
			obj.DeallocLuaItemInstance = (System.Action<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<object>));
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L)
	{
		// Method pattern used from here on: CheckArgsCount counts self plus arguments, so 3 here
		// means self, a provider and a flag. GetUnityObjectSelf validates slot 1 against the Lua
		// type name.
		LuaScriptMgr.CheckArgsCount(L, 3);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		// The provider must already be a .NET object implementing IDataProvider; the wrapper
		// builds no adapter from a Lua table.
		global::CALTAVIA.Unity.IDataProvider arg0 = (global::CALTAVIA.Unity.IDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(global::CALTAVIA.Unity.IDataProvider));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateCurrentItems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		obj.UpdateCurrentItems();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		global::CALTAVIA.Unity.IDataProvider o = obj.GetData();
		// PushObject is used because the static type is an interface, so the concrete object is
		// pushed as is.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindItemForData__Object(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		// GetVarObject takes any Lua value and returns it as object, so numbers, strings and
		// userdata can all be passed as the data key.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		global::CALTAVIA.Unity.UIListItem o = obj.FindItemForData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindItemForData(IntPtr L)
	{
		// Dispatch is by stack size, self included. With 2 slots, one result is returned. With 3
		// slots, the third argument's value is never read; it only selects the out overload. For
		// example, list:FindItemForData(d, 0) returns the item and then its index.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			global::CALTAVIA.Unity.UIListItem o = obj.FindItemForData(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			int arg1;
			global::CALTAVIA.Unity.UIListItem o = obj.FindItemForData(arg0, out arg1);
			LuaScriptMgr.Push(L, o);
			LuaScriptMgr.Push(L, arg1);
			return 2;
		}
		else
		{
			// Any other count, such as calling with data omitted, raises a Lua error naming the
			// method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIList.FindItemForData");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindItemForData__Object_Int32(IntPtr L)
	{
		// Identical to the 3-slot branch of FindItemForData, except that the count is enforced up
		// front.
		LuaScriptMgr.CheckArgsCount(L, 3);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		int arg1;
		global::CALTAVIA.Unity.UIListItem o = obj.FindItemForData(arg0, out arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, arg1);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dealloc(IntPtr L)
	{
		// Self, the item to release and an int, 3 slots in all.
		LuaScriptMgr.CheckArgsCount(L, 3);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		global::CALTAVIA.Unity.UIListItem arg0 = (global::CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObject(L, 2, typeof(global::CALTAVIA.Unity.UIListItem));
		// The Lua number is truncated to int, so 4.9 is passed as 4.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Dealloc(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Alloc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns the UIListItem produced for the given int argument, pushed as one result.
		global::CALTAVIA.Unity.UIListItem o = obj.Alloc(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateScrollbars(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Passes the single boolean argument through unchanged.
		obj.UpdateScrollbars(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		// The double from Lua is narrowed to float before scrolling, so very precise positions
		// lose digits.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ScrollTo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollToIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ScrollToIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestrictWithinBounds(IntPtr L)
	{
		// Self plus three booleans; the boolean result of RestrictWithinBounds is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 4);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool o = obj.RestrictWithinBounds(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearRestrictBounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		obj.ClearRestrictBounds();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		// The listener must already be a ListEventListener object. Unlike the two delegate
		// properties, no Lua function is wrapped here.
		global::CALTAVIA.Unity.ListEventListener arg0 = (global::CALTAVIA.Unity.ListEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(global::CALTAVIA.Unity.ListEventListener));
		obj.AddEventListener(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		global::CALTAVIA.Unity.ListEventListener arg0 = (global::CALTAVIA.Unity.ListEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(global::CALTAVIA.Unity.ListEventListener));
		// Converts its argument the same way as AddEventListener before passing it to
		// RemoveEventListener.
		obj.RemoveEventListener(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnItemClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		// The clicked data arrives as any Lua value, converted by GetVarObject.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.OnItemClick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ItemRect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Rect o = obj.ItemRect(arg0);
		// PushValue is used for the Rect struct, which is a value type, instead of Push.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ItemAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The index is truncated from a Lua number in the same way as in Alloc.
		global::CALTAVIA.Unity.UIListItem o = obj.ItemAt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollToLast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		obj.ScrollToLast();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasScrollToLast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		// Pushes the boolean from HasScrollToLast as one result.
		bool o = obj.HasScrollToLast();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AfterAlloc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		// The item in slot 2 is fetched as a UIListItem and cast; BeforeDealloc below takes it in
		// the same way.
		global::CALTAVIA.Unity.UIListItem arg0 = (global::CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObject(L, 2, typeof(global::CALTAVIA.Unity.UIListItem));
		obj.AfterAlloc(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeDealloc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CALTAVIA.Unity.UIList obj = (global::CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIList");
		global::CALTAVIA.Unity.UIListItem arg0 = (global::CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObject(L, 2, typeof(global::CALTAVIA.Unity.UIListItem));
		obj.BeforeDealloc(arg0);
		return 0;
	}

	/// <summary>
	/// Filled by the static initializer and read by GetClassType, so no per-call typeof lookup is
	/// needed.
	/// </summary>
	private static Type classType = typeof(global::CALTAVIA.Unity.UIList);

	/// <summary>
	/// Implement == method
	/// </summary>

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);        
		// The as cast turns any value that is not a UnityEngine.Object into null. Two such values
		// therefore compare equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;        
		// The operator is UnityEngine.Object's overloaded equality, under which a destroyed object
		// also compares equal to null.
		bool o = arg0 == arg1;        
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
