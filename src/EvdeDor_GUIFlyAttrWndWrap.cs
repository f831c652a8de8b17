/// <summary>
/// Exposes the GUIFlyAttrWnd window type to Lua under the name "FF.Unity.GUIFlyAttrWnd". Register
/// builds a table of method callbacks and a table of field accessors and hands both to RegisterLib,
/// together with GUIWindow as the base type. Each callback follows the same path: read its
/// arguments from numbered Lua stack slots, convert them to .NET types, call the instance or static
/// member, push any result, and return how many values it pushed. The bare names AttrsMinus and
/// AddAttrLabels pick an overload at run time by testing the argument count and types, while the
/// suffixed names each reach one fixed overload. Lua cannot construct instances, because New always
/// raises an error.
/// </summary>
public class EvdeDor_GUIFlyAttrWndWrap
{
	public static void Register(global::System.IntPtr L)
	{
		// The names in this table are the keys Lua code calls. Each suffixed entry binds one
		// overload directly and skips the run-time type test that the bare entry performs. "__eq"
		// is Lua's equality metamethod, so the == operator between two wrapped objects from Lua
		// goes through Lua_Eq.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("ClearAllFlyLabelAnimations", new global::LuaInterface.LuaCSFunction(ClearAllFlyLabelAnimations)),
			new LuaMethod("AddFlyLabel", new global::LuaInterface.LuaCSFunction(AddFlyLabel)),
			new LuaMethod("PlayFlyLabelAnimations", new global::LuaInterface.LuaCSFunction(PlayFlyLabelAnimations)),
			new LuaMethod("ShakeLabel", new global::LuaInterface.LuaCSFunction(ShakeLabel)),
			new LuaMethod("ShakeTransform", new global::LuaInterface.LuaCSFunction(ShakeTransform)),
			new LuaMethod("AttrsMinus", new global::LuaInterface.LuaCSFunction(AttrsMinus)),
			new LuaMethod("AddAttrLabels", new global::LuaInterface.LuaCSFunction(AddAttrLabels)),
			new LuaMethod("AttrsMinus__ConfCommonAttrSetPackArray_ConfCommonAttrSetPackArray", new global::LuaInterface.LuaCSFunction(AttrsMinus__ConfCommonAttrSetPackArray_ConfCommonAttrSetPackArray)),
			new LuaMethod("AttrsMinus__List_1_List_1", new global::LuaInterface.LuaCSFunction(AttrsMinus__List_1_List_1)),
			new LuaMethod("AddAttrLabels__ConfCommonAttrSetPackArray_String_LabelPosition", new global::LuaInterface.LuaCSFunction(AddAttrLabels__ConfCommonAttrSetPackArray_String_LabelPosition)),
			new LuaMethod("AddAttrLabels__IList_1_String_LabelPosition", new global::LuaInterface.LuaCSFunction(AddAttrLabels__IList_1_String_LabelPosition)),
			new LuaMethod("New", new global::LuaInterface.LuaCSFunction(_CreateEvdeDor_GUIFlyAttrWnd)),
			new LuaMethod("GetClassType", new global::LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new global::LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// Each field pairs a getter callback with a setter callback. IsFlyTextPlaying is given a
		// null setter, so Lua can read it but there is no callback for writing it.
		LuaField[] fields = new LuaField[] {
			new LuaField("flyEffRoot", new global::LuaInterface.LuaCSFunction(get_flyEffRoot), new global::LuaInterface.LuaCSFunction(set_flyEffRoot)),
			new LuaField("timeScale1st", new global::LuaInterface.LuaCSFunction(get_timeScale1st), new global::LuaInterface.LuaCSFunction(set_timeScale1st)),
			new LuaField("timePause2nd", new global::LuaInterface.LuaCSFunction(get_timePause2nd), new global::LuaInterface.LuaCSFunction(set_timePause2nd)),
			new LuaField("timeFlyAndZoom3rd", new global::LuaInterface.LuaCSFunction(get_timeFlyAndZoom3rd), new global::LuaInterface.LuaCSFunction(set_timeFlyAndZoom3rd)),
			new LuaField("IsFlyTextPlaying", new global::LuaInterface.LuaCSFunction(get_IsFlyTextPlaying), null),
		};

		// The class registers under its Lua name, and GUIWindow is passed as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GUIFlyAttrWnd", typeof(global::CALTAVIA.Unity.GUIFlyAttrWnd), methods, fields, typeof(global::CALTAVIA.Unity.GUIWindow));
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int _CreateEvdeDor_GUIFlyAttrWnd(global::System.IntPtr L)
	{
		// luaL_error raises a Lua error instead of returning normally, so any call to New from Lua
		// fails. The return statement is there only because the method must return an int.
		global::LuaInterface.LuaDLL.luaL_error(L, "FF.Unity.GUIFlyAttrWnd class does not have a constructor function");
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int GetClassType(global::System.IntPtr L)
	{
		// Pushes the cached Type from classType; one value is pushed, so the method returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int get_flyEffRoot(global::System.IntPtr L)
	{
		// Every getter takes its target object from slot 1. The cast throws InvalidCastException
		// if slot 1 holds some other .NET type. A nil slot yields null, which NilTargetError
		// reports under the field's name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flyEffRoot");

		// The cast to UnityEngine.Object makes C# overload resolution choose the Push overload for
		// Unity objects.
		LuaScriptMgr.Push(L, (global::UnityEngine.Object)obj.flyEffRoot);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int get_timeScale1st(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "timeScale1st");

		LuaScriptMgr.Push(L, obj.timeScale1st);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int get_timePause2nd(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "timePause2nd");

		LuaScriptMgr.Push(L, obj.timePause2nd);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int get_timeFlyAndZoom3rd(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "timeFlyAndZoom3rd");

		LuaScriptMgr.Push(L, obj.timeFlyAndZoom3rd);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int get_IsFlyTextPlaying(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsFlyTextPlaying");

		// This getter has no setter counterpart in Register, so the value reaches Lua one way
		// only.
		LuaScriptMgr.Push(L, obj.IsFlyTextPlaying);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int set_flyEffRoot(global::System.IntPtr L)
	{
		// Every setter reads its target from slot 1 and its new value from slot 3; slot 2 is never
		// read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "flyEffRoot");

		// The value in slot 3 is converted as a Transform before it is assigned.
		obj.flyEffRoot = (global::UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(global::UnityEngine.Transform));
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int set_timeScale1st(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "timeScale1st");

		// Lua numbers arrive as double, and the cast narrows them to float. For example, 0.1 is
		// stored as the nearest float, not as the exact double.
		obj.timeScale1st = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int set_timePause2nd(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "timePause2nd");

		obj.timePause2nd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int set_timeFlyAndZoom3rd(global::System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "timeFlyAndZoom3rd");

		obj.timeFlyAndZoom3rd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int ClearAllFlyLabelAnimations(global::System.IntPtr L)
	{
		// The only argument is self, so exactly one value must be on the stack.
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIFlyAttrWnd");
		obj.ClearAllFlyLabelAnimations();
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int AddFlyLabel(global::System.IntPtr L)
	{
		// The five slots are self, the text, the label type, the position and an integer.
		LuaScriptMgr.CheckArgsCount(L, 5);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIFlyAttrWnd");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The number is first truncated toward zero and then cast to the enum. For example, 2.9
		// becomes 2. The cast does not check for a defined member, so a value such as 99 still
		// produces an enum value.
		global::CALTAVIA.LabelType arg1 = (global::CALTAVIA.LabelType)(int)LuaScriptMgr.GetNumber(L, 3);
		global::CALTAVIA.LabelPosition arg2 = (global::CALTAVIA.LabelPosition)(int)LuaScriptMgr.GetNumber(L, 4);
		// Truncation toward zero applies here too: -1.5 becomes -1.
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.AddFlyLabel(arg0, arg1, arg2, arg3);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int PlayFlyLabelAnimations(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIFlyAttrWnd");
		global::System.Action arg0 = null;
		// The Lua type of slot 2 decides how the callback argument is built.
		global::LuaInterface.LuaTypes funcType2 = global::LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType2 != global::LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			// Any value that is not a Lua function is fetched as an existing .NET Action object.
			arg0 = (global::System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(global::System.Action));
		}
		else
		{
			// A Lua function is wrapped in a closure. The closure calls it with no arguments and
			// keeps the LuaFunction referenced for as long as the delegate is alive.
			global::LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = delegate ()
			{
				func.Call();
			};
		}

		// The number in slot 3 is narrowed to float before it is passed along.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.PlayFlyLabelAnimations(arg0, arg1);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int ShakeLabel(global::System.IntPtr L)
	{
		// ShakeLabel is static and takes no self. Slot 1 holds the UILabel itself and slot 2 holds
		// the number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::UILabel arg0 = (global::UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(global::UILabel));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		global::CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(arg0, arg1);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int ShakeTransform(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The static form reads a Transform from slot 1 in the same way ShakeLabel reads its
		// label.
		global::UnityEngine.Transform arg0 = (global::UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(global::UnityEngine.Transform));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		global::CALTAVIA.Unity.GUIFlyAttrWnd.ShakeTransform(arg0, arg1);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int AttrsMinus__ConfCommonAttrSetPackArray_ConfCommonAttrSetPackArray(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both arguments are read as ConfCommonAttrSetPack arrays, with no run-time test between a
		// list and an array.
		global::CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<global::CALTAVIA.ConfCommonAttrSetPack>(L, 1);
		global::CALTAVIA.ConfCommonAttrSetPack[] arg1 = LuaScriptMgr.GetArrayObject<global::CALTAVIA.ConfCommonAttrSetPack>(L, 2);
		// The TempList result is pushed with PushList, and the method returns 1 for that single
		// value.
		CALTAVIA.TempList<global::CALTAVIA.ConfCommonAttrSetPack> o = global::CALTAVIA.Unity.GUIFlyAttrWnd.AttrsMinus(arg0, arg1);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int AttrsMinus(global::System.IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, and the overload test depends on
		// it.
		int count = global::LuaInterface.LuaDLL.lua_gettop(L);

		// CheckTypes starts at slot 1 and checks both arguments. The List form is tried first, so
		// a pair that passes both tests goes to the List overload.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>), typeof(System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>)))
		{
			System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack> arg0 = (System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetLuaObject(L, 1);
			System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack> arg1 = (System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.TempList<global::CALTAVIA.ConfCommonAttrSetPack> o = global::CALTAVIA.Unity.GUIFlyAttrWnd.AttrsMinus(arg0, arg1);
			LuaScriptMgr.PushList(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(global::CALTAVIA.ConfCommonAttrSetPack[]), typeof(global::CALTAVIA.ConfCommonAttrSetPack[])))
		{
			global::CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<global::CALTAVIA.ConfCommonAttrSetPack>(L, 1);
			global::CALTAVIA.ConfCommonAttrSetPack[] arg1 = LuaScriptMgr.GetArrayObject<global::CALTAVIA.ConfCommonAttrSetPack>(L, 2);
			CALTAVIA.TempList<global::CALTAVIA.ConfCommonAttrSetPack> o = global::CALTAVIA.Unity.GUIFlyAttrWnd.AttrsMinus(arg0, arg1);
			LuaScriptMgr.PushList(L, o);
			return 1;
		}

		// The call ends in a Lua error when neither test passes, for example with three arguments
		// or with a list and an array mixed.
		global::LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.GUIFlyAttrWnd.AttrsMinus");
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int AttrsMinus__List_1_List_1(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both lists are fetched with GetNetObject as the exact List type.
		System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack> arg0 = (System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>));
		System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack> arg1 = (System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<global::CALTAVIA.ConfCommonAttrSetPack>));
		CALTAVIA.TempList<global::CALTAVIA.ConfCommonAttrSetPack> o = global::CALTAVIA.Unity.GUIFlyAttrWnd.AttrsMinus(arg0, arg1);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int AddAttrLabels__ConfCommonAttrSetPackArray_String_LabelPosition(global::System.IntPtr L)
	{
		// The four slots are self, the array, the string and the position.
		LuaScriptMgr.CheckArgsCount(L, 4);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIFlyAttrWnd");
		global::CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<global::CALTAVIA.ConfCommonAttrSetPack>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		global::CALTAVIA.LabelPosition arg2 = (global::CALTAVIA.LabelPosition)(int)LuaScriptMgr.GetNumber(L, 4);
		obj.AddAttrLabels(arg0, arg1, arg2);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int AddAttrLabels(global::System.IntPtr L)
	{
		int count = global::LuaInterface.LuaDLL.lua_gettop(L);

		// In this dispatcher self is type-checked as well, and IList is tried before the array
		// form. A count other than 4 falls through to the error.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(global::CALTAVIA.Unity.GUIFlyAttrWnd), typeof(System.Collections.Generic.IList<global::CALTAVIA.ConfCommonAttrSetPack>), typeof(string), typeof(global::CALTAVIA.LabelPosition)))
		{
			global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIFlyAttrWnd");
			System.Collections.Generic.IList<global::CALTAVIA.ConfCommonAttrSetPack> arg0 = (System.Collections.Generic.IList<global::CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetLuaObject(L, 2);
			// The dispatcher reads the string with GetString, while the suffixed entries use
			// GetLuaString.
			string arg1 = LuaScriptMgr.GetString(L, 3);
			global::CALTAVIA.LabelPosition arg2 = (global::CALTAVIA.LabelPosition)(int)LuaScriptMgr.GetNumber(L, 4);
			obj.AddAttrLabels(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(global::CALTAVIA.Unity.GUIFlyAttrWnd), typeof(global::CALTAVIA.ConfCommonAttrSetPack[]), typeof(string), typeof(global::CALTAVIA.LabelPosition)))
		{
			global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIFlyAttrWnd");
			global::CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<global::CALTAVIA.ConfCommonAttrSetPack>(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			global::CALTAVIA.LabelPosition arg2 = (global::CALTAVIA.LabelPosition)(int)LuaScriptMgr.GetNumber(L, 4);
			obj.AddAttrLabels(arg0, arg1, arg2);
			return 0;
		}

		// This error is reached when no branch matches the argument count and types.
		global::LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.GUIFlyAttrWnd.AddAttrLabels");
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int AddAttrLabels__IList_1_String_LabelPosition(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		global::CALTAVIA.Unity.GUIFlyAttrWnd obj = (global::CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIFlyAttrWnd");
		// The list in slot 2 is fetched as an IList, so any object implementing that interface is
		// accepted.
		System.Collections.Generic.IList<global::CALTAVIA.ConfCommonAttrSetPack> arg0 = (System.Collections.Generic.IList<global::CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<global::CALTAVIA.ConfCommonAttrSetPack>));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		global::CALTAVIA.LabelPosition arg2 = (global::CALTAVIA.LabelPosition)(int)LuaScriptMgr.GetNumber(L, 4);
		obj.AddAttrLabels(arg0, arg1, arg2);
		return 0;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int Lua_Eq(global::System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-cast turns any value that is not a UnityEngine.Object into null. Unity's ==
		// operator also treats a destroyed object as equal to null, so a destroyed object compared
		// with nil gives true, and so do two values that are not Unity objects.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The Type is computed once, when the class is initialized, and GetClassType returns it.
	/// </summary>
	static global::System.Type classType = typeof(global::CALTAVIA.Unity.GUIFlyAttrWnd);
}
