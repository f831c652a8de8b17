/*
 * Makes LANRAREL.Realm.GItem objects creatable and editable from Lua. Register lists four methods
 * and seven fields and passes them to LuaScriptMgr.RegisterLib under the type's dotted name. Each
 * field getter reads the target from stack slot 1 and pushes one value, and each setter writes the
 * value in slot 3 into that target. The numeric fields are moved with Push, GetNumber and GetLong,
 * while data is moved as an object with PushObject and GetNetObject.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes LANRAREL.Realm.GItem to Lua. Besides the numeric fields it carries a nested MarshalData
/// payload in data.
/// </summary>
public class LANRAREL_Realm_GItemWrap
{
	public static void Register(IntPtr L) {
		// New, GetClassType, GetDataType and AppendTo are the names Lua sees, and each points at a
		// callback in this class.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		// type, itemid and count are int-cast on write, while uuid, expiredTime and createTime go
		// through GetLong.
		LuaField[] fields = new LuaField[]{
			new LuaField("type", get_type, set_type),
			new LuaField("uuid", get_uuid, set_uuid),
			new LuaField("itemid", get_itemid, set_itemid),
			new LuaField("count", get_count, set_count),
			new LuaField("expiredTime", get_expiredTime, set_expiredTime),
			new LuaField("createTime", get_createTime, set_createTime),
			new LuaField("data", get_data, set_data),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GItem", typeof(LANRAREL.Realm.GItem), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GItem(IntPtr L) {
		// The argument count decides the path: zero builds a new GItem, and anything else raises a
		// Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GItem obj = new LANRAREL.Realm.GItem();
			// PushObject places the new object on the stack, and the 1 tells Lua that one value
			// was returned.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GItem.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static Type cached for GetClassType.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GItem);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L) {
		// All getters share one shape: cast slot 1 to GItem, report a null target with the field
		// name through NilTargetError, then push the field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uuid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		LuaScriptMgr.Push(L, obj.uuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemid");
		LuaScriptMgr.Push(L, obj.itemid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_count(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "count");
		LuaScriptMgr.Push(L, obj.count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expiredTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "expiredTime");
		LuaScriptMgr.Push(L, obj.expiredTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_createTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "createTime");
		LuaScriptMgr.Push(L, obj.createTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "data");
		// data is pushed with PushObject rather than Push, so the nested MarshalData goes to Lua
		// as an object.
		LuaScriptMgr.PushObject(L, obj.data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
		// Slot 3 holds the assigned value, which is narrowed to Int32 by an explicit cast before
		// being stored in type.
		obj.type = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uuid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		// uuid uses GetLong, so it skips the Int32 cast applied to type, itemid and count.
		obj.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemid");
		obj.itemid = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_count(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "count");
		obj.count = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_expiredTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "expiredTime");
		obj.expiredTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_createTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "createTime");
		obj.createTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "data");
		// GetNetObject is asked for a MarshalData in slot 3, and the result is cast to that type
		// before being stored in data.
		obj.data = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Common.MarshalData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L) {
		// Method callbacks check the argument count first, so GetDataType must be called with only
		// its self argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GItem");
		// The integer data-type code comes from GItem's own GetDataType and is pushed back as one
		// value.
		System.Int32 o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GItem obj = (LANRAREL.Realm.GItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GItem");
		// The caller supplies the StringBuilder in slot 2; obj.AppendTo receives it, and its
		// return value is pushed back.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
