/*
 * Exposes CALTAVIA.ConfHero.SuperWeaponSkill to Lua as FF.ConfHero.SuperWeaponSkill, with a
 * zero-argument constructor, a type query and two integer fields, id and unlockGrade. Register has
 * to run before any Lua script can use these names. Each getter pushes one value and returns 1;
 * each setter writes its field and returns 0 because it pushes nothing.
 */
using System;
using LuaInterface;

public class FF_ConfHero_SuperWeaponSkillWrap
{
	static Type classType = typeof(CALTAVIA.ConfHero.SuperWeaponSkill);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfHero_SuperWeaponSkill),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("unlockGrade", get_unlockGrade, set_unlockGrade)
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfHero.SuperWeaponSkill", typeof(CALTAVIA.ConfHero.SuperWeaponSkill), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfHero_SuperWeaponSkill(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only an empty argument list is accepted; New(5) reaches the luaL_error branch.
		if (count == 0)
		{
			CALTAVIA.ConfHero.SuperWeaponSkill obj = new CALTAVIA.ConfHero.SuperWeaponSkill();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHero.SuperWeaponSkill.New");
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
	static int get_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero.SuperWeaponSkill o = (CALTAVIA.ConfHero.SuperWeaponSkill)obj;

		// If the slot-1 value maps to null, the error helper is told which field was accessed; a
		// non-null object of another type makes the cast above throw InvalidCastException.
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "id");

		LuaScriptMgr.Push(L, o.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unlockGrade(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero.SuperWeaponSkill o = (CALTAVIA.ConfHero.SuperWeaponSkill)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "unlockGrade");

		LuaScriptMgr.Push(L, o.unlockGrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero.SuperWeaponSkill o = (CALTAVIA.ConfHero.SuperWeaponSkill)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "id");

		// The Int32 cast truncates a fractional Lua number toward zero, so 3.9 is stored as 3 and
		// -1.5 as -1.
		o.id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unlockGrade(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero.SuperWeaponSkill o = (CALTAVIA.ConfHero.SuperWeaponSkill)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "unlockGrade");

		o.unlockGrade = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
