/*
 * Exposes the C# record type LANRAREL.Realm.GSimpleRoleInfo to Lua scripts through LuaInterface.
 * Register builds two tables and hands both to LuaScriptMgr.RegisterLib under the type's full
 * name. The first table holds callable entries: a parameterless constructor, a class-type query,
 * GetDataType and AppendTo. The second holds twenty-four named fields, each backed by a static
 * getter and setter pair. Every callback takes the Lua state pointer, reads its arguments from the
 * Lua stack, and returns how many values it pushed back.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds LANRAREL.Realm.GSimpleRoleInfo to Lua. Each field is exposed through a paired getter and
/// setter that reads or writes the C# field directly, with no validation beyond the casts.
/// </summary>
public class LANRAREL_Realm_GSimpleRoleInfoWrap
{
	/// <summary>
	/// Register must run on the Lua state before any script touches LANRAREL.Realm.GSimpleRoleInfo, or
	/// the library table does not exist.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The strings are the names Lua scripts call, so "New" maps to
		// _CreateLANRAREL_Realm_GSimpleRoleInfo rather than to a same-named method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GSimpleRoleInfo),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each entry pairs a Lua-visible name with the getter and setter that serve it, and every
		// name matches a C# field on GSimpleRoleInfo; a field added to the type needs an entry
		// here plus its own get_ and set_ callbacks.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("roletype", get_roletype, set_roletype),
			new LuaField("roleid", get_roleid, set_roleid),
			new LuaField("rolename", get_rolename, set_rolename),
			new LuaField("localename", get_localename, set_localename),
			new LuaField("serverId", get_serverId, set_serverId),
			new LuaField("level", get_level, set_level),
			new LuaField("fightpower", get_fightpower, set_fightpower),
			new LuaField("career", get_career, set_career),
			new LuaField("hair_id", get_hair_id, set_hair_id),
			new LuaField("haircolor", get_haircolor, set_haircolor),
			new LuaField("face_id", get_face_id, set_face_id),
			new LuaField("last_login_time", get_last_login_time, set_last_login_time),
			new LuaField("last_logout_time", get_last_logout_time, set_last_logout_time),
			new LuaField("heros", get_heros, set_heros),
			new LuaField("factionName", get_factionName, set_factionName),
			new LuaField("factionId", get_factionId, set_factionId),
			new LuaField("vip", get_vip, set_vip),
			new LuaField("eidolon_id", get_eidolon_id, set_eidolon_id),
			new LuaField("eidolon_star", get_eidolon_star, set_eidolon_star),
			new LuaField("titleId", get_titleId, set_titleId),
			new LuaField("voiceId", get_voiceId, set_voiceId),
			new LuaField("featureId", get_featureId, set_featureId),
			new LuaField("battlePetId", get_battlePetId, set_battlePetId),
			new LuaField("weddingState", get_weddingState, set_weddingState),
		};

		// LANRAREL.Common.MarshalData is passed as the base type, so the library is registered as
		// a subtype of it rather than as a standalone type.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GSimpleRoleInfo", typeof(LANRAREL.Realm.GSimpleRoleInfo), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	/// <summary>
	/// Backs New: a call with no arguments returns a fresh default GSimpleRoleInfo, and any other
	/// call raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GSimpleRoleInfo(IntPtr L)
	{
		// lua_gettop reports how many arguments the script passed, so New() gives 0 and New(x)
		// gives 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GSimpleRoleInfo obj = new LANRAREL.Realm.GSimpleRoleInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument at all lands here, because the type offers only the parameterless
			// constructor; luaL_error raises the message as a Lua error in the calling script.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GSimpleRoleInfo.New");
			return 0;
		}
	}

	/// <summary>
	/// Computed once when the class initializes and shared by every GetClassType call, so the
	/// typeof lookup is not repeated per call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GSimpleRoleInfo);

	/// <summary>
	/// Pushes the cached System.Type whatever arguments are on the stack, and reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter below follows the same pattern: stack slot 1 holds the object being indexed,
	/// which is cast to GSimpleRoleInfo, checked for null, and then its field is pushed as the
	/// single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roletype(IntPtr L)
	{
		// Slot 1 is the userdata the script indexed, as in info.roletype, so the object comes from
		// there rather than from a named argument.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast, so an object of another .NET type throws InvalidCastException before the
		// null check is reached.
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		// The field name passed here is what appears in the error text, which tells the script
		// author which access hit a nil object.
		if(obj == null)LuaScriptMgr.NilTargetError(L, "roletype");
		LuaScriptMgr.Push(L, obj.roletype);
		// Returning 1 tells Lua that exactly one value, the field, was left on the stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "roleid");
		LuaScriptMgr.Push(L, obj.roleid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rolename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "rolename");
		LuaScriptMgr.Push(L, obj.rolename);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "localename");
		LuaScriptMgr.Push(L, obj.localename);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "serverId");
		LuaScriptMgr.Push(L, obj.serverId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "level");
		// level is pushed as a plain number; its setter truncates fractions on the way back in.
		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "fightpower");
		LuaScriptMgr.Push(L, obj.fightpower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_career(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "career");
		LuaScriptMgr.Push(L, obj.career);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hair_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "hair_id");
		LuaScriptMgr.Push(L, obj.hair_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_haircolor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "haircolor");
		LuaScriptMgr.Push(L, obj.haircolor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_face_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "face_id");
		LuaScriptMgr.Push(L, obj.face_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_login_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "last_login_time");
		// The time fields go through the general Push overload; their setters read them back with
		// GetLong rather than GetNumber.
		LuaScriptMgr.Push(L, obj.last_login_time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_logout_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "last_logout_time");
		LuaScriptMgr.Push(L, obj.last_logout_time);
		return 1;
	}

	/// <summary>
	/// heros is the only list-typed field, so its getter uses PushList instead of Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "heros");
		// The list stored on the object is handed to PushList, and the setter accepts only a .NET
		// List of GSimpleHero, not a plain Lua table.
		LuaScriptMgr.PushList(L, obj.heros);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_factionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "factionName");
		LuaScriptMgr.Push(L, obj.factionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_factionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "factionId");
		LuaScriptMgr.Push(L, obj.factionId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "vip");
		LuaScriptMgr.Push(L, obj.vip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolon_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "eidolon_id");
		LuaScriptMgr.Push(L, obj.eidolon_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolon_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "eidolon_star");
		LuaScriptMgr.Push(L, obj.eidolon_star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "titleId");
		LuaScriptMgr.Push(L, obj.titleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_voiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "voiceId");
		LuaScriptMgr.Push(L, obj.voiceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_featureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "featureId");
		LuaScriptMgr.Push(L, obj.featureId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battlePetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "battlePetId");
		LuaScriptMgr.Push(L, obj.battlePetId);
		return 1;
	}

	/// <summary>
	/// weddingState holds a LANRAREL.Realm.WeddingState value and is pushed as a .NET object
	/// through PushObject, unlike the numeric and string fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_weddingState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "weddingState");
		LuaScriptMgr.PushObject(L, obj.weddingState);
		return 1;
	}

	/// <summary>
	/// Every setter below reads the object from slot 1 and the new value from slot 3, following
	/// Lua's table, key, value argument order for assignments such as info.roletype = 2; they
	/// return 0 because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roletype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "roletype");
		// GetNumber yields a double, and the cast to Byte truncates toward zero, so 2.9 is stored
		// as 2.
		obj.roletype = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "roleid");
		// roleid is read with GetLong instead of GetNumber and is assigned without a cast.
		obj.roleid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rolename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "rolename");
		// rolename takes the string at slot 3 as is.
		obj.rolename = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "localename");
		// localename is read with GetBoolean, so it is assigned from a Lua boolean rather than
		// from text.
		obj.localename = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "serverId");
		// The Int32 cast truncates toward zero, so 42.9 becomes 42 and -1.5 becomes -1; the same
		// holds for every Int32 setter below.
		obj.serverId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "level");
		obj.level = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "fightpower");
		// fightpower, the two time fields and factionId are read with GetLong, so they do not pass
		// through the double-to-Int32 cast.
		obj.fightpower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_career(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "career");
		obj.career = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hair_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "hair_id");
		obj.hair_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_haircolor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "haircolor");
		obj.haircolor = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_face_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "face_id");
		obj.face_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_login_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "last_login_time");
		obj.last_login_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_logout_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "last_logout_time");
		obj.last_logout_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// The setter replaces the whole list reference rather than merging entries, so Lua code that
	/// holds the old list keeps a separate object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "heros");
		// GetNetObject is given the exact List of GSimpleHero type, and the result is cast
		// straight to that type.
		obj.heros = (System.Collections.Generic.List<LANRAREL.Realm.GSimpleHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GSimpleHero>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_factionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "factionName");
		// factionName is assigned directly from GetString, like rolename.
		obj.factionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_factionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "factionId");
		obj.factionId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "vip");
		// vip follows the same truncating Int32 path, so 3.5 is stored as 3.
		obj.vip = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolon_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "eidolon_id");
		obj.eidolon_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolon_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "eidolon_star");
		// eidolon_star is truncated like the other Int32 fields, so 4.99 becomes 4.
		obj.eidolon_star = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "titleId");
		obj.titleId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_voiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "voiceId");
		obj.voiceId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_featureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "featureId");
		obj.featureId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battlePetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "battlePetId");
		// battlePetId is the last Int32 field and follows the same cast.
		obj.battlePetId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_weddingState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)o;
		if(obj == null)LuaScriptMgr.NilTargetError(L, "weddingState");
		// The value is fetched as a WeddingState object from slot 3 and unboxed by the cast,
		// matching the PushObject used by the getter.
		obj.weddingState = (LANRAREL.Realm.WeddingState)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.WeddingState));
		return 0;
	}

	/// <summary>
	/// Backs obj:GetDataType(): exactly one argument, the object itself, is required, and the
	/// integer from the C# method is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Checks that the colon call left exactly one value on the stack, the object itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the receiver; the type name string is passed so it can
		// be named if slot 1 holds no GSimpleRoleInfo.
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GSimpleRoleInfo");
		// The integer comes straight from the C# method and is pushed back unchanged.
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Backs obj:AppendTo(sb): the object is taken from slot 1 and a StringBuilder from slot 2, and
	/// the builder returned by the C# method is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Two values are required: the object from the colon call plus one StringBuilder, so
		// obj:AppendTo() with no builder fails this check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GSimpleRoleInfo obj = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GSimpleRoleInfo");
		// Slot 2 must hold a .NET StringBuilder created on the C# side or through its own binding;
		// a Lua string is not accepted here.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		// Whatever builder the C# method returns is what Lua gets back, which lets scripts chain
		// further AppendTo calls on it.
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		// PushObject hands the builder back as a .NET object rather than as a Lua string, so
		// reading its text takes another call on it.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
