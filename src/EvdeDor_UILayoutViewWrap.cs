/// <summary>
/// Exposes CALTAVIA.Unity.UILayoutView to Lua scripts under the name FF.Unity.UILayoutView by
/// registering a table of static callbacks, each of which reads its arguments off the Lua stack,
/// calls the matching member on the view and pushes any result back. Register has to run before
/// scripts can reach the type; it binds method callbacks, getter and setter pairs for fields and
/// properties, and the __eq metamethod, with UIWidget named as the base type. Every callback finds
/// the target view in stack slot 1: getters push one value, setters read the new value from slot 3,
/// and methods check an argument count that includes the view itself. Delegate-typed fields accept
/// either a .NET delegate or a Lua function, and a Lua function is wrapped in a closure that calls
/// back into Lua with the delegate's arguments. SetData and TransformPoint are overloaded, so their
/// plain names choose an overload from the number of stack values, and each overload is also bound
/// under its own suffixed name.
/// </summary>
public class EvdeDor_UILayoutViewWrap
{
	/// <summary>
	/// Builds the method table and the field table, then hands both to LuaScriptMgr.RegisterLib
	/// together with the wrapped C# type and UIWidget as the base type. Nothing is registered until
	/// this runs, so every callback below is unreachable from Lua before then.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Names scripts call as methods. SetData and TransformPoint map to dispatchers that pick
		// an overload by argument count, while the names with a double-underscore suffix bind one
		// overload each, so a script can call one overload directly and get a strict count check.
		// New is bound to a callback that always raises an error, and __eq supplies the result of
		// == between two wrapped values in Lua.
		LuaMethod[] a = new LuaMethod[]{new LuaMethod("GetEnumerator",  new LuaInterface.LuaCSFunction(GetEnumerator)),new LuaMethod("RefreshAll",  new LuaInterface.LuaCSFunction(RefreshAll)),new LuaMethod("SetData",  new LuaInterface.LuaCSFunction(SetData)),new LuaMethod("SpringTo",  new LuaInterface.LuaCSFunction(SpringTo)),new LuaMethod("OnListDragStart",  new LuaInterface.LuaCSFunction(OnListDragStart)),new LuaMethod("GetData",  new LuaInterface.LuaCSFunction(GetData)),new LuaMethod("MoveRelative",  new LuaInterface.LuaCSFunction(MoveRelative)),new LuaMethod("CalculateConstrainOffset",  new LuaInterface.LuaCSFunction(CalculateConstrainOffset)),new LuaMethod("TransformPoint",  new LuaInterface.LuaCSFunction(TransformPoint)),new LuaMethod("FinishAllAnimation",  new LuaInterface.LuaCSFunction(FinishAllAnimation)),new LuaMethod("ClearAnimation",  new LuaInterface.LuaCSFunction(ClearAnimation)),new LuaMethod("AddRelayoutAnimation",  new LuaInterface.LuaCSFunction(AddRelayoutAnimation)),new LuaMethod("AddNonRelayoutAnimation",  new LuaInterface.LuaCSFunction(AddNonRelayoutAnimation)),new LuaMethod("SetItemDisabled",  new LuaInterface.LuaCSFunction(SetItemDisabled)),new LuaMethod("Select",  new LuaInterface.LuaCSFunction(Select)),new LuaMethod("GetItemByItemIndex",  new LuaInterface.LuaCSFunction(GetItemByItemIndex)),new LuaMethod("GetLayoutDataByItemIndex",  new LuaInterface.LuaCSFunction(GetLayoutDataByItemIndex)),new LuaMethod("SetActiveAtIndex",  new LuaInterface.LuaCSFunction(SetActiveAtIndex)),new LuaMethod("OnStoppedMoving",  new LuaInterface.LuaCSFunction(OnStoppedMoving)),new LuaMethod("ScrollTo",  new LuaInterface.LuaCSFunction(ScrollTo)),new LuaMethod("ScrollToLast",  new LuaInterface.LuaCSFunction(ScrollToLast)),new LuaMethod("FocusToCurrent",  new LuaInterface.LuaCSFunction(FocusToCurrent)),new LuaMethod("DelayDataUpdateTillDampFinish",  new LuaInterface.LuaCSFunction(DelayDataUpdateTillDampFinish)),new LuaMethod("SetLayoutDampingOn",  new LuaInterface.LuaCSFunction(SetLayoutDampingOn)),new LuaMethod("Relayout",  new LuaInterface.LuaCSFunction(Relayout)),new LuaMethod("GetLayoutItemsInOrder",  new LuaInterface.LuaCSFunction(GetLayoutItemsInOrder)),new LuaMethod("AddEventListener",  new LuaInterface.LuaCSFunction(AddEventListener)),new LuaMethod("RemoveEventListener",  new LuaInterface.LuaCSFunction(RemoveEventListener)),new LuaMethod("IsItemSelected",  new LuaInterface.LuaCSFunction(IsItemSelected)),new LuaMethod("ItemRect",  new LuaInterface.LuaCSFunction(ItemRect)),new LuaMethod("SetData__UILayoutViewDataProvider_Boolean_Boolean",  new LuaInterface.LuaCSFunction(SetData__UILayoutViewDataProvider_Boolean_Boolean)),new LuaMethod("TransformPoint__Vector2",  new LuaInterface.LuaCSFunction(TransformPoint__Vector2)),new LuaMethod("TransformPoint__Vector2_Vector2",  new LuaInterface.LuaCSFunction(TransformPoint__Vector2_Vector2)),new LuaMethod("SetData__LuaTable_UILayoutViewOption_Boolean_Boolean",  new LuaInterface.LuaCSFunction(SetData__LuaTable_UILayoutViewOption_Boolean_Boolean)),new LuaMethod("New", _CreateEvdeDor_UILayoutView),new LuaMethod("GetClassType", GetClassType),new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter, and null leaves that side unbound.
		// NonLoopScroll, ScrollRange, LayoutSize, ViewSize, MovementThreshold, Count, IsDataInited
		// and DragsEndAvailable get no setter here, and NoDataTipText gets no getter, so a script
		// can assign that text but this table gives it no way to read it back.
		LuaField[] b = new LuaField[]{new LuaField("onSetData", get_onSetData, set_onSetData),new LuaField("onAlloc", get_onAlloc, set_onAlloc),new LuaField("onDealloc", get_onDealloc, set_onDealloc),new LuaField("selectRightItemForData", get_selectRightItemForData, set_selectRightItemForData),new LuaField("itemProtos", get_itemProtos, set_itemProtos),new LuaField("overrideCollider2D", get_overrideCollider2D, set_overrideCollider2D),new LuaField("loop", get_loop, set_loop),new LuaField("noDataTip", get_noDataTip, set_noDataTip),new LuaField("focusItem", get_focusItem, set_focusItem),new LuaField("horizontalResize", get_horizontalResize, set_horizontalResize),new LuaField("verticalResize", get_verticalResize, set_verticalResize),new LuaField("Scroll", get_Scroll, set_Scroll),new LuaField("NonLoopScroll", get_NonLoopScroll, null),new LuaField("ScrollRange", get_ScrollRange, null),new LuaField("LayoutSize", get_LayoutSize, null),new LuaField("ViewSize", get_ViewSize, null),new LuaField("MovementThreshold", get_MovementThreshold, null),new LuaField("ListView", get_ListView, set_ListView),new LuaField("Count", get_Count, null),new LuaField("NoDataTipText", null, set_NoDataTipText),new LuaField("IsDataInited", get_IsDataInited, null),new LuaField("DragsEndAvailable", get_DragsEndAvailable, null),};

		// The Lua-facing name FF.Unity.UILayoutView differs from the C# namespace. The same string
		// is passed to GetUnityObjectSelf in every method callback and appears in both error
		// messages, so renaming the library means changing every one of those places together.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UILayoutView", typeof(CALTAVIA.Unity.UILayoutView), a, b, typeof(UIWidget));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateEvdeDor_UILayoutView(System.IntPtr L)
	{
		// Raises a Lua error for any script call to New, so scripts cannot create a view through
		// this binding; they work only with views pushed to them from C#.
		LuaInterface.LuaDLL.luaL_error(L, "FF.Unity.UILayoutView class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Returns exactly one value to Lua, the System.Type held in classType, which is the same
		// type passed to RegisterLib.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_onSetData(System.IntPtr L)
	{
		// Pattern shared by every get_ callback: slot 1 holds the target. The explicit cast throws
		// InvalidCastException if slot 1 holds an object of another type, and a null target is
		// reported through NilTargetError with the field name before the member is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "onSetData");
		// Pushes the delegate as stored. A delegate that was set from a Lua function comes back as
		// the wrapping closure built in set_onSetData, not as the original Lua function.
		LuaScriptMgr.Push(L, v.onSetData);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_onAlloc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "onAlloc");
		// onAlloc is pushed as a delegate object, so from Lua it reads back as the closure or .NET
		// delegate that set_onAlloc stored.
		LuaScriptMgr.Push(L, v.onAlloc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_onDealloc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "onDealloc");
		LuaScriptMgr.Push(L, v.onDealloc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_selectRightItemForData(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "selectRightItemForData");
		LuaScriptMgr.Push(L, v.selectRightItemForData);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_itemProtos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "itemProtos");
		// itemProtos is pushed with PushArray; the matching setter reads it back with
		// GetArrayObject<UIWidget>, so the array holds UIWidget elements in both directions.
		LuaScriptMgr.PushArray(L, v.itemProtos);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_overrideCollider2D(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "overrideCollider2D");
		// Pushes the Collider2D reference as stored; set_overrideCollider2D writes it through
		// GetUnityObject.
		LuaScriptMgr.Push(L, v.overrideCollider2D);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_loop(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "loop");
		// loop is a boolean in both directions; set_loop reads it with GetBoolean.
		LuaScriptMgr.Push(L, v.loop);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_noDataTip(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "noDataTip");
		// Pushes the GameObject held in noDataTip; this is separate from the write-only
		// NoDataTipText entry.
		LuaScriptMgr.Push(L, v.noDataTip);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_focusItem(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "focusItem");
		LuaScriptMgr.Push(L, v.focusItem);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_horizontalResize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "horizontalResize");
		// The ResizePolicy enum crosses to Lua as its integer value, and set_horizontalResize
		// casts a Lua number back, so scripts have to use the same numeric values on both reads
		// and writes.
		LuaScriptMgr.Push(L, (int)v.horizontalResize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_verticalResize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "verticalResize");
		// Same integer encoding as horizontalResize, paired with set_verticalResize.
		LuaScriptMgr.Push(L, (int)v.verticalResize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Scroll(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "Scroll");
		// Scroll is exposed as a Vector2, and set_Scroll assigns a Vector2 read from slot 3.
		LuaScriptMgr.Push(L, v.Scroll);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NonLoopScroll(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "NonLoopScroll");
		// Read-only from Lua: the field table binds no setter for NonLoopScroll.
		LuaScriptMgr.Push(L, v.NonLoopScroll);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ScrollRange(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "ScrollRange");
		// ScrollRange is read-only from Lua, since the field table gives it a getter only.
		LuaScriptMgr.Push(L, v.ScrollRange);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LayoutSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "LayoutSize");
		// LayoutSize has a getter only in the field table.
		LuaScriptMgr.Push(L, v.LayoutSize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ViewSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "ViewSize");
		// ViewSize has a getter only in the field table.
		LuaScriptMgr.Push(L, v.ViewSize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MovementThreshold(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "MovementThreshold");
		// MovementThreshold has a getter only in the field table.
		LuaScriptMgr.Push(L, v.MovementThreshold);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ListView(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "ListView");
		// Pushes the UIListView reference; set_ListView assigns it through GetUnityObject.
		LuaScriptMgr.Push(L, v.ListView);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "Count");
		// Count has a getter only, so scripts read it but cannot assign it.
		LuaScriptMgr.Push(L, v.Count);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsDataInited(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "IsDataInited");
		// IsDataInited is read-only from Lua.
		LuaScriptMgr.Push(L, v.IsDataInited);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DragsEndAvailable(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "DragsEndAvailable");
		// DragsEndAvailable is read-only from Lua; this is the last getter bound in the field
		// table.
		LuaScriptMgr.Push(L, v.DragsEndAvailable);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_onSetData(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "onSetData");
		// The new value sits in slot 3, and its Lua type decides how it becomes a System.Action.
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 // A value that is not a Lua function is converted with GetNetObject and cast to
			 // System.Action, so an existing .NET delegate can be assigned directly.
			 v.onSetData = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// A Lua function is held as a LuaFunction reference and wrapped in a parameterless
			// closure, so every invocation of onSetData calls it with no arguments and discards
			// whatever it returns.
			v.onSetData = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_onAlloc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "onAlloc");
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 // Same split as onSetData: a non-function value must convert to the four-argument
			 // Func that returns object.
			 v.onAlloc = (System.Func<CALTAVIA.Unity.UIUniversalLayoutViewItem,int,int,string,object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<CALTAVIA.Unity.UIUniversalLayoutViewItem,int,int,string,object>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure passes the item, the two ints and the string to Lua in that order, then
			// returns the Lua function's first result as an untyped object.
			v.onAlloc = (CALTAVIA.Unity.UIUniversalLayoutViewItem param0, System.Int32 param1, System.Int32 param2, System.String param3) =>
			{
				// BeginPCall returns the stack position the call starts from. The pushes, PCall,
				// PopValues and EndPCall all work relative to that same top, so these steps have
				// to stay in this order.
				int top = func.BeginPCall();
				// The pushes target L, the state captured when set_onAlloc ran, not one supplied
				// at the time the delegate is invoked.
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				LuaScriptMgr.Push(L, param3);
				// The count of 4 must match the number of values pushed above; adding or removing
				// a parameter means changing both.
				func.PCall(top, 4);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// Only the first result is returned, without a cast; any further results from the
				// Lua function are dropped.
				return objs2[0];
			};
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_onDealloc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "onDealloc");
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value has to convert to Action<object,int,int>.
			 v.onDealloc = (System.Action<System.Object,int,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Object,int,int>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			v.onDealloc = (System.Object param0, System.Int32 param1, System.Int32 param2) =>
			{
				int top = func.BeginPCall();
				// The first parameter's static type is System.Object, so it goes through
				// PushVarObject, while the two ints use the typed Push overload.
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				// Three arguments go in, and no results are read, because onDealloc returns
				// nothing; EndPCall follows PCall directly, with no PopValues step.
				func.PCall(top, 3);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_selectRightItemForData(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "selectRightItemForData");
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 v.selectRightItemForData = (System.Func<System.Object,int,System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<System.Object,int,System.String>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure passes the data object and the int, then turns the first Lua result into
			// the string the delegate returns.
			v.selectRightItemForData = (System.Object param0, System.Int32 param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// The first result is cast to string, so a result that PopValues returns as
				// anything other than a string or null makes the cast throw InvalidCastException
				// inside the delegate call.
				return (System.String)objs2[0];
			};
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_itemProtos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "itemProtos");
		// Replaces itemProtos with a UIWidget array converted from slot 3 by GetArrayObject.
		v.itemProtos = LuaScriptMgr.GetArrayObject<UIWidget>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_overrideCollider2D(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "overrideCollider2D");
		// The value from slot 3 is fetched with GetUnityObject for Collider2D and then cast, so an
		// object of another type makes the cast throw.
		v.overrideCollider2D = (UnityEngine.Collider2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider2D));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_loop(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "loop");
		// Reads slot 3 with GetBoolean.
		v.loop = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_noDataTip(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "noDataTip");
		// Assigns the GameObject shown when there is no data, taken from slot 3.
		v.noDataTip = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_focusItem(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "focusItem");
		// focusItem is a boolean read with GetBoolean.
		v.focusItem = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_horizontalResize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "horizontalResize");
		// The Lua number is cast straight to ResizePolicy. C# enum casts do no range check, so a
		// number with no matching member is stored as it is, and a fractional number such as 1.9
		// first truncates to 1.
		v.horizontalResize = (CALTAVIA.Unity.UILayoutView.ResizePolicy)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_verticalResize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "verticalResize");
		// Same numeric cast as set_horizontalResize, with the same lack of range check.
		v.verticalResize = (CALTAVIA.Unity.UILayoutView.ResizePolicy)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Scroll(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "Scroll");
		// Scroll is assigned a Vector2 read from slot 3 with GetVector2.
		v.Scroll = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ListView(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "ListView");
		// ListView is assigned through GetUnityObject and cast to UIListView.
		v.ListView = (CALTAVIA.Unity.UIListView)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UIListView));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_NoDataTipText(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutView v = (CALTAVIA.Unity.UILayoutView)o;
		if (v == null) LuaScriptMgr.NilTargetError(L, "NoDataTipText");
		// Write-only entry: the string from slot 3 goes to NoDataTipText, which has no getter
		// bound here.
		v.NoDataTipText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumerator(System.IntPtr L)
	{
		// Pattern shared by the method callbacks: CheckArgsCount counts the view as well, so 1
		// means the script passed no arguments, as in view:GetEnumerator(). GetUnityObjectSelf
		// then takes the view from slot 1 under the library name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Lua receives the LayoutItemEnumerator object itself, not the items it would yield.
		CALTAVIA.Unity.UILayoutView.LayoutItemEnumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshAll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments and no results; the view does the refresh itself.
		obj.RefreshAll();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetData__UILayoutViewDataProvider_Boolean_Boolean(System.IntPtr L)
	{
		// Four stack values are required: the view, a UILayoutViewDataProvider and two booleans.
		// This entry skips the count-based dispatch that the plain SetData name goes through.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		CALTAVIA.Unity.UILayoutViewDataProvider arg0 = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UILayoutViewDataProvider));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.SetData(arg0,arg1,arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetData(System.IntPtr L)
	{
		// lua_gettop counts every value on the stack, the view included, and that count picks the
		// overload. view:SetData(provider, true, false) leaves 4 values and takes the provider
		// branch, while view:SetData(tbl, option, true, false) leaves 5 and takes the LuaTable
		// branch.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
			CALTAVIA.Unity.UILayoutViewDataProvider arg0 = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UILayoutViewDataProvider));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.SetData(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5)
		{
			CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
			LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
			// The UILayoutViewOption enum arrives as a Lua number and is cast without a range
			// check.
			CALTAVIA.Unity.UILayoutViewOption arg1 = (CALTAVIA.Unity.UILayoutViewOption)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			obj.SetData(arg0,arg1,arg2,arg3);
			return 0;
		}
		else
		{
			// Any other count raises a Lua error naming the method; for example, leaving out one
			// boolean gives 3 values for the provider form.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UILayoutView.SetData");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SpringTo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// SpringTo takes one Vector2 target from slot 2.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.SpringTo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnListDragStart(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Takes no script arguments; the callback just forwards the call to the view.
		obj.OnListDragStart();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		CALTAVIA.Unity.UILayoutViewDataProvider o = obj.GetData();
		// The provider goes to Lua through PushObject as a wrapped .NET object, the same kind of
		// value the provider form of SetData accepts in slot 2.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MoveRelative(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// The offset is a Vector2 read from slot 2 and passed to MoveRelative unchanged.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.MoveRelative(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CalculateConstrainOffset(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Takes no script arguments and pushes the Vector2 the view computes.
		UnityEngine.Vector2 o = obj.CalculateConstrainOffset();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TransformPoint__Vector2(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Single-point overload, bound under its suffixed name with a strict count of 2.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 o = obj.TransformPoint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TransformPoint(System.IntPtr L)
	{
		// Dispatch by stack size: 2 values (view plus one point) call the single-Vector2 overload,
		// and 3 values call the two-Vector2 overload; both push one Vector2 result.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
			UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Vector2 o = obj.TransformPoint(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
			UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
			UnityEngine.Vector2 o = obj.TransformPoint(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count raises a Lua error naming TransformPoint.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UILayoutView.TransformPoint");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TransformPoint__Vector2_Vector2(System.IntPtr L)
	{
		// Two-point overload under its suffixed name; the points are passed in slot order, slot 2
		// then slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		UnityEngine.Vector2 o = obj.TransformPoint(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FinishAllAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments; the view finishes its animations itself.
		obj.FinishAllAnimation();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClearAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments; the view clears its animations itself.
		obj.ClearAnimation();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddRelayoutAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// The animation in slot 2 is fetched with GetNetObject and cast to AnimationBase, so it
		// has to be a .NET object of that type.
		CALTAVIA.Unity.AnimationBase arg0 = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationBase));
		obj.AddRelayoutAnimation(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddNonRelayoutAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Same argument handling as AddRelayoutAnimation, passed to AddNonRelayoutAnimation
		// instead.
		CALTAVIA.Unity.AnimationBase arg0 = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationBase));
		obj.AddNonRelayoutAnimation(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetItemDisabled(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// The Lua number is truncated toward zero into an int, so 2.7 becomes 2. It is passed on
		// with no shift between Lua's 1-based habit and whatever index base the view uses.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetItemDisabled(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Select(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Same int truncation for the index, followed by a boolean from slot 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Select(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetItemByItemIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The LayoutItem goes to Lua as a wrapped object through PushObject.
		CALTAVIA.Unity.UILayoutView.LayoutItem o = obj.GetItemByItemIndex(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetLayoutDataByItemIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The LayoutData is pushed with PushObject, the same way as the LayoutItem above.
		CALTAVIA.Unity.UILayoutView.LayoutData o = obj.GetLayoutDataByItemIndex(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetActiveAtIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// The index is truncated to an int and the flag is read from slot 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetActiveAtIndex(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnStoppedMoving(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments; forwards the call to the view.
		obj.OnStoppedMoving();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScrollTo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Takes one index, truncated to an int, and passes it to ScrollTo.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ScrollTo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScrollToLast(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments; forwards the call to the view.
		obj.ScrollToLast();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FocusToCurrent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments; forwards the call to the view.
		obj.FocusToCurrent();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DelayDataUpdateTillDampFinish(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments; forwards the call to the view.
		obj.DelayDataUpdateTillDampFinish();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetLayoutDampingOn(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// No arguments; forwards the call to the view.
		obj.SetLayoutDampingOn();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Relayout(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Two booleans are passed in slot order, slot 2 first, so swapping them in a script swaps
		// their meaning.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Relayout(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetLayoutItemsInOrder(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The sequence is pushed as an object without being enumerated by this callback, so Lua
		// holds the IEnumerable itself.
		System.Collections.Generic.IEnumerable<CALTAVIA.Unity.UILayoutView.LayoutItem> o = obj.GetLayoutItemsInOrder(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetData__LuaTable_UILayoutViewOption_Boolean_Boolean(System.IntPtr L)
	{
		// Strict five-value form of the LuaTable overload, bound under its suffixed name; the
		// option is cast from a number exactly as in SetData.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		CALTAVIA.Unity.UILayoutViewOption arg1 = (CALTAVIA.Unity.UILayoutViewOption)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.SetData(arg0,arg1,arg2,arg3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddEventListener(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// The listener is taken from slot 2 with GetNetObject and cast to ListEventListener.
		CALTAVIA.Unity.ListEventListener arg0 = (CALTAVIA.Unity.ListEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.ListEventListener));
		obj.AddEventListener(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveEventListener(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		// Takes the listener in the same way as AddEventListener before removing it.
		CALTAVIA.Unity.ListEventListener arg0 = (CALTAVIA.Unity.ListEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.ListEventListener));
		obj.RemoveEventListener(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsItemSelected(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the boolean result for the index, which is truncated to an int on the way in.
		bool o = obj.IsItemSelected(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ItemRect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutView obj = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UILayoutView");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Rect o = obj.ItemRect(arg0);
		// The Rect goes to Lua through PushValue, unlike the PushObject calls used for the class
		// results above.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// Bound as __eq, so this runs for == between two wrapped values in Lua and expects both
		// operands on the stack.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both operands are typed UnityEngine.Object, so Unity's overloaded == applies, and a
		// destroyed object compares equal to null. A value that is not a UnityEngine.Object
		// becomes null through as, so two such values compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static field holding the wrapped type that GetClassType pushes; it is the same type that
	/// Register passes to RegisterLib.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Unity.UILayoutView);
}
