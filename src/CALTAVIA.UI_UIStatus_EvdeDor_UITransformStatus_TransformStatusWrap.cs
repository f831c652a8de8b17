/*
 * Exposes the closed generic UIStatus<UITransformStatus.TransformStatus> to Lua under a flattened
 * library name, with MonoBehaviour as its registered base. Lua code can read and set StatusCount
 * and CurrentIndex, read CurrentStatus, index entries through get_Item, and switch status through
 * SetStatus. New always raises an error, so instances must already exist as components. SetStatus
 * is offered two ways: one overloaded entry that picks a C# overload by argument count and types,
 * and six entries whose names spell out one signature each and check the count up front.
 */
using System;
using LuaInterface;

public class EvdeDor_UIStatus_EvdeDor_UITransformStatus_TransformStatusWrap {
	/// <summary>
	/// GetClassType pushes this value so Lua can obtain the C# Type of the closed generic.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>);

	public static void Register(IntPtr L) {
		// The suffixed SetStatus names let a script pick one signature directly and skip the
		// runtime type tests done by the overloaded SetStatus entry.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("SetStatus", SetStatus),
			new LuaMethod("SetStatus__GameObject_String_Boolean", SetStatus__GameObject_String_Boolean),
			new LuaMethod("SetStatus__GameObject_Int32_Boolean", SetStatus__GameObject_Int32_Boolean),
			new LuaMethod("SetStatus__String_Boolean", SetStatus__String_Boolean),
			new LuaMethod("SetStatus__String_Boolean_Boolean", SetStatus__String_Boolean_Boolean),
			new LuaMethod("SetStatus__Int32_Boolean", SetStatus__Int32_Boolean),
			new LuaMethod("SetStatus__Int32_Boolean_Boolean", SetStatus__Int32_Boolean_Boolean),
			new LuaMethod("New", _CreateEvdeDor_UIStatus_EvdeDor_UITransformStatus_TransformStatus),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("StatusCount", get_StatusCount, set_StatusCount),
			new LuaField("CurrentIndex", get_CurrentIndex, set_CurrentIndex),
			new LuaField("CurrentStatus", get_CurrentStatus, null),
		};

		// The Lua library name is the flattened generic name, not the FF.Unity form used in the
		// error messages below, so scripts look it up by this string.
		LuaScriptMgr.RegisterLib(L, "EvdeDor_UIStatus_EvdeDor_UITransformStatus_TransformStatus", typeof(CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIStatus_EvdeDor_UITransformStatus_TransformStatus(IntPtr L) {
		// luaL_error raises a Lua error on every call, whatever arguments are given.
		LuaDLL.luaL_error(L, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus> class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StatusCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)o;
		// A null target is reported through NilTargetError with the property name before the
		// property is read.
		if(obj == null) LuaScriptMgr.NilTargetError(L, "StatusCount");
		LuaScriptMgr.Push(L, obj.StatusCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "CurrentIndex");
		LuaScriptMgr.Push(L, obj.CurrentIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentStatus(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "CurrentStatus");
		// CurrentStatus is pushed as a general object with PushObject, while the two integer
		// properties are pushed as Lua numbers.
		LuaScriptMgr.PushObject(L, obj.CurrentStatus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StatusCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "StatusCount");
		// The value sits at stack index 3 because assignment passes target, key and value. The Lua
		// number is cast to int, which truncates toward zero: 3.9 stores 3 and -1.5 stores -1.
		obj.StatusCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "CurrentIndex");
		// Same truncation as for StatusCount; whether an out-of-range index is accepted is decided
		// by the CurrentIndex property itself.
		obj.CurrentIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L) {
		// Called with colon syntax, so slot 1 is the UIStatus component and slot 2 the index;
		// exactly two arguments are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The indexer receives the truncated number, so obj[1.8] reads the entry at index 1; range
		// handling belongs to the indexer.
		CALTAVIA.Unity.UITransformStatus.TransformStatus o = obj[arg0];
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatus__GameObject_String_Boolean(IntPtr L) {
		// Static form with no receiver: the GameObject is the first of three arguments, and the
		// call goes to the static SetStatus on the generic class.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>.SetStatus(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatus(IntPtr L) {
		// Count and types select the branch, and the branches are tried in order, so a call that
		// fits more than one signature takes the earliest. For example, obj:SetStatus("open",
		// true) gives count 3 with a UIStatus, a string and a boolean, and it matches the first
		// branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>), typeof(string), typeof(bool))) {
			CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// lua_toboolean follows Lua truthiness: only nil and false become false, so 0 becomes
			// true.
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.SetStatus(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>), typeof(int), typeof(bool))) {
			CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
			// lua_tonumber yields a double; if a fractional number reaches here, the cast drops
			// the fraction.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.SetStatus(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string), typeof(bool))) {
			// Slot 1 is read with GetLuaObject and a plain cast, relying on the CheckTypes test
			// just made rather than on GetUnityObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			bool arg2 = LuaDLL.lua_toboolean(L, 3);
			CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>.SetStatus(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(int), typeof(bool))) {
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			bool arg2 = LuaDLL.lua_toboolean(L, 3);
			CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>.SetStatus(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>), typeof(int), typeof(bool), typeof(bool))) {
			CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			bool arg2 = LuaDLL.lua_toboolean(L, 4);
			obj.SetStatus(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>), typeof(string), typeof(bool), typeof(bool))) {
			CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			bool arg2 = LuaDLL.lua_toboolean(L, 4);
			obj.SetStatus(arg0, arg1, arg2);
			return 0;
		}
		else {
			// Any other count or mix of types, such as a call with two arguments, raises a Lua
			// error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>.SetStatus");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatus__GameObject_Int32_Boolean(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The suffixed entries use CheckArgsCount and the LuaScriptMgr getters instead of
		// CheckTypes, so the type of each slot is handled by its getter rather than by falling
		// through to another overload.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>.SetStatus(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatus__String_Boolean(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetStatus(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatus__String_Boolean_Boolean(IntPtr L) {
		// Four slots, the receiver, the status name and two flags, are passed in order to the
		// three-parameter instance overload.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.SetStatus(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatus__Int32_Boolean(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetStatus(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatus__Int32_Boolean_Boolean(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus> obj = (CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIStatus<FF.Unity.UITransformStatus.TransformStatus>");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.SetStatus(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		// This runs as the __eq metamethod, so both operands are on the stack.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses the == operator of UnityEngine.Object, which also treats a destroyed object as
		// equal to null. A value that is not a UnityEngine.Object becomes null through as, so two
		// such values compare equal.
		bool o = arg0 == arg1;
		// The boolean is the single result Lua receives from the comparison.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
