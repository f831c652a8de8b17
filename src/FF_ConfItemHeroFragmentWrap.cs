/*
 * Exposes CALTAVIA.ConfItemHeroFragment to Lua as FF.ConfItemHeroFragment, registering New,
 * GetClassType and three fields, each with a getter and a setter. Accessors take the object from
 * stack slot 1. Getters push one value and return 1, and setters read slot 3 and return 0.
 */
using System;
using LuaInterface;

public class FF_ConfItemHeroFragmentWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemHeroFragment),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("hero_id", get_hero_id, set_hero_id),
			new LuaField("req_fragment_count_to_convert", get_req_fragment_count_to_convert, set_req_fragment_count_to_convert),
			new LuaField("decompose_to", get_decompose_to, set_decompose_to),
		};
		LuaScriptMgr.RegisterLib(L, "FF.ConfItemHeroFragment", typeof(CALTAVIA.ConfItemHeroFragment), methods, fields, typeof(CALTAVIA.ConfItem));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemHeroFragment(IntPtr L)
	{
		// Only New() with no arguments builds an instance. Any argument, including the table
		// passed by colon-call syntax, leads to the error branch.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			CALTAVIA.ConfItemHeroFragment obj = new CALTAVIA.ConfItemHeroFragment();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemHeroFragment.New");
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
	static int get_hero_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHeroFragment obj = (CALTAVIA.ConfItemHeroFragment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_id");
		LuaScriptMgr.Push(L, obj.hero_id);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_req_fragment_count_to_convert(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHeroFragment obj = (CALTAVIA.ConfItemHeroFragment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "req_fragment_count_to_convert");
		LuaScriptMgr.Push(L, obj.req_fragment_count_to_convert);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_decompose_to(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHeroFragment obj = (CALTAVIA.ConfItemHeroFragment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "decompose_to");
		// decompose_to is an array and goes out through PushArray; set_decompose_to reads it back
		// as a ConfBonus array.
		LuaScriptMgr.PushArray(L, obj.decompose_to);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHeroFragment obj = (CALTAVIA.ConfItemHeroFragment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_id");
		// The int cast truncates the Lua number, so 7.8 stores a hero_id of 7.
		obj.hero_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_req_fragment_count_to_convert(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHeroFragment obj = (CALTAVIA.ConfItemHeroFragment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "req_fragment_count_to_convert");
		obj.req_fragment_count_to_convert = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_decompose_to(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHeroFragment obj = (CALTAVIA.ConfItemHeroFragment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "decompose_to");
		// The field is reassigned to the ConfBonus array that GetArrayObject returns for slot 3,
		// replacing the previous reference.
		obj.decompose_to = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}
	
	/// <summary>
	/// The Type pushed by GetClassType, set by the static initializer before its first use.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItemHeroFragment);
}
