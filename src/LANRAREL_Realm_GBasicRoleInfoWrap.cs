/*
 * Binds the role-info record to a Lua state: Register installs four callable functions and
 * seventeen getter/setter pairs under one library name. Each callback reads its arguments from the
 * Lua stack and pushes its results back, returning how many values it pushed. Accessors find the
 * target object at stack slot 1, and setters take the new value from slot 3, converting Lua
 * numbers to int or long as each member needs. GetDataType and AppendTo check their argument
 * counts and then forward to the record's own members. Register has to run on a state before Lua
 * code can call New or touch any field, and the cached classType is the only shared state.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Exposes GBasicRoleInfo to Lua under the name LANRAREL.Realm.GBasicRoleInfo. It offers a constructor,
/// two type queries, text output, and one read/write field per record member.
/// </summary>
public class LANRAREL_Realm_GBasicRoleInfoWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them over in one call; a Lua name missing from
	/// either table is simply absent from the Lua library.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code uses, and it can differ from the C#
		// callback's name: Lua's "New" maps to _CreateLANRAREL_Realm_GBasicRoleInfo.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GBasicRoleInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field entry pairs a getter that pushes one value with a setter that pushes nothing.
		// The Lua field names must match the strings passed to NilTargetError inside the
		// accessors, so that error messages name the right field.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("uuid", get_uuid, set_uuid),
			new LuaField("roleName", get_roleName, set_roleName),
			new LuaField("professionId", get_professionId, set_professionId),
			new LuaField("faceId", get_faceId, set_faceId),
			new LuaField("hairId", get_hairId, set_hairId),
			new LuaField("hairColor", get_hairColor, set_hairColor),
			new LuaField("roleLevel", get_roleLevel, set_roleLevel),
			new LuaField("factionName", get_factionName, set_factionName),
			new LuaField("factionId", get_factionId, set_factionId),
			new LuaField("fightingPower", get_fightingPower, set_fightingPower),
			new LuaField("isOnline", get_isOnline, set_isOnline),
			new LuaField("lastOfflineTime", get_lastOfflineTime, set_lastOfflineTime),
			new LuaField("vip", get_vip, set_vip),
			new LuaField("basicHero", get_basicHero, set_basicHero),
			new LuaField("voiceId", get_voiceId, set_voiceId),
			new LuaField("featureId", get_featureId, set_featureId),
			new LuaField("serverId", get_serverId, set_serverId),
		};

		// Registers under the dotted name "LANRAREL.Realm.GBasicRoleInfo" and passes MarshalData
		// as the base-type argument, next to the record's own type and the two tables.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GBasicRoleInfo", typeof(LANRAREL.Realm.GBasicRoleInfo), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	/// <summary>
	/// Accepts only an empty argument list. The plain call GBasicRoleInfo.New() gives count 0 and
	/// returns one fresh object, while the colon form GBasicRoleInfo:New() also passes the library
	/// table, so count is 1 and the call fails.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GBasicRoleInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GBasicRoleInfo obj = new LANRAREL.Realm.GBasicRoleInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error with this message, so no object is pushed; the return 0
		// exists to satisfy the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GBasicRoleInfo.New");
		return 0;
	}

	/// <summary>
	/// Ignores any arguments and pushes the cached Type object rather than the type of an instance,
	/// so it gives the same result whether called on the library or on an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter follows one pattern: Lua passes the object and then the key, so the object sits
	/// in slot 1. A slot holding something other than this record makes the cast throw, while a
	/// null target is reported through NilTargetError under the field's name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		// The value is pushed through the Push overload that matches the member's C# type, so
		// 64-bit members such as uuid go through the long overload, not through a double.
		LuaScriptMgr.Push(L, obj.uuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleName");
		LuaScriptMgr.Push(L, obj.roleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_professionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "professionId");
		LuaScriptMgr.Push(L, obj.professionId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_faceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "faceId");
		LuaScriptMgr.Push(L, obj.faceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hairId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hairId");
		LuaScriptMgr.Push(L, obj.hairId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hairColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hairColor");
		LuaScriptMgr.Push(L, obj.hairColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleLevel");
		LuaScriptMgr.Push(L, obj.roleLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_factionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "factionName");
		LuaScriptMgr.Push(L, obj.factionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_factionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "factionId");
		LuaScriptMgr.Push(L, obj.factionId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightingPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fightingPower");
		LuaScriptMgr.Push(L, obj.fightingPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isOnline");
		LuaScriptMgr.Push(L, obj.isOnline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastOfflineTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastOfflineTime");
		LuaScriptMgr.Push(L, obj.lastOfflineTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "vip");
		LuaScriptMgr.Push(L, obj.vip);
		return 1;
	}

	/// <summary>
	/// Unlike the scalar getters, this one pushes the nested GBasicHero with PushObject, so Lua
	/// receives a reference to that object, not a converted value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_basicHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "basicHero");
		LuaScriptMgr.PushObject(L, obj.basicHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_voiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "voiceId");
		LuaScriptMgr.Push(L, obj.voiceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_featureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "featureId");
		LuaScriptMgr.Push(L, obj.featureId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverId");
		LuaScriptMgr.Push(L, obj.serverId);
		return 1;
	}

	/// <summary>
	/// Every setter follows one pattern: Lua assignment passes the object, the key and the new
	/// value, which puts the value in slot 3 while slot 2 holds the field name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		// GetLong is used for uuid, factionId, fightingPower and lastOfflineTime, which keeps them
		// on the 64-bit path rather than routing them through an int cast.
		obj.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleName");
		obj.roleName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_professionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "professionId");
		// GetNumber returns a double, and the int cast truncates toward zero: 3.9 becomes 3 and
		// -2.5 becomes -2. A double outside the int range has no defined result under an unchecked
		// C# conversion, and the same holds for the other int-typed setters.
		obj.professionId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_faceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "faceId");
		obj.faceId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hairId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hairId");
		obj.hairId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hairColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hairColor");
		obj.hairColor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleLevel");
		obj.roleLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_factionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "factionName");
		obj.factionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_factionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "factionId");
		obj.factionId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightingPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fightingPower");
		obj.fightingPower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isOnline");
		// The new value comes from GetBoolean at slot 3 rather than from a number read.
		obj.isOnline = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastOfflineTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastOfflineTime");
		obj.lastOfflineTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "vip");
		obj.vip = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_basicHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "basicHero");
		// GetNetObject is asked for a GBasicHero at slot 3, and its result is cast before
		// assignment, so the field only takes a value that converts to that type.
		obj.basicHero = (LANRAREL.Realm.GBasicHero)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GBasicHero));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_voiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "voiceId");
		obj.voiceId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_featureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "featureId");
		obj.featureId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serverId");
		obj.serverId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Called with colon syntax, as in info:GetDataType(), so that the record arrives as argument
	/// 1, and the call pushes the int that the record itself returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Exactly one argument is required. Calling with a dot and no self gives a count of 0, and
		// passing an extra argument gives 2; both fail here before the record is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the record and takes the type name as a string, which
		// it can use for its error text.
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GBasicRoleInfo");
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects info:AppendTo(sb) with exactly two arguments: the record and a StringBuilder.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GBasicRoleInfo obj = (LANRAREL.Realm.GBasicRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GBasicRoleInfo");
		// The builder is read from slot 2 with a type check against StringBuilder.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		// Whatever builder the record's AppendTo returns is pushed back as an object, so Lua can
		// chain calls as in sb = info:AppendTo(sb).
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Computed once when the class is initialised and shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GBasicRoleInfo);
}
