/*
 * Exposes the GRank type to Lua scripts with the same LuaScriptMgr scheme as the GPosition
 * binding. Register installs four methods and ten field accessors. Every accessor reads its target
 * from stack slot 1, and setters take the new value from slot 3. Long fields are read with
 * GetLong, int fields with GetNumber and an int cast, and string fields with GetString, so the
 * conversion matches each C# field type. Callbacks return the number of values they pushed for
 * Lua.
 */
using System;
using LuaInterface;
using System.Text;

/// <summary>
/// Lua binding for LANRAREL.Realm.GRank. It exposes ten fields: id, value, value1, value2 and extraId
/// as longs; level, rank and old_rank as ints; and name and extraName as strings.
/// </summary>
public class LANRAREL_Realm_GRankWrap
{
	/// <summary>
	/// Must run before scripts use GRank, because it binds the name "LANRAREL.Realm.GRank" to the
	/// callbacks listed in regs and fields.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GRank),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField links one Lua-visible name to the getter and setter of the C# field with
		// the same name.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("name", get_name, set_name),
			new LuaField("level", get_level, set_level),
			new LuaField("rank", get_rank, set_rank),
			new LuaField("old_rank", get_old_rank, set_old_rank),
			new LuaField("value", get_value, set_value),
			new LuaField("value1", get_value1, set_value1),
			new LuaField("value2", get_value2, set_value2),
			new LuaField("extraId", get_extraId, set_extraId),
			new LuaField("extraName", get_extraName, set_extraName),
		};

		// The last argument registers LANRAREL.Common.MarshalData as the base type on the Lua side,
		// the same as the GPosition binding.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GRank", typeof(LANRAREL.Realm.GRank), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GRank(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument count other than zero goes to the error branch, so a Lua call like
		// GRank.New(x) fails instead of ignoring x. On success, the new instance holds whatever
		// values the C# constructor gives its fields.
		if (count == 0)
		{
			LANRAREL.Realm.GRank obj = new LANRAREL.Realm.GRank();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GRank.New");
			return 0;
		}
	}

    /// <summary>
    /// The cached Type that GetClassType pushes, which is the same object on every call.
    /// </summary>
    static Type classType = typeof(LANRAREL.Realm.GRank);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// All ten getters follow one path: fetch slot 1, cast it to GRank, report a nil target with
	/// the field name, push the field value, and return 1 for one result. A value of another type
	/// at slot 1 fails the cast with an InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	/// <summary>
	/// name is a string field, so Push receives a string here. By contrast, id, value, value1,
	/// value2 and extraId push longs, and level, rank and old_rank push ints.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "level");
		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rank");
		LuaScriptMgr.Push(L, obj.rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_old_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "old_rank");
		LuaScriptMgr.Push(L, obj.old_rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "value1");
		LuaScriptMgr.Push(L, obj.value1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "value2");
		LuaScriptMgr.Push(L, obj.value2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extraId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "extraId");
		LuaScriptMgr.Push(L, obj.extraId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extraName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "extraName");
		LuaScriptMgr.Push(L, obj.extraName);
		return 1;
	}

	/// <summary>
	/// Setters return 0 because they push nothing. id and the other long fields take their value
	/// through GetLong rather than a number cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		obj.id = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// The string fields name and extraName are assigned whatever GetString returns for slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "level");
		// level, rank and old_rank go through GetNumber and an explicit int cast, the same
		// conversion GPosition uses for x, y and z.
		obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rank");
		obj.rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_old_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "old_rank");
		obj.old_rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "value");
		obj.value = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "value1");
		obj.value1 = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "value2");
		obj.value2 = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extraId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "extraId");
		// extraId uses GetLong like id, so both identifiers stay 64-bit long values.
		obj.extraId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extraName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "extraName");
		obj.extraName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Only the target is allowed, and CheckArgsCount(L, 1) raises an error for any other
		// count.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf checks the target against the LANRAREL.Realm.GRank type name before the
		// cast.
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRank");
		// The int result goes back to Lua as a single value.
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Two arguments are required: the target at slot 1 and a StringBuilder at slot 2, which
		// GetNetObject fetches against its expected type.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GRank obj = (LANRAREL.Realm.GRank)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRank");
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		// The builder returned by the C# AppendTo is pushed back, and Lua receives it as the
		// call's one result.
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
