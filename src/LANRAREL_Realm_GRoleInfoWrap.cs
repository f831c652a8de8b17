/*
 * Exposes the GRoleInfo record to Lua scripts through the LuaScriptMgr binding layer. Register
 * builds a table of four callable methods and a table of field accessors, each a static callback
 * that takes the Lua state pointer. It hands both tables to RegisterLib, with MarshalData passed
 * as the base type. Every field getter reads its target object from stack slot 1, reports a nil
 * target through NilTargetError, then pushes one value. Every setter fetches the target the same
 * way and assigns the value found at slot 3. The callbacks keep no state of their own apart from
 * the cached Type in classType, so each call works only on the Lua stack it is handed.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static members, which Lua reaches through the method and field tables that Register
/// installs on a state.
/// </summary>
public class LANRAREL_Realm_GRoleInfoWrap
{
	/// <summary>
	/// Runs against one Lua state and must do so before any script there touches
	/// LANRAREL.Realm.GRoleInfo. The method table names the delegates scripts can call, and the
	/// field table pairs each field name with a getter and a setter. A read or write of a field
	/// from Lua therefore lands in the matching static callback below.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Methods callable from Lua. "New" maps to the constructor wrapper, so scripts create a
		// record with LANRAREL.Realm.GRoleInfo.New().
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GRoleInfo),
			new LuaMethod("GetClassType", GetClassType),

		};

		// Every entry binds one field name to both a getter and a setter, so every field listed
		// here can be read and written from Lua. The getter pushes the C# value as stored, and the
		// setter converts slot 3 to the field's C# type, as the matching set_ method shows.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("roletype", get_roletype, set_roletype),
			new LuaField("roleid", get_roleid, set_roleid),
			new LuaField("rolename", get_rolename, set_rolename),
			new LuaField("localename", get_localename, set_localename),
			new LuaField("level", get_level, set_level),
			new LuaField("fightpower", get_fightpower, set_fightpower),
			new LuaField("career", get_career, set_career),
			new LuaField("hair_id", get_hair_id, set_hair_id),
			new LuaField("haircolor", get_haircolor, set_haircolor),
			new LuaField("face_id", get_face_id, set_face_id),
			new LuaField("last_login_time", get_last_login_time, set_last_login_time),
			new LuaField("last_logout_time", get_last_logout_time, set_last_logout_time),
			new LuaField("heros", get_heros, set_heros),
			new LuaField("peakArenaDefenseHeroes", get_peakArenaDefenseHeroes, set_peakArenaDefenseHeroes),
			new LuaField("assistHeros", get_assistHeros, set_assistHeros),
			new LuaField("equipments", get_equipments, set_equipments),
			new LuaField("treasures", get_treasures, set_treasures),
			new LuaField("treasure_fragments", get_treasure_fragments, set_treasure_fragments),
			new LuaField("gems", get_gems, set_gems),
			new LuaField("faction_id", get_faction_id, set_faction_id),
			new LuaField("faction_name", get_faction_name, set_faction_name),
			new LuaField("faction_level", get_faction_level, set_faction_level),
			new LuaField("vip", get_vip, set_vip),
			new LuaField("eidolon_id", get_eidolon_id, set_eidolon_id),
			new LuaField("eidolon_star", get_eidolon_star, set_eidolon_star),
			new LuaField("eidolon_couple_level", get_eidolon_couple_level, set_eidolon_couple_level),
			new LuaField("change_npc_id", get_change_npc_id, set_change_npc_id),
			new LuaField("titleId", get_titleId, set_titleId),
			new LuaField("voiceId", get_voiceId, set_voiceId),
			new LuaField("featureId", get_featureId, set_featureId),
			new LuaField("peakArenaTitle", get_peakArenaTitle, set_peakArenaTitle),
			new LuaField("peakArenaAttackFightPower", get_peakArenaAttackFightPower, set_peakArenaAttackFightPower),
			new LuaField("serverId", get_serverId, set_serverId),
			new LuaField("pet", get_pet, set_pet),
			new LuaField("sex", get_sex, set_sex),
		};

		// Registers the type under the Lua name "LANRAREL.Realm.GRoleInfo" and passes MarshalData as
		// its base type. Scripts index fields and methods by the string names in the two tables
		// above, so renaming an entry breaks every script that uses the old key.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GRoleInfo", typeof(LANRAREL.Realm.GRoleInfo), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	/// <summary>
	/// Constructor wrapper behind New, and the attribute marks it as a callback native Lua code can
	/// invoke. It accepts only an empty call: GRoleInfo.New() leaves zero values on the stack and
	/// succeeds. GRoleInfo:New() passes the class table as argument 1, so count is 1 and the call
	/// is rejected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GRoleInfo(IntPtr L)
	{
		// lua_gettop gives the number of values on this call's stack, which at entry is just the
		// arguments the script passed.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// Built with the parameterless constructor, so every field starts at whatever
			// GRoleInfo itself initialises it to until a script writes to it.
			LANRAREL.Realm.GRoleInfo obj = new LANRAREL.Realm.GRoleInfo();
			LuaScriptMgr.PushObject(L, obj);
			// The return value is the number of results left for Lua; 1 means the new object is
			// the call's single result.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this text, so the script sees a failed call
			// naming New rather than a nil result.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GRoleInfo.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the cached Type for GRoleInfo so scripts can inspect the bound C# type. It reads no
	/// arguments and always reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by every get_ method below. The target arrives at slot 1, is fetched
	/// as a C# object, cast to GRoleInfo and checked for null, and then one field is pushed as the
	/// single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roletype(IntPtr L)
	{
		// GetLuaObject turns the Lua value at slot 1 back into the C# object it stands for.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast: a null passes through to the check below, but an object of another type
		// makes the cast throw InvalidCastException before that check runs.
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		// A nil target goes to NilTargetError along with the field name, so the error it raises
		// names the field the script tried to use.
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "roletype");
		}

		// roletype is written through a Byte cast in set_roletype, so the value pushed here always
		// fits in 0 to 255.
		LuaScriptMgr.Push(L, obj.roletype);
		// One value was pushed, so one result is reported; a getter reporting 0 would make the
		// field read as nil in Lua.
		return 1;
	}

	/// <summary>
	/// roleid is filled by GetLong in its setter instead of GetNumber plus a cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "roleid");
		}

		LuaScriptMgr.Push(L, obj.roleid);
		return 1;
	}

	/// <summary>
	/// rolename is a string field; its setter replaces it with the text from GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rolename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "rolename");
		}

		LuaScriptMgr.Push(L, obj.rolename);
		return 1;
	}

	/// <summary>
	/// set_localename fills this field through GetBoolean, so the value pushed here is the flag a
	/// script last stored, not text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "localename");
		}

		LuaScriptMgr.Push(L, obj.localename);
		return 1;
	}

	/// <summary>
	/// level, like most numeric fields here, is written by its setter through an Int32 cast of
	/// GetNumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "level");
		}

		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	/// <summary>
	/// fightpower is one of six fields whose setters use GetLong: roleid, fightpower,
	/// last_login_time, last_logout_time, faction_id and peakArenaAttackFightPower.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "fightpower");
		}

		LuaScriptMgr.Push(L, obj.fightpower);
		return 1;
	}

	/// <summary>
	/// career uses the Int32 cast path in its setter, so any fraction a script writes is gone by
	/// the time it is read back here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_career(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "career");
		}

		LuaScriptMgr.Push(L, obj.career);
		return 1;
	}

	/// <summary>
	/// hair_id, haircolor and face_id all share the Int32 cast path in their setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hair_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "hair_id");
		}

		LuaScriptMgr.Push(L, obj.hair_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_haircolor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "haircolor");
		}

		LuaScriptMgr.Push(L, obj.haircolor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_face_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "face_id");
		}

		LuaScriptMgr.Push(L, obj.face_id);
		return 1;
	}

	/// <summary>
	/// last_login_time is filled through GetLong and pushed back as stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_login_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "last_login_time");
		}

		LuaScriptMgr.Push(L, obj.last_login_time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_logout_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "last_logout_time");
		}

		LuaScriptMgr.Push(L, obj.last_logout_time);
		return 1;
	}

	/// <summary>
	/// Collection getters use PushList instead of Push, handing the whole list over in one call.
	/// heros, peakArenaDefenseHeroes, assistHeros, equipments, treasures and gems all go this way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "heros");
		}

		LuaScriptMgr.PushList(L, obj.heros);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_peakArenaDefenseHeroes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "peakArenaDefenseHeroes");
		}

		LuaScriptMgr.PushList(L, obj.peakArenaDefenseHeroes);
		return 1;
	}

	/// <summary>
	/// assistHeros holds GSimpleHero elements, unlike the two GBattleHero lists above it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_assistHeros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "assistHeros");
		}

		LuaScriptMgr.PushList(L, obj.assistHeros);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipments(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "equipments");
		}

		LuaScriptMgr.PushList(L, obj.equipments);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_treasures(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "treasures");
		}

		LuaScriptMgr.PushList(L, obj.treasures);
		return 1;
	}

	/// <summary>
	/// treasure_fragments is the one dictionary field, so it is pushed with PushDictionary; its
	/// setter expects a Dictionary&lt;int,int&gt; in return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_treasure_fragments(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "treasure_fragments");
		}

		LuaScriptMgr.PushDictionary(L, obj.treasure_fragments);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "gems");
		}

		LuaScriptMgr.PushList(L, obj.gems);
		return 1;
	}

	/// <summary>
	/// faction_id takes the GetLong path, while faction_level beside it goes through the Int32
	/// cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_faction_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "faction_id");
		}

		LuaScriptMgr.Push(L, obj.faction_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_faction_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "faction_name");
		}

		LuaScriptMgr.Push(L, obj.faction_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_faction_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "faction_level");
		}

		LuaScriptMgr.Push(L, obj.faction_level);
		return 1;
	}

	/// <summary>
	/// vip is written as Int32 by its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "vip");
		}

		LuaScriptMgr.Push(L, obj.vip);
		return 1;
	}

	/// <summary>
	/// The eidolon_id, eidolon_star and eidolon_couple_level fields all share the Int32 cast path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolon_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "eidolon_id");
		}

		LuaScriptMgr.Push(L, obj.eidolon_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolon_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "eidolon_star");
		}

		LuaScriptMgr.Push(L, obj.eidolon_star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolon_couple_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "eidolon_couple_level");
		}

		LuaScriptMgr.Push(L, obj.eidolon_couple_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_change_npc_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "change_npc_id");
		}

		LuaScriptMgr.Push(L, obj.change_npc_id);
		return 1;
	}

	/// <summary>
	/// titleId, voiceId, featureId and peakArenaTitle are all Int32 fields on the setter side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleId");
		}

		LuaScriptMgr.Push(L, obj.titleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_voiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "voiceId");
		}

		LuaScriptMgr.Push(L, obj.voiceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_featureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "featureId");
		}

		LuaScriptMgr.Push(L, obj.featureId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_peakArenaTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "peakArenaTitle");
		}

		LuaScriptMgr.Push(L, obj.peakArenaTitle);
		return 1;
	}

	/// <summary>
	/// peakArenaAttackFightPower takes the GetLong path, unlike peakArenaTitle just above it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_peakArenaAttackFightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "peakArenaAttackFightPower");
		}

		LuaScriptMgr.Push(L, obj.peakArenaAttackFightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "serverId");
		}

		LuaScriptMgr.Push(L, obj.serverId);
		return 1;
	}

	/// <summary>
	/// pet is a single nested object, so it goes out through PushObject rather than through a list
	/// push or a scalar push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "pet");
		}

		LuaScriptMgr.PushObject(L, obj.pet);
		return 1;
	}

	/// <summary>
	/// sex is narrowed to a byte by set_sex, the same conversion used for roletype.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "sex");
		}

		LuaScriptMgr.Push(L, obj.sex);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by every set_ method below. The target is fetched and null-checked
	/// exactly as in the getters. The new value is then read from slot 3, because a field
	/// assignment arrives as target, field name, value. Nothing is pushed, so the method returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roletype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "roletype");
		}

		// The number read is cast to Byte, which drops any fraction toward zero: writing 3.7
		// stores 3.
		obj.roletype = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "roleid");
		}

		// GetLong reads slot 3 directly instead of going through GetNumber and a cast.
		obj.roleid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rolename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "rolename");
		}

		// GetString converts slot 3 to a C# string, and the old name is replaced outright.
		obj.rolename = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "localename");
		}

		// The localename field takes a boolean from slot 3, not a string.
		obj.localename = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "level");
		}

		// Same narrowing as roletype, but to Int32: a script writing 12.9 stores 12.
		obj.level = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "fightpower");
		}

		// fightpower takes the GetLong path, so it skips the Int32 cast the neighbouring fields
		// use.
		obj.fightpower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_career(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "career");
		}

		obj.career = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hair_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "hair_id");
		}

		obj.hair_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_haircolor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "haircolor");
		}

		obj.haircolor = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_face_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "face_id");
		}

		obj.face_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_login_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "last_login_time");
		}

		// The login and logout times are both read with GetLong.
		obj.last_login_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_logout_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "last_logout_time");
		}

		obj.last_logout_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "heros");
		}

		// GetNetObject is asked for the exact List<GBattleHero> type, and the field is set to
		// whatever it returns. A result of any other type makes the cast throw before the
		// assignment.
		obj.heros = (System.Collections.Generic.List<LANRAREL.Realm.GBattleHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GBattleHero>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_peakArenaDefenseHeroes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "peakArenaDefenseHeroes");
		}

		// The element type matches heros, so a list read from one of these two fields can be
		// assigned to the other.
		obj.peakArenaDefenseHeroes = (System.Collections.Generic.List<LANRAREL.Realm.GBattleHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GBattleHero>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_assistHeros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "assistHeros");
		}

		// The element type here is GSimpleHero. Because generic lists are invariant, a
		// List<GBattleHero> taken from heros cannot be cast to this type and would throw.
		obj.assistHeros = (System.Collections.Generic.List<LANRAREL.Realm.GSimpleHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GSimpleHero>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipments(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "equipments");
		}

		// equipments, treasures and gems all use the List<GSimpleItem> type, so a value taken from
		// one can be assigned to the others.
		obj.equipments = (System.Collections.Generic.List<LANRAREL.Realm.GSimpleItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GSimpleItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_treasures(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "treasures");
		}

		obj.treasures = (System.Collections.Generic.List<LANRAREL.Realm.GSimpleItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GSimpleItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_treasure_fragments(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "treasure_fragments");
		}

		// The value is cast to Dictionary<int,int>, so a dictionary with any other key or value
		// type fails the cast.
		obj.treasure_fragments = (System.Collections.Generic.Dictionary<int,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int,int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "gems");
		}

		obj.gems = (System.Collections.Generic.List<LANRAREL.Realm.GSimpleItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GSimpleItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_faction_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "faction_id");
		}

		// faction_id is read with GetLong, while faction_level below uses the Int32 cast.
		obj.faction_id = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_faction_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "faction_name");
		}

		obj.faction_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_faction_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "faction_level");
		}

		// Int32 narrowing: writing 4.99 stores 4.
		obj.faction_level = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "vip");
		}

		obj.vip = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolon_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "eidolon_id");
		}

		obj.eidolon_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolon_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "eidolon_star");
		}

		obj.eidolon_star = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolon_couple_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "eidolon_couple_level");
		}

		// Same Int32 narrowing as the other eidolon fields.
		obj.eidolon_couple_level = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_change_npc_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "change_npc_id");
		}

		obj.change_npc_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleId");
		}

		obj.titleId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_voiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "voiceId");
		}

		obj.voiceId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_featureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "featureId");
		}

		obj.featureId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_peakArenaTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "peakArenaTitle");
		}

		// peakArenaTitle is an Int32 field, while peakArenaAttackFightPower below uses GetLong.
		obj.peakArenaTitle = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_peakArenaAttackFightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "peakArenaAttackFightPower");
		}

		obj.peakArenaAttackFightPower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "serverId");
		}

		// serverId is truncated to Int32 like the other numeric identifiers here, except roleid
		// and faction_id.
		obj.serverId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "pet");
		}

		// The pet field takes the GPetSimpleInfo converted from slot 3; a value of another type
		// makes the cast throw.
		obj.pet = (LANRAREL.Realm.GPetSimpleInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GPetSimpleInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "sex");
		}

		// Byte narrowing as in set_roletype: writing 1.6 stores 1.
		obj.sex = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	/// <summary>
	/// Method call from Lua, made as obj:GetDataType(). The colon form puts the target at slot 1,
	/// so it is the call's only argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// The target must be the only value on the stack, so extra arguments are rejected before
		// any work is done.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The target is fetched by its registered type name through GetNetObjectSelf, the
		// self-argument path methods use, rather than the GetLuaObject path the field accessors
		// use.
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRoleInfo");
		// The int comes from GRoleInfo's own GetDataType and is pushed as the single result.
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Called as obj:AppendTo(sb): slot 1 holds the target and slot 2 holds a StringBuilder, so
	/// exactly two arguments are expected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GRoleInfo obj = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRoleInfo");
		// The builder is cast from GetNetObject's result, so passing anything that is not a
		// StringBuilder fails here before AppendTo runs.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		// The builder AppendTo returns is pushed back as the single result, so a script can keep
		// using the returned value.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Cached Type that GetClassType pushes; as a static field initializer it is set before
	/// GetClassType first reads it.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GRoleInfo);
}
