/*
 * Exposes CALTAVIA.ConfHeroRelation to Lua under the name "FF.ConfHeroRelation". Register collects
 * the callable methods and the field accessors into two tables and hands both to
 * LuaScriptMgr.RegisterLib, so it must run before any Lua script touches these names. Every
 * callback follows one pattern: it reads the target object from stack slot 1, reads any argument,
 * works on the object, pushes the result and returns how many values it pushed. Getters push one
 * value. Setters take the new value from slot 3 and push nothing.
 */
using System;
using LuaInterface;

public class FF_ConfHeroRelationWrap
{
	public static void Register(IntPtr L)
	{
		// Names that Lua calls as functions; "New" maps to the constructor wrapper and
		// "GetClassType" to the cached Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetAttributeIndex", GetAttributeIndex),
			new LuaMethod("GetAttributeDescription", GetAttributeDescription),
			new LuaMethod("GetCaptainAttributeIndex", GetCaptainAttributeIndex),
			new LuaMethod("GetCaptainAttributeDescription", GetCaptainAttributeDescription),
			new LuaMethod("New", _CreateFF_ConfHeroRelation),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. The last three pass a null setter, so Lua can
		// read them but not assign them. "name" and "Name" are separate entries because Lua keys
		// are case-sensitive.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("type", get_type, set_type),
			new LuaField("name", get_name, set_name),
			new LuaField("ids", get_ids, set_ids),
			new LuaField("captain_condition", get_captain_condition, set_captain_condition),
			new LuaField("relation_attrs", get_relation_attrs, set_relation_attrs),
			new LuaField("capatain_attrs", get_capatain_attrs, set_capatain_attrs),
			new LuaField("Name", get_Name, null),
			new LuaField("IsCaptainConditionSatisfied", get_IsCaptainConditionSatisfied, null),
			new LuaField("ActivedAttrs", get_ActivedAttrs, null),
		};

		// System.Object is passed as the base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "FF.ConfHeroRelation", typeof(CALTAVIA.ConfHeroRelation), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfHeroRelation(IntPtr L)
	{
		// New accepts only an empty argument list. For example, New() sees count 0, pushes a fresh
		// object and returns 1, while New(5) sees count 1 and falls into the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfHeroRelation obj = new CALTAVIA.ConfHeroRelation();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In standard Lua, luaL_error raises the error and does not return normally; the
			// return 0 after it only meets C#'s rule that every path returns a value.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHeroRelation.New");
		}

		return 0;
	}

	/// <summary>
	/// Cached once, so every GetClassType call pushes the same Type object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfHeroRelation);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// A nil slot casts to null and is caught by the check below. A userdata of some other type
		// makes the cast itself throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		// Reports a nil target, naming the field so the Lua-side message shows which access
		// failed.
		if (v == null) LuaScriptMgr.NilTargetError(L, "id");

		LuaScriptMgr.Push(L, v.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "type");

		// The enum is pushed as its integer value, so Lua sees a plain number; set_type performs
		// the reverse conversion.
		LuaScriptMgr.Push(L, (int)v.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, v.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ids(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "ids");

		// Arrays go through PushArray rather than Push, so Lua receives the array as a whole
		// value.
		LuaScriptMgr.PushArray(L, v.ids);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captain_condition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "captain_condition");

		// The nested condition object is pushed as userdata, so Lua holds a reference to the same
		// object rather than a table copy.
		LuaScriptMgr.PushObject(L, v.captain_condition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relation_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "relation_attrs");

		LuaScriptMgr.PushArray(L, v.relation_attrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_capatain_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "capatain_attrs");

		LuaScriptMgr.PushArray(L, v.capatain_attrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "Name");

		LuaScriptMgr.Push(L, v.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCaptainConditionSatisfied(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "IsCaptainConditionSatisfied");

		LuaScriptMgr.Push(L, v.IsCaptainConditionSatisfied);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int get_ActivedAttrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "ActivedAttrs");

		LuaScriptMgr.PushArray(L, v.ActivedAttrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "id");

		// GetNumber yields a Lua number that the cast truncates toward zero: 3.9 stores 3 and -2.5
		// stores -2.
		v.id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "type");

		// The number is narrowed to int and then to the enum without checking that it names a
		// defined member, so an unlisted value such as 99 is stored unchanged.
		v.type = (CALTAVIA.ConfHeroRelation.HeroRelationType)(System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "name");

		v.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ids(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "ids");

		// Replaces the whole array reference with a new array converted from the Lua value; it
		// does not update the old array in place.
		v.ids = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captain_condition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "captain_condition");

		// GetNetObject is given the expected type so it can check the value in slot 3 before the
		// cast.
		v.captain_condition = (CALTAVIA.ConfHeroRelation.CaptainCondition)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfHeroRelation.CaptainCondition));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relation_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "relation_attrs");

		// relation_attrs and capatain_attrs both take RelationAttr elements, so the two setters
		// differ only in which field they assign.
		v.relation_attrs = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHeroRelation.RelationAttr>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_capatain_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHeroRelation v = (CALTAVIA.ConfHeroRelation)o;

		if (v == null) LuaScriptMgr.NilTargetError(L, "capatain_attrs");

		v.capatain_attrs = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHeroRelation.RelationAttr>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttributeIndex(IntPtr L)
	{
		// Expects exactly the object and one index, as in obj:GetAttributeIndex(4); any other
		// count is rejected before the object is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The library name is passed so that a wrong or missing self argument produces an error
		// naming FF.ConfHeroRelation.
		CALTAVIA.ConfHeroRelation obj = (CALTAVIA.ConfHeroRelation)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHeroRelation");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// The lookup itself happens in ConfHeroRelation; this wrapper only converts the argument
		// and pushes back the int it returns.
		System.Int32 o = obj.GetAttributeIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttributeDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHeroRelation obj = (CALTAVIA.ConfHeroRelation)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHeroRelation");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Same argument handling as GetAttributeIndex, but a string comes back and is pushed to
		// Lua.
		string o = obj.GetAttributeDescription(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCaptainAttributeIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHeroRelation obj = (CALTAVIA.ConfHeroRelation)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHeroRelation");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Captain variant of the index lookup, with the same one-integer argument.
		System.Int32 o = obj.GetCaptainAttributeIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCaptainAttributeDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHeroRelation obj = (CALTAVIA.ConfHeroRelation)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHeroRelation");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Captain variant of the description lookup; the returned string is pushed as the single
		// result.
		string o = obj.GetCaptainAttributeDescription(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
