/*
 * Gives Lua scripts constructor, field and method access to LANRAREL.Realm.GGiftReceiveHistory
 * objects. Register wires seven field names and four method names to static callbacks and
 * registers them with LuaScriptMgr.RegisterLib. Field callbacks take the target from stack slot 1;
 * getters push one value, and setters read slot 3 and push nothing. GetDataType and AppendTo check
 * their argument count and fetch self from slot 1. New builds an object only when called with no
 * arguments, and GetClassType hands back the cached Type.
 */
using System;
using LuaInterface;
using System.Text;

/// <summary>
/// Exposes LANRAREL.Realm.GGiftReceiveHistory to Lua. It has the flower-history fields plus
/// giftConfigId, and its accessors follow the same stack layout.
/// </summary>
public class LANRAREL_Realm_GGiftReceiveHistoryWrap {
	public static void Register(IntPtr L) {
		// Method table: these four names are what Lua can call on the registered library, with New
		// routed to the creation callback.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
				new LuaMethod("New", _CreateLANRAREL_Realm_GGiftReceiveHistory),
				new LuaMethod("GetClassType", GetClassType),
		};
		// giftConfigId sits between msg and count here, and each entry needs both a getter and a
		// setter defined below.
		LuaField[] fields = new LuaField[] {
			new LuaField("serverId", get_serverId, set_serverId),
			new LuaField("fromRoleId", get_fromRoleId, set_fromRoleId),
			new LuaField("msg", get_msg, set_msg),
			new LuaField("giftConfigId", get_giftConfigId, set_giftConfigId),
			new LuaField("count", get_count, set_count),
			new LuaField("time", get_time, set_time),
			new LuaField("closeness", get_closeness, set_closeness),
		};
		// Registers under the full dotted type name, the same string used in the GetNetObjectSelf
		// lookups and error messages below.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GGiftReceiveHistory", typeof(LANRAREL.Realm.GGiftReceiveHistory), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GGiftReceiveHistory(System.IntPtr L) {
		// Counts the arguments on the Lua stack; only zero is accepted.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0) {
			LANRAREL.Realm.GGiftReceiveHistory obj = new LANRAREL.Realm.GGiftReceiveHistory();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			// Calling New with any arguments raises a Lua error carrying this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GGiftReceiveHistory.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Cached Type returned to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GGiftReceiveHistory);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverId");
		LuaScriptMgr.Push(L, obj.serverId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromRoleId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fromRoleId");
		LuaScriptMgr.Push(L, obj.fromRoleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msg(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "msg");
		LuaScriptMgr.Push(L, obj.msg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_giftConfigId(IntPtr L) {
		// Follows the same pattern as the other getters: slot 1 is cast to the wrapped type, a
		// null target is reported with the field name, and the giftConfigId value is then pushed
		// as the one return value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftConfigId");
		LuaScriptMgr.Push(L, obj.giftConfigId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_count(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "count");
		LuaScriptMgr.Push(L, obj.count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "time");
		LuaScriptMgr.Push(L, obj.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeness(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "closeness");
		LuaScriptMgr.Push(L, obj.closeness);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverId");
		// Setters return 0 because they push nothing, and the new value is taken from the third
		// stack slot.
		obj.serverId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromRoleId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fromRoleId");
		// fromRoleId is read with GetLong rather than GetNumber, so it does not pass through the
		// Int32 cast used by serverId, count and closeness.
		obj.fromRoleId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msg(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "msg");
		obj.msg = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_giftConfigId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftConfigId");
		// giftConfigId is narrowed through an explicit Int32 cast, like the other int-cast fields
		// here.
		obj.giftConfigId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_count(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "count");
		obj.count = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "time");
		// time, like fromRoleId, is read from slot 3 with GetLong.
		obj.time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeness(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "closeness");
		obj.closeness = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L) {
		// Only the method-call path checks the argument count; the field accessors above do not.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf takes the object in slot 1 and is given the registered type name.
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GGiftReceiveHistory");
		System.Int32 o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GGiftReceiveHistory obj = (LANRAREL.Realm.GGiftReceiveHistory)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GGiftReceiveHistory");
		// The second argument is fetched as a StringBuilder and handed to obj.AppendTo; the
		// builder it returns is pushed with PushObject as the single result.
		System.Text.StringBuilder arg0 = (StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
