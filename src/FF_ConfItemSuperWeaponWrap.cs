/*
 * Binds CALTAVIA.ConfItemSuperWeapon to Lua under the name FF.ConfItemSuperWeapon. Register hands
 * RegisterLib two tables: one of methods (a zero-argument constructor and a type query) and one of
 * seven fields, each paired with a getter and a setter callback. Every callback receives the Lua
 * state pointer, finds its target object at stack index 1, and returns how many values it left on
 * the Lua stack. Register has to run on a state before Lua code can call New or touch these
 * fields.
 */
using System;
using LuaInterface;

public class FF_ConfItemSuperWeaponWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemSuperWeapon),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry binds a Lua-visible field name to its get_/set_ pair; the string is what Lua
		// code indexes, so renaming either the string or the C# member means updating this entry
		// to match.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("main_partner", get_main_partner, set_main_partner),
			new LuaField("resolve_bonus", get_resolve_bonus, set_resolve_bonus),
			new LuaField("fragment_id", get_fragment_id, set_fragment_id),
			new LuaField("grade_ids", get_grade_ids, set_grade_ids),
			new LuaField("basic_attrs", get_basic_attrs, set_basic_attrs),
			new LuaField("qualification", get_qualification, set_qualification),
			new LuaField("hero_infos", get_hero_infos, set_hero_infos),
		};

		// The last argument passes CALTAVIA.ConfItem as the base type, alongside the bound type
		// itself.
		LuaScriptMgr.RegisterLib(L, "FF.ConfItemSuperWeapon", typeof(CALTAVIA.ConfItemSuperWeapon), regs, fields, typeof(CALTAVIA.ConfItem));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code, which ahead-of-time
	/// compiled runtimes need for callbacks handed to the Lua library.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemSuperWeapon(IntPtr L)
	{
		// Only a call with no arguments builds an object; any argument at all, e.g. New(5), takes
		// the error branch rather than being ignored.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemSuperWeapon obj = new CALTAVIA.ConfItemSuperWeapon();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemSuperWeapon.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the static classType field declared at the end of the class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_main_partner(IntPtr L)
	{
		// Index 1 is the object the field is read from; the cast comes before the null check, so a
		// null target reaches NilTargetError, while an object of another type fails at the cast
		// with InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "main_partner");
		LuaScriptMgr.Push(L, obj.main_partner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resolve_bonus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resolve_bonus");
		// Array-typed fields go through PushArray and scalar ones through Push; either way the
		// getter leaves one value, hence return 1.
		LuaScriptMgr.PushArray(L, obj.resolve_bonus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fragment_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fragment_id");
		LuaScriptMgr.Push(L, obj.fragment_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_grade_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "grade_ids");
		LuaScriptMgr.PushArray(L, obj.grade_ids);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_basic_attrs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "basic_attrs");
		LuaScriptMgr.PushArray(L, obj.basic_attrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_qualification(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "qualification");
		LuaScriptMgr.Push(L, obj.qualification);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hero_infos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_infos");
		LuaScriptMgr.PushArray(L, obj.hero_infos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_main_partner(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "main_partner");
		// Setters take the new value from stack index 3, not 2, and leave nothing on the stack,
		// hence return 0.
		obj.main_partner = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resolve_bonus(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resolve_bonus");
		obj.resolve_bonus = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fragment_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fragment_id");
		// The cast to int drops any fraction toward zero: 3.7 is stored as 3, and -2.9 as -2.
		obj.fragment_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_grade_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "grade_ids");
		// Array setters replace the whole array with one built from the Lua value; the element
		// type is fixed per field, int for this one.
		obj.grade_ids = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_basic_attrs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "basic_attrs");
		obj.basic_attrs = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_qualification(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "qualification");
		obj.qualification = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_infos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeapon obj = (CALTAVIA.ConfItemSuperWeapon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_infos");
		// Elements are read as the nested SuperWeaponHeroInfo type.
		obj.hero_infos = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItemSuperWeapon.SuperWeaponHeroInfo>(L, 3);
		return 0;
	}

	/// <summary>
	/// Returned by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItemSuperWeapon);
}
