/*
 * Exposes LANRAREL.Realm.GBattleHero objects to Lua scripts through static callbacks that each
 * take the raw Lua state pointer. Register collects the callbacks into a method table and a field
 * table and hands both to LuaScriptMgr. After that, Lua code can create heroes, read and write
 * their fields, and call GetDataType and AppendTo. Every getter reads the target object from stack
 * slot 1 and pushes one value. Every setter reads the new value from slot 3 and pushes nothing.
 * The instance methods check the argument count before converting any arguments.
 */
using System;
using LuaInterface;

public class LANRAREL_Realm_GBattleHeroWrap
{
	/// <summary>
	/// Cached once per class load so that GetClassType can push the same Type object on every call
	/// without evaluating typeof again.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GBattleHero);

	/// <summary>
	/// Must run against a Lua state before any script refers to the "LANRAREL.Realm.GBattleHero"
	/// name, because none of the callbacks below is reachable from Lua until this registration is
	/// done.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code calls with its C# callback. "New" maps to the
		// constructor wrapper rather than to a method of GBattleHero itself.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GBattleHero),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field entry binds one Lua-visible property name to a getter and a setter pair. The
		// string must match the name passed to NilTargetError inside those callbacks, so that
		// error messages point at the right field.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("uuid", get_uuid, set_uuid),
			new LuaField("heroid", get_heroid, set_heroid),
			new LuaField("level", get_level, set_level),
			new LuaField("grade", get_grade, set_grade),
			new LuaField("captain_grade", get_captain_grade, set_captain_grade),
			new LuaField("star", get_star, set_star),
			new LuaField("name", get_name, set_name),
			new LuaField("main_partner", get_main_partner, set_main_partner),
			new LuaField("troops_index", get_troops_index, set_troops_index),
			new LuaField("index", get_index, set_index),
			new LuaField("fightPower", get_fightPower, set_fightPower),
			new LuaField("potentialCredit", get_potentialCredit, set_potentialCredit),
			new LuaField("attributes", get_attributes, set_attributes),
			new LuaField("skills", get_skills, set_skills),
			new LuaField("captain_skills", get_captain_skills, set_captain_skills),
			new LuaField("attach_skills", get_attach_skills, set_attach_skills),
			new LuaField("augiteId", get_augiteId, set_augiteId),
		};

		// Publishes both tables under the dotted type name and passes LANRAREL.Common.MarshalData
		// as the final type argument.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GBattleHero", typeof(LANRAREL.Realm.GBattleHero), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	/// <summary>
	/// The attribute lets the static method be handed to native Lua code as a function pointer
	/// under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GBattleHero(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed. New() builds a hero with default field
		// values, while a call like New(5) has count 1 and falls through to the error branch.
		if (count == 0)
		{
			LANRAREL.Realm.GBattleHero obj = new LANRAREL.Realm.GBattleHero();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error reports the failure to the Lua caller. The return 0 that follows means no
			// results were pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GBattleHero.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// The single pushed value is the cached Type, so the method returns 1 to tell Lua it
		// produced one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uuid(IntPtr L)
	{
		// Slot 1 holds the object being indexed. With the call form hero.uuid, that is hero
		// itself.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null result passes the cast unchanged. A non-null object of a different type throws
		// InvalidCastException here, before the null check below is reached.
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		// The null check names the field in the error, so a Lua read from a nil target reports
		// which property was being accessed.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "uuid");

		// uuid is pushed through the general Push overload, and the method returns 1 because
		// exactly one value goes back to Lua.
		LuaScriptMgr.Push(L, obj.uuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroid");

		LuaScriptMgr.Push(L, obj.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "level");

		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_grade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "grade");

		LuaScriptMgr.Push(L, obj.grade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captain_grade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captain_grade");

		LuaScriptMgr.Push(L, obj.captain_grade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "star");

		LuaScriptMgr.Push(L, obj.star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");

		// name is pushed as-is, so a null string on the C# side is whatever Push produces for
		// null.
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_main_partner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "main_partner");

		// main_partner is pushed as the stored flag; its setter reads the value back with
		// GetBoolean.
		LuaScriptMgr.Push(L, obj.main_partner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_troops_index(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "troops_index");

		LuaScriptMgr.Push(L, obj.troops_index);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_index(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "index");

		LuaScriptMgr.Push(L, obj.index);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "fightPower");

		LuaScriptMgr.Push(L, obj.fightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_potentialCredit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "potentialCredit");

		LuaScriptMgr.Push(L, obj.potentialCredit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attributes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attributes");

		// attributes goes through PushDictionary rather than Push, matching the Dictionary<int,
		// long> type that its setter expects back.
		LuaScriptMgr.PushDictionary(L, obj.attributes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "skills");

		// skills, captain_skills and attach_skills all use PushList, and their setters read back a
		// List<int>.
		LuaScriptMgr.PushList(L, obj.skills);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captain_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captain_skills");

		LuaScriptMgr.PushList(L, obj.captain_skills);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attach_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attach_skills");

		LuaScriptMgr.PushList(L, obj.attach_skills);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_augiteId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "augiteId");

		LuaScriptMgr.Push(L, obj.augiteId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "uuid");

		// On assignment the value sits at stack slot 3, after the target object in slot 1 and the
		// field key in slot 2. uuid is read as a long, like fightPower.
		obj.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroid");

		// GetNumber yields a double, and the int cast truncates toward zero. For example,
		// assigning 3.9 stores 3 and assigning -2.5 stores -2, and the same cast is used for every
		// int field set here.
		obj.heroid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "level");

		obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_grade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "grade");

		obj.grade = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captain_grade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captain_grade");

		obj.captain_grade = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "star");

		obj.star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");

		// GetString reads slot 3 and assigns the result to name without further checks.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_main_partner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "main_partner");

		// GetBoolean converts the Lua value in slot 3 to the bool stored in main_partner.
		obj.main_partner = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_troops_index(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "troops_index");

		obj.troops_index = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_index(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "index");

		obj.index = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "fightPower");

		// fightPower uses GetLong, so it is not narrowed to int the way heroid, level and the
		// other number fields are.
		obj.fightPower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_potentialCredit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "potentialCredit");

		// potentialCredit is narrowed to int with the same truncating cast. For example, an
		// assigned value of 7.99 is stored as 7.
		obj.potentialCredit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attributes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attributes");

		// GetNetObject is asked for a Dictionary<int, long> in slot 3, and whatever object it
		// returns is assigned directly as the new attributes reference.
		obj.attributes = (System.Collections.Generic.Dictionary<int, long>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, long>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "skills");

		// skills is replaced by the List<int> that GetNetObject returns for slot 3. captain_skills
		// and attach_skills below follow the same pattern.
		obj.skills = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captain_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captain_skills");

		obj.captain_skills = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attach_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "attach_skills");

		obj.attach_skills = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_augiteId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "augiteId");

		// augiteId uses the same truncating int conversion as the other number setters.
		obj.augiteId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// GetDataType expects exactly one argument, the hero itself, as in a Lua call of the form
		// hero:GetDataType().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the method's target and passes the type name, which
		// is used when that slot does not hold a usable object.
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GBattleHero");
		// The int returned by GBattleHero.GetDataType is pushed unchanged, giving Lua one numeric
		// result.
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// AppendTo expects two arguments: the hero in slot 1 and a StringBuilder in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GBattleHero obj = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GBattleHero");
		// The builder is fetched with GetNetObject against the StringBuilder type, so slot 2 must
		// hold a C# StringBuilder object rather than a Lua string.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		// Whatever builder AppendTo returns is pushed back as an object, which lets Lua keep using
		// it for further appends.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
