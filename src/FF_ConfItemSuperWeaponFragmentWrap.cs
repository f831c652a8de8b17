/*
 * Exposes CALTAVIA.ConfItemSuperWeaponFragment to Lua as FF.ConfItemSuperWeaponFragment. Register
 * installs a zero-argument New, GetClassType and three field accessor pairs through RegisterLib.
 * Each accessor reads its target from stack slot 1 and calls NilTargetError when the target is
 * null. Getters push one value and return 1. Setters read the new value from slot 3 and return 0.
 */
using System;
using LuaInterface;

public class FF_ConfItemSuperWeaponFragmentWrap
{
	static Type classType = typeof(CALTAVIA.ConfItemSuperWeaponFragment);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
new LuaMethod("New", _CreateFF_ConfItemSuperWeaponFragment),
new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
new LuaField("super_weapon_id", get_super_weapon_id, set_super_weapon_id),
new LuaField("compose_need_count", get_compose_need_count, set_compose_need_count),
new LuaField("decompose_bonuses", get_decompose_bonuses, set_decompose_bonuses),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemSuperWeaponFragment", typeof(CALTAVIA.ConfItemSuperWeaponFragment), regs, fields, typeof(CALTAVIA.ConfItem));
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemSuperWeaponFragment(IntPtr L)
	{
		// The argument count must be zero; New(1) or any call with arguments leaves count nonzero
		// and reaches luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemSuperWeaponFragment obj = new CALTAVIA.ConfItemSuperWeaponFragment();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemSuperWeaponFragment.New");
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
	static int get_super_weapon_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeaponFragment obj = (CALTAVIA.ConfItemSuperWeaponFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "super_weapon_id");
		
		// super_weapon_id is an int field, so it is pushed with Push.
		LuaScriptMgr.Push(L, obj.super_weapon_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_compose_need_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeaponFragment obj = (CALTAVIA.ConfItemSuperWeaponFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "compose_need_count");
		
		LuaScriptMgr.Push(L, obj.compose_need_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_decompose_bonuses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeaponFragment obj = (CALTAVIA.ConfItemSuperWeaponFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "decompose_bonuses");
		
		// decompose_bonuses is an array and goes through PushArray; the int fields above use Push.
		LuaScriptMgr.PushArray(L, obj.decompose_bonuses);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_super_weapon_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeaponFragment obj = (CALTAVIA.ConfItemSuperWeaponFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "super_weapon_id");
		
		// The int cast truncates the Lua number toward zero, so 7.6 stores 7.
		obj.super_weapon_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_compose_need_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeaponFragment obj = (CALTAVIA.ConfItemSuperWeaponFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "compose_need_count");
		
		// A fractional value is truncated the same way, so compose_need_count of 4.2 becomes 4.
		obj.compose_need_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_decompose_bonuses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemSuperWeaponFragment obj = (CALTAVIA.ConfItemSuperWeaponFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "decompose_bonuses");
		
		// GetArrayObject reads slot 3 as a ConfBonus array. The field is reassigned to it,
		// replacing the old array as a whole.
		obj.decompose_bonuses = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}
}
