/*
 * Binds the hero summary record to Lua. Register builds a four-entry method table and a field
 * table with one getter and one setter per field, then passes both to RegisterLib with MarshalData
 * as the base type. Getters find the hero in stack slot 1, push the field and return 1; setters
 * read the new value from slot 3 and return 0. Setters convert according to the field: uuid, exp
 * and fight_power use GetLong, main_partner uses GetBoolean, and the rest cast a Lua number to
 * int.
 */
using LuaInterface;
using System;
using System.Text;


/// <summary>
/// Exposes LANRAREL.Realm.GSimpleHero to Lua, a summary of one hero with eleven readable and writable
/// fields.
/// </summary>
public class LANRAREL_Realm_GSimpleHeroWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GSimpleHero),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The Lua names match the record's field names exactly, underscores included, so scripts
		// write hero.fight_power and hero.troops_index.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("uuid", get_uuid, set_uuid),
			new LuaField("heroid", get_heroid, set_heroid),
			new LuaField("level", get_level, set_level),
			new LuaField("exp", get_exp, set_exp),
			new LuaField("grade", get_grade, set_grade),
			new LuaField("star", get_star, set_star),
			new LuaField("main_partner", get_main_partner, set_main_partner),
			new LuaField("troops_index", get_troops_index, set_troops_index),
			new LuaField("fight_power", get_fight_power, set_fight_power),
			new LuaField("potential_credit", get_potential_credit, set_potential_credit),
			new LuaField("augiteId", get_augiteId, set_augiteId),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GSimpleHero", typeof(LANRAREL.Realm.GSimpleHero), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GSimpleHero(IntPtr L)
	{
		// Only New() with no arguments creates a hero. New(x) gives a count of 1 and raises a Lua
		// error instead.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GSimpleHero obj = new LANRAREL.Realm.GSimpleHero();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GSimpleHero.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uuid(IntPtr L)
	{
		// The cast to GSimpleHero yields null when slot 1 is nil, and NilTargetError then reports
		// it under the field name. Every accessor below repeats this step.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "uuid");
		LuaScriptMgr.Push(L, o.uuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "heroid");
		LuaScriptMgr.Push(L, o.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "level");
		LuaScriptMgr.Push(L, o.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_exp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "exp");
		LuaScriptMgr.Push(L, o.exp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_grade(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "grade");
		LuaScriptMgr.Push(L, o.grade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "star");
		LuaScriptMgr.Push(L, o.star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_main_partner(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "main_partner");
		// Pushed through the same Push call as the numeric fields; set_main_partner reads it back
		// with GetBoolean.
		LuaScriptMgr.Push(L, o.main_partner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_troops_index(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "troops_index");
		LuaScriptMgr.Push(L, o.troops_index);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fight_power(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "fight_power");
		LuaScriptMgr.Push(L, o.fight_power);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_potential_credit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "potential_credit");
		LuaScriptMgr.Push(L, o.potential_credit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_augiteId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "augiteId");
		LuaScriptMgr.Push(L, o.augiteId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uuid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "uuid");
		// uuid is read with GetLong rather than cast from GetNumber, so it is not squeezed into
		// the int range.
		o.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "heroid");
		// The int cast truncates toward zero, so a Lua value of 7.8 stores heroid 7.
		o.heroid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "level");
		o.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_exp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "exp");
		// exp, like uuid and fight_power, is taken with GetLong, so it can hold values beyond the
		// int range that the int-cast fields cannot keep.
		o.exp = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_grade(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "grade");
		o.grade = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "star");
		o.star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_main_partner(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "main_partner");
		// GetBoolean reads slot 3 as the main_partner flag; this is the only setter in the record
		// that uses it.
		o.main_partner = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_troops_index(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "troops_index");
		o.troops_index = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fight_power(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "fight_power");
		// fight_power goes through GetLong, so a large total is not truncated the way an int cast
		// would truncate it.
		o.fight_power = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_potential_credit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "potential_credit");
		// Cast to int like heroid and level, so 3.5 is stored as 3.
		o.potential_credit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_augiteId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleHero o = (LANRAREL.Realm.GSimpleHero)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "augiteId");
		o.augiteId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Only the hero itself may be passed, as in hero:GetDataType(). Adding a second argument
		// fails CheckArgsCount.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GSimpleHero obj = (LANRAREL.Realm.GSimpleHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GSimpleHero");
		Int32 o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Requires the hero and a StringBuilder, as in hero:AppendTo(sb). The builder returned by
		// the record's AppendTo is pushed back to Lua as one result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GSimpleHero obj = (LANRAREL.Realm.GSimpleHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GSimpleHero");
		StringBuilder arg0 = (StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(StringBuilder));
		StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Cached once at class initialisation and returned by GetClassType on every call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GSimpleHero);
}
