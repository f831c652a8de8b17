/*
 * Exposes CALTAVIA.ConfItemPetFragment to Lua as FF.ConfItemPetFragment, with a zero-argument New,
 * GetClassType and three fields. Each field accessor reads its target from stack slot 1 and calls
 * NilTargetError on null. Getters push one value and return 1. Setters take the value from slot 3
 * and return 0.
 */
using System;
using LuaInterface;

public class FF_ConfItemPetFragmentWrap
{
	static Type classType = typeof(CALTAVIA.ConfItemPetFragment);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
new LuaMethod("New", _CreateFF_ConfItemPetFragment),
new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
new LuaField("pet_id", get_pet_id, set_pet_id),
new LuaField("compose_count", get_compose_count, set_compose_count),
new LuaField("decompose_bonus", get_decompose_bonus, set_decompose_bonus),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemPetFragment", typeof(CALTAVIA.ConfItemPetFragment), regs, fields, typeof(CALTAVIA.ConfItem));
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemPetFragment(IntPtr L)
	{
		// Only a call with no arguments creates an object; New(x) has one value on the stack and
		// goes to luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemPetFragment obj = new CALTAVIA.ConfItemPetFragment();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemPetFragment.New");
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
	static int get_pet_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemPetFragment obj = (CALTAVIA.ConfItemPetFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "pet_id");
		
		LuaScriptMgr.Push(L, obj.pet_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_compose_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemPetFragment obj = (CALTAVIA.ConfItemPetFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "compose_count");
		
		LuaScriptMgr.Push(L, obj.compose_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_decompose_bonus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemPetFragment obj = (CALTAVIA.ConfItemPetFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "decompose_bonus");
		
		// decompose_bonus is an array of ConfBonus, so it is pushed with PushArray.
		LuaScriptMgr.PushArray(L, obj.decompose_bonus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pet_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemPetFragment obj = (CALTAVIA.ConfItemPetFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "pet_id");
		
		// The Lua number is truncated toward zero by the int cast, so 12.9 stores pet_id 12.
		obj.pet_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_compose_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemPetFragment obj = (CALTAVIA.ConfItemPetFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "compose_count");
		
		// Same truncation applies, so a compose_count of 2.5 from Lua is stored as 2.
		obj.compose_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_decompose_bonus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemPetFragment obj = (CALTAVIA.ConfItemPetFragment)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "decompose_bonus");
		
		// The whole ConfBonus array read from slot 3 replaces the previous array.
		obj.decompose_bonus = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}
}
