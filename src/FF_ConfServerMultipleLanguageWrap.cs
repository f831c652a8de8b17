/*
 * Exposes CALTAVIA.ConfServerMultipleLanguage to Lua as FF.ConfServerMultipleLanguage, with a
 * no-argument constructor, a type accessor, the instance method GetRandomServer and property
 * accessors for its fields. Register builds the method and field tables and hands them to
 * LuaScriptMgr.RegisterLib. Each accessor is a static callback that takes the target object from
 * Lua stack slot 1 and checks it for nil. A getter then pushes the field value and returns 1,
 * while a setter reads slot 3 into the field and returns 0. Arrays travel through PushArray and
 * GetArrayObject, numbers through GetNumber and strings through GetString.
 */
using System;
using LuaInterface;

public class FF_ConfServerMultipleLanguageWrap {
	/// <summary>
	/// Cached so that GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.ConfServerMultipleLanguage);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("GetRandomServer", GetRandomServer),
			new LuaMethod("New", _CreateFF_ConfServerMultipleLanguage),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua key with a getter and a setter. The lowercase keys are
		// read-write, while Name, Info and ZoneName pass null as their setter, so Lua can only
		// read them.
		LuaField[] fields = new LuaField[] {
			new LuaField("index", get_index, set_index),
			new LuaField("serverid", get_serverid, set_serverid),
			new LuaField("zoneid", get_zoneid, set_zoneid),
			new LuaField("borntime", get_borntime, set_borntime),
			new LuaField("info", get_info, set_info),
			new LuaField("name", get_name, set_name),
			new LuaField("zonename", get_zonename, set_zonename),
			new LuaField("group", get_group, set_group),
			new LuaField("status", get_status, set_status),
			new LuaField("localecontents", get_localecontents, set_localecontents),
			new LuaField("addresses", get_addresses, set_addresses),
			new LuaField("Name", get_Name, null),
			new LuaField("Info", get_Info, null),
			new LuaField("ZoneName", get_ZoneName, null),
		};

		// Passing typeof(object) as the base type registers no parent class for this wrapper.
		LuaScriptMgr.RegisterLib(L, "FF.ConfServerMultipleLanguage", typeof(CALTAVIA.ConfServerMultipleLanguage), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfServerMultipleLanguage(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// Only an empty call succeeds; New(x) with any argument takes the error branch.
		if (count == 0) {
			CALTAVIA.ConfServerMultipleLanguage obj = new CALTAVIA.ConfServerMultipleLanguage();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			// Raises a Lua error that names FF.ConfServerMultipleLanguage.New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfServerMultipleLanguage.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the Type itself, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_index(IntPtr L) {
		// Slot 1 holds the object being indexed. The cast throws InvalidCastException if that
		// object is not a ConfServerMultipleLanguage, and a null result is reported by
		// NilTargetError under the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "index");
		// One value is pushed, so the callback returns 1 to tell Lua how many results it left on
		// the stack.
		LuaScriptMgr.Push(L, obj.index);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverid");
		LuaScriptMgr.Push(L, obj.serverid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zoneid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "zoneid");
		LuaScriptMgr.Push(L, obj.zoneid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_borntime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "borntime");
		LuaScriptMgr.Push(L, obj.borntime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_info(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "info");
		LuaScriptMgr.Push(L, obj.info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zonename(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "zonename");
		LuaScriptMgr.Push(L, obj.zonename);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_group(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "group");
		// group is a string, matching set_group, which stores the value from GetString.
		LuaScriptMgr.Push(L, obj.group);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_status(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "status");
		LuaScriptMgr.Push(L, obj.status);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localecontents(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "localecontents");
		// Arrays go through PushArray rather than Push, so Lua receives the LocaleContent array as
		// an array object.
		LuaScriptMgr.PushArray(L, obj.localecontents);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_addresses(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "addresses");
		// Takes the same array path as localecontents, here for the ConfRandomServer array.
		LuaScriptMgr.PushArray(L, obj.addresses);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
		// Name, Info and ZoneName are read through the object's own members, separate from the
		// lowercase name, info and zonename fields. Only the lowercase ones can be set from Lua.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Info(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Info");
		LuaScriptMgr.Push(L, obj.Info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZoneName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ZoneName");
		LuaScriptMgr.Push(L, obj.ZoneName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_index(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "index");
		// Setters read the new value from slot 3, not slot 2. The int cast truncates the double
		// from GetNumber toward zero, so 3.9 stores 3 and -3.9 stores -3, and values outside the
		// int range give an unspecified result.
		obj.index = (int)LuaScriptMgr.GetNumber(L, 3);
		// Nothing is pushed, so the setter returns 0 results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverid");
		// Uses the same truncating conversion as index.
		obj.serverid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zoneid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "zoneid");
		obj.zoneid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_borntime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "borntime");
		// There is no int cast here, so borntime keeps the full double from GetNumber, fractions
		// included.
		obj.borntime = LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_info(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "info");
		// Strings come from slot 3 through GetString; info, name, zonename, group and status all
		// use this path.
		obj.info = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zonename(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "zonename");
		obj.zonename = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_group(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "group");
		obj.group = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_status(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "status");
		obj.status = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localecontents(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "localecontents");
		// GetArrayObject converts the Lua value in slot 3 into a LocaleContent array, which
		// replaces the whole field; no elements are merged into the old array.
		obj.localecontents = LuaScriptMgr.GetArrayObject<CALTAVIA.LocaleContent>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_addresses(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "addresses");
		// Does the same whole-field replacement, converting to ConfRandomServer elements.
		obj.addresses = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfRandomServer>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRandomServer(IntPtr L) {
		// When called with colon syntax, the object itself is the only argument expected on the
		// stack.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the receiver, given the registered Lua type name.
		CALTAVIA.ConfServerMultipleLanguage obj = (CALTAVIA.ConfServerMultipleLanguage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfServerMultipleLanguage");
		CALTAVIA.ConfRandomServer o = obj.GetRandomServer();
		// The chosen ConfRandomServer is pushed as a wrapped object and returned as one result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
