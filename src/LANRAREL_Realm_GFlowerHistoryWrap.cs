/*
 * Bridges a LANRAREL.Realm.GFlowerHistory between Lua and C#: Register builds one table of
 * callable methods and one of field accessor pairs, and hands both to LuaScriptMgr.RegisterLib
 * under the type's full name. Every callback receives only the Lua state pointer, reads its inputs
 * from fixed stack slots, and returns how many values it pushed back. Field getters and setters
 * find the target object in slot 1, and setters take the new value from slot 3 and push nothing.
 * Register has to run on a state before Lua code can reach New, the methods or the fields.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes LANRAREL.Realm.GFlowerHistory to Lua as "LANRAREL.Realm.GFlowerHistory": a zero-argument
/// constructor, six read/write fields, the data-type code and the text dump.
/// </summary>
public class LANRAREL_Realm_GFlowerHistoryWrap
{
	public static void Register(IntPtr L) {
		// Each LuaMethod pairs the name Lua calls with a static callback below, and New maps to
		// the private creation callback.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GFlowerHistory),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField binds one field name to a getter and a setter callback, so both reads and
		// writes from Lua go through C#.
		LuaField[] fields = new LuaField[]{
			new LuaField("serverId", get_serverId, set_serverId),
			new LuaField("fromRoleId", get_fromRoleId, set_fromRoleId),
			new LuaField("msg", get_msg, set_msg),
			new LuaField("count", get_count, set_count),
			new LuaField("time", get_time, set_time),
			new LuaField("closeness", get_closeness, set_closeness),
		};

		// The final argument passes LANRAREL.Common.MarshalData as an extra type alongside the
		// wrapped type.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GFlowerHistory", typeof(LANRAREL.Realm.GFlowerHistory), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GFlowerHistory(IntPtr L) {
		// lua_gettop gives the number of values on the Lua stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GFlowerHistory obj = new LANRAREL.Realm.GFlowerHistory();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument at all, even a single nil, lands here and raises a Lua error with this
			// message instead of building an object.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GFlowerHistory.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the cached Type object, so Lua receives the .NET type itself rather than an
		// instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Read by GetClassType; C# initializes this static field before its first use.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GFlowerHistory);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L) {
		// Slot 1 holds the target object; the cast throws InvalidCastException for an object of
		// another type, while null passes the cast and is caught by the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverId");
		LuaScriptMgr.Push(L, obj.serverId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromRoleId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fromRoleId");
		LuaScriptMgr.Push(L, obj.fromRoleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msg(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "msg");
		LuaScriptMgr.Push(L, obj.msg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_count(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "count");
		LuaScriptMgr.Push(L, obj.count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "time");
		LuaScriptMgr.Push(L, obj.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeness(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "closeness");
		LuaScriptMgr.Push(L, obj.closeness);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverId");
		// The value comes from slot 3, not slot 2, and is narrowed to Int32 by an explicit cast;
		// the fields fromRoleId and time use GetLong instead.
		obj.serverId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromRoleId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fromRoleId");
		obj.fromRoleId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msg(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "msg");
		obj.msg = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_count(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "count");
		obj.count = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "time");
		obj.time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeness(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "closeness");
		obj.closeness = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L) {
		// Unlike the field accessors, the method wrappers first check the argument count and then
		// fetch self through GetNetObjectSelf with the registered type name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GFlowerHistory");
		System.Int32 o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GFlowerHistory obj = (LANRAREL.Realm.GFlowerHistory)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GFlowerHistory");
		// Slot 2 must hold a StringBuilder; whatever obj.AppendTo returns is pushed back as the
		// single result.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
