/*
 * Gives Lua scripts access to GPlayer: Register lists four methods and eighteen field accessors
 * and passes them to LuaScriptMgr.RegisterLib under LANRAREL.Realm.GPlayer. Every accessor follows
 * one pattern: read the object from stack slot 1, report a nil target through NilTargetError with
 * the field name, then push the field or store the value from slot 3. Scalars and strings go
 * through Push and nested beans through PushObject. Setters convert the value with GetNumber plus
 * a cast, GetLong, GetString or GetNetObject, by field type. Each callback returns the count of
 * values it pushed.
 */
using System;
using LuaInterface;

public class LANRAREL_Realm_GPlayerWrap
{
	/// <summary>
	/// Call once per Lua state before scripts touch LANRAREL.Realm.GPlayer. In Lua, New runs
	/// _CreateLANRAREL_Realm_GPlayer, which calls the constructor directly rather than GPlayer.New.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GPlayer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The string in each LuaField is the key Lua scripts use. It is only a label; the
		// callbacks beside it decide which GPlayer field is read or written.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("roleid", get_roleid, set_roleid),
			new LuaField("career", get_career, set_career),
			new LuaField("sex", get_sex, set_sex),
			new LuaField("body", get_body, set_body),
			new LuaField("rolename", get_rolename, set_rolename),
			new LuaField("level", get_level, set_level),
			new LuaField("mainHeroId", get_mainHeroId, set_mainHeroId),
			new LuaField("change_npc_id", get_change_npc_id, set_change_npc_id),
			new LuaField("titleId", get_titleId, set_titleId),
			new LuaField("up_star", get_up_star, set_up_star),
			new LuaField("vipLevel", get_vipLevel, set_vipLevel),
			new LuaField("factionId", get_factionId, set_factionId),
			new LuaField("factionName", get_factionName, set_factionName),
			new LuaField("status", get_status, set_status),
			new LuaField("sceneId", get_sceneId, set_sceneId),
			new LuaField("position", get_position, set_position),
			new LuaField("featureId", get_featureId, set_featureId),
			new LuaField("pet", get_pet, set_pet),
		};

		// RegisterLib receives the dotted name under which scripts reach the type, GPlayer's type,
		// both tables and MarshalData's type.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GPlayer", typeof(LANRAREL.Realm.GPlayer), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GPlayer(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack; only zero is accepted.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GPlayer obj = new LANRAREL.Realm.GPlayer();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message, so a call that passes any
			// argument gets an error rather than an object.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GPlayer.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type cached in classType at the end of this class; no argument is
		// checked.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleid(IntPtr L)
	{
		// Slot 1 holds the GPlayer the field is read from. If GetLuaObject returns a non-null
		// object of another type, the cast throws InvalidCastException before the nil check runs.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "roleid");
		// roleid and factionId are the two long fields. Their setters use GetLong, while the int
		// fields use GetNumber with a cast.
		LuaScriptMgr.Push(L, target.roleid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_career(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "career");
		LuaScriptMgr.Push(L, target.career);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "sex");
		// sex is a byte, so the value pushed lies between 0 and 255.
		LuaScriptMgr.Push(L, target.sex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_body(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "body");
		// The nested beans body, position and pet go through PushObject rather than Push. A field
		// that was never assigned is still null when it is handed over.
		LuaScriptMgr.PushObject(L, target.body);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rolename(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "rolename");
		// rolename is null on a new GPlayer, since GPlayer declares no initializer for it.
		LuaScriptMgr.Push(L, target.rolename);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "level");
		LuaScriptMgr.Push(L, target.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mainHeroId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "mainHeroId");
		LuaScriptMgr.Push(L, target.mainHeroId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_change_npc_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "change_npc_id");
		LuaScriptMgr.Push(L, target.change_npc_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "titleId");
		LuaScriptMgr.Push(L, target.titleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_up_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "up_star");
		LuaScriptMgr.Push(L, target.up_star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "vipLevel");
		LuaScriptMgr.Push(L, target.vipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_factionId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "factionId");
		LuaScriptMgr.Push(L, target.factionId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_factionName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "factionName");
		LuaScriptMgr.Push(L, target.factionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_status(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "status");
		LuaScriptMgr.Push(L, target.status);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sceneId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "sceneId");
		LuaScriptMgr.Push(L, target.sceneId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "position");
		LuaScriptMgr.PushObject(L, target.position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_featureId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "featureId");
		LuaScriptMgr.Push(L, target.featureId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pet(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "pet");
		LuaScriptMgr.PushObject(L, target.pet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "roleid");
		// GetLong reads the 64-bit role ID from slot 3; no setter reads slot 2.
		target.roleid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_career(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "career");
		// The (int) cast drops the fraction toward zero: 7.9 gives 7 and -2.5 gives -2.
		target.career = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "sex");
		// The Lua number is cast to byte, so 1.8 stores 1; values outside 0 to 255 do not fit the
		// field.
		target.sex = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_body(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "body");
		// GetNetObject is given GRoleSurface as the expected type, and the result is cast to it
		// before being stored in body.
		target.body = (LANRAREL.Realm.GRoleSurface)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GRoleSurface));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rolename(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "rolename");
		// GetString supplies the new name, which AppendTo later writes as-is between quotes.
		target.rolename = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "level");
		// level, mainHeroId, change_npc_id, titleId, up_star, vipLevel, status, sceneId and
		// featureId all use this same GetNumber-and-cast form.
		target.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mainHeroId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "mainHeroId");
		target.mainHeroId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_change_npc_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "change_npc_id");
		target.change_npc_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "titleId");
		target.titleId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_up_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "up_star");
		target.up_star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "vipLevel");
		target.vipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_factionId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "factionId");
		// factionId shares roleid's 64-bit path through GetLong.
		target.factionId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_factionName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "factionName");
		// factionName is stored as given, and AppendTo prints it inside quotes like rolename.
		target.factionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_status(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "status");
		target.status = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sceneId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "sceneId");
		// The cast keeps the sign, so a script writing -1 or 0 stores that value unchanged, while
		// 5.5 would store 5.
		target.sceneId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "position");
		// position, like body and pet, is replaced by the object from slot 3, fetched through
		// GetNetObject with GPosition as the expected type.
		target.position = (LANRAREL.Realm.GPosition)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GPosition));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_featureId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "featureId");
		target.featureId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pet(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPlayer target = (LANRAREL.Realm.GPlayer)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "pet");
		// pet takes a GPetSimpleInfo. AppendTo calls pet.ToString, so the stored value must be
		// non-null before the bean is printed.
		target.pet = (LANRAREL.Realm.GPetSimpleInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GPetSimpleInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Self is the only argument, so the count must be exactly 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads self from slot 1 by its type name, and the result, 15916, is
		// pushed as one value.
		LANRAREL.Realm.GPlayer obj = (LANRAREL.Realm.GPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GPlayer");
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Expects self plus a StringBuilder. The pushed result is that same builder, now holding
		// the GPlayer element with its attributes.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GPlayer obj = (LANRAREL.Realm.GPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GPlayer");
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	/// <summary>
	/// Set when the class is first used, then pushed by GetClassType on every call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GPlayer);
}
